<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.CloseTime" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>退出</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
