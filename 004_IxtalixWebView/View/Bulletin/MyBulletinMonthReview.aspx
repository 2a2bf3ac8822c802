<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinMonthReview" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下属月报批阅</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidSel" runat="server" />
    <ext:Store ID="bbrmStore" runat="server" OnRefreshData="bbrmDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRM_Code">
                <Fields>
                    <ext:RecordField Name="BRM_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="BRM_StartDate" />
                    <ext:RecordField Name="BRM_EndDate" />
                    <ext:RecordField Name="BRM_SubmitDate" />
                    <ext:RecordField Name="BRM_BulletinStatus" />
                    <ext:RecordField Name="BRM_Problem" />
                    <ext:RecordField Name="BRM_Suggest" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="BRR_Code" />
                    <ext:RecordField Name="BRR_ScoreInfo" />
                    <ext:RecordField Name="BRR_ScorerName" />
                    <ext:RecordField Name="BRR_ScoreDate" />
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
                    <ext:RecordField Name="BR_Name" />
                    <ext:RecordField Name="TypeName" />
                    <ext:RecordField Name="BR_StartDate" />
                    <ext:RecordField Name="BR_EndDate" />
                    <ext:RecordField Name="BR_EstPrecent" />
                    <ext:RecordField Name="BR_AuditPrecent" />
                    <ext:RecordField Name="BR_Summarize" />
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
                                                    <ext:Button ID="btnQryPrev" runat="server" Text="上一月">
                                                        <Listeners>
                                                            <Click Handler="setTimeout(function () { #{bbrmGrid}.reload(); }, 0);" />
                                                        </Listeners>
                                                        <DirectEvents>
                                                            <Click OnEvent="btnQryPrev_Click" />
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
                                                    <ext:Button ID="btnQryNext" runat="server" Text="下一月">
                                                        <Listeners>
                                                            <Click Handler="setTimeout(function () { #{bbrmGrid}.reload(); }, 0);" />
                                                        </Listeners>
                                                        <DirectEvents>
                                                            <Click OnEvent="btnQryNext_Click" />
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
                                                        <Listeners>
                                                            <Click Handler="#{bbrmGrid}.reload();" />
                                                        </Listeners>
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
                    <ext:GridPanel ID="bbrmGrid" runat="server" StoreID="bbrmStore" Title="下属月报">
                        <TopBar>
                            <ext:Toolbar runat="server">
                                <Items>
                                    <ext:Button ID="BtnView" runat="server" Text="查看">
                                        <Listeners>
                                            <Click Handler="var r = #{bbrmGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一份月报'); return; } #{PopupWin}.update('\x3ciframe class=x-frame frameborder=0 src=MyBulletinMonthEdit.aspx?id=' + r.id + '&dt=' + r.data.BRM_StartDate + '\x3e\x3c/iframe\x3e'); #{PopupWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnOpenReview" runat="server" Text="批阅">
                                        <Listeners>
                                            <Click Handler="var r = #{bbrmGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一份月报'); return; } #{Hid}.setValue(r.id); #{HidSel}.setValue(r.data.BRR_Code || ''); #{taContent}.setValue(''); #{ReviewWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                        <Listeners>
                                            <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{bbrmGrid}.getRowsValues()));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                                <ext:DateColumn DataIndex="BRM_StartDate" Header="开始日期" />
                                <ext:DateColumn DataIndex="BRM_EndDate" Header="结束日期" />
                                <ext:DateColumn DataIndex="BRM_SubmitDate" Header="提交时间" />
                                <ext:Column DataIndex="BRM_Problem" Header="问题" />
                                <ext:Column DataIndex="BRM_Suggest" Header="建议" />
                                <ext:Column DataIndex="BRR_ScoreInfo" Header="批阅意见" />
                                <ext:Column DataIndex="BRR_ScorerName" Header="批阅人" />
                            </Columns>
                        </ColumnModel>
                        <Listeners>
                            <RowDblClick Handler="#{PopupWin}.update('\x3ciframe class=x-frame frameborder=0 src=MyBulletinMonthEdit.aspx?id=' + record.id + '&dt=' + record.data.BRM_StartDate + '\x3e\x3c/iframe\x3e'); #{PopupWin}.show();" />
                        </Listeners>
                        <Plugins>
                            <ext:GridFilters ID="bbrmFilter" runat="server" Local="false">
                                <Filters>
                                    <ext:StringFilter DataIndex="PS_Name" />
                                </Filters>
                            </ext:GridFilters>
                        </Plugins>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="rsGrid1" runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                        </BottomBar>
                    </ext:GridPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="PopupWin" runat="server" Title="查看月报" Hidden="true" Modal="true" Width="900" Height="560" Closable="true" />
    <ext:Window ID="ReviewWin" runat="server" Title="批阅月报" Hidden="true" Modal="true" Width="480">
        <Items>
            <ext:FormPanel ID="ReviewMainForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel1" runat="server" Border="false">
                        <Items>
                            <ext:TextArea ID="taContent" runat="server" FieldLabel="批阅意见" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnReview" runat="server" Text="批阅">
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
