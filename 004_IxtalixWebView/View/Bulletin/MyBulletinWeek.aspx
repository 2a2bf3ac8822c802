<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinWeek" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>周报管理</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="brwStore" runat="server" OnRefreshData="brwDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRW_Code">
                <Fields>
                    <ext:RecordField Name="BRW_Code" />
                    <ext:RecordField Name="BRW_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="BRW_StartDate" />
                    <ext:RecordField Name="BRW_EndDate" />
                    <ext:RecordField Name="BRW_SubmitDate" />
                    <ext:RecordField Name="BRW_BulletinStatus" />
                    <ext:RecordField Name="BRW_FinishedStatus" />
                    <ext:RecordField Name="BRW_Problem" />
                    <ext:RecordField Name="BRW_Suggest" />
                    <ext:RecordField Name="BRR_ScoreInfo" />
                    <ext:RecordField Name="BRR_ScorerName" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:GridPanel ID="brwGrid" runat="server" StoreID="brwStore" Title="我的周报">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnAdd" runat="server" Text="新增周报">
                                        <DirectEvents>
                                            <Click OnEvent="BtnAdd_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{brwGrid}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:DateColumn DataIndex="BRW_StartDate" Header="开始日期" />
                                <ext:DateColumn DataIndex="BRW_EndDate" Header="结束日期" />
                                <ext:DateColumn DataIndex="BRW_SubmitDate" Header="提交时间" />
                                <ext:Column DataIndex="BRW_Problem" Header="问题" />
                                <ext:Column DataIndex="BRW_Suggest" Header="建议" />
                                <ext:Column DataIndex="BRR_ScoreInfo" Header="批阅意见" />
                                <ext:Column DataIndex="BRR_ScorerName" Header="批阅人" />
                                <ext:CommandColumn Header="操作">
                                    <Commands>
                                        <ext:GridCommand CommandName="PageGo" Text="查看" />
                                        <ext:GridCommand CommandName="PageEdit" Text="编辑" />
                                        <ext:GridCommand CommandName="PageDelete" Text="删除" />
                                    </Commands>
                                </ext:CommandColumn>
                            </Columns>
                        </ColumnModel>
                        <DirectEvents>
                            <Command OnEvent="CommandHandler">
                                <ExtraParams>
                                    <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                                    <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                    <ext:Parameter Name="Editdt" Value="record.data.BRW_StartDate" Mode="Raw" />
                                    <ext:Parameter Name="srcStatus" Value="record.data.BRW_BulletinStatus" Mode="Raw" />
                                </ExtraParams>
                            </Command>
                            <RowDblClick OnEvent="Grid_DBClick">
                                <ExtraParams>
                                    <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                                    <ext:Parameter Name="dt" Value="record.data.BRW_StartDate" Mode="Raw" />
                                </ExtraParams>
                            </RowDblClick>
                        </DirectEvents>
                        <Plugins>
                            <ext:GridFilters ID="brwFilter" runat="server" Local="false">
                                <Filters>
                                    <ext:DateFilter DataIndex="BRW_StartDate" />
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
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
