<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.CompanyAdmin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>公司组织结构</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Hidden ID="HidBaseID" runat="server" />
    <ext:Hidden ID="HidType" runat="server" />
    <ext:Hidden ID="HidDept" runat="server" />
    <ext:Store ID="PopupDeptStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="DE_DeptID">
                <Fields>
                    <ext:RecordField Name="DE_DeptID" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="DE_DeptDesc" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <West>
                    <ext:TreePanel ID="CompanyTree" runat="server" Title="组织结构" Width="260">
                        <TopBar>
                            <ext:Toolbar ID="TreeToolbar" runat="server">
                                <Items>
                                    <ext:Button ID="toolbarNewDept" runat="server" Text="新增部门">
                                        <Listeners>
                                            <Click Handler="#{TxtNewDeptNameValue}.setValue('');#{TxtNewDeptDesc}.setValue('');#{NewDept_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="toolbarDelDept" runat="server" Text="删除部门">
                                        <DirectEvents>
                                            <Click OnEvent="BtnNewDeptDel_Click" Before="return confirm('确认删除该部门吗？');" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="toolbarNewPseron" runat="server" Text="新增人员">
                                        <Listeners>
                                            <Click Handler="#{txtNewPersonName}.setValue('');#{txtNewPersonUser}.setValue('');#{txtNewPersonPsw}.setValue('');#{NewPerson_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="toolbarDelPerson" runat="server" Text="删除人员">
                                        <DirectEvents>
                                            <Click OnEvent="BtnNewPersonDel_Click" Before="return confirm('确认删除该人员吗？');" />
                                        </DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Root>
                            <ext:TreeNode NodeID="0" Text="公司" Icon="Building" Expanded="true" />
                        </Root>
                        <Loader>
                            <ext:TreeLoader DataUrl="CompanyTreeLoad.ashx" />
                        </Loader>
                        <Listeners>
                            <Click Handler="Ext.net.DirectMethods.RefreshPageData(node.id);" />
                        </Listeners>
                    </ext:TreePanel>
                </West>
                <Center>
                    <ext:Container ID="ContainerWin" runat="server">
                        <Items>
                            <ext:Window ID="winCompany" runat="server" Title="公司信息" Closable="false" Width="640">
                                <Items>
                                    <ext:FormPanel ID="CompanyPanel" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel44" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_name" runat="server" FieldLabel="公司名称" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel32" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_shortname" runat="server" FieldLabel="公司简称" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel33" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_fax" runat="server" FieldLabel="传真" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel45" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_phone" runat="server" FieldLabel="电话" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel36" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:DateField ID="Dtep_setupdate" runat="server" FieldLabel="成立日期" Format="yyyy-MM-dd" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel34" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_website" runat="server" FieldLabel="网站" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel46" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_postcode" runat="server" FieldLabel="邮编" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel49" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_employee" runat="server" FieldLabel="员工人数" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel48" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_address" runat="server" FieldLabel="地址" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel37" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_accountno" runat="server" FieldLabel="银行账号" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel50" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_taxno" runat="server" FieldLabel="税号" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel38" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_bank" runat="server" FieldLabel="开户银行" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel53" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_yearprofit" runat="server" FieldLabel="年利润" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel40" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_regamount" runat="server" FieldLabel="注册资金" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel41" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_yearmoney" runat="server" FieldLabel="年营业额" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel52" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_corpperson" runat="server" FieldLabel="法人代表" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel39" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_propertyno" runat="server" FieldLabel="产权编号" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel54" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_industry" runat="server" FieldLabel="所属行业" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel51" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_managerange" runat="server" FieldLabel="经营范围" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel43" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtep_memo" runat="server" FieldLabel="备注" />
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
                                    <ext:Button ID="BtnSave1" runat="server" Text="保存">
                                        <DirectEvents>
                                            <Click OnEvent="BtnSave_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="btnNewDept1" runat="server" Text="新增部门">
                                        <Listeners>
                                            <Click Handler="#{TxtNewDeptNameValue}.setValue('');#{TxtNewDeptDesc}.setValue('');#{NewDept_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                </Buttons>
                            </ext:Window>
                            <ext:Window ID="winDept" runat="server" Title="部门信息" Closable="false" Hidden="true" Width="640">
                                <Items>
                                    <ext:FormPanel ID="DepartPanel" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout3" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel61" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtde_deptname" runat="server" FieldLabel="部门名称" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel68" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtde_chiefmanager" runat="server" FieldLabel="部门主管" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel62" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtde_minormanager" runat="server" FieldLabel="副主管" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel69" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtde_deptdesc" runat="server" FieldLabel="部门描述" />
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
                                    <ext:Button ID="BtnSave2" runat="server" Text="保存">
                                        <DirectEvents>
                                            <Click OnEvent="BtnSave_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="btnDel2" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnNewDeptDel_Click" Before="return confirm('确认删除该部门吗？');" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="btnNewDept2" runat="server" Text="新增下级部门">
                                        <Listeners>
                                            <Click Handler="#{TxtNewDeptNameValue}.setValue('');#{TxtNewDeptDesc}.setValue('');#{NewDept_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnNewPsn2" runat="server" Text="新增人员">
                                        <Listeners>
                                            <Click Handler="#{txtNewPersonName}.setValue('');#{txtNewPersonUser}.setValue('');#{txtNewPersonPsw}.setValue('');#{NewPerson_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                </Buttons>
                            </ext:Window>
                            <ext:Window ID="winPerson" runat="server" Title="人员信息" Closable="false" Hidden="true" Width="640">
                                <Items>
                                    <ext:FormPanel ID="PersonPanel" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel4" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_name" runat="server" FieldLabel="姓名" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel6" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_employeeno" runat="server" FieldLabel="工号" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel7" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:ComboBox ID="CbSex" runat="server" FieldLabel="性别">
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
                                                            <ext:Panel ID="Panel8" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:DateField ID="dtPS_birth" runat="server" FieldLabel="生日" Format="yyyy-MM-dd" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel9" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_user" runat="server" FieldLabel="用户名" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel55" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TableLayout ID="TableLayout4" runat="server" Columns="2">
                                                                        <Cells>
                                                                            <ext:Cell runat="server">
                                                                                <Items>
                                                                                    <ext:Panel ID="Panel56" runat="server" Border="false">
                                                                                        <Items>
                                                                                            <ext:TextField ID="TxtDept" runat="server" FieldLabel="所属部门" ReadOnly="true" />
                                                                                        </Items>
                                                                                    </ext:Panel>
                                                                                </Items>
                                                                            </ext:Cell>
                                                                            <ext:Cell runat="server">
                                                                                <Items>
                                                                                    <ext:Panel ID="Panel57" runat="server" Border="false">
                                                                                        <Items>
                                                                                            <ext:Button ID="btnSelDept" runat="server" Text="选择">
                                                                                                <Listeners>
                                                                                                    <Click Handler="Ext.net.DirectMethods.BuildDeptSet('');#{txtQueryName}.setValue('');#{SelectWin}.show();" />
                                                                                                </Listeners>
                                                                                            </ext:Button>
                                                                                        </Items>
                                                                                    </ext:Panel>
                                                                                </Items>
                                                                            </ext:Cell>
                                                                        </Cells>
                                                                    </ext:TableLayout>
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel10" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TableLayout ID="TableLayout6" runat="server" Columns="2">
                                                                        <Cells>
                                                                            <ext:Cell runat="server">
                                                                                <Items>
                                                                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                                                                        <Items>
                                                                                            <ext:TextField ID="Txtps_password" runat="server" FieldLabel="密码" InputType="Password" />
                                                                                        </Items>
                                                                                    </ext:Panel>
                                                                                </Items>
                                                                            </ext:Cell>
                                                                            <ext:Cell runat="server">
                                                                                <Items>
                                                                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                                                                        <Items>
                                                                                            <ext:Image ID="ImageNew1" runat="server" ImageUrl="~/View/images/new.gif" ToolTip="保存时按此密码重新生成" />
                                                                                        </Items>
                                                                                    </ext:Panel>
                                                                                </Items>
                                                                            </ext:Cell>
                                                                        </Cells>
                                                                    </ext:TableLayout>
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel5" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:ComboBox ID="cbRole" runat="server" FieldLabel="权限组" StoreID="StoreRole" DisplayField="RI_Name" ValueField="RI_Code" Mode="Local" />
                                                                    <ext:Store ID="StoreRole" runat="server">
                                                                        <Reader>
                                                                            <ext:JsonReader IDProperty="RI_Code">
                                                                                <Fields>
                                                                                    <ext:RecordField Name="RI_Code" />
                                                                                    <ext:RecordField Name="RI_Name" />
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
                                                            <ext:Panel ID="Panel12" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_telephone1" runat="server" FieldLabel="手机号码" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel13" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_telephone2" runat="server" FieldLabel="固定电话" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel15" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_qq" runat="server" FieldLabel="QQ" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel123" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_position" runat="server" FieldLabel="职务" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel16" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="Txtps_email" runat="server" FieldLabel="E-mail" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel21" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:Checkbox ID="ckPS_lock" runat="server" BoxLabel="停用" />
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
                                    <ext:Button ID="BtnSave3" runat="server" Text="保存">
                                        <DirectEvents>
                                            <Click OnEvent="BtnSave_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="btnDel3" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click" Before="return confirm('确认删除该人员吗？');" />
                                        </DirectEvents>
                                    </ext:Button>
                                </Buttons>
                            </ext:Window>
                        </Items>
                    </ext:Container>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="NewDept_Win" runat="server" Title="新增部门" Hidden="true" Modal="true" Width="400">
        <Items>
            <ext:FormPanel ID="NewDept_MainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel3" runat="server" Border="false">
                        <Items>
                            <ext:TextField ID="TxtNewDeptNameValue" runat="server" FieldLabel="部门名称" />
                            <ext:TextField ID="TxtNewDeptDesc" runat="server" FieldLabel="部门描述" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="btnNewDeptSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="btnNewDeptSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{NewDept_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="NewPerson_Win" runat="server" Title="新增人员" Hidden="true" Modal="true" Width="400">
        <Items>
            <ext:Hidden ID="HidPerson" runat="server" />
            <ext:FormPanel ID="NewPerson_MainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel14" runat="server" Border="false">
                        <Items>
                            <ext:TextField ID="txtNewPersonName" runat="server" FieldLabel="姓名" />
                            <ext:TextField ID="txtNewPersonUser" runat="server" FieldLabel="用户名" />
                            <ext:TextField ID="txtNewPersonPsw" runat="server" FieldLabel="密码" InputType="Password" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="btnNewPersonSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="btnNewPersonSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button8" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{NewPerson_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择部门" Hidden="true" Modal="true" Width="480">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel26" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="部门名称" />
                                            <ext:Button ID="Button7" runat="server" Text="查询">
                                                <Listeners>
                                                    <Click Handler="Ext.net.DirectMethods.QueryPopupWinInfo(#{txtQueryName}.getValue());" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button1" runat="server" Text="全部">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildDeptSet('');" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel27" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupDeptStore" Height="240">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="DE_DeptName" Header="部门名称" />
                                                        <ext:Column DataIndex="DE_DeptDesc" Header="描述" />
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
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelections();if(s.length==0){Ext.net.alert('提示','请选择一个部门');}else{#{HidDept}.setValue(s[0].id);#{TxtDept}.setValue(s[0].data.DE_DeptName);#{SelectWin}.hide();}" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button2" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
