<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Tasks.TaskView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看任务</title>
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:FormPanel ID="FormPanelSub" runat="server" Title="任务详情">
        <Items>
            <ext:Label runat="server" Text="任务名称: " /><ext:Label ID="lblName" runat="server" /><ext:Label runat="server" Html="&lt;br/&gt;" />
            <ext:Label runat="server" Text="开始时间: " /><ext:Label ID="lblStartDate" runat="server" /><ext:Label runat="server" Html="&lt;br/&gt;" />
            <ext:Label runat="server" Text="结束时间: " /><ext:Label ID="lblEndDate" runat="server" /><ext:Label runat="server" Html="&lt;br/&gt;" />
            <ext:Label runat="server" Text="优先级: " /><ext:Label ID="lblPriority" runat="server" /><ext:Label runat="server" Html="&lt;br/&gt;" />
            <ext:Label runat="server" Text="执行人: " /><ext:Label ID="lblExecuter" runat="server" /><ext:Label runat="server" Html="&lt;br/&gt;" />
            <ext:Label runat="server" Text="协作人: " /><ext:Label ID="lblAssist" runat="server" /><ext:Label runat="server" Html="&lt;br/&gt;" />
            <ext:Panel ID="panelContent" runat="server" Title="任务内容" />
        </Items>
        <Buttons>
            <ext:Button ID="BtnReturn" runat="server" Text="返回" Visible="false">
                <Listeners>
                    <Click Handler="history.back();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:FormPanel>
    </form>
</body>
</html>
