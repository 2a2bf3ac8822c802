<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.ProductInfo" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>商品信息</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_prodinfo_MainStore" runat="server" OnRefreshData="tb_prodinfo_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="PI_ProdID">
                <Fields>
                    <ext:RecordField Name="PI_ProdID" />
                    <ext:RecordField Name="PI_Name" />
                    <ext:RecordField Name="PI_Abbr" />
                    <ext:RecordField Name="PI_Model" />
                    <ext:RecordField Name="PI_Factory" />
                    <ext:RecordField Name="PI_HandCode" />
                    <ext:RecordField Name="PI_Type" />
                    <ext:RecordField Name="PI_Unit" />
                    <ext:RecordField Name="PI_Spec" />
                    <ext:RecordField Name="PI_PackageSpec" />
                    <ext:RecordField Name="PI_BuyPrice" />
                    <ext:RecordField Name="PI_BatchPrice" />
                    <ext:RecordField Name="PI_SupplyPrice" />
                    <ext:RecordField Name="PI_RetailPrice" />
                    <ext:RecordField Name="PI_CostPrice" />
                    <ext:RecordField Name="PI_StockBound" />
                    <ext:RecordField Name="PI_Stock" />
                    <ext:RecordField Name="PI_Discount" />
                    <ext:RecordField Name="PI_Specification" />
                    <ext:RecordField Name="PI_Technical" />
                    <ext:RecordField Name="PI_FAQ" />
                    <ext:RecordField Name="PI_Memo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_prodinfo_Grid" runat="server" StoreID="tb_prodinfo_MainStore" Title="商品信息">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{tb_prodinfo_MainForm}.getForm().reset();#{tb_prodinfo_Win}.setTitle('新增商品信息');#{tb_prodinfo_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <Listeners>
                                    <Click Handler="var record = #{tb_prodinfo_Grid}.getSelectionModel().getSelected(); if (!record) { Ext.net.alert('提示', '请先选择要编辑的商品'); return; } #{Hid}.setValue(record.id);#{tb_prodinfo_MainForm}.getForm().loadRecord(record);#{tb_prodinfo_Win}.setTitle('修改商品信息');#{tb_prodinfo_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_prodinfo_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_prodinfo_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PI_Name" Header="名称" />
                        <ext:Column DataIndex="PI_Abbr" Header="别名" />
                        <ext:Column DataIndex="PI_Model" Header="型号" />
                        <ext:Column DataIndex="PI_Factory" Header="生产企业" />
                        <ext:Column DataIndex="PI_HandCode" Header="手工编号" />
                        <ext:Column DataIndex="PI_Spec" Header="规格" />
                        <ext:Column DataIndex="PI_BuyPrice" Header="进货价" />
                        <ext:Column DataIndex="PI_BatchPrice" Header="批发价" />
                        <ext:Column DataIndex="PI_SupplyPrice" Header="供应价" />
                        <ext:Column DataIndex="PI_RetailPrice" Header="零售价" />
                        <ext:Column DataIndex="PI_CostPrice" Header="成本价" />
                        <ext:Column DataIndex="PI_Stock" Header="当前库存" />
                        <ext:Column DataIndex="PI_Memo" Header="备注" />
                    </Columns>
                </ColumnModel>
                <Plugins>
                    <ext:GridFilters ID="tb_prodinfo_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="PI_Name" />
                            <ext:StringFilter DataIndex="PI_Model" />
                            <ext:StringFilter DataIndex="PI_Factory" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_prodinfo_Win" runat="server" Title="新增商品信息" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="tb_prodinfo_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_name" runat="server" FieldLabel="名称" DataIndex="PI_Name" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_abbr" runat="server" FieldLabel="别名" DataIndex="PI_Abbr" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_handcode" runat="server" FieldLabel="手工编号" DataIndex="PI_HandCode" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_factory" runat="server" FieldLabel="生产企业" DataIndex="PI_Factory" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_spec" runat="server" FieldLabel="规格" DataIndex="PI_Spec" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_model" runat="server" FieldLabel="型号" DataIndex="PI_Model" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_batchprice" runat="server" FieldLabel="批发价" DataIndex="PI_BatchPrice" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_buyprice" runat="server" FieldLabel="进货价" DataIndex="PI_BuyPrice" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_supplyprice" runat="server" FieldLabel="供应价" DataIndex="PI_SupplyPrice" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_retailprice" runat="server" FieldLabel="零售价" DataIndex="PI_RetailPrice" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_costprice" runat="server" FieldLabel="成本价" DataIndex="PI_CostPrice" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_stockbound" runat="server" FieldLabel="库存上下限" DataIndex="PI_StockBound" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_stock" runat="server" FieldLabel="当前库存" DataIndex="PI_Stock" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel14" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_discount" runat="server" FieldLabel="折扣规范" DataIndex="PI_Discount" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_specification" runat="server" FieldLabel="产品说明" DataIndex="PI_Specification" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_technical" runat="server" FieldLabel="技术参数" DataIndex="PI_Technical" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_faq" runat="server" FieldLabel="常见问题" DataIndex="PI_FAQ" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtpi_memo" runat="server" FieldLabel="备注" DataIndex="PI_Memo" />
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
                    <Click Handler="#{tb_prodinfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
