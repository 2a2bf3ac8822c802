<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.MySystem.CustomerAddressBook" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户通讯录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>客户通讯录</h3>
    </form>
</body>
</html>
