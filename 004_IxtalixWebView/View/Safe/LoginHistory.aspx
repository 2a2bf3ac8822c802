<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Safe.LoginHistory" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>登录历史</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_loginhistory_MainStore" runat="server" OnRefreshData="tb_loginhistory_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="LH_Code">
                <Fields>
                    <ext:RecordField Name="LH_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="LH_LoginTime" />
                    <ext:RecordField Name="LH_ExitTime" />
                    <ext:RecordField Name="US_IPAddress" />
                    <ext:RecordField Name="US_MAC" />
                    <ext:RecordField Name="US_ComputerName" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_loginhistory_Grid" runat="server" StoreID="tb_loginhistory_MainStore" Title="登录历史">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnView" runat="server" Text="查询">
                                <Listeners>
                                    <Click Handler="#{tb_loginhistory_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_loginhistory_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_loginhistory_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                    <ColumnModel>
                        <Columns>
                        <ext:Column DataIndex="PS_Name" Header="用户" />
                        <ext:DateColumn DataIndex="LH_LoginTime" Header="登录时间" />
                        <ext:DateColumn DataIndex="LH_ExitTime" Header="退出时间" />
                        <ext:Column DataIndex="US_IPAddress" Header="IP地址" />
                        <ext:Column DataIndex="US_MAC" Header="MAC地址" />
                        <ext:Column DataIndex="US_ComputerName" Header="机器名" />
                        </Columns>
                    </ColumnModel>
                <SelectionModel>
                    <ext:RowSelectionModel runat="server" SingleSelect="true" />
                </SelectionModel>
                <Plugins>
                    <ext:GridFilters ID="tb_loginhistory_Filter" runat="server" Local="false">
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
    <ext:Window ID="tb_loginhistory_Win" runat="server" Title="查询条件" Hidden="true" Modal="true" Width="560">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HVal" runat="server" />
            <ext:FormPanel ID="tb_loginhistory_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TextField ID="TxtNumlh_user" runat="server" FieldLabel="用户" />
                    <ext:DateField ID="Dtlh_logintime" runat="server" FieldLabel="登录时间从" />
                    <ext:DateField ID="Dtlh_exittime" runat="server" FieldLabel="退出时间从" />
                    <ext:TextField ID="Txtus_mac" runat="server" FieldLabel="MAC地址" />
                    <ext:TextField ID="Txtus_computername" runat="server" FieldLabel="机器名" />
                    <ext:DateField ID="Dtlh_endLogintime" runat="server" FieldLabel="登录时间到" />
                    <ext:DateField ID="Dtlh_endExittime" runat="server" FieldLabel="退出时间到" />
                    <ext:TextField ID="Txtus_ipaddress" runat="server" FieldLabel="IP地址" />
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnFind" runat="server" Text="查询">
                <DirectEvents>
                    <Click OnEvent="BtnFind_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_loginhistory_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
