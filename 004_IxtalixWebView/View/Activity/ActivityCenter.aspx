<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Activity.ActivityCenter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>活动管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>活动管理</h3>
    </form>
</body>
</html>
