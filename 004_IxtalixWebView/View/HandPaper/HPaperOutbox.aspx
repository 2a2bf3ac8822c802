<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.HandPaper.HPaperOutbox" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>已发送纸条</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Store ID="outboxStore" runat="server" OnRefreshData="outboxDataBind">
        <Reader>
            <ext:JsonReader IDProperty="ID">
                <Fields>
                    <ext:RecordField Name="ID" />
                    <ext:RecordField Name="MailID" />
                    <ext:RecordField Name="SenderName" />
                    <ext:RecordField Name="Receivers" />
                    <ext:RecordField Name="CsReceivers" />
                    <ext:RecordField Name="Subject" />
                    <ext:RecordField Name="Edittime" />
                    <ext:RecordField Name="ReadType" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="vwpLayout" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:GridPanel ID="outboxGrid" runat="server" StoreID="outboxStore" Title="已发送纸条">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnForward" runat="server" Text="转发">
                                        <Listeners>
                                            <Click Handler="var s=#{outboxGrid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择一张纸条');}else{window.location='HPaperNew.aspx?id='+s.data.MailID+'&ty=2';}" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnDel" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click">
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="SenderName" Header="发件人" />
                                <ext:Column DataIndex="Subject" Header="主题" />
                                <ext:Column DataIndex="Receivers" Header="收件人" />
                                <ext:Column DataIndex="CsReceivers" Header="抄送人" />
                                <ext:DateColumn DataIndex="Edittime" Header="时间" Format="Y-m-d H:i" />
                                <ext:Column DataIndex="ReadType" Header="状态" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="chkSelectGrid" runat="server" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="outboxFilter" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="Subject" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <Listeners>
                            <RowDblClick Handler="#{PanelMain}.setTitle('纸条内容');#{PanelMain}.update('<iframe class=\'x-frame\' frameborder=\'0\' src=\'HPaperBrowse.aspx?bRet=1&id='+record.data.MailID+'\'></iframe>');" />
                        </Listeners>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                    </ext:GridPanel>
                </North>
                <Center>
                    <ext:Panel ID="PanelMain" runat="server" Title="双击纸条查看内容" />
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
