<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Calendar.GroupCalendarList" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>部门日程</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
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
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <West>
                    <ext:TreePanel ID="EmployeeTree" runat="server" Title="下属人员" Width="200" />
                </West>
                <Center>
                    <ext:CalendarPanel ID="MyCalendarPanel" runat="server" Title="部门日程">
                        <DirectEvents>
                            <DayClick OnEvent="dayclick"><ExtraParams><ext:Parameter Name="date" Value="date" Mode="Raw" /></ExtraParams></DayClick>
                            <EventClick OnEvent="editEvents"><ExtraParams><ext:Parameter Name="id" Value="record.id" Mode="Raw" /></ExtraParams></EventClick>
                            <EventMove OnEvent="MoveEvents"><ExtraParams><ext:Parameter Name="id" Value="record.id" Mode="Raw" /><ext:Parameter Name="newDate" Value="newDate" Mode="Raw" /></ExtraParams></EventMove>
                        </DirectEvents>
                    </ext:CalendarPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="日程" Width="560" Height="420" Modal="true" Hidden="true" Closable="true">
    </ext:Window>
    </form>
</body>
</html>
