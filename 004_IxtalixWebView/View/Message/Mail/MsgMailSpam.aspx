<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Message.Mail.MsgMailSpam" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>垃圾邮件</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
