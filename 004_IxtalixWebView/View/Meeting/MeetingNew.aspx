<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Meeting.MeetingNew" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新建会议</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidPerson" runat="server" />
    <ext:Hidden ID="HidTab" runat="server" />
    <ext:Store ID="PopupPersonStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="PS_SexName" />
                    <ext:RecordField Name="PS_EmployeeNo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Panel ID="Panel5" runat="server" Border="false">
        <Items>
            <ext:TextField ID="Txtmt_tite" runat="server" FieldLabel="会议主题" Width="600" />
            <ext:TextField ID="Txtmt_addr" runat="server" FieldLabel="会议地点" Width="600" />
            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期" />
            <ext:TimeField ID="tfStartDate" runat="server" FieldLabel="开始时间" />
            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" />
            <ext:TimeField ID="tfEndDate" runat="server" FieldLabel="结束时间" />
            <ext:ComboBox ID="cbPriority" runat="server" FieldLabel="优先级" Value="2">
                <Items>
                    <ext:ListItem Text="低" Value="1" />
                    <ext:ListItem Text="普通" Value="2" />
                    <ext:ListItem Text="重要" Value="3" />
                    <ext:ListItem Text="紧急" Value="4" />
                </Items>
            </ext:ComboBox>
            <ext:TextField ID="txtMeetingPerson" runat="server" FieldLabel="参会人员" ReadOnly="true" Width="600" />
            <ext:Button ID="btnSelectPerson" runat="server" Text="选择参会人员">
                <Listeners>
                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildMeetingPerson('');#{SelectWin}.show();" />
                </Listeners>
            </ext:Button>
            <ext:HtmlEditor ID="tbContent" runat="server" FieldLabel="会议内容" />
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click">
                        <ExtraParams>
                            <ext:Parameter Name="myGetEditor1" Value="Ext.encode(#{tbContent}.getValue())" Mode="Raw" />
                        </ExtraParams>
                    </Click>
                </DirectEvents>
            </ext:Button>
        </Items>
    </ext:Panel>
    <ext:Window ID="SelectWin" runat="server" Title="选择人员" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="姓名" />
                                            <ext:Button ID="Button7" runat="server" Text="查询">
                                                <Listeners>
                                                    <Click Handler="Ext.net.DirectMethods.QueryMeetingPopupWinInfo(#{txtQueryName}.getValue());" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button8" runat="server" Text="全部">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildMeetingPerson('');" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore" Height="240">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                                                        <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                        <ext:Column DataIndex="PS_SexName" Header="性别" />
                                                        <ext:Column DataIndex="PS_EmployeeNo" Header="工号" />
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
            <ext:Button ID="btnSelOrg" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelections();if(s.length==0){Ext.net.alert('提示','请选择人员');}else{var n=[],i=[];s.forEach(function(r){n.push(r.data.PS_Name);i.push(r.data.PS_Code);});#{txtMeetingPerson}.setValue(n.join(';'));#{HidPerson}.setValue(i.join(';'));#{SelectWin}.hide();}" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button9" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
