<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.MyDocumentsView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看文档</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidFilePath" runat="server" />
    <ext:FormPanel ID="ViewForm" runat="server" Border="false">
        <Items>
            <ext:TextField ID="TxtDOC_title" runat="server" FieldLabel="标题" ReadOnly="true" Width="450" />
            <ext:TextField ID="TxtDOC_subject" runat="server" FieldLabel="主题" ReadOnly="true" Width="450" />
            <ext:TextField ID="TxtDOC_tag" runat="server" FieldLabel="标签" ReadOnly="true" Width="450" />
            <ext:TextField ID="TxtDirectory" runat="server" FieldLabel="目录" ReadOnly="true" Width="450" />
            <ext:TextField ID="TxtDOC_Type" runat="server" FieldLabel="类型" ReadOnly="true" Width="450" />
            <ext:TextField ID="TxtDOC_Promotword" runat="server" FieldLabel="主题词" ReadOnly="true" Width="450" />
            <ext:TextField ID="txtSummary" runat="server" FieldLabel="摘要" ReadOnly="true" Width="450" />
        </Items>
    </ext:FormPanel>
    <ext:Panel ID="PanelMain" runat="server" Title="内容" Height="400" />
    </form>
</body>
</html>
