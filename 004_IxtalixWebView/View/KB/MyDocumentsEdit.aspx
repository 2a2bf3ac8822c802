<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.MyDocumentsEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的文档</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:Store ID="StoreDirectory" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="DF_Code">
                <Fields>
                    <ext:RecordField Name="DF_Code" />
                    <ext:RecordField Name="DF_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreType" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="BD_DetailCode">
                <Fields>
                    <ext:RecordField Name="BD_DetailCode" />
                    <ext:RecordField Name="BD_Value" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:FormPanel ID="EditForm" runat="server" Border="false">
        <Items>
            <ext:TextField ID="TxtDOC_title" runat="server" FieldLabel="标题" Width="450" />
            <ext:TextField ID="TxtDOC_subject" runat="server" FieldLabel="主题" Width="450" />
            <ext:TextField ID="TxtDOC_tag" runat="server" FieldLabel="标签" Width="450" />
            <ext:Panel ID="PanelDir" runat="server" Border="false">
                <Items>
                    <ext:ComboBox ID="CbDirectory" runat="server" FieldLabel="目录" StoreID="StoreDirectory" DisplayField="DF_Name" ValueField="DF_Code" />
                    <ext:Button ID="btnAddFolder" runat="server" Text="新建目录">
                        <Listeners>
                            <Click Handler="#{FolderWin}.show();" />
                        </Listeners>
                    </ext:Button>
                </Items>
            </ext:Panel>
            <ext:Panel ID="PanelType" runat="server" Border="false">
                <Items>
                    <ext:ComboBox ID="CbType" runat="server" FieldLabel="类型" StoreID="StoreType" DisplayField="BD_Value" ValueField="BD_DetailCode" />
                </Items>
            </ext:Panel>
            <ext:TextField ID="TxtDOC_promotword" runat="server" FieldLabel="主题词" Width="450" />
            <ext:TextField ID="txtSummary" runat="server" FieldLabel="摘要" Width="450" />
        </Items>
    </ext:FormPanel>
    <div>内容<br /><textarea id="DocEditor" rows="12" cols="70"><%= HttpUtility.HtmlEncode(strContent) %></textarea></div>
    <div>附件 <input type="file" id="File1" name="File1" runat="server" /></div>
    <ext:Button ID="BtnSave" runat="server" Text="保存">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click">
                <ExtraParams>
                    <ext:Parameter Name="myGetEditor" Value="Ext.encode(document.getElementById('DocEditor').value)" Mode="Raw" />
                </ExtraParams>
            </Click>
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="BtnCancel" runat="server" Text="关闭">
        <Listeners>
            <Click Handler="if (parent && parent.Ext && parent.Ext.getCmp('PopupWin')) { parent.Ext.getCmp('PopupWin').hide(); }" />
        </Listeners>
    </ext:Button>
    <ext:Window ID="FolderWin" runat="server" Title="新建目录" Hidden="true" Modal="true" Width="360">
        <Items>
            <ext:FormPanel ID="NewDirForm" runat="server" Border="false">
                <Items>
                    <ext:TextField ID="txtFolderName" runat="server" FieldLabel="目录名称" />
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button1" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnDirSave_Click" />
                </DirectEvents>
                <Listeners>
                    <Click Handler="setTimeout(function () { Ext.net.DirectMethods.StorDirectory_DataBind(); }, 800);" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button2" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{FolderWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
