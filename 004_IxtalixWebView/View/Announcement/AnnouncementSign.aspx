<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Announcement.AnnouncementSign" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>签收通知公告</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:FormPanel ID="myForm" runat="server" Border="false">
        <Items>
            <ext:Panel ID="PanelTitle" runat="server" Title="标题" />
            <ext:Panel ID="PanelText" runat="server" Title="内容" />
        </Items>
    </ext:FormPanel>
    <ext:Button ID="BtnSave" runat="server" Text="签收">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click" />
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="btnReturn" runat="server" Text="返回">
        <Listeners>
            <Click Handler="history.back();" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
