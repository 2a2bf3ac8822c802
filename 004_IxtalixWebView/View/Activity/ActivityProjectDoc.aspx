<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Activity.ActivityProjectDoc" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>项目文档</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:TextField ID="txtActivity" runat="server" FieldLabel="活动" Width="600" />
    <ext:TextField ID="txtPtoject" runat="server" FieldLabel="项目" Width="600" />
    <ext:TextField ID="txtTitle" runat="server" FieldLabel="标题" Width="600" />
    <ext:TextField ID="txtContent" runat="server" FieldLabel="内容" Width="600" />
    <div class="x-field"><label class="x-field-label" for="File1">附件</label><input type="file" id="File1" runat="server" /></div>
    <ext:Button ID="BtnSave" runat="server" Text="保存">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click" />
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="BtnCancel" runat="server" Text="取消">
        <Listeners>
            <Click Handler="#{txtTitle}.reset();#{txtContent}.reset();" />
        </Listeners>
    </ext:Button>
    <div class="x-field"><label class="x-field-label" for="UploadFile">文档上传</label><input type="file" id="UploadFile" /></div>
    <ext:Button ID="BtnUpload" runat="server" Text="上传">
        <Listeners>
            <Click Handler="Ext.net.upload('FileUpload.ashx','UploadFile',function(name){if(name){Ext.net.notify('上传成功',name);}else{Ext.net.alert('提示','没有上传文件');}});" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
