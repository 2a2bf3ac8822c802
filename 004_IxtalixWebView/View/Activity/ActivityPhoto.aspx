<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Activity.ActivityPhoto" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>活动照片</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>活动照片</h3>
    </form>
</body>
</html>
