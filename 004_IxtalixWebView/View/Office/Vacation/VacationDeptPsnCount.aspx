<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Vacation.VacationDeptPsnCount" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>本部人员请假统计</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="StoreReport" runat="server" OnRefreshData="RefreshGridData">
        <Reader>
            <ext:JsonReader IDProperty="VAI_Person">
                <Fields>
                    <ext:RecordField Name="VAI_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="days" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <Center>
                    <ext:Panel ID="PanelChart" runat="server" Title="本部人员请假统计">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期" />
                                    <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" />
                                    <ext:ToolbarSpacer ID="ToolbarSpacer3" runat="server" />
                                    <ext:Button ID="btnSearch" runat="server" Text="统计">
                                        <Listeners>
                                            <Click Handler="#{GridPanelReport}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:ToolbarFill ID="ToolbarFill1" runat="server" />
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{GridPanelReport}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Items>
                            <ext:GridPanel ID="GridPanelReport" runat="server" StoreID="StoreReport">
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn />
                                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                                        <ext:Column DataIndex="days" Header="请假天数" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:RowSelectionModel runat="server" SingleSelect="true" />
                                </SelectionModel>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
