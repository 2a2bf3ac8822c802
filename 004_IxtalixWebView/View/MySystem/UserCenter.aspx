<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.MySystem.UserCenter" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的信息</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Window ID="MailSetupWin" runat="server" Title="我的信息" Width="640" Closable="false">
        <Items>
            <ext:FormPanel ID="tb_bulletin_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtEMail" runat="server" FieldLabel="电子邮箱" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="cbMailType" runat="server" FieldLabel="邮箱类型"><Items><ext:ListItem Text="POP3/SMTP" Value="1" /></Items></ext:ComboBox>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtSmtp" runat="server" FieldLabel="SMTP服务器" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="numSmtpPort" runat="server" FieldLabel="SMTP端口" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtPop3" runat="server" FieldLabel="POP3服务器" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="numPop3Port" runat="server" FieldLabel="POP3端口" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                    <ext:Panel ID="Panel13" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                                <Cells>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel6" runat="server" Border="false">
                                            <Items>
                                                <ext:TextField ID="txtMailUserName" runat="server" FieldLabel="邮箱用户名" />
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel7" runat="server" Border="false">
                                            <Items>
                                                <ext:TextField ID="txtMailPassword" runat="server" FieldLabel="邮箱密码" InputType="Password" />
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel8" runat="server" Border="false">
                                            <Items>
                                                <ext:Checkbox ID="checkBoxIsSSL" runat="server" BoxLabel="使用SSL" />
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel9" runat="server" Border="false">
                                            <Items>
                                                <ext:TextField ID="txtGoogleAccount" runat="server" FieldLabel="Google帐号" />
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel10" runat="server" Border="false">
                                            <Items>
                                                <ext:TextField ID="txtGooglePassword" runat="server" FieldLabel="Google密码" InputType="Password" />
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel14" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout3" runat="server" Columns="2">
                                <Cells>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel11" runat="server" Border="false">
                                            <Items>
                                                <ext:ComboBox ID="cbSysTheme" runat="server" FieldLabel="系统主题"><Items><ext:ListItem Text="默认" Value="default" /><ext:ListItem Text="灰色" Value="gray" /><ext:ListItem Text="高对比度" Value="access" /><ext:ListItem Text="石板" Value="slate" /></Items></ext:ComboBox>
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                <ext:Cell runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel12" runat="server" Border="false">
                                            <Items>
                                                <ext:ComboBox ID="cbLanguage" runat="server" FieldLabel="语言"><Items><ext:ListItem Text="简体中文" Value="1" /><ext:ListItem Text="English" Value="2" /></Items></ext:ComboBox>
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
