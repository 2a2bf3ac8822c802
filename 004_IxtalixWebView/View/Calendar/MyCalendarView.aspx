<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Calendar.MyCalendarView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>日程</title>
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:TextField ID="txtTitle" runat="server" FieldLabel="主题" />
    <ext:TextField ID="txtAddr" runat="server" FieldLabel="地点" />
    <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期" />
    <ext:TimeField ID="tfStartDate" runat="server" FieldLabel="开始时间" />
    <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" />
    <ext:TimeField ID="tfEndDate" runat="server" FieldLabel="结束时间" />
    <div class="x-field"><label class="x-field-label" for="txtEditor">内容</label><CKEditor:CKEditorControl ID="txtEditor" runat="server" /></div>
    <ext:Button ID="BtnCancel" runat="server" Text="关闭"><Listeners><Click Handler="parent.Ext.net.hide('PopupWin');" /></Listeners></ext:Button>
    <ext:Button ID="btnReturn" runat="server" Text="返回" Hidden="true"><Listeners><Click Handler="history.back();" /></Listeners></ext:Button>
    </form>
</body>
</html>
