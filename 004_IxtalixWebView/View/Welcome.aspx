<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.View.Welcome" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>首页</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="MainView" runat="server">
        <Items>
            <ext:Portal ID="Portal1" runat="server" Border="false">
                <Items>
                    <ext:PortalColumn ID="PortalColumn3" runat="server">
                        <Items>
                            <ext:Portlet ID="PortletTasks" runat="server" Title="待办事务" />
                            <ext:Portlet ID="PortletRemind" runat="server" Title="智能提醒" />
                            <ext:Portlet ID="PortletTools" runat="server" Title="常用工具" />
                        </Items>
                    </ext:PortalColumn>
                    <ext:PortalColumn ID="PortalColumn4" runat="server">
                        <Items>
                            <ext:Portlet ID="PortletHotNews" runat="server" Title="最新纸条" />
                            <ext:Portlet ID="PortletSchedule" runat="server" Title="今日活动" />
                        </Items>
                    </ext:PortalColumn>
                </Items>
            </ext:Portal>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="查看" Hidden="true" Width="820" Height="600" />
    </form>
</body>
</html>
