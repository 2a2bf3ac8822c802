<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.MyDocuments" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>我的文档</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_documents_MainStore" runat="server" OnRefreshData="tb_documents_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="DOC_Code">
                <Fields>
                    <ext:RecordField Name="DOC_Code" />
                    <ext:RecordField Name="DOC_Title" />
                    <ext:RecordField Name="DOC_Subject" />
                    <ext:RecordField Name="DOC_Tag" />
                    <ext:RecordField Name="DOC_Parent" />
                    <ext:RecordField Name="DOC_IsShare" />
                    <ext:RecordField Name="DOC_ShareRange" />
                    <ext:RecordField Name="DOC_Creator" />
                    <ext:RecordField Name="DOC_CreateDate" />
                    <ext:RecordField Name="DOC_Type" />
                    <ext:RecordField Name="DOC_RecommandLevel" />
                    <ext:RecordField Name="DOC_IsExpire" />
                    <ext:RecordField Name="DOC_TimeLimit" />
                    <ext:RecordField Name="DOC_LastRevisor" />
                    <ext:RecordField Name="DOC_LastReviseDate" />
                    <ext:RecordField Name="TypeName" />
                    <ext:RecordField Name="DOC_PromotWord" />
                    <ext:RecordField Name="DOC_Summary" />
                    <ext:RecordField Name="DF_Name" />
                    <ext:RecordField Name="DC_Content" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_documents_Grid" runat="server" StoreID="tb_documents_MainStore" Title="我的文档">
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
                                            <ext:Parameter Name="Editid" Value="(#{tb_documents_Grid}.getSelectionModel().getSelections()[0]||{id:''}).id" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnView" runat="server" Text="查看">
                                <Listeners>
                                    <Click Handler="var r = #{tb_documents_Grid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一个文档'); return; } window.open('MyDocumentsView.aspx?id=' + r.id);" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_documents_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_documents_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="DOC_Title" Header="标题" />
                        <ext:Column DataIndex="DOC_Subject" Header="主题" />
                        <ext:Column DataIndex="DOC_Tag" Header="标签" />
                        <ext:Column DataIndex="TypeName" Header="类型" />
                        <ext:Column DataIndex="DF_Name" Header="目录" />
                        <ext:DateColumn DataIndex="DOC_CreateDate" Header="创建时间" />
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
                    <ext:GridFilters ID="tb_documents_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="DOC_Title" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="文档" Hidden="true" Modal="true" Width="630" Height="610">
        <Listeners>
            <Hide Handler="#{tb_documents_Grid}.reload();" />
        </Listeners>
    </ext:Window>
    </form>
</body>
</html>
