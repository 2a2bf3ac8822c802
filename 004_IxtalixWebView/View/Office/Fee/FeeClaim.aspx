<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Fee.FeeClaim" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的报销单</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidSales" runat="server" />
    <ext:Store ID="tb_feeclaim_MainStore" runat="server" OnRefreshData="tb_feeclaim_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="FC_Code">
                <Fields>
                    <ext:RecordField Name="FC_Code" />
                    <ext:RecordField Name="FC_Date" />
                    <ext:RecordField Name="FC_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="FC_FeeType" />
                    <ext:RecordField Name="FeeType" />
                    <ext:RecordField Name="FC_PayStartDate" />
                    <ext:RecordField Name="FC_PayEndDate" />
                    <ext:RecordField Name="FC_Amount" />
                    <ext:RecordField Name="FC_Cause" />
                    <ext:RecordField Name="FC_Status" />
                    <ext:RecordField Name="vStatus" />
                    <ext:RecordField Name="FC_Filler" />
                    <ext:RecordField Name="FC_FillDate" />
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
            <ext:GridPanel ID="tb_feeclaim_Grid" runat="server" StoreID="tb_feeclaim_MainStore" Title="我的报销单">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{tb_feeclaim_MainForm}.getForm().reset();#{Hid}.setValue('');#{HidSales}.setValue('');Ext.net.DirectMethods.StoreFeeType_DataBind();#{tb_feeclaim_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="修改">
                                <Listeners>
                                    <Click Handler="var s=#{tb_feeclaim_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要修改的报销单');}else{Ext.net.DirectMethods.StoreFeeType_DataBind({success:function(){#{tb_feeclaim_MainForm}.getForm().loadRecord(s);#{Hid}.setValue(s.data.FC_Code);#{HidSales}.setValue(s.data.FC_Person);#{tb_feeclaim_Win}.show();}});}" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" Before="return #{tb_feeclaim_Grid}.getSelectionModel().hasSelection() ? confirm('确定删除选中的报销单吗？') : false;" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_feeclaim_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_feeclaim_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PS_Name" Header="报销人" />
                        <ext:Column DataIndex="FeeType" Header="费用类型" />
                        <ext:DateColumn DataIndex="FC_PayStartDate" Header="开支开始日期" />
                        <ext:DateColumn DataIndex="FC_PayEndDate" Header="开支结束日期" />
                        <ext:Column DataIndex="FC_Amount" Header="报销金额" />
                        <ext:Column DataIndex="FC_Cause" Header="报销原由" />
                        <ext:Column DataIndex="vStatus" Header="审批状态" />
                    </Columns>
                </ColumnModel>
                <Listeners>
                    <RowDblClick Handler="#{BtnEdit}.fireEvent('click');" />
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
    <ext:Window ID="tb_feeclaim_Win" runat="server" Title="报销单" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="tb_feeclaim_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtfc_Person" runat="server" FieldLabel="报销人" ReadOnly="true" DataIndex="PS_Name" />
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
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="CbFeeType" runat="server" FieldLabel="费用类型" StoreID="StoreFeeType" DisplayField="BD_Value" ValueField="BD_DetailCode" DataIndex="FC_FeeType" />
                                            <ext:Store ID="StoreFeeType" runat="server">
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
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开支开始日期" DataIndex="FC_PayStartDate" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="开支结束日期" DataIndex="FC_PayEndDate" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumAmount" runat="server" FieldLabel="报销金额" DataIndex="FC_Amount" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtFC_Cause" runat="server" FieldLabel="报销原由" DataIndex="FC_Cause" />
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
                    <Click Handler="#{tb_feeclaim_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择报销人" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel16" runat="server" Border="false">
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
                                    <ext:Panel ID="Panel17" runat="server" Border="false">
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
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择报销人');}else{#{Txtfc_Person}.setValue(s.data.PS_Name);#{HidSales}.setValue(s.data.PS_Code);#{SelectWin}.hide();}" />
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
