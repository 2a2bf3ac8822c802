<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Fee.FeeApply" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的借款单</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_feeapply_MainStore" runat="server" OnRefreshData="tb_feeapply_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="FA_Code">
                <Fields>
                    <ext:RecordField Name="FA_Code" />
                    <ext:RecordField Name="FA_Date" />
                    <ext:RecordField Name="FA_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="FA_UseTime" />
                    <ext:RecordField Name="FA_Amount" />
                    <ext:RecordField Name="FA_Guarantor" />
                    <ext:RecordField Name="Guarantor" />
                    <ext:RecordField Name="FA_Cause" />
                    <ext:RecordField Name="FA_Status" />
                    <ext:RecordField Name="vSTATUS" />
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
            <ext:GridPanel ID="tb_feeapply_Grid" runat="server" StoreID="tb_feeapply_MainStore" Title="我的借款单">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{tb_feeapply_MainForm}.getForm().reset();#{Hid}.setValue('');#{HidPerson}.setValue('');#{HidGuarantor}.setValue('');#{tb_feeapply_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="修改">
                                <Listeners>
                                    <Click Handler="var s=#{tb_feeapply_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要修改的借款单');}else{#{tb_feeapply_MainForm}.getForm().loadRecord(s);#{Hid}.setValue(s.data.FA_Code);#{HidPerson}.setValue(s.data.FA_Person);#{HidGuarantor}.setValue(s.data.FA_Guarantor==null?'':s.data.FA_Guarantor);#{tb_feeapply_Win}.show();}" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" Before="return #{tb_feeapply_Grid}.getSelectionModel().hasSelection() ? confirm('确定删除选中的借款单吗？') : false;" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_feeapply_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_feeapply_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:DateColumn DataIndex="FA_Date" Header="借款日期" />
                        <ext:Column DataIndex="PS_Name" Header="借款人" />
                        <ext:Column DataIndex="FA_UseTime" Header="借款周期(天)" />
                        <ext:Column DataIndex="FA_Amount" Header="借款金额" />
                        <ext:Column DataIndex="Guarantor" Header="保证人" />
                        <ext:Column DataIndex="FA_Cause" Header="借款原因" />
                        <ext:Column DataIndex="vSTATUS" Header="审批状态" />
                    </Columns>
                </ColumnModel>
                <Listeners>
                    <RowDblClick Handler="#{BtnEdit}.fireEvent('click');" />
                </Listeners>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <Plugins>
                    <ext:GridFilters ID="tb_feeapply_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="PS_Name" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_feeapply_Win" runat="server" Title="借款单" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HidPerson" runat="server" />
            <ext:Hidden ID="HidGuarantor" runat="server" />
            <ext:Hidden ID="HidType" runat="server" />
            <ext:FormPanel ID="tb_feeapply_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtPerson" runat="server" FieldLabel="借款人" ReadOnly="true" DataIndex="PS_Name" />
                                            <ext:Button ID="btnSelPerson" runat="server" Text="选择">
                                                <Listeners>
                                                    <Click Handler="#{HidType}.setValue('person');#{SelectWin}.setTitle('选择借款人');#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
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
                                            <ext:TextField ID="TxtGuarantor" runat="server" FieldLabel="保证人" ReadOnly="true" DataIndex="Guarantor" />
                                            <ext:Button ID="btnSelGuarantor" runat="server" Text="选择">
                                                <Listeners>
                                                    <Click Handler="#{HidType}.setValue('guarantor');#{SelectWin}.setTitle('选择保证人');#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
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
                                            <ext:DateField ID="dtApplyDate" runat="server" FieldLabel="借款日期" DataIndex="FA_Date" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumAmount" runat="server" FieldLabel="借款金额" DataIndex="FA_Amount" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="TxtNumfa_usetime" runat="server" FieldLabel="借款周期(天)" AllowDecimals="false" DataIndex="FA_UseTime" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtfa_cause" runat="server" FieldLabel="借款原因" DataIndex="FA_Cause" />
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
                    <Click Handler="#{tb_feeapply_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择人员" Hidden="true" Modal="true" Width="520">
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
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择人员');}else{if(#{HidType}.getValue()=='guarantor'){#{TxtGuarantor}.setValue(s.data.PS_Name);#{HidGuarantor}.setValue(s.data.PS_Code);}else{#{TxtPerson}.setValue(s.data.PS_Name);#{HidPerson}.setValue(s.data.PS_Code);}#{SelectWin}.hide();}" />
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
