<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainScore" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>成绩表</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="scoreStore" runat="server" OnRefreshData="scoreDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TS_Code">
                <Fields>
                    <ext:RecordField Name="TS_Code" />
                    <ext:RecordField Name="TS_StudentName" />
                    <ext:RecordField Name="TS_LessonName" />
                    <ext:RecordField Name="TS_ExamScore" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:Panel ID="PanelHead" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout1" runat="server" Columns="3">
                                <Cells>
                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel1" runat="server" Border="false"><Items><ext:TextField ID="txtName" runat="server" FieldLabel="姓名" /></Items></ext:Panel></Items></ext:Cell>
                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel2" runat="server" Border="false"><Items><ext:TextField ID="txtLesson" runat="server" FieldLabel="课程" /></Items></ext:Panel></Items></ext:Cell>
                                    <ext:Cell runat="server"><Items><ext:Panel ID="Panel3" runat="server" Border="false"><Items>
                                        <ext:Button ID="BtnSave" runat="server" Text="保存">
                                            <Listeners>
                                                <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{scoreGrid}.getRowsValues()));" />
                                            </Listeners>
                                            <DirectEvents>
                                                <Click OnEvent="BtnSave_Click" Success="#{scoreGrid}.reload();" />
                                            </DirectEvents>
                                        </ext:Button>
                                        <ext:FileUploadField ID="BtnImportFile" runat="server" ButtonText="导入Excel">
                                            <Listeners>
                                                <FileSelected Handler="Ext.net.DirectMethods.BtnImportExcel({success:function(){#{scoreGrid}.reload();}});" />
                                            </Listeners>
                                        </ext:FileUploadField>
                                        <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                            <Listeners>
                                                <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{scoreGrid}.getRowsValues()));" />
                                            </Listeners>
                                        </ext:Button>
                                    </Items></ext:Panel></Items></ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                </North>
                <Center>
                    <ext:GridPanel ID="scoreGrid" runat="server" StoreID="scoreStore" Title="成绩表">
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="TS_StudentName" Header="姓名" />
                                <ext:Column DataIndex="TS_LessonName" Header="课程" />
                                <ext:Column DataIndex="TS_ExamScore" Header="分数">
                                    <Editor>
                                        <ext:NumberField ID="numScoreField" runat="server" />
                                    </Editor>
                                </ext:Column>
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <Listeners>
                            <AfterEdit Handler="CompanyX.AfterEdit(e.record.id, e.field, e.originalValue, e.value, e.record.data);" />
                        </Listeners>
                        <BottomBar>
                            <ext:PagingToolbar runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="ErrorInfoWin" runat="server" Title="导入错误" Hidden="true" Modal="true" Width="700">
        <Items>
            <ext:FormPanel ID="FormPanel1" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout6" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel8" runat="server" Border="false"><Items><ext:Label ID="ErrorDescLable" runat="server" Text="以下数据有误，请修正后重新导入：" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel9" runat="server" Border="false"><Items>
                                <ext:GridPanel ID="ErrorGridPanel" runat="server" Height="300">
                                    <Store>
                                        <ext:Store ID="ErrorStore" runat="server">
                                            <Reader>
                                                <ext:JsonReader>
                                                    <Fields>
                                                        <ext:RecordField Name="ProdName" />
                                                        <ext:RecordField Name="SalesName" />
                                                        <ext:RecordField Name="SaleDate" />
                                                        <ext:RecordField Name="OrgName" />
                                                        <ext:RecordField Name="Quan" />
                                                        <ext:RecordField Name="Price" />
                                                        <ext:RecordField Name="Amount" />
                                                    </Fields>
                                                </ext:JsonReader>
                                            </Reader>
                                        </ext:Store>
                                    </Store>
                                    <ColumnModel>
                                        <Columns>
                                            <ext:Column DataIndex="ProdName" Header="产品" />
                                            <ext:Column DataIndex="SalesName" Header="人员" />
                                            <ext:Column DataIndex="SaleDate" Header="日期" />
                                            <ext:Column DataIndex="OrgName" Header="单位" />
                                            <ext:Column DataIndex="Quan" Header="数量" />
                                            <ext:Column DataIndex="Price" Header="单价" />
                                            <ext:Column DataIndex="Amount" Header="金额" />
                                        </Columns>
                                    </ColumnModel>
                                    <SelectionModel>
                                        <ext:RowSelectionModel ID="ErrorGridPanelRowSelectionModel" runat="server" />
                                    </SelectionModel>
                                </ext:GridPanel>
                            </Items></ext:Panel></Items></ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
    </ext:Window>
    </form>
</body>
</html>
