<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Help.FAQ" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>常见问题</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>常见问题</h3>
    </form>
</body>
</html>
