<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Meeting.MyMeetings" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的会议</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="StoreOpeningMeeting" runat="server" OnRefreshData="OpeningMeetingDataBind">
        <Reader>
            <ext:JsonReader IDProperty="MT_Code">
                <Fields>
                    <ext:RecordField Name="MT_Code" />
                    <ext:RecordField Name="MT_Tite" />
                    <ext:RecordField Name="MT_Addr" />
                    <ext:RecordField Name="MT_StartDate" />
                    <ext:RecordField Name="MT_EndDate" />
                    <ext:RecordField Name="MT_IsCancel" />
                    <ext:RecordField Name="MT_Priority" />
                    <ext:RecordField Name="MT_Content" />
                    <ext:RecordField Name="MT_OtherPersons" />
                    <ext:RecordField Name="MT_Decide" />
                    <ext:RecordField Name="MT_PersonNames" />
                    <ext:RecordField Name="MT_PersonIDs" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreOpenedMeeting" runat="server" OnRefreshData="OpenedMeetingDataBind">
        <Reader>
            <ext:JsonReader IDProperty="MT_Code">
                <Fields>
                    <ext:RecordField Name="MT_Code" />
                    <ext:RecordField Name="MT_Tite" />
                    <ext:RecordField Name="MT_Addr" />
                    <ext:RecordField Name="MT_StartDate" />
                    <ext:RecordField Name="MT_EndDate" />
                    <ext:RecordField Name="MT_IsCancel" />
                    <ext:RecordField Name="MT_Priority" />
                    <ext:RecordField Name="MT_Content" />
                    <ext:RecordField Name="MT_OtherPersons" />
                    <ext:RecordField Name="MT_Decide" />
                    <ext:RecordField Name="MT_PersonNames" />
                    <ext:RecordField Name="MT_PersonIDs" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreOpenMeeting" runat="server" OnRefreshData="OpenMeetingDataBind">
        <Reader>
            <ext:JsonReader IDProperty="MT_Code">
                <Fields>
                    <ext:RecordField Name="MT_Code" />
                    <ext:RecordField Name="MT_Tite" />
                    <ext:RecordField Name="MT_Addr" />
                    <ext:RecordField Name="MT_StartDate" />
                    <ext:RecordField Name="MT_EndDate" />
                    <ext:RecordField Name="MT_IsCancel" />
                    <ext:RecordField Name="MT_Priority" />
                    <ext:RecordField Name="MT_Content" />
                    <ext:RecordField Name="MT_OtherPersons" />
                    <ext:RecordField Name="MT_Decide" />
                    <ext:RecordField Name="MT_PersonNames" />
                    <ext:RecordField Name="MT_PersonIDs" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
    <ext:TabPanel ID="TabPanelMeeting" runat="server">
        <Items>
            <ext:Panel ID="TabOpeningMeeting" runat="server" Title="即将召开">
                <Items>
                    <ext:GridPanel ID="GridOpeningMeeting" runat="server" StoreID="StoreOpeningMeeting">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                        <DirectEvents>
                                            <Click OnEvent="BtnAdd_Click">
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>

                                    <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                        <DirectEvents>
                                            <Click OnEvent="BtnEdit_Click">
                                                <ExtraParams>
                                                    <ext:Parameter Name="Editid" Value="(#{GridOpeningMeeting}.getSelectionModel().getSelections()[0]||{id:''}).id" Mode="Raw" />
                                                </ExtraParams>
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>

                                    <ext:Button ID="BtnDel" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click" Before="return #{GridOpeningMeeting}.getSelectionModel().getSelections().length>0;">
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>

                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{GridOpeningMeeting}.reload();" />
                                        </Listeners>
                                    </ext:Button>

                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{GridOpeningMeeting}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="MT_Tite" Header="会议主题" />
                                <ext:Column DataIndex="MT_Addr" Header="会议地点" />
                                <ext:DateColumn DataIndex="MT_StartDate" Header="开始时间" Format="Y-m-d H:i" />
                                <ext:DateColumn DataIndex="MT_EndDate" Header="结束时间" Format="Y-m-d H:i" />
                                <ext:Column DataIndex="MT_Priority" Header="优先级" />
                                <ext:Column DataIndex="MT_PersonNames" Header="会议参与人" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="GFOpening" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="MT_Tite" />
                                    <ext:StringFilter DataIndex="MT_Addr" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                        <DirectEvents>
                            <RowDblClick OnEvent="Grid1_DBClick">
                                <ExtraParams>
                                    <ext:Parameter Name="RowViewID1" Value="record.id" Mode="Raw" />
                                </ExtraParams>
                            </RowDblClick>
                        </DirectEvents>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
            <ext:Panel ID="TabOpenedMeeting" runat="server" Title="已召开">
                <Items>
                    <ext:GridPanel ID="GridOpenedMeeting" runat="server" StoreID="StoreOpenedMeeting">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:Button ID="btnView2" runat="server" Text="查看">
                                        <DirectEvents>
                                            <Click OnEvent="BtnView2_Click">
                                                <ExtraParams>
                                                    <ext:Parameter Name="ViewID2" Value="(#{GridOpenedMeeting}.getSelectionModel().getSelections()[0]||{id:''}).id" Mode="Raw" />
                                                </ExtraParams>
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>

                                    <ext:Button ID="btnOpenedMeetingLoad" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{GridOpenedMeeting}.reload();" />
                                        </Listeners>
                                    </ext:Button>

                                    <ext:Button ID="Button4" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{GridOpenedMeeting}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="MT_Tite" Header="会议主题" />
                                <ext:Column DataIndex="MT_Addr" Header="会议地点" />
                                <ext:DateColumn DataIndex="MT_StartDate" Header="开始时间" Format="Y-m-d H:i" />
                                <ext:DateColumn DataIndex="MT_EndDate" Header="结束时间" Format="Y-m-d H:i" />
                                <ext:Column DataIndex="MT_Priority" Header="优先级" />
                                <ext:Column DataIndex="MT_PersonNames" Header="会议参与人" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="GFOpened" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="MT_Tite" />
                                    <ext:StringFilter DataIndex="MT_Addr" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar1" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                        <DirectEvents>
                            <RowDblClick OnEvent="Grid2_DBClick">
                                <ExtraParams>
                                    <ext:Parameter Name="RowViewID2" Value="record.id" Mode="Raw" />
                                </ExtraParams>
                            </RowDblClick>
                        </DirectEvents>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel10" runat="server" Title="正在召开">
                <Items>
                    <ext:GridPanel ID="GridOpenMeeting" runat="server" StoreID="StoreOpenMeeting">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar2" runat="server">
                                <Items>
                                    <ext:Button ID="Button7" runat="server" Text="查看">
                                        <DirectEvents>
                                            <Click OnEvent="BtnView3_Click">
                                                <ExtraParams>
                                                    <ext:Parameter Name="ViewID3" Value="(#{GridOpenMeeting}.getSelectionModel().getSelections()[0]||{id:''}).id" Mode="Raw" />
                                                </ExtraParams>
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>

                                    <ext:Button ID="Button2" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{GridOpenMeeting}.reload();" />
                                        </Listeners>
                                    </ext:Button>

                                    <ext:Button ID="Button5" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{GridOpenMeeting}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="MT_Tite" Header="会议主题" />
                                <ext:Column DataIndex="MT_Addr" Header="会议地点" />
                                <ext:DateColumn DataIndex="MT_StartDate" Header="开始时间" Format="Y-m-d H:i" />
                                <ext:DateColumn DataIndex="MT_EndDate" Header="结束时间" Format="Y-m-d H:i" />
                                <ext:Column DataIndex="MT_Priority" Header="优先级" />
                                <ext:Column DataIndex="MT_PersonNames" Header="会议参与人" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="GFOpen" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="MT_Tite" />
                                    <ext:StringFilter DataIndex="MT_Addr" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar2" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                        <DirectEvents>
                            <RowDblClick OnEvent="Grid3_DBClick">
                                <ExtraParams>
                                    <ext:Parameter Name="RowViewID3" Value="record.id" Mode="Raw" />
                                </ExtraParams>
                            </RowDblClick>
                        </DirectEvents>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:TabPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="会议" Hidden="true" Modal="true" Width="640" Height="540">
        <Listeners>
            <Hide Handler="#{GridOpeningMeeting}.reload();#{GridOpenedMeeting}.reload();#{GridOpenMeeting}.reload();" />
        </Listeners>
    </ext:Window>
    </form>
</body>
</html>
