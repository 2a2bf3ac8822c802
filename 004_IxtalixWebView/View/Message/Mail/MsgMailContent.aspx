<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Message.Mail.MsgMailContent" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>邮件内容</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Panel ID="PanelMail" runat="server" Title="邮件内容">
        <Items>
            <ext:TextField ID="txtSendAddr" runat="server" FieldLabel="发件人" ReadOnly="true" Width="600" />
            <ext:TextField ID="txtRecvAddr" runat="server" FieldLabel="收件人" ReadOnly="true" Width="600" />
            <ext:TextField ID="txtCopyAddr" runat="server" FieldLabel="抄送" ReadOnly="true" Width="600" />
            <ext:TextField ID="txtSendDate" runat="server" FieldLabel="发送时间" ReadOnly="true" Width="600" />
            <ext:TextField ID="txtTitle" runat="server" FieldLabel="主题" ReadOnly="true" Width="600" />
            <ext:Panel ID="PanelContent" runat="server" Border="false" />
        </Items>
    </ext:Panel>
    <ext:Panel ID="PanelAttach" runat="server" Title="附件" />
    </form>
</body>
</html>
