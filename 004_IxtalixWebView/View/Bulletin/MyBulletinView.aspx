<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinView" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看简报</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:ComboBox ID="CbType" runat="server" FieldLabel="类型" StoreID="StoreBulletinType" DisplayField="BD_Value" ValueField="BD_DetailCode" ReadOnly="true" />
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
    <ext:DateField ID="Dtbr_startdate" runat="server" FieldLabel="开始时间" ReadOnly="true" />
    <ext:DateField ID="Dtbr_enddate" runat="server" FieldLabel="结束时间" ReadOnly="true" />
    <ext:TextField ID="TxtBR_Name" runat="server" FieldLabel="简报标题" ReadOnly="true" Width="450" />
    <ext:NumberField ID="numBR_EstPrecent" runat="server" FieldLabel="估计完成率" ReadOnly="true" />
    <ext:Label ID="Label1" runat="server" Text="%" />
    <ext:NumberField ID="numBR_AuditPrecent" runat="server" FieldLabel="实际完成率" ReadOnly="true" />
    <ext:Label ID="Label2" runat="server" Text="%" />
    <ext:TextField ID="TxtBR_Summarize" runat="server" FieldLabel="目标概述" ReadOnly="true" Width="450" />
    <div class="x-field"><label class="x-field-label">内容</label><div id="BulletinContent" style="border:1px solid #99bbe8;padding:4px;min-height:120px"><%= strContent %></div></div>
    <ext:Button ID="BtnCancel" runat="server" Text="关闭">
        <Listeners>
            <Click Handler="if(window.parent&&window.parent!==window&&window.parent.Ext){var w=window.parent.Ext.getCmp('PopupWin');if(w){w.hide();}}" />
        </Listeners>
    </ext:Button>
    </form>
</body>
</html>
