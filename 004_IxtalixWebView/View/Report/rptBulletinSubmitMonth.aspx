<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Report.rptBulletinSubmitMonth" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>月报提交情况统计</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="StoreReport" runat="server" OnRefreshData="RefreshGridData">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="MonthSubmitedNum" />
                    <ext:RecordField Name="MonthSubmitNum" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <Center>
                    <ext:Panel ID="PanelChart" runat="server" Title="月报提交情况统计">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:ToolbarSpacer ID="ToolbarSpacer1" runat="server" />
                                    <ext:NumberField ID="numStartYear" runat="server" FieldLabel="从" Width="60" />
                                    <ext:ComboBox ID="cbStartMonth" runat="server" Width="70">
                                        <Items>
                                            <ext:ListItem Text="1月" Value="1" />
                                            <ext:ListItem Text="2月" Value="2" />
                                            <ext:ListItem Text="3月" Value="3" />
                                            <ext:ListItem Text="4月" Value="4" />
                                            <ext:ListItem Text="5月" Value="5" />
                                            <ext:ListItem Text="6月" Value="6" />
                                            <ext:ListItem Text="7月" Value="7" />
                                            <ext:ListItem Text="8月" Value="8" />
                                            <ext:ListItem Text="9月" Value="9" />
                                            <ext:ListItem Text="10月" Value="10" />
                                            <ext:ListItem Text="11月" Value="11" />
                                            <ext:ListItem Text="12月" Value="12" />
                                        </Items>
                                    </ext:ComboBox>
                                    <ext:NumberField ID="numEndYear" runat="server" FieldLabel="到" Width="60" />
                                    <ext:ComboBox ID="cbEndMonth" runat="server" Width="70">
                                        <Items>
                                            <ext:ListItem Text="1月" Value="1" />
                                            <ext:ListItem Text="2月" Value="2" />
                                            <ext:ListItem Text="3月" Value="3" />
                                            <ext:ListItem Text="4月" Value="4" />
                                            <ext:ListItem Text="5月" Value="5" />
                                            <ext:ListItem Text="6月" Value="6" />
                                            <ext:ListItem Text="7月" Value="7" />
                                            <ext:ListItem Text="8月" Value="8" />
                                            <ext:ListItem Text="9月" Value="9" />
                                            <ext:ListItem Text="10月" Value="10" />
                                            <ext:ListItem Text="11月" Value="11" />
                                            <ext:ListItem Text="12月" Value="12" />
                                        </Items>
                                    </ext:ComboBox>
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
                                        <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                        <ext:Column DataIndex="MonthSubmitedNum" Header="已提交(月报)" />
                                        <ext:Column DataIndex="MonthSubmitNum" Header="未提交(月报)" />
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
