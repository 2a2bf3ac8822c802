<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SalesAdmin.SaleTargetAdmin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>销量指标</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_customerorgtarget_MainStore" runat="server" OnRefreshData="tb_customerorgtarget_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="COT_Code">
                <Fields>
                    <ext:RecordField Name="COT_Code" />
                    <ext:RecordField Name="COT_ProdNo" />
                    <ext:RecordField Name="COT_Organize" />
                    <ext:RecordField Name="COT_Sales" />
                    <ext:RecordField Name="PI_Name" />
                    <ext:RecordField Name="EP_Name" />
                    <ext:RecordField Name="COT_TargetQuan" />
                    <ext:RecordField Name="COT_Price" />
                    <ext:RecordField Name="COT_Amount" />
                    <ext:RecordField Name="COT_TargetDate" />
                    <ext:RecordField Name="PS_Name" />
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
    <ext:Store ID="PopupOrgStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="EP_Code">
                <Fields>
                    <ext:RecordField Name="EP_Code" />
                    <ext:RecordField Name="EP_Name" />
                    <ext:RecordField Name="EP_ShortName" />
                    <ext:RecordField Name="EP_UserNo" />
                    <ext:RecordField Name="EP_Address" />
                    <ext:RecordField Name="EP_Memo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="PopupProductStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PI_ProdID">
                <Fields>
                    <ext:RecordField Name="PI_ProdID" />
                    <ext:RecordField Name="PI_Name" />
                    <ext:RecordField Name="PI_Abbr" />
                    <ext:RecordField Name="PI_Model" />
                    <ext:RecordField Name="PI_Factory" />
                    <ext:RecordField Name="PI_SupplyPrice" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_customerorgtarget_Grid" runat="server" StoreID="tb_customerorgtarget_MainStore" Title="销量指标（双击一行修改）">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:FileUploadField ID="UploadFile" runat="server" Hidden="true" />
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{HidOrg}.setValue('');#{HidSales}.setValue('');#{HidProduct}.setValue('');#{tb_customerorgtarget_MainForm}.getForm().reset();#{tb_customerorgtarget_Win}.setTitle('新增销量指标');#{tb_customerorgtarget_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_customerorgtarget_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_customerorgtarget_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PI_Name" Header="商品名称" />
                        <ext:Column DataIndex="EP_Name" Header="客户单位" />
                        <ext:Column DataIndex="COT_TargetQuan" Header="数量" />
                        <ext:Column DataIndex="COT_Price" Header="单价" />
                        <ext:Column DataIndex="COT_Amount" Header="金额" />
                        <ext:DateColumn DataIndex="COT_TargetDate" Header="指标日期" Format="yyyy-MM-dd" />
                        <ext:Column DataIndex="PS_Name" Header="业务员" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" />
                </SelectionModel>
                <Listeners>
                    <RowDblClick Handler="var d=record.data;#{Hid}.setValue(record.id);#{HidProduct}.setValue(d.COT_ProdNo);#{Txtcot_prodno}.setValue(d.PI_Name);#{HidSales}.setValue(d.COT_Sales);#{Txtcot_sales}.setValue(d.PS_Name);#{HidOrg}.setValue(d.COT_Organize);#{Txtcot_organize}.setValue(d.EP_Name);#{Numcot_targetquan}.setValue(d.COT_TargetQuan);#{Numcot_price}.setValue(d.COT_Price);#{Numcot_amount}.setValue(d.COT_Amount);#{DtTargetdate}.setValue(String(d.COT_TargetDate||'').substring(0,10));#{tb_customerorgtarget_Win}.setTitle('修改销量指标');#{tb_customerorgtarget_Win}.show();" />
                </Listeners>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_customerorgtarget_Win" runat="server" Title="新增销量指标" Hidden="true" Modal="true" Width="560">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HidType" runat="server" />
            <ext:Hidden ID="HidOrg" runat="server" />
            <ext:Hidden ID="HidSales" runat="server" />
            <ext:Hidden ID="HidProduct" runat="server" />
            <ext:FormPanel ID="tb_customerorgtarget_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel44" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel14" runat="server" Border="false"><Items><ext:TextField ID="Txtcot_prodno" runat="server" DataIndex="PI_Name" FieldLabel="商品" ReadOnly="true" /></Items></ext:Panel></Items></ext:Cell>
                                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel15" runat="server" Border="false"><Items>
                                                        <ext:Button ID="btnSelProd" runat="server" Text="选择商品">
                                                            <Listeners><Click Handler="#{HidType}.setValue('3');#{txtQueryName}.setValue('');#{SelectWin}.setTitle('选择商品');#{SelectWin}.show();Ext.net.DirectMethods.BuildProductSet('');" /></Listeners>
                                                        </ext:Button>
                                                    </Items></ext:Panel></Items></ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel43" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout3" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel13" runat="server" Border="false"><Items><ext:TextField ID="Txtcot_sales" runat="server" DataIndex="PS_Name" FieldLabel="业务员" ReadOnly="true" /></Items></ext:Panel></Items></ext:Cell>
                                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel12" runat="server" Border="false"><Items>
                                                        <ext:Button ID="btnSelSale" runat="server" Text="选择业务员">
                                                            <Listeners><Click Handler="#{HidType}.setValue('1');#{txtQueryName}.setValue('');#{SelectWin}.setTitle('选择业务员');#{SelectWin}.show();Ext.net.DirectMethods.BuildSalesSet('');" /></Listeners>
                                                        </ext:Button>
                                                    </Items></ext:Panel></Items></ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout4" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel10" runat="server" Border="false"><Items><ext:TextField ID="Txtcot_organize" runat="server" DataIndex="EP_Name" FieldLabel="客户单位" ReadOnly="true" /></Items></ext:Panel></Items></ext:Cell>
                                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel11" runat="server" Border="false"><Items>
                                                        <ext:Button ID="btnSelOrg" runat="server" Text="选择客户单位">
                                                            <Listeners><Click Handler="#{HidType}.setValue('2');#{txtQueryName}.setValue('');#{SelectWin}.setTitle('选择客户单位');#{SelectWin}.show();Ext.net.DirectMethods.BuildOrgSet('');" /></Listeners>
                                                        </ext:Button>
                                                    </Items></ext:Panel></Items></ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel2" runat="server" Border="false"><Items><ext:NumberField ID="Numcot_targetquan" runat="server" DataIndex="COT_TargetQuan" FieldLabel="数量" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel3" runat="server" Border="false"><Items><ext:NumberField ID="Numcot_price" runat="server" DataIndex="COT_Price" FieldLabel="单价" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel4" runat="server" Border="false"><Items><ext:NumberField ID="Numcot_amount" runat="server" DataIndex="COT_Amount" FieldLabel="金额" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel5" runat="server" Border="false"><Items><ext:DateField ID="DtTargetdate" runat="server" DataIndex="COT_TargetDate" FieldLabel="指标日期" /></Items></ext:Panel></Items></ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <Listeners>
                    <Click Handler="if(!#{HidProduct}.getValue()||!#{HidSales}.getValue()||!#{HidOrg}.getValue()){Ext.net.alert('提示','请选择商品、业务员和客户单位');return;}if(!#{Numcot_amount}.getValue()&amp;&amp;#{Numcot_targetquan}.getValue()&amp;&amp;#{Numcot_price}.getValue()){#{Numcot_amount}.setValue(#{Numcot_targetquan}.getValue()*#{Numcot_price}.getValue());}" />
                </Listeners>
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" Before="return !!(#{HidProduct}.getValue()&amp;&amp;#{HidSales}.getValue()&amp;&amp;#{HidOrg}.getValue());" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_customerorgtarget_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="名称" />
                                            <ext:Button ID="Button7" runat="server" Text="查询">
                                                <Listeners><Click Handler="Ext.net.DirectMethods.QueryPopupWinInfo(#{txtQueryName}.getValue());" /></Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button8" runat="server" Text="全部">
                                                <Listeners><Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.QueryPopupWinInfo('');" /></Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore" Height="260">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                                                    </Columns>
                                                </ColumnModel>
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
                    <Click Handler="var r=#{GridSelectWin}.getSelectionModel().getSelected();if(!r){Ext.net.alert('提示','请选择一行');return;}var d=r.data,t=#{HidType}.getValue();if(t=='1'){#{HidSales}.setValue(d.PS_Code);#{Txtcot_sales}.setValue(d.PS_Name);}else if(t=='2'){#{HidOrg}.setValue(d.EP_Code);#{Txtcot_organize}.setValue(d.EP_Name);}else if(t=='3'){#{HidProduct}.setValue(d.PI_ProdID);#{Txtcot_prodno}.setValue(d.PI_Name);if(!#{Numcot_price}.getValue()&amp;&amp;d.PI_SupplyPrice!=null){#{Numcot_price}.setValue(d.PI_SupplyPrice);}}#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Store ID="ErrorStore" runat="server">
        <Reader>
            <ext:JsonReader>
                <Fields>
                    <ext:RecordField Name="rn" />
                    <ext:RecordField Name="Error" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Window ID="ErrorInfoWin" runat="server" Title="错误信息" Hidden="true" Width="500">
        <Items>
            <ext:FormPanel ID="FormPanel1" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout6" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel8" runat="server" Border="false"><Items><ext:Label ID="ErrorDescLable" runat="server" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="ErrorGridPanel" runat="server" StoreID="ErrorStore" Height="200">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="rn" Header="行" />
                                                        <ext:Column DataIndex="Error" Header="错误" />
                                                    </Columns>
                                                </ColumnModel>
                                                <SelectionModel>
                                                    <ext:RowSelectionModel ID="ErrorGridPanelRowSelectionModel" runat="server" SingleSelect="true" />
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
    </ext:Window>
    </form>
</body>
</html>
