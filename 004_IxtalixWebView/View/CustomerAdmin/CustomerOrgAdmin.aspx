<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.CustomerAdmin.CustomerOrgAdmin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户单位</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_customerorg_MainStore" runat="server" OnRefreshData="tb_customerorg_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="EP_Code">
                <Fields>
                    <ext:RecordField Name="EP_Code" />
                    <ext:RecordField Name="EP_Parent" />
                    <ext:RecordField Name="EP_Name" />
                    <ext:RecordField Name="EP_ShortName" />
                    <ext:RecordField Name="EP_UserNo" />
                    <ext:RecordField Name="EP_Phone" />
                    <ext:RecordField Name="EP_Fax" />
                    <ext:RecordField Name="EP_Bank" />
                    <ext:RecordField Name="EP_AccountNo" />
                    <ext:RecordField Name="EP_PostCode" />
                    <ext:RecordField Name="EP_TaxNo" />
                    <ext:RecordField Name="EP_Address" />
                    <ext:RecordField Name="EP_WebSite" />
                    <ext:RecordField Name="EP_Type" />
                    <ext:RecordField Name="EP_Property" />
                    <ext:RecordField Name="EP_ManageRange" />
                    <ext:RecordField Name="EP_BusinessPattern" />
                    <ext:RecordField Name="EP_CorpPerson" />
                    <ext:RecordField Name="EP_SetupDate" />
                    <ext:RecordField Name="EP_Employee" />
                    <ext:RecordField Name="EP_Grade" />
                    <ext:RecordField Name="EP_RegAmount" />
                    <ext:RecordField Name="EP_YearCheckDate" />
                    <ext:RecordField Name="EP_YearMoney" />
                    <ext:RecordField Name="EP_BackFundLimit" />
                    <ext:RecordField Name="EP_Memo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreDept" runat="server" OnRefreshData="StoreDeptDataBind">
        <Reader>
            <ext:JsonReader IDProperty="DE_DeptID">
                <Fields>
                    <ext:RecordField Name="DE_DeptID" />
                    <ext:RecordField Name="DE_DeptName" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_customerorg_Grid" runat="server" StoreID="tb_customerorg_MainStore" Title="客户单位">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{tb_customerorg_MainForm}.getForm().reset();#{cbDept}.setValue('');#{cbDept2}.setValue('');#{tb_customerorg_Win}.setTitle('新增客户单位');#{tb_customerorg_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <Listeners>
                                    <Click Handler="var record = #{tb_customerorg_Grid}.getSelectionModel().getSelected(); if (!record) { Ext.net.alert('提示', '请先选择要编辑的客户单位'); return; } #{Hid}.setValue(record.id);#{tb_customerorg_MainForm}.getForm().reset();#{tb_customerorg_MainForm}.getForm().loadRecord(record);#{tb_customerorg_Win}.setTitle('修改客户单位');#{tb_customerorg_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_customerorg_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_customerorg_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="EP_Name" Header="名称" />
                        <ext:Column DataIndex="EP_ShortName" Header="简称" />
                        <ext:Column DataIndex="EP_UserNo" Header="手工编号" />
                        <ext:Column DataIndex="EP_Phone" Header="电话(总机)" />
                        <ext:Column DataIndex="EP_Fax" Header="传真(总机)" />
                        <ext:Column DataIndex="EP_Address" Header="地址" />
                        <ext:Column DataIndex="EP_Type" Header="类型" />
                        <ext:Column DataIndex="EP_Grade" Header="等级" />
                        <ext:Column DataIndex="EP_CorpPerson" Header="法人代表" />
                        <ext:Column DataIndex="EP_Memo" Header="备注" />
                    </Columns>
                </ColumnModel>
                <Plugins>
                    <ext:GridFilters ID="tb_customerorg_Filter" runat="server" Local="false" />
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
    <ext:Window ID="tb_customerorg_Win" runat="server" Title="新增客户单位" Hidden="true" Modal="true" Width="680">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HidCustomer1" runat="server" />
            <ext:Hidden ID="HidCustomer2" runat="server" />
            <ext:FormPanel ID="tb_customerorg_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TabPanel ID="TabPanelMain" runat="server">
                        <Items>
                            <ext:Panel ID="PanelBase" runat="server" Title="基本信息" Border="false">
                                <Items>
                                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                                        <Cells>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_name" runat="server" FieldLabel="名称" DataIndex="EP_Name" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_shortname" runat="server" FieldLabel="简称" DataIndex="EP_ShortName" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_userno" runat="server" FieldLabel="手工编号" DataIndex="EP_UserNo" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_phone" runat="server" FieldLabel="电话(总机)" DataIndex="EP_Phone" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_fax" runat="server" FieldLabel="传真(总机)" DataIndex="EP_Fax" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_bank" runat="server" FieldLabel="开户银行" DataIndex="EP_Bank" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_accountno" runat="server" FieldLabel="帐号" DataIndex="EP_AccountNo" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_postcode" runat="server" FieldLabel="邮编" DataIndex="EP_PostCode" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_taxno" runat="server" FieldLabel="税号" DataIndex="EP_TaxNo" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_address" runat="server" FieldLabel="地址" DataIndex="EP_Address" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_website" runat="server" FieldLabel="Web网址" DataIndex="EP_WebSite" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_type" runat="server" FieldLabel="类型" DataIndex="EP_Type" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_property" runat="server" FieldLabel="企业性质" DataIndex="EP_Property" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel14" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_managerange" runat="server" FieldLabel="经营范围" DataIndex="EP_ManageRange" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_businesspattern" runat="server" FieldLabel="经营方式" DataIndex="EP_BusinessPattern" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_corpperson" runat="server" FieldLabel="法人代表" DataIndex="EP_CorpPerson" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_setupdate" runat="server" FieldLabel="成立时间" DataIndex="EP_SetupDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_employee" runat="server" FieldLabel="员工人数" DataIndex="EP_Employee" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel19" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_grade" runat="server" FieldLabel="等级" DataIndex="EP_Grade" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel20" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_regamount" runat="server" FieldLabel="注册资金" DataIndex="EP_RegAmount" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel21" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_yearcheckdate" runat="server" FieldLabel="年检日期" DataIndex="EP_YearCheckDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel22" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_yearmoney" runat="server" FieldLabel="去年经营额" DataIndex="EP_YearMoney" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel23" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_backfundlimit" runat="server" FieldLabel="回款期限" DataIndex="EP_BackFundLimit" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel24" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtep_memo" runat="server" FieldLabel="备注" DataIndex="EP_Memo" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                        </Cells>
                                    </ext:TableLayout>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="PanelCutomer" runat="server" Title="联系人" Border="false">
                                <Items>
                                    <ext:Panel ID="Panel45" runat="server" Title="第一联系人" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel27" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_name" runat="server" FieldLabel="姓名" DataIndex="CU_Name" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel29" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:ComboBox ID="CbSex" runat="server" FieldLabel="性别" DataIndex="CU_Gender">
                                                                        <Items>
                                                                            <ext:ListItem Text="男" Value="1" />
                                                                            <ext:ListItem Text="女" Value="2" />
                                                                        </Items>
                                                                    </ext:ComboBox>
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel30" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:ComboBox ID="cbDept" runat="server" FieldLabel="部门" StoreID="StoreDept" DisplayField="DE_DeptName" ValueField="DE_DeptID" Editable="true" EmptyText="选择或输入部门" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel28" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_jobposition" runat="server" FieldLabel="职务" DataIndex="CU_JobPosition" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel31" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_mobile" runat="server" FieldLabel="手机" DataIndex="CU_Mobile" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel32" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_officetp" runat="server" FieldLabel="座机" DataIndex="CU_OfficeTp" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel33" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_email" runat="server" FieldLabel="电子邮件" DataIndex="CU_Email" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel34" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_qq" runat="server" FieldLabel="QQ" DataIndex="CU_QQ" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel35" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_resideaddr" runat="server" FieldLabel="地址" DataIndex="CU_ResideAddr" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
                                        </Items>
                                    </ext:Panel>
                                    <ext:Panel ID="Panel46" runat="server" Title="第二联系人" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout3" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel36" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_name2" runat="server" FieldLabel="姓名" DataIndex="CU_Name2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel37" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:ComboBox ID="CbSex2" runat="server" FieldLabel="性别" DataIndex="CU_Gender2">
                                                                        <Items>
                                                                            <ext:ListItem Text="男" Value="1" />
                                                                            <ext:ListItem Text="女" Value="2" />
                                                                        </Items>
                                                                    </ext:ComboBox>
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel38" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:ComboBox ID="cbDept2" runat="server" FieldLabel="部门" StoreID="StoreDept" DisplayField="DE_DeptName" ValueField="DE_DeptID" Editable="true" EmptyText="选择或输入部门" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel39" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_jobposition2" runat="server" FieldLabel="职务" DataIndex="CU_JobPosition2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel40" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_mobile2" runat="server" FieldLabel="手机" DataIndex="CU_Mobile2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel41" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_officetp2" runat="server" FieldLabel="座机" DataIndex="CU_OfficeTp2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel42" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_email2" runat="server" FieldLabel="电子邮件" DataIndex="CU_Email2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel43" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_qq2" runat="server" FieldLabel="QQ" DataIndex="CU_QQ2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel44" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtcu_resideaddr2" runat="server" FieldLabel="地址" DataIndex="CU_ResideAddr2" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:TabPanel>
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
                    <Click Handler="#{tb_customerorg_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
