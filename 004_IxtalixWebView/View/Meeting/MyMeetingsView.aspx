<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Meeting.MyMeetingsView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看会议</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidPerson" runat="server" />
    <ext:TextField ID="Txtmt_tite" runat="server" FieldLabel="会议主题" ReadOnly="true" Width="600" />
    <ext:TextField ID="Txtmt_addr" runat="server" FieldLabel="会议地点" ReadOnly="true" Width="600" />
    <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期" ReadOnly="true" />
    <ext:TimeField ID="tfStartDate" runat="server" FieldLabel="开始时间" ReadOnly="true" />
    <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" ReadOnly="true" />
    <ext:TimeField ID="tfEndDate" runat="server" FieldLabel="结束时间" ReadOnly="true" />
    <ext:ComboBox ID="cbPriority" runat="server" FieldLabel="优先级" ReadOnly="true">
        <Items>
            <ext:ListItem Text="低" Value="1" />
            <ext:ListItem Text="普通" Value="2" />
            <ext:ListItem Text="重要" Value="3" />
            <ext:ListItem Text="紧急" Value="4" />
        </Items>
    </ext:ComboBox>
    <ext:TextField ID="txtMeetingPerson" runat="server" FieldLabel="参会人员" ReadOnly="true" Width="600" />
    <div class="x-field"><label class="x-field-label" for="tbEditor">会议内容</label><textarea id="tbEditor" name="tbEditor" rows="10" readonly style="width:90%;vertical-align:top"><%= Server.HtmlEncode(strContent) %></textarea></div>
    <ext:Button ID="BtnCancel" runat="server" Text="关闭">
        <Listeners>
            <Click Handler="if(window.parent&&window.parent!==window&&window.parent.Ext){var w=window.parent.Ext.getCmp('PopupWin');if(w){w.hide();}}" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
