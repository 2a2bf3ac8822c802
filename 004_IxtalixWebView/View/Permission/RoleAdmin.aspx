<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Permission.RoleAdmin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>角色授权</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" DirectMethodNamespace="RoleX" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_roleinfo_MainStore" runat="server" OnRefreshData="tb_roleinfo_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="RI_Code">
                <Fields>
                    <ext:RecordField Name="RI_Code" />
                    <ext:RecordField Name="RI_Name" />
                    <ext:RecordField Name="RI_Memo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreDesktop" runat="server" OnRefreshData="StoreDesktop_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreCustom" runat="server" OnRefreshData="StoreCustom_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreSaleMgr" runat="server" OnRefreshData="StoreSaleMgr_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreReport" runat="server" OnRefreshData="StoreReport_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StorePermission" runat="server" OnRefreshData="StorePermission_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreSafe" runat="server" OnRefreshData="StoreSafe_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreGlobal" runat="server" OnRefreshData="StoreGlobal_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreOffice" runat="server" OnRefreshData="StoreOffice_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreBulletin" runat="server" OnRefreshData="StoreBulletin_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreKB" runat="server" OnRefreshData="StoreKB_DataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="RM_Code">
                <Fields>
                    <ext:RecordField Name="RM_Code" />
                    <ext:RecordField Name="RM_Role" />
                    <ext:RecordField Name="RM_Menu" />
                    <ext:RecordField Name="MI_Code" />
                    <ext:RecordField Name="MI_Name" />
                    <ext:RecordField Name="MI_Flag" />
                    <ext:RecordField Name="MI_Parent" />
                    <ext:RecordField Name="MI_Position" />
                    <ext:RecordField Name="P_View" />
                    <ext:RecordField Name="P_New" />
                    <ext:RecordField Name="P_Edit" />
                    <ext:RecordField Name="P_Del" />
                    <ext:RecordField Name="P_Imp" />
                    <ext:RecordField Name="P_Exp" />
                    <ext:RecordField Name="P_Prt" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_roleinfo_Grid" runat="server" StoreID="tb_roleinfo_MainStore" Title="角色授权">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{Txtri_name}.setValue('');#{Txtri_memo}.setValue('');#{tb_roleinfo_Win}.setTitle('新增角色');#{tb_roleinfo_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" Before="var ids = #{tb_roleinfo_Grid}.getSelectionModel().getSelections().map(function (r) { return String(r.id); }); #{Hid}.setValue(ids.indexOf('1') != -1 ? '1' : (ids[0] || ''));" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_roleinfo_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_roleinfo_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="RI_Name" Header="角色名称" />
                        <ext:Column DataIndex="RI_Memo" Header="备注" />
                        <ext:CommandColumn Header="操作">
                            <Commands>
                                <ext:GridCommand CommandName="Edit" Text="编辑" />
                                <ext:GridCommand CommandName="Authorize" Text="授权" />
                                <ext:GridCommand CommandName="Delete" Text="删除" />
                            </Commands>
                        </ext:CommandColumn>
                    </Columns>
                </ColumnModel>
                <Listeners>
                    <Command Handler="#{Hid}.setValue(record.id); if (command == 'Edit') { #{Txtri_name}.setValue(record.data.RI_Name || ''); #{Txtri_memo}.setValue(record.data.RI_Memo || ''); #{tb_roleinfo_Win}.setTitle('修改角色'); #{tb_roleinfo_Win}.show(); } if (command == 'Authorize') { #{HidRoleID}.setValue(record.id); #{menu_Win}.setTitle('角色授权---' + record.data.RI_Name); #{menu_Win}.show(); }" />
                </Listeners>
                <DirectEvents>
                    <Command OnEvent="RoleAdminClick">
                        <ExtraParams>
                            <ext:Parameter Name="type" Value="command" Mode="Raw" />
                            <ext:Parameter Name="roleid" Value="record.id" Mode="Raw" />
                        </ExtraParams>
                    </Command>
                </DirectEvents>
                <Plugins>
                    <ext:GridFilters ID="tb_roleinfo_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="RI_Name" />
                            <ext:StringFilter DataIndex="RI_Memo" />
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
    <ext:Window ID="tb_roleinfo_Win" runat="server" Title="新增角色" Hidden="true" Modal="true" Width="420">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="tb_roleinfo_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TextField ID="Txtri_name" runat="server" FieldLabel="角色名称" />
                    <ext:TextField ID="Txtri_memo" runat="server" FieldLabel="备注" />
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
                    <Click Handler="#{tb_roleinfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="menu_Win" runat="server" Title="角色授权" Hidden="true" Modal="true" Width="860">
        <DirectEvents>
            <Show OnEvent="InitAuthorizeWin" />
        </DirectEvents>
        <Items>
            <ext:Hidden ID="HidRoleID" runat="server" />
            <ext:BorderLayout runat="server">
                <West>
                    <ext:Panel ID="Panel1" runat="server" Title="菜单分组">
                        <Items>
                            <ext:MenuPanel ID="mpMyMenu" runat="server">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miDesktop" runat="server" Text="通知公告">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=1;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miOffice" runat="server" Text="纸条管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=2;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="MenuItem1" runat="server" Text="假期管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=3;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="MenuItem3" runat="server" Text="外出管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=4;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miBulletin" runat="server" Text="简报管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=5;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miKB" runat="server" Text="考勤管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=6;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miCustom" runat="server" Text="培训管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=7;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miSaleMgr" runat="server" Text="活动管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=8;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="系统管理">
                                            <Listeners>
                                                <Click Handler="#{StoreDetail}.save();window.authSet=9;#{StoreDetail}.reload();" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                        </Items>
                    </ext:Panel>
                </West>
                <Center>
                    <ext:Panel ID="Panel2" runat="server" Border="false">
                        <Items>
                            <ext:GridPanel ID="gpDetail" runat="server" Title="详细权限配置---通知公告">
                                <Store>
                                    <ext:Store ID="StoreDetail" runat="server" AutoLoad="false" OnRefreshData="RefreshDataSet" OnAfterRecordUpdated="StoreDetail_RecordUpdated">
                                        <Reader>
                                            <ext:JsonReader IDProperty="RM_Code">
                                                <Fields>
                                                    <ext:RecordField Name="RM_Code" />
                                                    <ext:RecordField Name="RM_Role" />
                                                    <ext:RecordField Name="RM_Menu" />
                                                    <ext:RecordField Name="MI_Code" />
                                                    <ext:RecordField Name="MI_Name" />
                                                    <ext:RecordField Name="MI_Flag" />
                                                    <ext:RecordField Name="MI_Parent" />
                                                    <ext:RecordField Name="MI_Position" />
                                                    <ext:RecordField Name="P_View" />
                                                    <ext:RecordField Name="P_New" />
                                                    <ext:RecordField Name="P_Edit" />
                                                    <ext:RecordField Name="P_Del" />
                                                    <ext:RecordField Name="P_Imp" />
                                                    <ext:RecordField Name="P_Exp" />
                                                    <ext:RecordField Name="P_Prt" />
                                                </Fields>
                                            </ext:JsonReader>
                                        </Reader>
                                        <BaseParams>
                                            <ext:Parameter Name="set" Value="window.authSet || 1" Mode="Raw" />
                                        </BaseParams>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="MI_Name" Header="菜单" />
                                        <ext:CheckColumn DataIndex="P_View" Header="浏览" Editable="true" />
                                        <ext:CheckColumn DataIndex="P_New" Header="新建" Editable="true" />
                                        <ext:CheckColumn DataIndex="P_Edit" Header="修改" Editable="true" />
                                        <ext:CheckColumn DataIndex="P_Del" Header="删除" Editable="true" />
                                        <ext:CheckColumn DataIndex="P_Imp" Header="导入" Editable="true" />
                                        <ext:CheckColumn DataIndex="P_Exp" Header="导出" Editable="true" />
                                        <ext:CheckColumn DataIndex="P_Prt" Header="打印" Editable="true" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true" />
                                </SelectionModel>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Center>
            </ext:BorderLayout>
        </Items>
        <Buttons>
            <ext:Button ID="btnAuthSave" runat="server" Text="保存">
                <Listeners>
                    <Click Handler="#{StoreDetail}.save();" />
                </Listeners>
                <DirectEvents>
                    <Click OnEvent="BtnAuthSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="btnAuthCancel" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{menu_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
