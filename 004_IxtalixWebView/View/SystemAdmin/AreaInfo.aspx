<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SystemAdmin.AreaInfo" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>行政地区</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_areainfo_MainStore" runat="server" OnRefreshData="tb_areainfo_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="AI_Code">
                <Fields>
                    <ext:RecordField Name="AI_Code" />
                    <ext:RecordField Name="AI_Name" />
                    <ext:RecordField Name="AI_ParentCode" />
                    <ext:RecordField Name="AI_Zip" />
                    <ext:RecordField Name="AI_TP" />
                    <ext:RecordField Name="AI_NationCode" />
                    <ext:RecordField Name="AI_Layer" />
                    <ext:RecordField Name="AI_LayerDesc" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_areainfo_Grid" runat="server" StoreID="tb_areainfo_MainStore" Title="行政地区">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnQuery" runat="server" Text="查询">
                                <Listeners>
                                    <Click Handler="#{tb_areainfo_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_areainfo_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_areainfo_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                    <ColumnModel>
                        <Columns>
                        <ext:Column DataIndex="AI_Name" Header="名称" />
                        <ext:Column DataIndex="AI_NationCode" Header="代码" />
                        <ext:Column DataIndex="AI_TP" Header="区号" />
                        <ext:Column DataIndex="AI_Zip" Header="邮编" />
                        <ext:Column DataIndex="AI_LayerDesc" Header="描述" />
                        </Columns>
                    </ColumnModel>
                <SelectionModel>
                    <ext:RowSelectionModel runat="server" SingleSelect="true" />
                </SelectionModel>
                <Plugins>
                    <ext:GridFilters ID="tb_areainfo_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="AI_Name" />
                            <ext:StringFilter DataIndex="AI_NationCode" />
                            <ext:StringFilter DataIndex="AI_TP" />
                            <ext:StringFilter DataIndex="AI_Zip" />
                            <ext:StringFilter DataIndex="AI_LayerDesc" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_areainfo_Win" runat="server" Title="查询条件" Hidden="true" Modal="true" Width="560">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HVal" runat="server" />
            <ext:FormPanel ID="tb_areainfo_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtai_name" runat="server" FieldLabel="名称" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtai_tp" runat="server" FieldLabel="区号" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtai_zip" runat="server" FieldLabel="邮编" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtai_nationcode" runat="server" FieldLabel="代码" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtai_layerdesc" runat="server" FieldLabel="描述" />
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
            <ext:Button ID="BtnFind" runat="server" Text="查询">
                <DirectEvents>
                    <Click OnEvent="BtnFind_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_areainfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
