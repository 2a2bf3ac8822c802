<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Announcement.AnnouncementReadList" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>阅读情况</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Store ID="AnnStore" runat="server" OnRefreshData="AnnDataBind">
        <Reader>
            <ext:JsonReader IDProperty="recv">
                <Fields>
                    <ext:RecordField Name="code" />
                    <ext:RecordField Name="recv" />
                    <ext:RecordField Name="PName" />
                    <ext:RecordField Name="DeptName" />
                    <ext:RecordField Name="IsRead" />
                    <ext:RecordField Name="readdate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="AnnGrid" runat="server" StoreID="AnnStore" Title="阅读情况">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="btnReturn" runat="server" Text="返回">
                                <Listeners>
                                    <Click Handler="history.back();" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:RowNumbererColumn />
                        <ext:Column DataIndex="PName" Header="姓名" />
                        <ext:Column DataIndex="DeptName" Header="部门" />
                        <ext:Column DataIndex="IsRead" Header="是否阅读" />
                        <ext:DateColumn DataIndex="readdate" Header="阅读时间" Format="Y-m-d H:i" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:RowSelectionModel ID="rowGridbulletin" runat="server" SingleSelect="true" />
                </SelectionModel>
                <Plugins>
                    <ext:GridFilters ID="AnnFilter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="PName" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
