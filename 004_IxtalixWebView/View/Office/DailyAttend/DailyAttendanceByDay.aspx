<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.DailyAttend.DailyAttendanceByDay" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下级考勤情况(按日)</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HVal" runat="server" />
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
            <ext:BorderLayout runat="server">
                <West>
                    <ext:Panel ID="Panel2" runat="server" Title="选择日期" Width="240">
                        <Items>
                            <ext:DatePicker ID="daDatePicker" runat="server">
                                <DirectEvents>
                                    <Select OnEvent="BtnSelectDate_Click" />
                                </DirectEvents>
                            </ext:DatePicker>
                        </Items>
                    </ext:Panel>
                </West>
                <Center>
                    <ext:GridPanel ID="DailyAttendance_Grid" runat="server" StoreID="DailyAttendance_MainStore" Title="下级考勤情况(按日)">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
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
                                    <ext:StringFilter DataIndex="PS_Name" />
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
    </form>
</body>
</html>
