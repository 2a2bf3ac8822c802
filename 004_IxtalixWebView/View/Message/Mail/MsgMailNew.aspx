<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Message.Mail.MsgMailNew" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新建邮件</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidType" runat="server" />
    <ext:Store ID="PopupPersonStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="PS_EMail" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:TextField ID="txtSender" runat="server" FieldLabel="发件人" ReadOnly="true" Width="600" />
    <ext:TextField ID="txtRecv" runat="server" FieldLabel="收件人" EmptyText="多个地址用;分隔" Width="600" />
    <ext:Button ID="btnRecver" runat="server" Text="选择收件人">
        <Listeners>
            <Click Handler="#{HidType}.setValue('1');#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
        </Listeners>
    </ext:Button>
    <ext:TextField ID="txtCopyer" runat="server" FieldLabel="抄送" EmptyText="多个地址用;分隔" Width="600" />
    <ext:Button ID="btnCopyer" runat="server" Text="选择抄送人">
        <Listeners>
            <Click Handler="#{HidType}.setValue('2');#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
        </Listeners>
    </ext:Button>
    <ext:TextField ID="txtTitle" runat="server" FieldLabel="主题" Width="600" />
    <div class="x-field"><label class="x-field-label" for="myEditor">内容</label><textarea id="myEditor" name="myEditor" rows="14" style="width:90%;vertical-align:top"><%= Server.HtmlEncode(strContent) %></textarea></div>
    <ext:Panel ID="PanelMain" runat="server" Title="原邮件附件" />
    <div class="x-field"><label class="x-field-label" for="File1">附件</label><input type="file" id="File1" runat="server" /></div>
    <ext:Button ID="BtnSave" runat="server" Text="发送">
        <DirectEvents>
            <Click OnEvent="BtnSend_Click">
                <ExtraParams>
                    <ext:Parameter Name="myGetEditor" Value="Ext.encode(document.getElementById('myEditor').value)" Mode="Raw" />
                </ExtraParams>
            </Click>
        </DirectEvents>
    </ext:Button>
    <ext:Window ID="SelectWin" runat="server" Title="选择人员" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="姓名" />
                                            <ext:Button ID="Button7" runat="server" Text="查询">
                                                <Listeners>
                                                    <Click Handler="Ext.net.DirectMethods.QueryPopupWinInfo(#{txtQueryName}.getValue());" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button8" runat="server" Text="全部">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore" Height="240">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                                                        <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                        <ext:Column DataIndex="PS_EMail" Header="电子邮箱" />
                                                    </Columns>
                                                </ColumnModel>
                                                <SelectionModel>
                                                    <ext:CheckboxSelectionModel runat="server" />
                                                </SelectionModel>
                                            </ext:GridPanel>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button5" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelections();if(s.length==0){Ext.net.alert('提示','请选择人员');}else{var f=#{HidType}.getValue()=='2'?#{txtCopyer}:#{txtRecv};var a=f.getValue()?f.getValue().split(';'):[];s.forEach(function(r){if(r.data.PS_EMail&&a.indexOf(r.data.PS_EMail)<0){a.push(r.data.PS_EMail);}});f.setValue(a.join(';'));#{SelectWin}.hide();}" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
