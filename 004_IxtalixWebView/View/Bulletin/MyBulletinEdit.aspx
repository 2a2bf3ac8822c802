<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的简报</title>
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:Hidden ID="HidText" runat="server" />
    <ext:Store ID="StoreBulletinType" runat="server">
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
            <ext:TextField ID="TxtBR_Name" runat="server" FieldLabel="简报标题" Width="450" />
            <ext:ComboBox ID="CbType" runat="server" FieldLabel="类型" StoreID="StoreBulletinType" DisplayField="BD_Value" ValueField="BD_DetailCode" />
            <ext:DateField ID="Dtbr_startdate" runat="server" FieldLabel="开始时间" />
            <ext:DateField ID="Dtbr_enddate" runat="server" FieldLabel="结束时间" />
            <ext:NumberField ID="numBR_EstPrecent" runat="server" FieldLabel="估计完成率(%)" />
            <ext:NumberField ID="numBR_AuditPrecent" runat="server" FieldLabel="实际完成率(%)" />
            <ext:TextField ID="TxtBR_Summarize" runat="server" FieldLabel="目标概述" Width="450" />
        </Items>
    </ext:FormPanel>
    <div>内容<br /><textarea id="BulletinEditor" rows="12" cols="70"><%= HttpUtility.HtmlEncode(strContent) %></textarea></div>
    <div>附件 <input type="file" id="File1" name="File1" /></div>
    <ext:Button ID="btnGenerate" runat="server" Text="根据任务生成内容">
        <DirectEvents>
            <Click OnEvent="btnGenerate_Click" Success="document.getElementById('BulletinEditor').value = #{HidText}.getValue();" />
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="BtnSave" runat="server" Text="保存">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click">
                <ExtraParams>
                    <ext:Parameter Name="myGetEditor" Value="Ext.encode(document.getElementById('BulletinEditor').value)" Mode="Raw" />
                </ExtraParams>
            </Click>
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="BtnCancel" runat="server" Text="关闭">
        <Listeners>
            <Click Handler="if (parent && parent.Ext && parent.Ext.getCmp('PopupWin')) { parent.Ext.getCmp('PopupWin').hide(); }" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
