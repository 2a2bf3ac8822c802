<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Message.Mail.MsgMailOutbox" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>已发邮件</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidSender" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Store ID="tb_mailoutbox_MainStore" runat="server" OnRefreshData="tb_mailoutbox_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="MO_Code">
                <Fields>
                    <ext:RecordField Name="MO_Code" />
                    <ext:RecordField Name="MO_SendAddr" />
                    <ext:RecordField Name="MailRecvAddrs" />
                    <ext:RecordField Name="MailCopyAddrs" />
                    <ext:RecordField Name="MO_Title" />
                    <ext:RecordField Name="MO_SendDate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:Panel ID="tb_mailinboxPn" runat="server" Border="false">
                        <Items>
                            <ext:GridPanel ID="tb_mailoutbox_Grid" runat="server" StoreID="tb_mailoutbox_MainStore" Title="已发邮件">
                                <TopBar>
                                    <ext:Toolbar ID="MainToolBar" runat="server">
                                        <Items>
                                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                                <DirectEvents>
                                                    <Click OnEvent="BtnDel_Click" />
                                                </DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                                <Listeners>
                                                    <Click Handler="#{tb_mailoutbox_Grid}.reload();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="MailRecvAddrs" Header="收件人" />
                                        <ext:Column DataIndex="MailCopyAddrs" Header="抄送" />
                                        <ext:Column DataIndex="MO_Title" Header="主题" />
                                        <ext:DateColumn DataIndex="MO_SendDate" Header="发送时间" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:RowSelectionModel ID="RowSelectGrid" runat="server" SingleSelect="true" />
                                </SelectionModel>
                                <Plugins>
                                    <ext:GridFilters ID="tb_mailoutbox_Filter" runat="server" Local="false">
                                        <Filters>
                                            <ext:StringFilter DataIndex="MO_Title" />
                                        </Filters>
                                    </ext:GridFilters>
                                </Plugins>
                                <DirectEvents>
                                    <RowDblClick OnEvent="Grid_DBClick">
                                        <ExtraParams>
                                            <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                                        </ExtraParams>
                                    </RowDblClick>
                                </DirectEvents>
                                <BottomBar>
                                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                                </BottomBar>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </North>
                <Center>
                    <ext:Panel ID="PanelMain" runat="server" Title="双击邮件查看内容" />
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
