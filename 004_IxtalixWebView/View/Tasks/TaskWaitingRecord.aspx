<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Tasks.TaskWaitingRecord" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>待办任务</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidTabStripID" runat="server" />
    <ext:Hidden ID="HidSrcType" runat="server" />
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
                    <ext:RecordField Name="SrcType" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="MyTasksGrid" runat="server" StoreID="MainStoreMyTasks" Title="待办任务">
                <TopBar>
                    <ext:Toolbar ID="Toolbar2" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新建任务">
                                <DirectEvents>
                                    <Click OnEvent="BtnAdd_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnAccept" runat="server" Text="接受">
                                <DirectEvents>
                                    <Click OnEvent="CommandHandler">
                                        <ExtraParams>
                                            <ext:Parameter Name="id" Value="#{MyTasksGrid}.getSelectionModel().getSelected().id" Mode="Raw" />
                                            <ext:Parameter Name="command" Value="Accept" />
                                            <ext:Parameter Name="srcType" Value="#{MyTasksGrid}.getSelectionModel().getSelected().data.SrcType" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnFinish" runat="server" Text="记录完成">
                                <Listeners>
                                    <Click Handler="var r = #{MyTasksGrid}.getSelectionModel().getSelected(); if (r) { #{HidSrcType}.setValue(r.data.SrcType); Ext.net.DirectMethods.FinishTask(r.id); }" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnView" runat="server" Text="查看">
                                <Listeners>
                                    <Click Handler="var r = #{MyTasksGrid}.getSelectionModel().getSelected(); if (r) { window.location.href = 'TaskView.aspx?id=' + r.id; }" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnStop" runat="server" Text="作废">
                                <DirectEvents>
                                    <Click OnEvent="CommandHandler">
                                        <ExtraParams>
                                            <ext:Parameter Name="id" Value="#{MyTasksGrid}.getSelectionModel().getSelected().id" Mode="Raw" />
                                            <ext:Parameter Name="command" Value="Stop" />
                                            <ext:Parameter Name="srcType" Value="#{MyTasksGrid}.getSelectionModel().getSelected().data.SrcType" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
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
                        <ext:Column DataIndex="SrcType" Header="来源" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" SingleSelect="true" />
                </SelectionModel>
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
    <ext:Window ID="RecordWin" runat="server" Title="记录任务完成情况" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:FormPanel ID="fpEdit" runat="server" Border="false">
                <Items>
                    <ext:TextField ID="txtName" runat="server" FieldLabel="任务名称" ReadOnly="true" />
                    <ext:TextField ID="txtStartdate" runat="server" FieldLabel="计划开始" ReadOnly="true" />
                    <ext:TextField ID="txtEnddate" runat="server" FieldLabel="计划结束" ReadOnly="true" />
                    <ext:TextField ID="txtDeadline" runat="server" FieldLabel="截止日期" ReadOnly="true" />
                    <ext:TextField ID="txtWorkTime" runat="server" FieldLabel="计划工时" ReadOnly="true" />
                    <ext:TextField ID="txtStatus" runat="server" FieldLabel="状态" ReadOnly="true" />
                    <ext:DateField ID="dtStartdate" runat="server" FieldLabel="实际开始日期" />
                    <ext:TimeField ID="tfStartdate" runat="server" FieldLabel="实际开始时间" />
                    <ext:DateField ID="dtEnddate" runat="server" FieldLabel="实际结束日期" />
                    <ext:TimeField ID="tfEnddate" runat="server" FieldLabel="实际结束时间" />
                    <ext:NumberField ID="NumWorktime" runat="server" FieldLabel="实际工时" />
                    <ext:NumberField ID="NumPercent" runat="server" FieldLabel="完成百分比" />
                    <ext:TextArea ID="taContent" runat="server" FieldLabel="完成情况" />
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnRecord" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnRecord_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button12" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{RecordWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
