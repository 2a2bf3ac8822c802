<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Report.Sales.rptDeptSaleTrend" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>部门销售趋势</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    </form>
</body>
</html>
