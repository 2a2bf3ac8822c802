<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Tasks.MyTasksEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑任务</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidTask" runat="server" />
    <ext:Store ID="StorePerson" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FormPanel ID="fpEdit" runat="server" Title="任务">
                <Items>
                    <ext:TextField ID="txtName" runat="server" FieldLabel="任务名称" Width="400" />
                    <ext:DateField ID="dtStartdate" runat="server" FieldLabel="开始日期" />
                    <ext:DateField ID="dtEnddate" runat="server" FieldLabel="结束日期" />
                    <ext:DateField ID="dtDeadline" runat="server" FieldLabel="截止日期" />
                    <ext:NumberField ID="NumWorktime" runat="server" FieldLabel="工时" />
                    <ext:ComboBox ID="CbPriority" runat="server" FieldLabel="优先级">
                        <Items>
                            <ext:ListItem Text="低" Value="1" />
                            <ext:ListItem Text="普通" Value="2" />
                            <ext:ListItem Text="重要" Value="3" />
                            <ext:ListItem Text="紧急" Value="4" />
                        </Items>
                    </ext:ComboBox>
                    <ext:ComboBox ID="CbType" runat="server" FieldLabel="任务类型">
                        <Items>
                            <ext:ListItem Text="日常任务" Value="1" />
                            <ext:ListItem Text="临时任务" Value="2" />
                            <ext:ListItem Text="项目任务" Value="3" />
                        </Items>
                    </ext:ComboBox>
                    <ext:TextArea ID="taContent" runat="server" FieldLabel="任务内容" Width="400" Height="100" />
                    <ext:Label ID="lblPerson" runat="server" />
                    <ext:Label ID="lblCooperator" runat="server" />
                    <ext:TableLayout ID="tl0" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:GridPanel ID="GridPerson" runat="server" StoreID="StorePerson" Title="执行人" Width="260" Height="220">
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel>
                                            <ext:CheckboxSelectionModel ID="SelPerson" runat="server" />
                                        </SelectionModel>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:GridPanel ID="GridCooperator" runat="server" StoreID="StorePerson" Title="协作人" Width="260" Height="220">
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel>
                                            <ext:CheckboxSelectionModel ID="SelCooperator" runat="server" />
                                        </SelectionModel>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
                <Buttons>
                    <ext:Button ID="BtnSave" runat="server" Text="保存">
                        <DirectEvents>
                            <Click OnEvent="BtnSave_Click" />
                        </DirectEvents>
                    </ext:Button>
                    <ext:Button ID="BtnReturn" runat="server" Text="返回">
                        <DirectEvents>
                            <Click OnEvent="BtnReturn_Click" />
                        </DirectEvents>
                    </ext:Button>
                </Buttons>
            </ext:FormPanel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
