<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainLessonDoc" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>课程文档</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:TextField ID="txtTrain" runat="server" FieldLabel="培训" Width="600" />
    <ext:TextField ID="txtLesson" runat="server" FieldLabel="课程" Width="600" />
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
    </form>
</body>
</html>
