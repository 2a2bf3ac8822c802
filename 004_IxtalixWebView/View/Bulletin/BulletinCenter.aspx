<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.BulletinCenter" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>简报中心</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidSelectID" runat="server" />
    <ext:Store ID="tb_bulletinreport_MainStore" runat="server" OnRefreshData="tb_bulletinreport_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="BR_Code">
                <Fields>
                    <ext:RecordField Name="BR_Code" />
                    <ext:RecordField Name="PS_Name" />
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
                    <ext:RecordField Name="BR_EvaluateDate" />
                    <ext:RecordField Name="BR_Status" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:GridPanel ID="tb_bulletinreport_Grid" runat="server" StoreID="tb_bulletinreport_MainStore" Title="简报中心">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnView" runat="server" Text="查看">
                                        <DirectEvents>
                                            <Click OnEvent="BtnView_Click" Before="if (!#{tb_bulletinreport_Grid}.getSelectionModel().hasSelection()) { Ext.net.alert('提示', '请先选择一条简报'); return false; }">
                                                <ExtraParams>
                                                    <ext:Parameter Name="Viewid" Value="(#{tb_bulletinreport_Grid}.getSelectionModel().getSelected()||{id:''}).id" Mode="Raw" />
                                                </ExtraParams>
                                            </Click>
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="BtnOpenReview" runat="server" Text="批阅">
                                        <Listeners>
                                            <Click Handler="var r = #{tb_bulletinreport_Grid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一条简报'); return; } #{HidSelectID}.setValue(r.id); #{taContent}.setValue(r.data.BR_Evaluation || ''); #{ReviewWin}.show();" />
                                        </Listeners>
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
                                    <ext:ToolTip ID="ToolTip1" runat="server" Target="BtnToExcel" Html="导出Excel" />
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                                <ext:Column DataIndex="BR_Name" Header="简报标题" />
                                <ext:Column DataIndex="TypeName" Header="类型" />
                                <ext:DateColumn DataIndex="BR_StartDate" Header="开始时间" />
                                <ext:DateColumn DataIndex="BR_EndDate" Header="结束时间" />
                                <ext:Column DataIndex="BR_EstPrecent" Header="估计完成率" />
                                <ext:Column DataIndex="BR_AuditPrecent" Header="实际完成率" />
                                <ext:Column DataIndex="BR_Summarize" Header="目标概述" />
                                <ext:CheckColumn DataIndex="BR_IsAudit" Header="已批阅" />
                                <ext:Column DataIndex="BR_Evaluation" Header="批阅意见" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionGrid" runat="server" SingleSelect="true" />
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
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="查看简报" Hidden="true" Modal="true" Width="630" Height="540" />
    <ext:Window ID="ReviewWin" runat="server" Title="批阅简报" Hidden="true" Modal="true" Width="500">
        <Items>
            <ext:FormPanel ID="ReviewMainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel1" runat="server" Border="false">
                        <Items>
                            <ext:TextArea ID="taContent" runat="server" FieldLabel="批阅意见" Width="450" Height="150" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnReview" runat="server" Text="确定">
                <DirectEvents>
                    <Click OnEvent="BtnReview_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{ReviewWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
