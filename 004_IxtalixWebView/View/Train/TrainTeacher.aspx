<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainTeacher" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>讲师管理</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="teacherStore" runat="server" OnRefreshData="teacherDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TT_Code">
                <Fields>
                    <ext:RecordField Name="TT_Code" />
                    <ext:RecordField Name="TT_Name" />
                    <ext:RecordField Name="TT_Sex" />
                    <ext:RecordField Name="TT_SexName" />
                    <ext:RecordField Name="TT_Overover" />
                    <ext:RecordField Name="TT_HP" />
                    <ext:RecordField Name="TT_Tele" />
                    <ext:RecordField Name="TT_Memo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:GridPanel ID="teacherGrid" runat="server" StoreID="teacherStore" Title="讲师管理">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                        <Listeners>
                                            <Click Handler="#{Hid}.setValue('');#{teacherMainForm}.getForm().reset();#{CbSex}.setValue('1');#{teacherWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                        <Listeners>
                                            <Click Handler="var r=#{teacherGrid}.getSelectionModel().getSelected();if(!r){Ext.net.alert('提示','请先选择讲师！');return;}#{Hid}.setValue(r.id);#{teacherMainForm}.getForm().loadRecord(r);#{teacherWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnDel" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click" Before="if(!#{teacherGrid}.getSelectionModel().hasSelection()){Ext.net.alert('提示','请先选择讲师！');return false;}" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{teacherGrid}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{teacherGrid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="TT_Name" Header="姓名" />
                                <ext:Column DataIndex="TT_SexName" Header="性别" />
                                <ext:Column DataIndex="TT_Overover" Header="简介" />
                                <ext:Column DataIndex="TT_HP" Header="手机" />
                                <ext:Column DataIndex="TT_Tele" Header="电话" />
                                <ext:Column DataIndex="TT_Memo" Header="备注" />
                            </Columns>
                        </ColumnModel>
                        <Plugins>
                            <ext:GridFilters ID="teacherFilter" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="TT_Name" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="teacherWin" runat="server" Title="讲师" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:FormPanel ID="teacherMainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel1" runat="server" Border="false"><Items><ext:TextField ID="txtName" runat="server" FieldLabel="姓名" DataIndex="TT_Name" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel2" runat="server" Border="false"><Items><ext:TextArea ID="txtOverview" runat="server" FieldLabel="简介" DataIndex="TT_Overover" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel3" runat="server" Border="false"><Items>
                                <ext:ComboBox ID="CbSex" runat="server" FieldLabel="性别" DataIndex="TT_Sex" Value="1">
                                    <Items>
                                        <ext:ListItem Text="男" Value="1" />
                                        <ext:ListItem Text="女" Value="2" />
                                    </Items>
                                </ext:ComboBox>
                            </Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel4" runat="server" Border="false"><Items><ext:TextField ID="txtHP" runat="server" FieldLabel="手机" DataIndex="TT_HP" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel5" runat="server" Border="false"><Items><ext:TextField ID="txtTelephone" runat="server" FieldLabel="电话" DataIndex="TT_Tele" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel6" runat="server" Border="false"><Items><ext:TextArea ID="txtMemo" runat="server" FieldLabel="备注" DataIndex="TT_Memo" Width="500" /></Items></ext:Panel></Items></ext:Cell>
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
                    <Click Handler="#{teacherWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
