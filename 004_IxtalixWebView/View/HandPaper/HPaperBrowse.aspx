<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.HandPaper.HPaperBrowse" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看纸条</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Panel ID="PanelTitle" runat="server" Title="纸条" />
    <ext:Panel ID="PanelText" runat="server" Title="内容" />
    <ext:Panel ID="PanelAttach" runat="server" Title="附件" />
    <ext:Button ID="btnReturn" runat="server" Text="返回" Visible="false">
        <Listeners>
            <Click Handler="history.back();" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
