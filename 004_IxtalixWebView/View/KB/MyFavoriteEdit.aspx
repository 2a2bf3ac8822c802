<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.MyFavoriteEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网页收藏</title>
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidParent" runat="server" />
    <ext:FormPanel ID="EditForm" runat="server" Border="false">
        <Items>
            <ext:TextField ID="TxtDW_Site" runat="server" FieldLabel="网页地址" Width="500" />
            <ext:TextField ID="TxtDW_Name" runat="server" FieldLabel="网页标题" Width="500" />
            <ext:TextField ID="TxtDW_Tag" runat="server" FieldLabel="标签" Width="500" />
            <ext:Checkbox ID="CbIsShare" runat="server" FieldLabel="是否共享" />
            <ext:TextField ID="TxtDW_PromotWord" runat="server" FieldLabel="推广口号" Width="500" />
        </Items>
    </ext:FormPanel>
    <div>网页描述<br /><textarea id="tbEditor" name="tbEditor" rows="10" cols="90"><%= HttpUtility.HtmlEncode(strContent) %></textarea></div>
    <ext:Button ID="BtnSave" runat="server" Text="保存">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click">
                <ExtraParams>
                    <ext:Parameter Name="myGetEditor" Value="document.getElementById('tbEditor').value" Mode="Raw" />
                </ExtraParams>
            </Click>
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="BtnCancel" runat="server" Text="关闭">
        <Listeners>
            <Click Handler="if (parent && parent.Ext && parent.Ext.getCmp('WebsiteWin')) { parent.Ext.getCmp('WebsiteWin').hide(); }" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
