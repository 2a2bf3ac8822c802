<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Activity.ActivityApplyAudit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>报名审核</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>报名审核</h3>
    </form>
</body>
</html>
