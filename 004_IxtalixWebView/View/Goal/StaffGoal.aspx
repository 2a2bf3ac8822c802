<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Goal.StaffGoal" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下属目标</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="AllotGridData" runat="server" />
    <ext:Hidden ID="HidYear" runat="server" />
    <ext:Hidden ID="HidPsn" runat="server" />
    <ext:Hidden ID="HidName" runat="server" />
    <ext:Store ID="StoreStaffGoalList" runat="server" OnRefreshData="StoreStaffGoalListDataBind">
        <Reader>
            <ext:JsonReader IDProperty="PID">
                <Fields>
                    <ext:RecordField Name="PID" />
                    <ext:RecordField Name="Name" />
                    <ext:RecordField Name="DeptName" />
                    <ext:RecordField Name="OPG_GoalQuan" />
                    <ext:RecordField Name="OPG_GoalAmount" />
                    <ext:RecordField Name="OPG_GoalCustomers" />
                    <ext:RecordField Name="OPG_GoalMS" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreStaffGoal" runat="server" OnRefreshData="StoreStaffGoalDataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="OPG_Code">
                <Fields>
                    <ext:RecordField Name="OPG_Code" />
                    <ext:RecordField Name="PID" />
                    <ext:RecordField Name="Name" />
                    <ext:RecordField Name="OPG_Month" />
                    <ext:RecordField Name="YM" />
                    <ext:RecordField Name="OPG_GoalQuan" />
                    <ext:RecordField Name="OPG_GoalAmount" />
                    <ext:RecordField Name="OPG_GoalCustomers" />
                    <ext:RecordField Name="OPG_GoalMS" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:Panel ID="Panel3" runat="server" Title="下属目标" Border="false">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar2" runat="server">
                                <Items>
                                    <ext:NumberField ID="txtYear" runat="server" FieldLabel="年份" />
                                    <ext:ToolbarSpacer ID="ToolbarSpacer3" runat="server" />
                                    <ext:Button ID="btnSearch" runat="server" Text="查询">
                                        <Listeners>
                                            <Click Handler="#{HidYear}.setValue(#{txtYear}.getValue());#{StaffGoalGrid}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{StaffGoalGrid}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{StaffGoalGrid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:ToolTip ID="ToolTip1" runat="server" Html="双击一个人员，分配其各月目标" />
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Items>
                            <ext:GridPanel ID="StaffGoalGrid" runat="server" StoreID="StoreStaffGoalList">
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="Name" Header="姓名" />
                                        <ext:Column DataIndex="DeptName" Header="部门" />
                                        <ext:Column DataIndex="OPG_GoalQuan" Header="目标销售数量" />
                                        <ext:Column DataIndex="OPG_GoalAmount" Header="目标销售金额" />
                                        <ext:Column DataIndex="OPG_GoalCustomers" Header="目标新增客户数" />
                                        <ext:Column DataIndex="OPG_GoalMS" Header="目标市场占有率" />
                                    </Columns>
                                </ColumnModel>
                                <Plugins>
                                    <ext:GridFilters ID="StaffGoalFilter" runat="server" Local="false" />
                                </Plugins>
                                <SelectionModel>
                                    <ext:CellSelectionModel ID="CellBoxGrid" runat="server" />
                                </SelectionModel>
                                <BottomBar>
                                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                                </BottomBar>
                                <Listeners>
                                    <RowDblClick Handler="#{HidPsn}.setValue(record.id);#{HidName}.setValue(record.data.Name);#{GoalAllotWin}.setTitle(record.data.Name + ' ' + #{HidYear}.getValue() + '年目标');#{GoalAllotWin}.show();#{GoalAllotGrid}.reload();" />
                                </Listeners>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="GoalAllotWin" runat="server" Title="分配目标" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:GridPanel ID="GoalAllotGrid" runat="server" StoreID="StoreStaffGoal">
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="YM" Header="目标时间" />
                        <ext:Column DataIndex="OPG_GoalQuan" Header="目标销售数量">
                            <Editor>
                                <ext:NumberField ID="numGridGoalQuan" runat="server" />
                            </Editor>
                        </ext:Column>
                        <ext:Column DataIndex="OPG_GoalAmount" Header="目标销售金额">
                            <Editor>
                                <ext:NumberField ID="numGridGoalAmount" runat="server" />
                            </Editor>
                        </ext:Column>
                        <ext:Column DataIndex="OPG_GoalCustomers" Header="目标新增客户数">
                            <Editor>
                                <ext:NumberField ID="numGridGoalCustomers" runat="server" />
                            </Editor>
                        </ext:Column>
                        <ext:Column DataIndex="OPG_GoalMS" Header="目标市场占有率">
                            <Editor>
                                <ext:NumberField ID="numGridGoalMS" runat="server" />
                            </Editor>
                        </ext:Column>
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CellSelectionModel ID="CellSelModel" runat="server" />
                </SelectionModel>
                <Listeners>
                    <AfterEdit Handler="Ext.net.DirectMethods.AfterEdit(e.record.id, e.field, e.originalValue, e.value, e.record.data);" />
                </Listeners>
            </ext:GridPanel>
        </Items>
        <Buttons>
            <ext:Button ID="btnSave" runat="server" Text="保存">
                <Listeners>
                    <Click Handler="#{AllotGridData}.setValue(Ext.encode(#{GoalAllotGrid}.getRowsValues()));" />
                </Listeners>
                <DirectEvents>
                    <Click OnEvent="btnSaveClick" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button12" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{GoalAllotWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
