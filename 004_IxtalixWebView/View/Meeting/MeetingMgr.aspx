<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Meeting.MeetingMgr" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>会议管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Panel ID="PanelMain" runat="server" Title="会议管理" Border="false">
        <Items>
            <ext:HyperLink ID="LinkMyMeetings" runat="server" Text="我的会议" NavigateUrl="MyMeetings.aspx" />
            <ext:HyperLink ID="LinkMeetingNew" runat="server" Text="新建会议" NavigateUrl="MeetingNew.aspx" />
        </Items>
    </ext:Panel>
    </form>
</body>
</html>
