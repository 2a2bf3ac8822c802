<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Article.ArticleCenter" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>文章中心</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidBaseID" runat="server" />
    <ext:Hidden ID="HidNodeText" runat="server" />
    <ext:Store ID="articleStore" runat="server" OnRefreshData="ArticleDataBind">
        <Reader>
            <ext:JsonReader IDProperty="AI_Code">
                <Fields>
                    <ext:RecordField Name="AI_Code" />
                    <ext:RecordField Name="AI_Title" />
                    <ext:RecordField Name="AI_Dir" />
                    <ext:RecordField Name="AI_Sequence" />
                    <ext:RecordField Name="AI_ClickNum" />
                    <ext:RecordField Name="AI_Maker" />
                    <ext:RecordField Name="AI_MakerPsn" />
                    <ext:RecordField Name="AI_MakeDate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <West>
                    <ext:TreePanel ID="ClassInfoTree" runat="server" Title="文章类别" Width="220">
                        <TopBar>
                            <ext:Toolbar ID="TreeToolbar" runat="server">
                                <Items>
                                    <ext:Button ID="tbClassNew" runat="server" Text="新增类别">
                                        <Listeners>
                                            <Click Handler="#{HidBaseID}.setValue('');#{txtName}.setValue('');#{ClassWin}.setTitle('新增类别');#{ClassWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="tbClassEdit" runat="server" Text="修改类别">
                                        <Listeners>
                                            <Click Handler="if(!#{HidBaseID}.getValue()){Ext.net.alert('警告','请首先选择您需要修改的类别！');}else{#{txtName}.setValue(#{HidNodeText}.getValue());#{ClassWin}.setTitle('修改类别');#{ClassWin}.show();}" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="tbClassDel" runat="server" Text="删除类别">
                                        <DirectEvents>
                                            <Click OnEvent="tbClassDel_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Root>
                            <ext:TreeNode NodeID="0" Text="文章类别" Expanded="true" />
                        </Root>
                        <Loader>
                            <ext:TreeLoader DataUrl="ClassTreeLoad.ashx" />
                        </Loader>
                        <Listeners>
                            <Click Handler="if(node.id=='0'){#{HidBaseID}.setValue('');#{HidNodeText}.setValue('');}else{#{HidBaseID}.setValue(node.id);#{HidNodeText}.setValue(node.text);}#{articleGrid}.reload();" />
                        </Listeners>
                    </ext:TreePanel>
                </West>
                <Center>
                    <ext:GridPanel ID="articleGrid" runat="server" StoreID="articleStore" Title="文章列表">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnAdd" runat="server" Text="写文章">
                                        <Listeners>
                                            <Click Handler="window.location='ArticleNew.aspx';" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnDel" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{articleGrid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="AI_Title" Header="主题" />
                                <ext:Column DataIndex="AI_MakerPsn" Header="发布人" />
                                <ext:DateColumn DataIndex="AI_MakeDate" Header="发布时间" Format="Y-m-d H:i" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="articleFilter" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="AI_Title" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                    </ext:GridPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="ClassWin" runat="server" Title="新增类别" Hidden="true" Modal="true" Width="360">
        <Items>
            <ext:FormPanel ID="ClassForm" runat="server" Border="false">
                <Items>
                    <ext:TextField ID="txtName" runat="server" FieldLabel="类别名称" />
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="btnClassSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="btnClassSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{ClassWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
