<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinMonth" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>月报管理</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="brmStore" runat="server" OnRefreshData="brmDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRM_Code">
                <Fields>
                    <ext:RecordField Name="BRM_Code" />
                    <ext:RecordField Name="BRM_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="BRM_StartDate" />
                    <ext:RecordField Name="BRM_EndDate" />
                    <ext:RecordField Name="BRM_SubmitDate" />
                    <ext:RecordField Name="BRM_BulletinStatus" />
                    <ext:RecordField Name="BRM_FinishedStatus" />
                    <ext:RecordField Name="BRM_Problem" />
                    <ext:RecordField Name="BRM_Suggest" />
                    <ext:RecordField Name="BRR_ScoreInfo" />
                    <ext:RecordField Name="BRR_ScorerName" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="brmGrid" runat="server" StoreID="brmStore" Title="我的月报">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增月报">
                                <DirectEvents>
                                    <Click OnEvent="BtnAdd_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <DirectEvents>
                                    <Click OnEvent="BtnEdit_Click" Before="if (!#{brmGrid}.getSelectionModel().hasSelection()) { Ext.net.alert('提示', '请先选择一份月报'); return false; }">
                                        <ExtraParams>
                                            <ext:Parameter Name="Editid" Value="#{brmGrid}.getSelectionModel().getSelected().id" Mode="Raw" />
                                            <ext:Parameter Name="Editdt" Value="#{brmGrid}.getSelectionModel().getSelected().data.BRM_StartDate" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" Before="if (!#{brmGrid}.getSelectionModel().hasSelection()) { Ext.net.alert('提示', '请先选择要删除的月报'); return false; } return confirm('确定删除选中的月报吗？');" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{brmGrid}.reload();" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:RowNumbererColumn />
                        <ext:DateColumn DataIndex="BRM_StartDate" Header="开始日期" />
                        <ext:DateColumn DataIndex="BRM_EndDate" Header="结束日期" />
                        <ext:DateColumn DataIndex="BRM_SubmitDate" Header="提交时间" />
                        <ext:Column DataIndex="BRM_Problem" Header="问题" />
                        <ext:Column DataIndex="BRM_Suggest" Header="建议" />
                        <ext:Column DataIndex="BRR_ScoreInfo" Header="批阅意见" />
                        <ext:Column DataIndex="BRR_ScorerName" Header="批阅人" />
                    </Columns>
                </ColumnModel>
                <DirectEvents>
                    <RowDblClick OnEvent="Grid_DBClick">
                        <ExtraParams>
                            <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                            <ext:Parameter Name="dt" Value="record.data.BRM_StartDate" Mode="Raw" />
                        </ExtraParams>
                    </RowDblClick>
                </DirectEvents>
                <Plugins>
                    <ext:GridFilters ID="brmFilter" runat="server" Local="false">
                        <Filters>
                            <ext:DateFilter DataIndex="BRM_StartDate" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
