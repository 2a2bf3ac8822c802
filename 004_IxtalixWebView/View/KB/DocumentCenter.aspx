<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.DocumentCenter" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>知识中心</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidBaseID" runat="server" />
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <West>
                    <ext:TreePanel ID="BaseInfoTree" runat="server" Title="知识分类" RootVisible="true" />
                </West>
                <Center>
                    <ext:GridPanel ID="tb_basedetail_Grid" runat="server" Title="知识中心">
                        <Store>
                            <ext:Store ID="tb_basedetail_MainStore" runat="server">
                                <Reader>
                                    <ext:JsonReader IDProperty="BD_DetailCode">
                                        <Fields>
                                            <ext:RecordField Name="BD_DetailCode" />
                                            <ext:RecordField Name="BD_BaseID" />
                                            <ext:RecordField Name="BD_Value" />
                                            <ext:RecordField Name="BD_UseFlag" />
                                            <ext:RecordField Name="BD_Order" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                        <Listeners>
                                            <Click Handler="#{Hid}.setValue('');#{Txtbd_value}.setValue('');#{TxtNumbd_order}.setValue('');#{tb_basedetail_Win}.setTitle('新增数据信息');#{tb_basedetail_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                        <Listeners>
                                            <Click Handler="var r = #{tb_basedetail_Grid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一条记录'); return; } #{Hid}.setValue(r.id);#{Txtbd_value}.setValue(r.data.BD_Value);#{TxtNumbd_order}.setValue(r.data.BD_Order);#{tb_basedetail_Win}.setTitle('编辑数据信息');#{tb_basedetail_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnDel" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="Ext.net.DirectMethods.RefreshStoreData(#{HidBaseID}.getValue());" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_basedetail_Grid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="BD_Order" Header="序号" />
                                <ext:Column DataIndex="BD_Value" Header="名称" />
                            </Columns>
                        </ColumnModel>
                        <Plugins>
                            <ext:GridFilters ID="tb_basedetail_Filter" runat="server" Local="true">
                                <Filters>
                                    <ext:StringFilter DataIndex="BD_Value" />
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
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="tb_basedetail_Win" runat="server" Title="新增数据信息" Hidden="true" Modal="true" Width="400">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="tb_basedetail_MainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel2" runat="server" Border="false">
                        <Items>
                            <ext:TextField ID="Txtbd_value" runat="server" FieldLabel="名称" />
                            <ext:NumberField ID="TxtNumbd_order" runat="server" FieldLabel="序号" AllowDecimals="false" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button2" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{tb_basedetail_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
