<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.SystemInit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>系统初始化</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Window ID="VersionInfoWin" runat="server" Title="系统初始化" Width="520" Closable="false">
        <Items>
            <ext:FormPanel ID="BasicForm" runat="server" Border="false">
                <Items>
                    <ext:Label ID="lblDesc" runat="server" Text="导入初始的组织机构和人员数据：请选择按模板填写的 Excel 文件（.xls/.xlsx，不大于200M）。" />
                    <ext:HyperLink ID="hlTemplateFile" runat="server" Text="下载模板文件" NavigateUrl="~/View/SystemAdmin/PersonTemplate.xls" />
                    <ext:FileUploadField ID="UploadOrgPsnFile" runat="server" FieldLabel="Excel文件" ButtonText="浏览..." />
                </Items>
                <Buttons>
                    <ext:Button ID="SaveButton" runat="server" Text="导入">
                        <DirectEvents>
                            <Click OnEvent="UploadClick">
                                <EventMask ShowMask="true" Msg="正在导入..." />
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
