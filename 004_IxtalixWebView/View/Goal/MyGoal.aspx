<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Goal.MyGoal" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>我的目标</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Store ID="StorePsnGoal" runat="server" OnRefreshData="StorePsnGoalDataBind">
        <Reader>
            <ext:JsonReader IDProperty="OPG_Code">
                <Fields>
                    <ext:RecordField Name="OPG_Code" />
                    <ext:RecordField Name="OPG_Year" />
                    <ext:RecordField Name="OPG_Month" />
                    <ext:RecordField Name="YM" />
                    <ext:RecordField Name="OPG_GoalQuan" />
                    <ext:RecordField Name="OPG_GoalAmount" />
                    <ext:RecordField Name="OPG_GoalCustomers" />
                    <ext:RecordField Name="OPG_GoalMS" />
                    <ext:RecordField Name="OPG_FactQuan" />
                    <ext:RecordField Name="OPG_FactAmount" />
                    <ext:RecordField Name="OPG_FactCustomers" />
                    <ext:RecordField Name="OPG_FactMS" />
                    <ext:RecordField Name="OPG_Risk" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:Panel ID="Panel3" runat="server" Title="我的目标" Border="false">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar2" runat="server">
                                <Items>
                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{PsnGoalGrid}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{PsnGoalGrid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:ToolTip ID="ToolTip1" runat="server" Html="双击一个月份，填写实际完成情况" />
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Items>
                            <ext:GridPanel ID="PsnGoalGrid" runat="server" StoreID="StorePsnGoal">
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="YM" Header="目标时间" />
                                        <ext:Column DataIndex="OPG_GoalQuan" Header="目标销售数量" />
                                        <ext:Column DataIndex="OPG_GoalAmount" Header="目标销售金额" />
                                        <ext:Column DataIndex="OPG_GoalCustomers" Header="目标新增客户数" />
                                        <ext:Column DataIndex="OPG_GoalMS" Header="目标市场占有率" />
                                        <ext:Column DataIndex="OPG_FactQuan" Header="实际销售数量" />
                                        <ext:Column DataIndex="OPG_FactAmount" Header="实际销售金额" />
                                        <ext:Column DataIndex="OPG_FactCustomers" Header="实际新增客户数" />
                                        <ext:Column DataIndex="OPG_FactMS" Header="实际市场占有率" />
                                        <ext:Column DataIndex="OPG_Risk" Header="风险" />
                                    </Columns>
                                </ColumnModel>
                                <Plugins>
                                    <ext:GridFilters ID="PsnGoalFilter" runat="server" Local="false" />
                                </Plugins>
                                <SelectionModel>
                                    <ext:CellSelectionModel ID="CellBoxGrid" runat="server" />
                                </SelectionModel>
                                <BottomBar>
                                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                                </BottomBar>
                                <Listeners>
                                    <RowDblClick Handler="#{Hid}.setValue(record.id);#{GoalOPWin}.getForm().loadRecord(record);#{GoalOPWin}.setTitle(record.data.YM + ' 实际完成情况');#{GoalOPWin}.show();" />
                                </Listeners>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="GoalOPWin" runat="server" Title="实际完成情况" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:Panel ID="PanelGoal" runat="server" Title="目标" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                                <Cells>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel2" runat="server" Border="false">
                                                <Items>
                                                    <ext:TextField ID="txtGoalQuan" runat="server" FieldLabel="目标销售数量" DataIndex="OPG_GoalQuan" ReadOnly="true" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel5" runat="server" Border="false">
                                                <Items>
                                                    <ext:TextField ID="txtGoalAmount" runat="server" FieldLabel="目标销售金额" DataIndex="OPG_GoalAmount" ReadOnly="true" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel6" runat="server" Border="false">
                                                <Items>
                                                    <ext:TextField ID="txtGoalCustomers" runat="server" FieldLabel="目标新增客户数" DataIndex="OPG_GoalCustomers" ReadOnly="true" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel7" runat="server" Border="false">
                                                <Items>
                                                    <ext:TextField ID="txtGoalMS" runat="server" FieldLabel="目标市场占有率" DataIndex="OPG_GoalMS" ReadOnly="true" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                </North>
                <Center>
                    <ext:FormPanel ID="fpEdit" runat="server" Title="实际完成" Border="false">
                        <Items>
                            <ext:TableLayout ID="tl0" runat="server" Columns="2">
                                <Cells>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel14" runat="server" Border="false">
                                                <Items>
                                                    <ext:NumberField ID="txtFactQuan" runat="server" FieldLabel="实际销售数量" DataIndex="OPG_FactQuan" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel4" runat="server" Border="false">
                                                <Items>
                                                    <ext:NumberField ID="txtFactAmount" runat="server" FieldLabel="实际销售金额" DataIndex="OPG_FactAmount" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel16" runat="server" Border="false">
                                                <Items>
                                                    <ext:NumberField ID="txtFactCustomers" runat="server" FieldLabel="实际新增客户数" DataIndex="OPG_FactCustomers" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel8" runat="server" Border="false">
                                                <Items>
                                                    <ext:NumberField ID="txtFactMS" runat="server" FieldLabel="实际市场占有率" DataIndex="OPG_FactMS" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="PanelType" runat="server" Border="false">
                                                <Items>
                                                    <ext:TextField ID="txtRisk" runat="server" FieldLabel="风险" DataIndex="OPG_Risk" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:FormPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
        <Buttons>
            <ext:Button ID="btnFinish" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="btnFinishClick" Success="#{PsnGoalGrid}.reload();" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button12" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{GoalOPWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
