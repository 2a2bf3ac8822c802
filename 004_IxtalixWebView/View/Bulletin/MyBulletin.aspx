<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletin" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的简报</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_bulletinreport_MainStore" runat="server" OnRefreshData="tb_bulletinreport_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="BR_Code">
                <Fields>
                    <ext:RecordField Name="BR_Code" />
                    <ext:RecordField Name="BR_Type" />
                    <ext:RecordField Name="TypeName" />
                    <ext:RecordField Name="BR_Name" />
                    <ext:RecordField Name="BR_StartDate" />
                    <ext:RecordField Name="BR_EndDate" />
                    <ext:RecordField Name="BR_Maker" />
                    <ext:RecordField Name="BR_MakeDate" />
                    <ext:RecordField Name="BR_EstPrecent" />
                    <ext:RecordField Name="BR_AuditPrecent" />
                    <ext:RecordField Name="BR_Summarize" />
                    <ext:RecordField Name="BR_IsAudit" />
                    <ext:RecordField Name="BR_Evaluation" />
                    <ext:RecordField Name="BR_AssessPrecent" />
                    <ext:RecordField Name="BR_Score" />
                    <ext:RecordField Name="BR_Evaluater" />
                    <ext:RecordField Name="BR_Status" />
                    <ext:RecordField Name="BRC_Content" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_bulletinreport_Grid" runat="server" StoreID="tb_bulletinreport_MainStore" Title="我的简报">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <DirectEvents>
                                    <Click OnEvent="BtnAdd_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnEdit" runat="server" Text="编辑">
                                <DirectEvents>
                                    <Click OnEvent="BtnEdit_Click" Before="if (!#{tb_bulletinreport_Grid}.getSelectionModel().hasSelection()) { Ext.net.alert('提示', '请先选择一条简报'); return false; }">
                                        <ExtraParams>
                                            <ext:Parameter Name="Editid" Value="(#{tb_bulletinreport_Grid}.getSelectionModel().getSelections()[0]||{id:''}).id" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_bulletinreport_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_bulletinreport_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="BR_Name" Header="简报标题" />
                        <ext:Column DataIndex="TypeName" Header="类型" />
                        <ext:DateColumn DataIndex="BR_StartDate" Header="开始时间" />
                        <ext:DateColumn DataIndex="BR_EndDate" Header="结束时间" />
                        <ext:Column DataIndex="BR_EstPrecent" Header="估计完成率" />
                        <ext:Column DataIndex="BR_AuditPrecent" Header="实际完成率" />
                        <ext:Column DataIndex="BR_Summarize" Header="目标概述" />
                        <ext:Column DataIndex="BR_Evaluation" Header="批阅意见" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <DirectEvents>
                    <RowDblClick OnEvent="Grid_DBClick">
                        <ExtraParams>
                            <ext:Parameter Name="id" Value="record.id" Mode="Raw" />
                        </ExtraParams>
                    </RowDblClick>
                </DirectEvents>
                <Plugins>
                    <ext:GridFilters ID="tb_bulletinreport_Filter" runat="server" Local="false">
                        <Filters>
                            <ext:StringFilter DataIndex="BR_Name" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="简报" Hidden="true" Modal="true" Width="640" Height="560">
        <Listeners>
            <Hide Handler="#{tb_bulletinreport_Grid}.reload();" />
        </Listeners>
    </ext:Window>
    </form>
</body>
</html>
