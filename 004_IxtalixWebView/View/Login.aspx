<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Login" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>办公自动化系统 - 用户登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Window ID="Window1" runat="server" Title="用户登录" Width="420" Closable="false">
        <Items>
            <ext:Panel ID="Panel3" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:Image ID="Image1" runat="server" ImageUrl="~/View/images/blank.gif" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtUserName" runat="server" FieldLabel="用户名" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:Panel ID="Panel7" runat="server" Border="false">
                                                <Items>
                                                    <ext:TextField ID="TxtPwd" runat="server" FieldLabel="密　码" InputType="Password" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnLogin" runat="server" Text="登录">
                <DirectEvents>
                    <Click OnEvent="BtnLogin_Click">
                        <EventMask ShowMask="true" Msg="正在登录..." />
                    </Click>
                </DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:KeyMap ID="KeyMap1" runat="server" Target="={Ext.getBody()}">
        <ext:KeyBinding>
            <Keys>
                <ext:Key Code="ENTER" />
            </Keys>
            <Listeners>
                <Event Handler="#{BtnLogin}.fireEvent('click');" />
            </Listeners>
        </ext:KeyBinding>
    </ext:KeyMap>
    </form>
</body>
</html>
