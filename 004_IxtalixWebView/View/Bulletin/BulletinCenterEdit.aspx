<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.BulletinCenterEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>简报中心</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
