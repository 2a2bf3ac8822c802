<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Permission.UserPermission" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户授权</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_userrole_MainStore" runat="server" OnRefreshData="userrole_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="UR_Code">
                <Fields>
                    <ext:RecordField Name="UR_Code" />
                    <ext:RecordField Name="UR_User" />
                    <ext:RecordField Name="UR_Role" />
                    <ext:RecordField Name="PS_User" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="RI_Name" />
                    <ext:RecordField Name="PS_Lock" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="Store_UserCombo" runat="server" OnRefreshData="user_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="Store_RoleCombo" runat="server" OnRefreshData="role_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="RI_Code">
                <Fields>
                    <ext:RecordField Name="RI_Code" />
                    <ext:RecordField Name="RI_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_userrole_Grid" runat="server" StoreID="tb_userrole_MainStore" Title="用户授权">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_userrole_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_userrole_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PS_Name" Header="用户名称" />
                        <ext:Column DataIndex="PS_User" Header="登录名" />
                        <ext:Column DataIndex="RI_Name" Header="角色名称" />
                        <ext:CheckColumn DataIndex="PS_Lock" Header="已停用" />
                        <ext:CommandColumn Header="操作">
                            <Commands>
                                <ext:GridCommand CommandName="Edit" Text="修改角色" />
                                <ext:GridCommand CommandName="Delete" Text="删除" />
                            </Commands>
                        </ext:CommandColumn>
                    </Columns>
                </ColumnModel>
                <DirectEvents>
                    <Command OnEvent="CommandHandler">
                        <ExtraParams>
                            <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                            <ext:Parameter Name="command" Value="command" Mode="Raw" />
                            <ext:Parameter Name="pCode" Value="record.data.UR_User" Mode="Raw" />
                        </ExtraParams>
                    </Command>
                </DirectEvents>
                <SelectionModel>
                    <ext:CellSelectionModel ID="CellSelectG" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_userrole_Win" runat="server" Title="用户角色" Hidden="true" Modal="true" Width="400">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="tb_userrole_MainForm" runat="server" Border="false">
                <Items>
                    <ext:ComboBox ID="ComboBoxUser" runat="server" FieldLabel="用户" StoreID="Store_UserCombo" DisplayField="PS_Name" ValueField="PS_Code" />
                    <ext:ComboBox ID="ComboBoxRole" runat="server" FieldLabel="角色" StoreID="Store_RoleCombo" DisplayField="RI_Name" ValueField="RI_Code" />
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
                    <Click Handler="#{tb_userrole_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
