<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Help.Feedback" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>意见反馈</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>意见反馈</h3>
    </form>
</body>
</html>
