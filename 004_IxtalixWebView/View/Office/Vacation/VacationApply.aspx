<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Vacation.VacationApply" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>请假申请</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidSales" runat="server" />
    <ext:Store ID="tb_vacationapplyinfo_MainStore" runat="server" OnRefreshData="tb_vacationapplyinfo_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="VAI_Code">
                <Fields>
                    <ext:RecordField Name="VAI_Code" />
                    <ext:RecordField Name="VAI_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="VAI_VType" />
                    <ext:RecordField Name="vType" />
                    <ext:RecordField Name="VAI_StartDate" />
                    <ext:RecordField Name="VAI_EndDate" />
                    <ext:RecordField Name="VAI_Days" />
                    <ext:RecordField Name="VAI_Hours" />
                    <ext:RecordField Name="VAI_Level" />
                    <ext:RecordField Name="vLevel" />
                    <ext:RecordField Name="VAI_Status" />
                    <ext:RecordField Name="vStatus" />
                    <ext:RecordField Name="VAI_Cause" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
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
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_vacationapplyinfo_Grid" runat="server" StoreID="tb_vacationapplyinfo_MainStore" Title="我的请假申请">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{tb_vacationapplyinfo_Win}.setTitle('新增请假申请');#{tb_vacationapplyinfo_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click">
                                        <ExtraParams>
                                            <ext:Parameter Name="VaiStatus" Value="#{tb_vacationapplyinfo_Grid}.getSelectionModel().getSelections().map(function(r){return r.data.VAI_Status;}).join(';')" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_vacationapplyinfo_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_vacationapplyinfo_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PS_Name" Header="请假人" />
                        <ext:Column DataIndex="vType" Header="假期类型" />
                        <ext:Column DataIndex="VAI_StartDate" Header="请假开始时间" />
                        <ext:Column DataIndex="VAI_EndDate" Header="请假结束时间" />
                        <ext:Column DataIndex="VAI_Days" Header="请假天数" />
                        <ext:Column DataIndex="VAI_Hours" Header="请假时数" />
                        <ext:Column DataIndex="vLevel" Header="渴望程度" />
                        <ext:Column DataIndex="vStatus" Header="审批状态" />
                        <ext:Column DataIndex="VAI_Cause" Header="请假原由" />
                        <ext:CommandColumn Header="操作">
                            <Commands>
                                <ext:GridCommand CommandName="Edit" Text="修改" />
                                <ext:GridCommand CommandName="Delete" Text="删除" />
                            </Commands>
                        </ext:CommandColumn>
                    </Columns>
                </ColumnModel>
                <Listeners>
                    <Command Handler="if(command=='Delete'){Ext.net.DirectMethods.DeleteVacation(record.id,record.data.VAI_Status);}else{#{tb_vacationapplyinfo_Win}.getForm().loadRecord(record);#{HidSales}.setValue(record.data.VAI_Person);#{tb_vacationapplyinfo_Win}.setTitle('修改请假申请');#{tb_vacationapplyinfo_Win}.show();}" />
                </Listeners>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_vacationapplyinfo_Win" runat="server" Title="请假申请" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" DataIndex="VAI_Code" />
            <ext:FormPanel ID="tb_vacationapplyinfo_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtvai_Person" runat="server" FieldLabel="请假人" ReadOnly="true" DataIndex="PS_Name" />
                                            <ext:Button ID="btnSelSale" runat="server" Text="选择">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="CbVType" runat="server" FieldLabel="假期类型" StoreID="StoreVType" DisplayField="BD_Value" ValueField="BD_DetailCode" DataIndex="VAI_VType" />
                                            <ext:Store ID="StoreVType" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="BD_DetailCode">
                                                        <Fields>
                                                            <ext:RecordField Name="BD_DetailCode" />
                                                            <ext:RecordField Name="BD_Value" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:CompositeField ID="CompositeField1" runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始时间" DataIndex="VAI_StartDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfStartDate" runat="server" DataIndex="VAI_StartDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:CompositeField>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:CompositeField ID="CompositeField2" runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束时间" DataIndex="VAI_EndDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfEndDate" runat="server" DataIndex="VAI_EndDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:CompositeField>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumDays" runat="server" FieldLabel="请假天数" AllowDecimals="true" DataIndex="VAI_Days" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumHours" runat="server" FieldLabel="请假时数" AllowDecimals="true" Value="0" DataIndex="VAI_Hours" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="CbLevel" runat="server" FieldLabel="渴望程度" Value="1" DataIndex="VAI_Level">
                                                <Items>
                                                    <ext:ListItem Text="一般" Value="1" />
                                                    <ext:ListItem Text="紧急" Value="2" />
                                                    <ext:ListItem Text="非常紧急" Value="3" />
                                                </Items>
                                            </ext:ComboBox>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                        <Items>
                                            <ext:TextArea ID="TxtVAI_Cause" runat="server" FieldLabel="请假原由" DataIndex="VAI_Cause" />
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
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_vacationapplyinfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择请假人" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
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
                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore" Height="240">
                                                <SelectionModel>
                                                    <ext:RowSelectionModel runat="server" SingleSelect="true" />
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
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择请假人');}else{#{Txtvai_Person}.setValue(s.data.PS_Name);#{HidSales}.setValue(s.data.PS_Code);#{SelectWin}.hide();}" />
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
