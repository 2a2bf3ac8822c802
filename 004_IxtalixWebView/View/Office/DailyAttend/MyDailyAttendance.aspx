<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.DailyAttend.MyDailyAttendance" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>我的考勤情况</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="DailyAttendance_MainStore" runat="server" OnRefreshData="DailyAttendance_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="DA_Code">
                <Fields>
                    <ext:RecordField Name="DA_Code" />
                    <ext:RecordField Name="DA_AttendPerson" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DA_SignInTime" />
                    <ext:RecordField Name="DA_SignInIP" />
                    <ext:RecordField Name="DA_BDAddress" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:GridPanel ID="DailyAttendance_Grid" runat="server" StoreID="DailyAttendance_MainStore" Title="我的考勤情况">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnView" runat="server" Text="查询">
                                        <Listeners>
                                            <Click Handler="#{DailyAttend_Win}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{DailyAttendance_Grid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="PS_Name" Header="签到人" />
                                <ext:Column DataIndex="DA_SignInTime" Header="签到时间" />
                                <ext:Column DataIndex="DA_SignInIP" Header="签到IP" />
                                <ext:Column DataIndex="DA_BDAddress" Header="签到地点" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="DailyAttendance_Filter" runat="server" Local="false">
                                <Filters>
                                    <ext:DateFilter DataIndex="DA_SignInTime" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="DailyAttend_Win" runat="server" Title="按月查询" Hidden="true" Modal="true" Width="360">
        <Items>
            <ext:Hidden ID="Hid" runat="server" />
            <ext:Hidden ID="HVal" runat="server" />
            <ext:FormPanel ID="DailyAttend_MainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel1" runat="server" Border="false">
                        <Items>
                            <ext:NumberField ID="numQryYear" runat="server" FieldLabel="年份" AllowDecimals="false" />
                            <ext:NumberField ID="numQryMonth" runat="server" FieldLabel="月份" AllowDecimals="false" MinValue="1" MaxValue="12" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnFind" runat="server" Text="查询">
                <DirectEvents>
                    <Click OnEvent="BtnFind_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{DailyAttend_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
