<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Assign.TaskCreate" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>交办新任务</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidType" runat="server" />
    <ext:Hidden ID="HidID" runat="server" />
    <ext:Hidden ID="HidPerson" runat="server" />
    <ext:Hidden ID="HidCooperator" runat="server" />
    <ext:Store ID="PopupPersonStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Panel ID="MainPanel" runat="server" Title="交办任务">
        <Items>
            <ext:TextField ID="txtName" runat="server" FieldLabel="任务名称" Width="600" />
            <ext:DateField ID="dtStartdate" runat="server" FieldLabel="开始时间" />
            <ext:DateField ID="dtEnddate" runat="server" FieldLabel="结束时间" />
            <ext:ComboBox ID="cbPriority" runat="server" FieldLabel="优先级">
                <Items>
                    <ext:ListItem Text="低" Value="1" />
                    <ext:ListItem Text="普通" Value="2" />
                    <ext:ListItem Text="重要" Value="3" />
                    <ext:ListItem Text="紧急" Value="4" />
                </Items>
            </ext:ComboBox>
            <ext:ComboBox ID="cbType" runat="server" FieldLabel="任务类型">
                <Items>
                    <ext:ListItem Text="日常任务" Value="1" />
                    <ext:ListItem Text="临时任务" Value="2" />
                    <ext:ListItem Text="项目任务" Value="3" />
                </Items>
            </ext:ComboBox>
            <ext:TextField ID="txtPerson" runat="server" FieldLabel="执行人" ReadOnly="true" Width="600" />
            <ext:Button ID="btnPerson" runat="server" Text="选择执行人">
                <Listeners>
                    <Click Handler="#{HidType}.setValue('1');#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
                </Listeners>
            </ext:Button>
            <ext:TextField ID="txtCooperator" runat="server" FieldLabel="协作人" ReadOnly="true" Width="600" />
            <ext:Button ID="btnCooperator" runat="server" Text="选择协作人">
                <Listeners>
                    <Click Handler="#{HidType}.setValue('2');#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
                </Listeners>
            </ext:Button>
            <ext:NumberField ID="numWorkTime" runat="server" FieldLabel="预计工时" />
            <ext:TextArea ID="taContent" runat="server" FieldLabel="任务内容" Width="600" Height="160" />
        </Items>
        <Buttons>
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnBack" runat="server" Text="返回">
                <Listeners>
                    <Click Handler="window.location.href='TaskOngoing.aspx';" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Panel>
    <ext:Window ID="SelectWin" runat="server" Title="选择人员" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="姓名" />
            <ext:Button ID="Button7" runat="server" Text="查询">
                <Listeners>
                    <Click Handler="Ext.net.DirectMethods.QueryPopupWinInfo(#{txtQueryName}.getValue());" />
                </Listeners>
            </ext:Button>
            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore" Height="240">
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                        <ext:Column DataIndex="DE_DeptName" Header="部门" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel runat="server" />
                </SelectionModel>
            </ext:GridPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button5" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelections();if(s.length==0){Ext.net.alert('提示','请选择人员');}else{var two=#{HidType}.getValue()=='2';var f=two?#{txtCooperator}:#{txtPerson};var h=two?#{HidCooperator}:#{HidPerson};var n=f.getValue()?f.getValue().split(';'):[];var c=h.getValue()?h.getValue().split(';'):[];s.forEach(function(r){var k=String(r.data.PS_Code);if(c.indexOf(k)<0){c.push(k);n.push(r.data.PS_Name);}});f.setValue(n.join(';'));h.setValue(c.join(';'));#{SelectWin}.hide();}" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="清空">
                <Listeners>
                    <Click Handler="if(#{HidType}.getValue()=='2'){#{txtCooperator}.setValue('');#{HidCooperator}.setValue('');}else{#{txtPerson}.setValue('');#{HidPerson}.setValue('');}#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
