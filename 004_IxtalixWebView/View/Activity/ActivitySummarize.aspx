<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Activity.ActivitySummarize" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>活动总结</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>活动总结</h3>
    </form>
</body>
</html>
