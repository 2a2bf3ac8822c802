<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Message.Mail.MsgMailInbox" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>收件箱</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidSender" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidRow" runat="server" />
    <ext:Store ID="mailinbox_MainStore" runat="server" OnRefreshData="mailinbox_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="MI_Code">
                <Fields>
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_SendAddr" />
                    <ext:RecordField Name="MailRecvAddrs" />
                    <ext:RecordField Name="MailCopyAddrs" />
                    <ext:RecordField Name="MI_Title" />
                    <ext:RecordField Name="MI_SendDate" />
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
                            <ext:GridPanel ID="tb_mailinbox_Grid" runat="server" StoreID="mailinbox_MainStore" Title="收件箱">
                                <TopBar>
                                    <ext:Toolbar ID="MainToolBar" runat="server">
                                        <Items>
                                            <ext:Button ID="btnReply" runat="server" Text="答复">
                                                <Listeners>
                                                    <Click Handler="var s=#{tb_mailinbox_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择一封邮件');}else{#{PanelMain}.setTitle('答复');#{PanelMain}.update('<iframe class=\'x-frame\' frameborder=\'0\' src=\'MsgMailNew.aspx?id='+s.id+'&ty=1\'></iframe>');}" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="btnForward" runat="server" Text="转发">
                                                <Listeners>
                                                    <Click Handler="var s=#{tb_mailinbox_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择一封邮件');}else{#{PanelMain}.setTitle('转发');#{PanelMain}.update('<iframe class=\'x-frame\' frameborder=\'0\' src=\'MsgMailNew.aspx?id='+s.id+'&ty=2\'></iframe>');}" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="BtnRecvMail" runat="server" Text="收邮件">
                                                <DirectEvents>
                                                    <Click OnEvent="BtnRecvMail_Click" />
                                                </DirectEvents>
                                                <Listeners>
                                                    <Click Handler="setTimeout(function(){#{tb_mailinbox_Grid}.reload();},0);" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                                <DirectEvents>
                                                    <Click OnEvent="BtnDel_Click" />
                                                </DirectEvents>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="MI_SendAddr" Header="发件人" />
                                        <ext:Column DataIndex="MI_Title" Header="主题" />
                                        <ext:Column DataIndex="MailRecvAddrs" Header="收件人" />
                                        <ext:Column DataIndex="MailCopyAddrs" Header="抄送" />
                                        <ext:DateColumn DataIndex="MI_SendDate" Header="发送时间" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:RowSelectionModel ID="RowSelectGrid" runat="server" SingleSelect="true" />
                                </SelectionModel>
                                <Plugins>
                                    <ext:GridFilters ID="tb_mailinbox_Filter" runat="server" Local="false">
                                        <Filters>
                                            <ext:StringFilter DataIndex="MI_Title" />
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
