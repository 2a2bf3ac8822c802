<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Article.ArticleNew" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>写文章</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:Hidden ID="HidClass" runat="server" />
    <ext:Hidden ID="HidBaseID" runat="server" />
    <ext:TextField ID="txtTitle" runat="server" FieldLabel="标题" Width="600" />
    <ext:TextField ID="txtClass" runat="server" FieldLabel="类别" ReadOnly="true" />
    <ext:Button ID="btnClass" runat="server" Text="选择类别">
        <Listeners>
            <Click Handler="#{SelClassWin}.show();" />
        </Listeners>
    </ext:Button>
    <div class="x-field"><label class="x-field-label" for="txtEditor">内容</label><CKEditor:CKEditorControl ID="txtEditor" runat="server" /></div>
    <div class="x-field"><label class="x-field-label" for="File1">附件</label><input type="file" id="File1" runat="server" /></div>
    <ext:Button ID="BtnSave" runat="server" Text="发布">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click" Before="if(!#{HidClass}.getValue()){Ext.net.alert('提示','请先选择文章类别！');return false;}" />
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="btnReturn" runat="server" Text="返回">
        <Listeners>
            <Click Handler="window.location='ArticleCenter.aspx';" />
        </Listeners>
    </ext:Button>
    <ext:Window ID="SelClassWin" runat="server" Title="选择类别" Hidden="true" Modal="true" Width="300">
        <Items>
            <ext:TreePanel ID="ClassInfoTree" runat="server" Title="文章类别" Height="300">
                <Root>
                    <ext:TreeNode NodeID="0" Text="文章类别" Expanded="true" />
                </Root>
                <Loader>
                    <ext:TreeLoader DataUrl="ClassTreeLoad.ashx" />
                </Loader>
                <Listeners>
                    <Click Handler="if(node.id!='0'){#{HidBaseID}.setValue(node.id);#{txtClass}.setValue(node.text);}" />
                </Listeners>
            </ext:TreePanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button5" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="if(#{HidBaseID}.getValue()){#{HidClass}.setValue(#{HidBaseID}.getValue());}#{SelClassWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelClassWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
