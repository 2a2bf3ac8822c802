<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Safe.OperateLog" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>操作日志</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_operatelog_MainStore" runat="server" OnRefreshData="tb_operatelog_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="OL_Code">
                <Fields>
                    <ext:RecordField Name="OL_Code" />
                    <ext:RecordField Name="OL_Date" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="OL_ObjectName" />
                    <ext:RecordField Name="OL_ParentObjectName" />
                    <ext:RecordField Name="OL_Event" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_operatelog_Grid" runat="server" StoreID="tb_operatelog_MainStore" Title="操作日志">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnView" runat="server" Text="查询">
                                <Listeners>
                                    <Click Handler="#{tb_operatelog_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_operatelog_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_operatelog_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                    <ColumnModel>
                        <Columns>
                        <ext:DateColumn DataIndex="OL_Date" Header="记录时间" />
                        <ext:Column DataIndex="PS_Name" Header="用户名称" />
                        <ext:Column DataIndex="OL_ObjectName" Header="操作页面" />
                        <ext:Column DataIndex="OL_ParentObjectName" Header="操作模块" />
                        <ext:Column DataIndex="OL_Event" Header="操作事件" />
                        </Columns>
                    </ColumnModel>
                <SelectionModel>
                    <ext:RowSelectionModel runat="server" SingleSelect="true" />
                </SelectionModel>
                <Plugins>
                    <ext:GridFilters ID="tb_operatelog_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="PS_Name" />
                            <ext:StringFilter DataIndex="OL_ObjectName" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_operatelog_Win" runat="server" Title="查询条件" Hidden="true" Modal="true" Width="560">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HVal" runat="server" />
            <ext:FormPanel ID="tb_operatelog_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtUser" runat="server" FieldLabel="用户名称" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnFind" runat="server" Text="查询">
                <DirectEvents>
                    <Click OnEvent="BtnFind_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_operatelog_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
