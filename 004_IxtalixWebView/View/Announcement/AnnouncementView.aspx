<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Announcement.AnnouncementView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看通知公告</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Panel ID="PanelTitle" runat="server" Title="标题" />
    <ext:Panel ID="PanelText" runat="server" Title="内容" />
    <ext:Button ID="btnSign" runat="server" Text="签收">
        <Listeners>
            <Click Handler="var m=/[?&]id=(\d+)/.exec(location.search);window.location='AnnouncementSign.aspx?id='+m[1];" />
        </Listeners>
    </ext:Button>
    <ext:Button ID="btnReturn" runat="server" Text="返回">
        <Listeners>
            <Click Handler="history.back();" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
