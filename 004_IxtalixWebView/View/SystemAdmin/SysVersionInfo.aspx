<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.SysVersionInfo" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>系统版本信息</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Window ID="VersionInfoWin" runat="server" Title="系统版本信息" Width="480" Closable="false">
        <Items>
            <ext:FormPanel ID="tb_bulletin_MainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel3" runat="server" Border="false"><Items><ext:TextField ID="TextField1" runat="server" FieldLabel="系统名称" ReadOnly="true" /></Items></ext:Panel>
                    <ext:Panel ID="Panel9" runat="server" Border="false"><Items><ext:HyperLink ID="HyperLink1" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="Panel4" runat="server" Border="false"><Items><ext:TextField ID="txtPop3" runat="server" FieldLabel="版本" ReadOnly="true" /></Items></ext:Panel>
                    <ext:Panel ID="Panel6" runat="server" Border="false"><Items><ext:HyperLink ID="HyperLink2" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="Panel5" runat="server" Border="false"><Items><ext:TextField ID="TextField2" runat="server" FieldLabel="授权用户" ReadOnly="true" /></Items></ext:Panel>
                    <ext:Panel ID="Panel13" runat="server" Border="false"><Items><ext:TextField ID="TextField3" runat="server" FieldLabel="技术支持" ReadOnly="true" /></Items></ext:Panel>
                    <ext:Panel ID="Panel8" runat="server" Border="false"><Items><ext:TextField ID="TextField4" runat="server" FieldLabel="联系电话" ReadOnly="true" /></Items></ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
    </ext:Window>
    </form>
</body>
</html>
