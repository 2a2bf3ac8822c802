<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.MyFavorite" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>我的收藏夹</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_docwebsite_MainStore" runat="server" OnRefreshData="tb_docwebsite_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="DW_Code">
                <Fields>
                    <ext:RecordField Name="DW_Code" />
                    <ext:RecordField Name="DW_Site" />
                    <ext:RecordField Name="DW_Name" />
                    <ext:RecordField Name="DW_Tag" />
                    <ext:RecordField Name="DW_Parent" />
                    <ext:RecordField Name="DW_IsShare" />
                    <ext:RecordField Name="DW_ShareRange" />
                    <ext:RecordField Name="DW_RecommandLevel" />
                    <ext:RecordField Name="RecommandLevel" />
                    <ext:RecordField Name="DF_Name" />
                    <ext:RecordField Name="IsShare" />
                    <ext:RecordField Name="DW_PromotWord" />
                    <ext:RecordField Name="DW_Memo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_docwebsite_Grid" runat="server" StoreID="tb_docwebsite_MainStore" Title="我的收藏夹">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <DirectEvents>
                                    <Click OnEvent="BtnAdd_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <DirectEvents>
                                    <Click OnEvent="BtnEdit_Click">
                                        <ExtraParams>
                                            <ext:Parameter Name="Editid" Value="(#{tb_docwebsite_Grid}.getSelectionModel().getSelections()[0]||{id:''}).id" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_docwebsite_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_docwebsite_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="DW_Name" Header="网页标题" />
                        <ext:Column DataIndex="DW_Site" Header="网页地址" />
                        <ext:Column DataIndex="DW_Tag" Header="标签" />
                        <ext:Column DataIndex="IsShare" Header="是否共享" />
                        <ext:Column DataIndex="DW_PromotWord" Header="推广口号" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <DirectEvents>
                    <RowDblClick OnEvent="Grid_DBClick">
                        <ExtraParams>
                            <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                        </ExtraParams>
                    </RowDblClick>
                </DirectEvents>
                <Plugins>
                    <ext:GridFilters ID="tb_docwebsite_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="DW_Name" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="WebsiteWin" runat="server" Title="网页收藏" Hidden="true" Modal="true" Width="830" Height="540">
        <Listeners>
            <Hide Handler="#{tb_docwebsite_Grid}.reload();" />
        </Listeners>
    </ext:Window>
    </form>
</body>
</html>
