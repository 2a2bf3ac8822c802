<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Assign.TaskView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>交办任务</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Panel ID="MainPanel" runat="server" Title="交办任务">
        <Items>
            <ext:Label ID="lblName" runat="server" Html="任务名称：" StyleSpec="display:block" />
            <ext:Label ID="lblStartDate" runat="server" Html="开始时间：" StyleSpec="display:block" />
            <ext:Label ID="lblEndDate" runat="server" Html="结束时间：" StyleSpec="display:block" />
            <ext:Label ID="lblPriority" runat="server" Html="优先级：" StyleSpec="display:block" />
            <ext:Label ID="lblMaker" runat="server" Html="交办人：" StyleSpec="display:block" />
            <ext:Label ID="lblExecuter" runat="server" Html="执行人：" StyleSpec="display:block" />
            <ext:Label ID="lblAssist" runat="server" Html="协作人：" StyleSpec="display:block" />
            <ext:Panel ID="panelContent" runat="server" Title="任务内容" />
        </Items>
        <Buttons>
            <ext:Button ID="BtnReturn" runat="server" Text="返回">
                <Listeners>
                    <Click Handler="window.history.back();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Panel>
    </form>
</body>
</html>
