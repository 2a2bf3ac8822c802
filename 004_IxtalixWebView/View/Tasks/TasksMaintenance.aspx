<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Tasks.TasksMaintenance" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>已分配任务</title>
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
                    <ext:RecordField Name="TK_Status" />
                    <ext:RecordField Name="TK_IsActivate" />
                    <ext:RecordField Name="TK_Priority" />
                    <ext:RecordField Name="TK_Content" />
                    <ext:RecordField Name="TK_IsAudit" />
                    <ext:RecordField Name="TK_WorkTime" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="MyTasksGrid" runat="server" StoreID="MainStoreMyTasks" Title="已分配任务">
                <TopBar>
                    <ext:Toolbar ID="Toolbar2" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <DirectEvents>
                                    <Click OnEvent="BtnAdd_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <DirectEvents>
                                    <Click OnEvent="BtnEdit_Click">
                                        <ExtraParams>
                                            <ext:Parameter Name="Editid" Value="#{MyTasksGrid}.getSelectionModel().getSelected().id" Mode="Raw" />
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
                        <ext:Column DataIndex="TK_Priority" Header="优先级" />
                        <ext:Column DataIndex="TK_Status" Header="状态" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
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
    <ext:Window ID="PopupWin" runat="server" Title="任务" Hidden="true" Modal="true" Width="620" Height="560" />
    </form>
</body>
</html>
