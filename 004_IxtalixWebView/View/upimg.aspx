<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.upimg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>上传图片</title></head>
<body>
    <form id="form1" runat="server">
        <asp:FileUpload ID="FU_indexIMG" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
