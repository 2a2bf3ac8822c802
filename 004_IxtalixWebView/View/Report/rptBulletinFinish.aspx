<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Report.rptBulletinFinish" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>简报完成情况统计</title>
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
                    <ext:RecordField Name="DaySubmitedNum" />
                    <ext:RecordField Name="DaySubmitNum" />
                    <ext:RecordField Name="WeekSubmitedNum" />
                    <ext:RecordField Name="WeekSubmitNum" />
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
                    <ext:Panel ID="PanelChart" runat="server" Title="简报完成情况统计">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:ToolbarSpacer ID="ToolbarSpacer1" runat="server" />
                                    <ext:NumberField ID="txtYear" runat="server" FieldLabel="年份" Width="60" AllowDecimals="false" />
                                    <ext:ToolbarSpacer ID="ToolbarSpacer2" runat="server" />
                                    <ext:ComboBox ID="cbDateType" runat="server" FieldLabel="统计方式" Width="80" Value="1">
                                        <Items>
                                            <ext:ListItem Text="按年" Value="1" />
                                            <ext:ListItem Text="按季度" Value="2" />
                                            <ext:ListItem Text="按月" Value="3" />
                                        </Items>
                                        <DirectEvents>
                                            <Change OnEvent="SelectMonthQuarter" />
                                        </DirectEvents>
                                    </ext:ComboBox>
                                    <ext:ToolbarSpacer ID="ToolbarSpacer4" runat="server" />
                                    <ext:ComboBox ID="cbMonth" runat="server" Width="70" Value="1" Hidden="true">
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
                                    <ext:NumberField ID="NumberField1" runat="server" Width="60" Hidden="true" />
                                    <ext:ToolbarSpacer ID="ToolbarSpacer5" runat="server" />
                                    <ext:ComboBox ID="ComboBox3" runat="server" Width="70" Hidden="true" />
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
                                        <ext:Column DataIndex="DaySubmitedNum" Header="已提交(日报)" />
                                        <ext:Column DataIndex="DaySubmitNum" Header="未提交(日报)" />
                                        <ext:Column DataIndex="WeekSubmitedNum" Header="已提交(周报)" />
                                        <ext:Column DataIndex="WeekSubmitNum" Header="未提交(周报)" />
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
