<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.CustomerAdmin.CustomerAdmin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户资料</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_customer_MainStore" runat="server" OnRefreshData="tb_customer_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="CU_Code">
                <Fields>
                    <ext:RecordField Name="CU_Code" />
                    <ext:RecordField Name="CU_Company" />
                    <ext:RecordField Name="CU_Dept" />
                    <ext:RecordField Name="CU_Culture" />
                    <ext:RecordField Name="CU_Gender" />
                    <ext:RecordField Name="CU_Country" />
                    <ext:RecordField Name="CU_Nation" />
                    <ext:RecordField Name="CU_Wight" />
                    <ext:RecordField Name="CU_Hight" />
                    <ext:RecordField Name="CU_BloodType" />
                    <ext:RecordField Name="CU_Polity" />
                    <ext:RecordField Name="CU_CardType" />
                    <ext:RecordField Name="CU_JobTitleDate" />
                    <ext:RecordField Name="CU_JobState" />
                    <ext:RecordField Name="CU_HealthDesc" />
                    <ext:RecordField Name="CU_HouseDesc" />
                    <ext:RecordField Name="CU_VehicleDesc" />
                    <ext:RecordField Name="CU_MarriageDesc" />
                    <ext:RecordField Name="CU_Marriage" />
                    <ext:RecordField Name="CU_Health" />
                    <ext:RecordField Name="CU_House" />
                    <ext:RecordField Name="CU_Vehicle" />
                    <ext:RecordField Name="CU_UserNo" />
                    <ext:RecordField Name="CU_Name" />
                    <ext:RecordField Name="CU_EnglishName" />
                    <ext:RecordField Name="EP_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="Sex" />
                    <ext:RecordField Name="CU_Birth" />
                    <ext:RecordField Name="CU_OfficeTp" />
                    <ext:RecordField Name="CU_Mobile" />
                    <ext:RecordField Name="CU_MSN" />
                    <ext:RecordField Name="CU_QQ" />
                    <ext:RecordField Name="CU_Email" />
                    <ext:RecordField Name="CU_JobPosition" />
                    <ext:RecordField Name="CultureName" />
                    <ext:RecordField Name="CU_JobTitle" />
                    <ext:RecordField Name="CU_EntryDate" />
                    <ext:RecordField Name="CU_ResignDate" />
                    <ext:RecordField Name="CU_YearIncome" />
                    <ext:RecordField Name="CU_MonthIncome" />
                    <ext:RecordField Name="CU_GraduateSchool" />
                    <ext:RecordField Name="CU_Major" />
                    <ext:RecordField Name="Marriage" />
                    <ext:RecordField Name="Health" />
                    <ext:RecordField Name="HouseName" />
                    <ext:RecordField Name="VehicleName" />
                    <ext:RecordField Name="CU_Character" />
                    <ext:RecordField Name="CU_Interest" />
                    <ext:RecordField Name="CU_Tabu" />
                    <ext:RecordField Name="CU_ConsumeHabit" />
                    <ext:RecordField Name="CU_Remark" />
                    <ext:RecordField Name="CU_PermanentAddr" />
                    <ext:RecordField Name="CU_ResideAddr" />
                    <ext:RecordField Name="CU_PostalCode" />
                    <ext:RecordField Name="CU_HouseTp" />
                    <ext:RecordField Name="CU_Telephone1" />
                    <ext:RecordField Name="CU_Telephone2" />
                    <ext:RecordField Name="CU_Telephone3" />
                    <ext:RecordField Name="CU_IDCard" />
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
                    <ext:RecordField Name="EP_Address" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_customer_Grid" runat="server" StoreID="tb_customer_MainStore" Title="客户资料">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{HidOrg}.setValue('');#{tb_customer_MainForm}.getForm().reset();#{cbDept}.setValue('');#{tb_customer_Win}.setTitle('新增客户资料');#{tb_customer_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <Listeners>
                                    <Click Handler="var record = #{tb_customer_Grid}.getSelectionModel().getSelected(); if (!record) { Ext.net.alert('提示', '请先选择要编辑的客户'); return; } #{Hid}.setValue(record.id);#{HidOrg}.setValue(record.data.CU_Company);#{tb_customer_MainForm}.getForm().reset();#{tb_customer_MainForm}.getForm().loadRecord(record);#{StoreDept}.reload();Ext.net.queue.then(function () { #{cbDept}.setValue(record.data.CU_Dept); });#{tb_customer_Win}.setTitle('修改客户资料');#{tb_customer_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_customer_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_customer_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="CU_Name" Header="姓名" />
                        <ext:Column DataIndex="CU_UserNo" Header="手工编号" />
                        <ext:Column DataIndex="EP_Name" Header="单位" />
                        <ext:Column DataIndex="DE_DeptName" Header="部门" />
                        <ext:Column DataIndex="Sex" Header="性别" />
                        <ext:Column DataIndex="CU_JobPosition" Header="现任职务" />
                        <ext:Column DataIndex="CU_Mobile" Header="手机" />
                        <ext:Column DataIndex="CU_OfficeTp" Header="座机" />
                        <ext:Column DataIndex="CU_Email" Header="电子邮件" />
                        <ext:Column DataIndex="CultureName" Header="文化程度" />
                        <ext:Column DataIndex="Marriage" Header="婚姻状况" />
                        <ext:DateColumn DataIndex="CU_Birth" Header="生日" />
                    </Columns>
                </ColumnModel>
                <Plugins>
                    <ext:GridFilters ID="tb_customer_Filter" runat="server" Local="false" />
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
    <ext:Window ID="tb_customer_Win" runat="server" Title="新增客户资料" Hidden="true" Modal="true" Width="680">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HidType" runat="server" />
            <ext:Hidden ID="HidOrg" runat="server" />
            <ext:Hidden ID="HidDept" runat="server" />
            <ext:FormPanel ID="tb_customer_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <Items>
                            <ext:Panel ID="Panel1" runat="server" Title="基本信息" Border="false">
                                <Items>
                                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                                        <Cells>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_name" runat="server" FieldLabel="姓名" DataIndex="CU_Name" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_englishname" runat="server" FieldLabel="英文名" DataIndex="CU_EnglishName" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_userno" runat="server" FieldLabel="手工编号" DataIndex="CU_UserNo" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_jobposition" runat="server" FieldLabel="现任职务" DataIndex="CU_JobPosition" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_company" runat="server" FieldLabel="单位" DataIndex="EP_Name" ReadOnly="true" />
                                                            <ext:Button ID="btnSelOrg" runat="server" Text="选择单位">
                                                                <Listeners>
                                                                    <Click Handler="#{HidType}.setValue('2');#{SelectWin}.show();" />
                                                                </Listeners>
                                                            </ext:Button>
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="cbDept" runat="server" FieldLabel="部门" StoreID="StoreDept" DisplayField="DE_DeptName" ValueField="DE_DeptID" Editable="true" EmptyText="选择或输入部门" />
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
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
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
                                                    <ext:Panel ID="Panel14" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="Dtcu_birth" runat="server" FieldLabel="生日" DataIndex="CU_Birth" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbCulture" runat="server" FieldLabel="文化程度" DataIndex="CU_Culture" StoreID="StoreCulture" DisplayField="SBD_Value" ValueField="SBD_DetailCode" />
                                                            <ext:Store ID="StoreCulture" runat="server">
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
                                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_graduateschool" runat="server" FieldLabel="毕业学校" DataIndex="CU_GraduateSchool" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbMarriage" runat="server" FieldLabel="婚姻状况" DataIndex="CU_Marriage">
                                                                <Items>
                                                                    <ext:ListItem Text="未婚" Value="1" />
                                                                    <ext:ListItem Text="已婚" Value="2" />
                                                                    <ext:ListItem Text="离异" Value="3" />
                                                                    <ext:ListItem Text="丧偶" Value="4" />
                                                                </Items>
                                                            </ext:ComboBox>
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbHealth" runat="server" FieldLabel="健康状况" DataIndex="CU_Health">
                                                                <Items>
                                                                    <ext:ListItem Text="健康" Value="1" />
                                                                    <ext:ListItem Text="良好" Value="2" />
                                                                    <ext:ListItem Text="一般" Value="3" />
                                                                    <ext:ListItem Text="较差" Value="4" />
                                                                </Items>
                                                            </ext:ComboBox>
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel19" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbHouse" runat="server" FieldLabel="有无住房" DataIndex="CU_House">
                                                                <Items>
                                                                    <ext:ListItem Text="有" Value="1" />
                                                                    <ext:ListItem Text="无" Value="0" />
                                                                </Items>
                                                            </ext:ComboBox>
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel20" runat="server" Border="false">
                                                        <Items>
                                                            <ext:ComboBox ID="CbVehicle" runat="server" FieldLabel="有无车辆" DataIndex="CU_Vehicle">
                                                                <Items>
                                                                    <ext:ListItem Text="有" Value="1" />
                                                                    <ext:ListItem Text="无" Value="0" />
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
                                                            <ext:TextField ID="Txtcu_remark" runat="server" FieldLabel="备注" DataIndex="CU_Remark" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                        </Cells>
                                    </ext:TableLayout>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="Panel2" runat="server" Title="联系方式" Border="false">
                                <Items>
                                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                                        <Cells>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_mobile" runat="server" FieldLabel="手机" DataIndex="CU_Mobile" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel21" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_officetp" runat="server" FieldLabel="座机" DataIndex="CU_OfficeTp" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_housetp" runat="server" FieldLabel="住宅电话" DataIndex="CU_HouseTp" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel22" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_telephone1" runat="server" FieldLabel="联系电话1" DataIndex="CU_Telephone1" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel23" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_qq" runat="server" FieldLabel="QQ" DataIndex="CU_QQ" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel24" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_msn" runat="server" FieldLabel="MSN" DataIndex="CU_MSN" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel25" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_email" runat="server" FieldLabel="电子邮件" DataIndex="CU_Email" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel26" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_telephone2" runat="server" FieldLabel="联系电话2" DataIndex="CU_Telephone2" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel27" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_postalcode" runat="server" FieldLabel="邮政编码" DataIndex="CU_PostalCode" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel28" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_telephone3" runat="server" FieldLabel="联系电话3" DataIndex="CU_Telephone3" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                            <ext:Cell runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel29" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TextField ID="Txtcu_resideaddr" runat="server" FieldLabel="居住地址" DataIndex="CU_ResideAddr" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Cell>
                                        </Cells>
                                    </ext:TableLayout>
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
                    <Click Handler="#{tb_customer_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择客户单位" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="单位名称" />
                                            <ext:Button ID="Button7" runat="server" Text="查询">
                                                <Listeners>
                                                    <Click Handler="Ext.net.DirectMethods.QueryPopupWinInfo(#{txtQueryName}.getValue());" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button8" runat="server" Text="全部">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildOrgSet('');" />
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
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupOrgStore">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="EP_Name" Header="名称" />
                                                        <ext:Column DataIndex="EP_ShortName" Header="简称" />
                                                        <ext:Column DataIndex="EP_Address" Header="地址" />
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
                    <Click Handler="var r = #{GridSelectWin}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择客户单位'); return; } #{HidOrg}.setValue(r.id);#{Txtcu_company}.setValue(r.data.EP_Name);#{cbDept}.setValue('');#{StoreDept}.reload();#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <script>Ext.net.onReady(function () { Ext.net.DirectMethods.StoreCulture_DataBind(); Ext.net.DirectMethods.BuildOrgSet(''); });</script>
    </form>
</body>
</html>
