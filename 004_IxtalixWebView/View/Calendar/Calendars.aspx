<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Calendar.MyCalendar" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的日程</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Store ID="Store1" runat="server">
        <Reader>
            <ext:ArrayReader IDProperty="ID">
                <Fields>
                    <ext:RecordField Name="Color" />
                    <ext:RecordField Name="Name" />
                    <ext:RecordField Name="ID" />
                </Fields>
            </ext:ArrayReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel1" runat="server" Title="我的日程">
                <TopBar>
                    <ext:Toolbar ID="Toolbar1" runat="server">
                        <Items>
                            <ext:Button ID="FireEventBtn" runat="server" Text="刷新">
                                <DirectEvents><Click OnEvent="BindData_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:CalendarPanel ID="MyCalendarPanel" runat="server">
                        <DirectEvents>
                            <DayClick OnEvent="dayclick"><ExtraParams><ext:Parameter Name="date" Value="date" Mode="Raw" /></ExtraParams></DayClick>
                            <EventClick OnEvent="editEvents"><ExtraParams><ext:Parameter Name="id" Value="record.id" Mode="Raw" /></ExtraParams></EventClick>
                            <EventMove OnEvent="MoveEvents"><ExtraParams><ext:Parameter Name="id" Value="record.id" Mode="Raw" /><ext:Parameter Name="newDate" Value="newDate" Mode="Raw" /></ExtraParams></EventMove>
                        </DirectEvents>
                    </ext:CalendarPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="日程" Width="560" Height="420" Modal="true" Hidden="true" Closable="true">
    </ext:Window>
    </form>
</body>
</html>
