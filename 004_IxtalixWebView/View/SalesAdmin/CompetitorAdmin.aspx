<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SalesAdmin.CompetitorAdmin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>竞争对手</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="ProductGridData" runat="server" />
    <ext:Hidden ID="CustomerGridData" runat="server" />
    <ext:Store ID="tb_competitor_MainStore" runat="server" OnRefreshData="tb_competitor_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="CM_Code">
                <Fields>
                    <ext:RecordField Name="CM_Code" />
                    <ext:RecordField Name="CM_Name" />
                    <ext:RecordField Name="CM_BrandBG" />
                    <ext:RecordField Name="CM_Background" />
                    <ext:RecordField Name="CM_Development" />
                    <ext:RecordField Name="CM_Employees" />
                    <ext:RecordField Name="CM_Website" />
                    <ext:RecordField Name="CM_Addr" />
                    <ext:RecordField Name="CM_MarketShare" />
                    <ext:RecordField Name="CM_AnnualSales" />
                    <ext:RecordField Name="CM_Feature" />
                    <ext:RecordField Name="CM_Leader" />
                    <ext:RecordField Name="CM_BizRange" />
                    <ext:RecordField Name="CM_Level" />
                    <ext:RecordField Name="CM_Property" />
                    <ext:RecordField Name="CM_ContactName" />
                    <ext:RecordField Name="CM_ContactTP" />
                    <ext:RecordField Name="CM_ContactFax" />
                    <ext:RecordField Name="CM_ContactMail" />
                    <ext:RecordField Name="CM_Memo" />
                    <ext:RecordField Name="Level" />
                    <ext:RecordField Name="Property" />
                    <ext:RecordField Name="CM_Principal" />
                    <ext:RecordField Name="CM_SalesNum" />
                    <ext:RecordField Name="CM_PrincipalExperience" />
                    <ext:RecordField Name="CM_Treatment" />
                    <ext:RecordField Name="CM_CustomerImpression" />
                    <ext:RecordField Name="CM_Other" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreCustomer" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="CC_Code">
                <Fields>
                    <ext:RecordField Name="CC_Code" />
                    <ext:RecordField Name="CC_Customer" />
                    <ext:RecordField Name="CC_CustomerArea" />
                    <ext:RecordField Name="CC_CustomerDesc" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreProduct" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="CP_Code">
                <Fields>
                    <ext:RecordField Name="CP_Code" />
                    <ext:RecordField Name="CP_Name" />
                    <ext:RecordField Name="CP_TimeMarket" />
                    <ext:RecordField Name="CP_Location" />
                    <ext:RecordField Name="CP_Condition" />
                    <ext:RecordField Name="CP_IndustryRank" />
                    <ext:RecordField Name="CP_YearOutput" />
                    <ext:RecordField Name="CP_Quote" />
                    <ext:RecordField Name="CP_TranPrice" />
                    <ext:RecordField Name="CP_Advantage" />
                    <ext:RecordField Name="CP_Feature" />
                    <ext:RecordField Name="CP_Shortcoming" />
                    <ext:RecordField Name="CP_Promotion" />
                    <ext:RecordField Name="CP_Aim" />
                    <ext:RecordField Name="CP_Quality" />
                    <ext:RecordField Name="CP_Spec" />
                    <ext:RecordField Name="CP_AfterService" />
                    <ext:RecordField Name="CP_Accident" />
                    <ext:RecordField Name="CP_DealerReplace" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_competitor_Grid" runat="server" StoreID="tb_competitor_MainStore" Title="竞争对手">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{tb_competitor_MainForm}.getForm().reset();#{CbLevel}.el.querySelector('select').selectedIndex = 0;#{CbProperty}.el.querySelector('select').selectedIndex = 0;Ext.net.loadStore(#{StoreProduct}.id, [], 0, 0);Ext.net.loadStore(#{StoreCustomer}.id, [], 0, 0);#{tb_competitor_Win}.setTitle('新增竞争对手');#{tb_competitor_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <Listeners>
                                    <Click Handler="var record = #{tb_competitor_Grid}.getSelectionModel().getSelected(); if (!record) { Ext.net.alert('提示', '请先选择要编辑的竞争对手'); return; } #{Hid}.setValue(record.id);#{tb_competitor_MainForm}.getForm().loadRecord(record);Ext.net.loadStore(#{StoreProduct}.id, [], 0, 0);Ext.net.loadStore(#{StoreCustomer}.id, [], 0, 0);Ext.net.DirectMethods.StoreProduct_DataBind(String(record.id));Ext.net.DirectMethods.StoreCustomer_DataBind(String(record.id));#{tb_competitor_Win}.setTitle('修改竞争对手');#{tb_competitor_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_competitor_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_competitor_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="CM_Name" Header="名称" />
                        <ext:Column DataIndex="Level" Header="竞争级别" />
                        <ext:Column DataIndex="Property" Header="公司性质" />
                        <ext:Column DataIndex="CM_Employees" Header="员工数" />
                        <ext:Column DataIndex="CM_Website" Header="公司主页" />
                        <ext:Column DataIndex="CM_MarketShare" Header="市场份额" />
                        <ext:Column DataIndex="CM_AnnualSales" Header="年销售额" />
                    </Columns>
                </ColumnModel>
                <Plugins>
                    <ext:GridFilters ID="tb_competitor_Filter" runat="server" Local="false" />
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
    <ext:Window ID="tb_competitor_Win" runat="server" Title="新增竞争对手" Hidden="true" Modal="true" Width="720">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="tb_competitor_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TabPanel ID="TabPanelMain" runat="server">
                        <Items>
                            <ext:Panel ID="PanelBase" runat="server" Title="基本信息" Border="false">
                                <Items>
                                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                                        <Cells>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_name" runat="server" FieldLabel="名称" DataIndex="CM_Name" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbLevel" runat="server" FieldLabel="竞争级别" DataIndex="CM_Level" StoreID="StoreLevel" DisplayField="SBD_Value" ValueField="SBD_DetailCode" />
                                                            <ext:Store ID="StoreLevel" runat="server">
                                                                <Reader>
                                                                    <ext:JsonReader IDProperty="SBD_DetailCode">
                                                                        <Fields>
                                                                            <ext:RecordField Name="SBD_DetailCode" />
                                                                            <ext:RecordField Name="SBD_Value" />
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
                                                            <ext:TextField ID="Txtcm_employees" runat="server" FieldLabel="员工数" DataIndex="CM_Employees" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbProperty" runat="server" FieldLabel="公司性质" DataIndex="CM_Property" StoreID="StoreProperty" DisplayField="SBD_Value" ValueField="SBD_DetailCode" />
                                                            <ext:Store ID="StoreProperty" runat="server">
                                                                <Reader>
                                                                    <ext:JsonReader IDProperty="SBD_DetailCode">
                                                                        <Fields>
                                                                            <ext:RecordField Name="SBD_DetailCode" />
                                                                            <ext:RecordField Name="SBD_Value" />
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
                                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_marketshare" runat="server" FieldLabel="市场份额" DataIndex="CM_MarketShare" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_annualsales" runat="server" FieldLabel="年销售额" DataIndex="CM_AnnualSales" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_website" runat="server" FieldLabel="公司主页" DataIndex="CM_Website" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_addr" runat="server" FieldLabel="地址" DataIndex="CM_Addr" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_contactname" runat="server" FieldLabel="联系人" DataIndex="CM_ContactName" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_contacttp" runat="server" FieldLabel="联系电话" DataIndex="CM_ContactTP" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_contactfax" runat="server" FieldLabel="传真" DataIndex="CM_ContactFax" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel19" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_contactmail" runat="server" FieldLabel="电子邮件" DataIndex="CM_ContactMail" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_feature" runat="server" FieldLabel="特点" DataIndex="CM_Feature" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_leader" runat="server" FieldLabel="领导人" DataIndex="CM_Leader" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_bizrange" runat="server" FieldLabel="经营范围" DataIndex="CM_BizRange" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_brandbg" runat="server" FieldLabel="品牌背景" DataIndex="CM_BrandBG" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_background" runat="server" FieldLabel="公司背景" DataIndex="CM_Background" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel14" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_development" runat="server" FieldLabel="发展历程" DataIndex="CM_Development" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcm_memo" runat="server" FieldLabel="备注" DataIndex="CM_Memo" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                        </Cells>
                                    </ext:TableLayout>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="PanelPerson" runat="server" Title="人员情况" Border="false">
                                <Items>
                                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                                        <Cells>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel22" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="txtPrincipal" runat="server" FieldLabel="负责人" DataIndex="CM_Principal" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel23" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="txtSalesNum" runat="server" FieldLabel="销售人员数" DataIndex="CM_SalesNum" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel24" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="txtPrincipalExperience" runat="server" FieldLabel="负责人经历" DataIndex="CM_PrincipalExperience" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel25" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="txtTreatment" runat="server" FieldLabel="待遇" DataIndex="CM_Treatment" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel26" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="txtCustomerImpression" runat="server" FieldLabel="客户印象" DataIndex="CM_CustomerImpression" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel27" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="txtOther" runat="server" FieldLabel="其他" DataIndex="CM_Other" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                        </Cells>
                                    </ext:TableLayout>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="PanelProduct" runat="server" Title="产品" Border="false">
                                <Items>
                                    <ext:GridPanel ID="ProductGrid" runat="server" StoreID="StoreProduct">
                                        <TopBar>
                                            <ext:Toolbar ID="Toolbar1" runat="server">
                                                <Items>
                                                    <ext:Button ID="Button1" runat="server" Text="新增产品">
                                                        <Listeners>
                                                            <Click Handler="#{HidProduct}.setValue('');#{ProductFormPanel}.getForm().reset();#{wndProduct}.show();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button2" runat="server" Text="修改产品">
                                                        <Listeners>
                                                            <Click Handler="var r = #{ProductGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择产品'); return; } #{HidProduct}.setValue('1');#{ProductFormPanel}.getForm().loadRecord(r);#{wndProduct}.show();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button3" runat="server" Text="删除产品">
                                                        <Listeners>
                                                            <Click Handler="#{ProductGrid}.deleteSelected();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button4" runat="server" Text="全部删除">
                                                        <Listeners>
                                                            <Click Handler="Ext.net.loadStore(#{StoreProduct}.id, [], 0, 0);" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="CP_Name" Header="产品名称" />
                                                <ext:Column DataIndex="CP_TimeMarket" Header="上市时间" />
                                                <ext:Column DataIndex="CP_Location" Header="市场定位" />
                                                <ext:Column DataIndex="CP_Condition" Header="销售状况" />
                                                <ext:Column DataIndex="CP_IndustryRank" Header="行业排名" />
                                                <ext:Column DataIndex="CP_YearOutput" Header="年产量" />
                                                <ext:Column DataIndex="CP_Quote" Header="报价" />
                                                <ext:Column DataIndex="CP_TranPrice" Header="成交价" />
                                            </Columns>
                                        </ColumnModel>
                                        <Plugins>
                                            <ext:GridFilters ID="GridFilters1" runat="server" Local="false" />
                                        </Plugins>
                                        <SelectionModel>
                                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" />
                                        </SelectionModel>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="PanelCustomer" runat="server" Title="客户" Border="false">
                                <Items>
                                    <ext:GridPanel ID="CustomerGrid" runat="server" StoreID="StoreCustomer">
                                        <TopBar>
                                            <ext:Toolbar ID="Toolbar2" runat="server">
                                                <Items>
                                                    <ext:Button ID="Button6" runat="server" Text="新增客户">
                                                        <Listeners>
                                                            <Click Handler="#{HidCustomer}.setValue('');#{CustomerFormPanel}.getForm().reset();#{WndCustomer}.show();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button7" runat="server" Text="修改客户">
                                                        <Listeners>
                                                            <Click Handler="var r = #{CustomerGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择客户'); return; } #{HidCustomer}.setValue('1');#{CustomerFormPanel}.getForm().loadRecord(r);#{WndCustomer}.show();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button8" runat="server" Text="删除客户">
                                                        <Listeners>
                                                            <Click Handler="#{CustomerGrid}.deleteSelected();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button9" runat="server" Text="全部删除">
                                                        <Listeners>
                                                            <Click Handler="Ext.net.loadStore(#{StoreCustomer}.id, [], 0, 0);" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="CC_Customer" Header="客户" />
                                                <ext:Column DataIndex="CC_CustomerArea" Header="客户区域" />
                                                <ext:Column DataIndex="CC_CustomerDesc" Header="客户描述" />
                                            </Columns>
                                        </ColumnModel>
                                        <Plugins>
                                            <ext:GridFilters ID="GridFilters2" runat="server" Local="false" />
                                        </Plugins>
                                        <SelectionModel>
                                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" />
                                        </SelectionModel>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:TabPanel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <Listeners>
                    <Click Handler="#{ProductGridData}.setValue(Ext.encode(#{ProductGrid}.getRowsValues()));#{CustomerGridData}.setValue(Ext.encode(#{CustomerGrid}.getRowsValues()));" />
                </Listeners>
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_competitor_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="wndProduct" runat="server" Title="产品信息" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="HidProduct" runat="server" />
            <ext:FormPanel ID="ProductFormPanel" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout4" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel29" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtName" runat="server" FieldLabel="产品名称" DataIndex="CP_Name" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel30" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtTimeMarket" runat="server" FieldLabel="上市时间" DataIndex="CP_TimeMarket" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel31" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtLocation" runat="server" FieldLabel="市场定位" DataIndex="CP_Location" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel32" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtCondition" runat="server" FieldLabel="销售状况" DataIndex="CP_Condition" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel33" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtIndustryRank" runat="server" FieldLabel="行业排名" DataIndex="CP_IndustryRank" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel34" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtYearOutput" runat="server" FieldLabel="年产量" DataIndex="CP_YearOutput" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel35" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQuote" runat="server" FieldLabel="报价" DataIndex="CP_Quote" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel36" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtTranPrice" runat="server" FieldLabel="成交价" DataIndex="CP_TranPrice" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel46" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtAdvantage" runat="server" FieldLabel="优势" DataIndex="CP_Advantage" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel37" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtFeature" runat="server" FieldLabel="特点" DataIndex="CP_Feature" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel38" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtShortcoming" runat="server" FieldLabel="缺点" DataIndex="CP_Shortcoming" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel39" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtPromotion" runat="server" FieldLabel="促销手段" DataIndex="CP_Promotion" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel40" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtAim" runat="server" FieldLabel="目标客户" DataIndex="CP_Aim" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel41" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQuality" runat="server" FieldLabel="质量" DataIndex="CP_Quality" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel42" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtSpec" runat="server" FieldLabel="规格" DataIndex="CP_Spec" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel43" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtAfterService" runat="server" FieldLabel="售后服务" DataIndex="CP_AfterService" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel44" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtAccident" runat="server" FieldLabel="质量事故" DataIndex="CP_Accident" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel45" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtDealerReplace" runat="server" FieldLabel="经销商更换" DataIndex="CP_DealerReplace" />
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
                    <Click Handler="var v = {CP_Name: #{txtName}.getValue(),CP_TimeMarket: #{txtTimeMarket}.getValue(),CP_Location: #{txtLocation}.getValue(),CP_Condition: #{txtCondition}.getValue(),CP_IndustryRank: #{txtIndustryRank}.getValue(),CP_YearOutput: #{txtYearOutput}.getValue(),CP_Quote: #{txtQuote}.getValue(),CP_TranPrice: #{txtTranPrice}.getValue(),CP_Advantage: #{txtAdvantage}.getValue(),CP_Feature: #{txtFeature}.getValue(),CP_Shortcoming: #{txtShortcoming}.getValue(),CP_Promotion: #{txtPromotion}.getValue(),CP_Aim: #{txtAim}.getValue(),CP_Quality: #{txtQuality}.getValue(),CP_Spec: #{txtSpec}.getValue(),CP_AfterService: #{txtAfterService}.getValue(),CP_Accident: #{txtAccident}.getValue(),CP_DealerReplace: #{txtDealerReplace}.getValue()}; if (#{HidProduct}.getValue() === '') { #{ProductGrid}.addRecord(v); } else { var r = #{ProductGrid}.getSelectionModel().getSelected(); if (r) { for (var k in v) { r.data[k] = v[k]; } r.set('CP_Name', v.CP_Name); } } #{wndProduct}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button10" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{wndProduct}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="WndCustomer" runat="server" Title="客户信息" Hidden="true" Modal="true" Width="560">
        <Items>
            <ext:Hidden ID="HidCustomer" runat="server" />
            <ext:FormPanel ID="CustomerFormPanel" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout3" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel20" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtCustomer" runat="server" FieldLabel="客户" DataIndex="CC_Customer" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel21" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtCustomerArea" runat="server" FieldLabel="客户区域" DataIndex="CC_CustomerArea" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel28" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtCustomerDesc" runat="server" FieldLabel="客户描述" DataIndex="CC_CustomerDesc" />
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
            <ext:Button ID="Button11" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var v = {CC_Customer: #{txtCustomer}.getValue(), CC_CustomerArea: #{txtCustomerArea}.getValue(), CC_CustomerDesc: #{txtCustomerDesc}.getValue()}; if (#{HidCustomer}.getValue() === '') { #{CustomerGrid}.addRecord(v); } else { var r = #{CustomerGrid}.getSelectionModel().getSelected(); if (r) { for (var k in v) { r.data[k] = v[k]; } r.set('CC_Customer', v.CC_Customer); } } #{WndCustomer}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button12" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{WndCustomer}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
