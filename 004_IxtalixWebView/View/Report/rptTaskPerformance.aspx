<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Report.rptTaskPerformance" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>任务绩效统计</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="StoreReport" runat="server" OnRefreshData="RefreshGridData">
        <Reader>
            <ext:JsonReader IDProperty="OrgName">
                <Fields>
                    <ext:RecordField Name="OrgName" />
                    <ext:RecordField Name="Amount" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <Center>
                    <ext:Panel ID="PanelChart" runat="server" Title="任务绩效统计">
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
                                    <ext:ComboBox ID="cbQuarter" runat="server" Width="80" Value="1" Hidden="true">
                                        <Items>
                                            <ext:ListItem Text="第一季度" Value="1" />
                                            <ext:ListItem Text="第二季度" Value="2" />
                                            <ext:ListItem Text="第三季度" Value="3" />
                                            <ext:ListItem Text="第四季度" Value="4" />
                                        </Items>
                                    </ext:ComboBox>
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
                                    <ext:ToolbarSpacer ID="ToolbarSpacer3" runat="server" />
                                    <ext:Button ID="btnSearch" runat="server" Text="统计">
                                        <DirectEvents>
                                            <Click OnEvent="BtnSearch_Click" />
                                        </DirectEvents>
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
                                        <ext:Column DataIndex="OrgName" Header="单位名称" />
                                        <ext:Column DataIndex="Amount" Header="金额" />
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
