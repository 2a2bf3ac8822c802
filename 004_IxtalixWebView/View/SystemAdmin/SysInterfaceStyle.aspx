<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.SysInterfaceStyle" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>界面风格</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Window ID="VersionInfoWin" runat="server" Title="界面风格" Width="520" Closable="false">
        <Items>
            <ext:FormPanel ID="BasicForm" runat="server" Border="false">
                <Items>
                    <ext:Label ID="lblMemo" runat="server" Text="上传系统标志图片：GIF 或 JPG 格式，不大于300K。" />
                    <ext:FileUploadField ID="UploadFile" runat="server" FieldLabel="标志图片" ButtonText="浏览..." />
                </Items>
                <Buttons>
                    <ext:Button ID="SaveButton" runat="server" Text="上传">
                        <DirectEvents>
                            <Click OnEvent="UploadClick">
                                <EventMask ShowMask="true" Msg="正在上传..." />
                            </Click>
                        </DirectEvents>
                    </ext:Button>
                </Buttons>
            </ext:FormPanel>
        </Items>
    </ext:Window>
    </form>
</body>
</html>
