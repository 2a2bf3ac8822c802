<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Tasks.TaskOverdue" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>逾期任务</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Store ID="MainStoreMyTasks" runat="server" OnRefreshData="tb_tasks_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="TK_Code">
                <Fields>
                    <ext:RecordField Name="TK_Code" />
                    <ext:RecordField Name="TK_Name" />
                    <ext:RecordField Name="TK_StartDate" />
                    <ext:RecordField Name="TK_EndDate" />
                    <ext:RecordField Name="TK_DeadLine" />
                    <ext:RecordField Name="TK_Priority" />
                    <ext:RecordField Name="TK_Status" />
                    <ext:RecordField Name="TK_WorkTime" />
                    <ext:RecordField Name="TK_IsAudit" />
                    <ext:RecordField Name="TK_IsActivate" />
                    <ext:RecordField Name="TK_Content" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="MyTasksGrid" runat="server" StoreID="MainStoreMyTasks" Title="逾期任务">
                <TopBar>
                    <ext:Toolbar ID="Toolbar2" runat="server">
                        <Items>
                            <ext:Button ID="BtnDetail" runat="server" Text="详情">
                                <DirectEvents>
                                    <Click OnEvent="CommandHandler">
                                        <ExtraParams>
                                            <ext:Parameter Name="id" Value="#{MyTasksGrid}.getSelectionModel().getSelected().id" Mode="Raw" />
                                            <ext:Parameter Name="command" Value="Detail" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{MyTasksGrid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{MyTasksGrid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="TK_Name" Header="任务名称" />
                        <ext:DateColumn DataIndex="TK_StartDate" Header="开始时间" />
                        <ext:DateColumn DataIndex="TK_EndDate" Header="结束时间" />
                        <ext:DateColumn DataIndex="TK_DeadLine" Header="截止日期" />
                        <ext:Column DataIndex="TK_Priority" Header="优先级" />
                        <ext:Column DataIndex="TK_Status" Header="状态" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:RowSelectionModel ID="RowSelGrid" runat="server" SingleSelect="true" />
                </SelectionModel>
                <Plugins>
                    <ext:GridFilters ID="tb_tasks_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="TK_Name" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <DirectEvents>
                    <RowDblClick OnEvent="Grid1_DBClick">
                        <ExtraParams>
                            <ext:Parameter Name="RowViewID1" Value="record.id" Mode="Raw" />
                        </ExtraParams>
                    </RowDblClick>
                </DirectEvents>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopWin" runat="server" Title="任务详情" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:FormPanel ID="fpEdit" runat="server" Border="false">
                <Items>
                    <ext:TextField ID="txtName" runat="server" FieldLabel="任务名称" ReadOnly="true" />
                    <ext:TextField ID="txtStartdate" runat="server" FieldLabel="计划开始" ReadOnly="true" />
                    <ext:TextField ID="txtEnddate" runat="server" FieldLabel="计划结束" ReadOnly="true" />
                    <ext:TextField ID="txtDeadline" runat="server" FieldLabel="截止日期" ReadOnly="true" />
                    <ext:TextField ID="txtWorkTime" runat="server" FieldLabel="计划工时" ReadOnly="true" />
                    <ext:TextField ID="txtStartDate2" runat="server" FieldLabel="实际开始" ReadOnly="true" />
                    <ext:TextField ID="txtEnddate2" runat="server" FieldLabel="实际结束" ReadOnly="true" />
                    <ext:TextField ID="txtWorktime2" runat="server" FieldLabel="实际工时" ReadOnly="true" />
                    <ext:TextField ID="txtPercent" runat="server" FieldLabel="完成百分比" ReadOnly="true" />
                    <ext:TextField ID="txtContent" runat="server" FieldLabel="完成情况" ReadOnly="true" />
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button12" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{PopWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
