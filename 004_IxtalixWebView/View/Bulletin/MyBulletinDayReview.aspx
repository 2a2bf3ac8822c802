<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinDayReview" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下属日报批阅</title>
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidSel" runat="server" />
    <ext:Store ID="bbrdStore" runat="server" OnRefreshData="bbrdDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRD_Code">
                <Fields>
                    <ext:RecordField Name="BRD_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="BRD_BulletinDate" />
                    <ext:RecordField Name="BRD_Summarize" />
                    <ext:RecordField Name="BRD_LeftProblem" />
                    <ext:RecordField Name="BRD_Experience" />
                    <ext:RecordField Name="BRD_SubmitDate" />
                    <ext:RecordField Name="BRD_BulletinStatus" />
                    <ext:RecordField Name="BRD_FinishedStatus" />
                    <ext:RecordField Name="BRR_Code" />
                    <ext:RecordField Name="BRR_ScoreInfo" />
                    <ext:RecordField Name="BR_Code" />
                    <ext:RecordField Name="BR_Type" />
                    <ext:RecordField Name="BR_Maker" />
                    <ext:RecordField Name="BR_MakeDate" />
                    <ext:RecordField Name="BR_IsAudit" />
                    <ext:RecordField Name="BR_Evaluation" />
                    <ext:RecordField Name="BR_AssessPrecent" />
                    <ext:RecordField Name="BR_Score" />
                    <ext:RecordField Name="BR_Evaluater" />
                    <ext:RecordField Name="BR_EvaluateDate" />
                    <ext:RecordField Name="BR_Status" />
                    <ext:RecordField Name="BR_StartDate" />
                    <ext:RecordField Name="BR_EndDate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:FormPanel ID="SelectWinForm12" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout6" runat="server" Columns="5">
                                <Cells>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel2" runat="server" Border="false">
                                                <Items>
                                                    <ext:Button ID="btnQryPrev" runat="server" Text="上一周">
                                                        <DirectEvents>
                                                            <Click OnEvent="btnQryPrev_Click" Success="#{bbrdGrid}.reload();" />
                                                        </DirectEvents>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel18" runat="server" Border="false">
                                                <Items>
                                                    <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期">
                                                        <DirectEvents>
                                                            <Change OnEvent="ChangeEndDate" />
                                                        </DirectEvents>
                                                    </ext:DateField>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel14" runat="server" Border="false">
                                                <Items>
                                                    <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel3" runat="server" Border="false">
                                                <Items>
                                                    <ext:Button ID="btnQryNext" runat="server" Text="下一周">
                                                        <DirectEvents>
                                                            <Click OnEvent="btnQryNext_Click" Success="#{bbrdGrid}.reload();" />
                                                        </DirectEvents>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel4" runat="server" Border="false">
                                                <Items>
                                                    <ext:Button ID="btnFormQuery" runat="server" Text="查询">
                                                        <DirectEvents>
                                                            <Click OnEvent="btnQuery_Click" />
                                                        </DirectEvents>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:FormPanel>
                </North>
                <Center>
                    <ext:GridPanel ID="bbrdGrid" runat="server" StoreID="bbrdStore" Title="下属日报">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnOpenReview" runat="server" Text="批阅">
                                        <Listeners>
                                            <Click Handler="var r = #{bbrdGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一条日报'); return; } #{Hid}.setValue(r.id); #{HidSel}.setValue(r.data.BRR_Code || ''); #{taContent}.setValue(r.data.BRR_ScoreInfo || ''); #{ReviewWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                        <Listeners>
                                            <Click Handler="#{bbrdGrid}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{bbrdGrid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                                <ext:DateColumn DataIndex="BRD_BulletinDate" Header="日期" />
                                <ext:Column DataIndex="BRD_Summarize" Header="总结" />
                                <ext:Column DataIndex="BRD_LeftProblem" Header="遗留问题" />
                                <ext:DateColumn DataIndex="BRD_SubmitDate" Header="提交时间" />
                                <ext:CheckColumn DataIndex="BRD_BulletinStatus" Header="已批阅" />
                                <ext:Column DataIndex="BRR_ScoreInfo" Header="批阅意见" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="rsGrid1" runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <Plugins>
                            <ext:GridFilters ID="bbrdFilter" runat="server" Local="false">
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
    <ext:Window ID="PopupWin" runat="server" Title="日报" Hidden="true" Modal="true" Width="630" Height="540" />
    <ext:Window ID="ReviewWin" runat="server" Title="批阅日报" Hidden="true" Modal="true" Width="500">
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
