<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.PersonInfo" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>人员用户管理</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_person_MainStore" runat="server" OnRefreshData="tb_person_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="PS_User" />
                    <ext:RecordField Name="PS_Password" />
                    <ext:RecordField Name="PS_Sex" />
                    <ext:RecordField Name="PS_SexName" />
                    <ext:RecordField Name="PS_Birth" />
                    <ext:RecordField Name="PS_Photo" />
                    <ext:RecordField Name="PS_Position" />
                    <ext:RecordField Name="PS_EmployeeNo" />
                    <ext:RecordField Name="PS_Telephone1" />
                    <ext:RecordField Name="PS_Telephone2" />
                    <ext:RecordField Name="PS_Telephone3" />
                    <ext:RecordField Name="PS_EMail" />
                    <ext:RecordField Name="PS_QQ" />
                    <ext:RecordField Name="PS_MSN" />
                    <ext:RecordField Name="PS_AreaAddressCode" />
                    <ext:RecordField Name="PS_AreaAddress" />
                    <ext:RecordField Name="PS_RegPermanentPlace" />
                    <ext:RecordField Name="PS_BirthPlace" />
                    <ext:RecordField Name="PS_Interest" />
                    <ext:RecordField Name="PS_EntryDate" />
                    <ext:RecordField Name="PS_ResignDate" />
                    <ext:RecordField Name="PS_Dept" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="PS_IsOnJob" />
                    <ext:RecordField Name="PS_Lock" />
                    <ext:RecordField Name="IsOnJob" />
                    <ext:RecordField Name="IsLock" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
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
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_person_Grid" runat="server" StoreID="tb_person_MainStore" Title="人员用户管理">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                        <ext:Button ID="BtnAdd" runat="server" Text="新增">
                            <Listeners>
                                <Click Handler="#{Hid}.setValue('');#{HidDept}.setValue('');#{TxtDept}.setValue('');#{Txtps_name}.setValue('');#{Txtps_employeeno}.setValue('');#{CbSex}.setValue('1');#{dtPS_birth}.setValue('');#{Txtps_user}.setValue('');#{Txtps_password}.setValue('');#{Txtps_telephone1}.setValue('');#{Txtps_telephone2}.setValue('');#{Txtps_qq}.setValue('');#{Txtps_position}.setValue('');#{Txtps_email}.setValue('');#{ckPS_lock}.setValue(false);Ext.net.DirectMethods.StoreRoleDataBind();#{tb_person_Win}.setTitle('新增人员信息');#{tb_person_Win}.show();" />
                            </Listeners>
                        </ext:Button>
                        <ext:Button ID="BtnDel" runat="server" Text="删除">
                            <DirectEvents>
                                <Click OnEvent="BtnDel_Click" Before="return confirm('确认删除选中的人员吗？');" />
                            </DirectEvents>
                        </ext:Button>
                        <ext:Button ID="BtnImport" runat="server" Text="导入">
                            <Listeners>
                                <Click Handler="#{PersonImpWin}.show();" />
                            </Listeners>
                        </ext:Button>
                        <ext:Button ID="BtnReload" runat="server" Text="刷新">
                            <Listeners>
                                <Click Handler="#{tb_person_Grid}.reload();" />
                            </Listeners>
                        </ext:Button>
                        <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                            <Listeners>
                                <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_person_Grid}.getRowsValues()));" />
                            </Listeners>
                        </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:RowNumbererColumn />
                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                        <ext:Column DataIndex="DE_DeptName" Header="所属部门" />
                        <ext:Column DataIndex="PS_SexName" Header="性别" />
                        <ext:DateColumn DataIndex="PS_Birth" Header="生日" Format="yyyy-MM-dd" />
                        <ext:Column DataIndex="PS_Position" Header="职务" />
                        <ext:Column DataIndex="PS_Telephone1" Header="手机号码" />
                        <ext:Column DataIndex="PS_Telephone2" Header="固定电话" />
                        <ext:Column DataIndex="PS_EMail" Header="E-mail" />
                        <ext:Column DataIndex="PS_QQ" Header="QQ" />
                        <ext:Column DataIndex="IsOnJob" Header="已离职" />
                        <ext:Column DataIndex="IsLock" Header="已停用" />
                        <ext:CommandColumn Header="操作">
                            <Commands>
                                <ext:GridCommand CommandName="Edit" Text="编辑" />
                                <ext:GridCommand CommandName="Delete" Text="删除" />
                            </Commands>
                        </ext:CommandColumn>
                    </Columns>
                </ColumnModel>
                <Plugins>
                    <ext:GridFilters ID="tb_person_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="PS_Name" />
                            <ext:StringFilter DataIndex="DE_DeptName" />
                            <ext:StringFilter DataIndex="PS_SexName" />
                            <ext:StringFilter DataIndex="PS_Position" />
                            <ext:StringFilter DataIndex="PS_Telephone1" />
                            <ext:StringFilter DataIndex="PS_Telephone2" />
                            <ext:StringFilter DataIndex="PS_EMail" />
                            <ext:StringFilter DataIndex="PS_QQ" />
                            <ext:StringFilter DataIndex="IsOnJob" />
                            <ext:StringFilter DataIndex="IsLock" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
                <DirectEvents>
                    <Command OnEvent="CommandHandler">
                        <ExtraParams>
                            <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                            <ext:Parameter Name="command" Value="command" Mode="Raw" />
                            <ext:Parameter Name="deptName" Value="record.data.DE_DeptName" Mode="Raw" />
                        </ExtraParams>
                    </Command>
                </DirectEvents>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_person_Win" runat="server" Title="人员信息" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HidDept" runat="server" />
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
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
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
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_person_Win}.hide();" />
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
    <ext:Window ID="PersonImpWin" runat="server" Title="导入人员" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="BasicForm" runat="server" Border="false">
                <Items>
                    <ext:Label ID="lblDesc" runat="server" Text="Excel 文件（.xls/.xlsx）第一行为列名：姓名、所属部门、性别（男/女）、生日、用户名、默认密码、职务、手机、电子邮件、固定电话、QQ、权限组；所属部门和权限组须为系统中已有的名称。" />
                    <ext:HyperLink ID="hlTemplateFile" runat="server" Text="下载模板文件" NavigateUrl="~/View/SystemAdmin/PersonTemplate.xls" />
                    <ext:FileUploadField ID="UploadOrgPsnFile" runat="server" FieldLabel="Excel文件" ButtonText="浏览..." />
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="SaveButton" runat="server" Text="导入">
                <DirectEvents>
                    <Click OnEvent="UploadClick">
                        <EventMask ShowMask="true" Msg="正在导入..." />
                    </Click>
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button3" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{PersonImpWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
