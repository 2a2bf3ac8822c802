<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinWeekEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>周报编辑</title>
    <script>
        // Rows of the record (本周工作记录) and plan (下周工作计划) grids, with every field the save reads.
        function weekDay(s, days) {
            var d = s ? new Date(s + 'T00:00:00') : new Date(), pad = function (n) { return (n < 10 ? '0' : '') + n; };
            d.setDate(d.getDate() + (days || 0));
            return d.getFullYear() + '-' + pad(d.getMonth() + 1) + '-' + pad(d.getDate());
        }
        function recRow(info, date, finished, follow) {
            return { BRWR_Code: 0, BRWR_Main: 0, BRWR_Date: date, BRWR_Weekday: 0, BRWR_Order: 0, BRWR_TaskInfo: info, BRWR_Principal: 0,
                BRWR_IsFinished: !!finished, BRWR_FinishedPercent: 0, BRWR_Performance: '', BRWR_LeftProblem: '', BRWR_FollowInfo: follow || '' };
        }
        function planRow(info, date) {
            return { BRWP_Code: 0, BRWP_Main: 0, BRWP_Date: date, BRWP_Weekday: 0, BRWP_Order: 0, BRWP_TaskInfo: info, BRWP_Principal: 0, BRWP_FinishTime: date };
        }
    </script>
</head>
<body>
    <form id="SubForm" runat="server">
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder1" runat="server" />
    <ext:ResourcePlaceHolder ID="ResourcePlaceHolder2" runat="server" />
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidpChild" runat="server" />
    <ext:Hidden ID="HidrChild" runat="server" />
    <ext:Hidden ID="brwpGridData" runat="server" />
    <ext:Hidden ID="brwrGridData" runat="server" />
    <ext:Hidden ID="HidpPrincipal" runat="server" />
    <ext:Hidden ID="HidrPrincipal" runat="server" />
    <ext:Hidden ID="HidIsFinished" runat="server" />
    <ext:Hidden ID="HidType" runat="server" />
    <ext:Hidden ID="HidUsr" runat="server" />
    <ext:Hidden ID="HidName" runat="server" />
    <ext:Store ID="brwpStore" runat="server" OnRefreshData="brwpDataBind">
        <Reader>
            <ext:JsonReader>
                <Fields>
                    <ext:RecordField Name="BRWP_Code" />
                    <ext:RecordField Name="BRWP_Main" />
                    <ext:RecordField Name="BRWP_Date" />
                    <ext:RecordField Name="BRWP_Weekday" />
                    <ext:RecordField Name="BRWP_Order" />
                    <ext:RecordField Name="BRWP_TaskInfo" />
                    <ext:RecordField Name="BRWP_Principal" />
                    <ext:RecordField Name="BRWP_FinishTime" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="brwrStore" runat="server" OnRefreshData="brwrDataBind">
        <Reader>
            <ext:JsonReader>
                <Fields>
                    <ext:RecordField Name="BRWR_Code" />
                    <ext:RecordField Name="BRWR_Main" />
                    <ext:RecordField Name="BRWR_Date" />
                    <ext:RecordField Name="BRWR_Weekday" />
                    <ext:RecordField Name="BRWR_Order" />
                    <ext:RecordField Name="BRWR_TaskInfo" />
                    <ext:RecordField Name="BRWR_Principal" />
                    <ext:RecordField Name="BRWR_IsFinished" />
                    <ext:RecordField Name="BRWR_FinishedPercent" />
                    <ext:RecordField Name="BRWR_Performance" />
                    <ext:RecordField Name="BRWR_LeftProblem" />
                    <ext:RecordField Name="BRWR_FollowInfo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="PopupPersonStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="PS_SexName" />
                    <ext:RecordField Name="PS_EmployeeNo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StorePrincipalCombo" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreTask" runat="server" OnRefreshData="taskDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TK_Code">
                <Fields>
                    <ext:RecordField Name="TK_Code" />
                    <ext:RecordField Name="TK_Name" />
                    <ext:RecordField Name="TK_StartDate" />
                    <ext:RecordField Name="TK_EndDate" />
                    <ext:RecordField Name="TK_Status" />
                    <ext:RecordField Name="TK_Priority" />
                    <ext:RecordField Name="TK_Content" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:FormPanel ID="SelectWinForm12" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout6" runat="server" Columns="3">
                                <Cells>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel18" runat="server" Border="false">
                                                <Items>
                                                    <ext:DateField ID="dtStartDate" runat="server" FieldLabel="周报开始日期">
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
                                                    <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束日期" ReadOnly="true" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel1" runat="server" Border="false">
                                                <Items>
                                                    <ext:Button ID="btnImpByTask" runat="server" Text="从我的任务导入">
                                                        <Listeners>
                                                            <Click Handler="#{winFromTask}.show();" />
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
                    <ext:Panel ID="Panel3" runat="server" Border="false">
                        <Items>
                            <ext:GridPanel ID="brwrGrid" runat="server" StoreID="brwrStore" Title="本周工作记录">
                                <TopBar>
                                    <ext:Toolbar runat="server">
                                        <Items>
                                            <ext:DateField ID="dtbrwrGridDate" runat="server" FieldLabel="日期" />
                                            <ext:TextField ID="txtbrwrGridDesc" runat="server" FieldLabel="工作内容" />
                                            <ext:Checkbox ID="chkbrwrGridIsFinish" runat="server" BoxLabel="已完成" />
                                            <ext:TextField ID="txtbrwrGridFollow" runat="server" FieldLabel="跟进情况" />
                                            <ext:Button ID="btnAddRec" runat="server" Text="添加">
                                                <Listeners>
                                                    <Click Handler="if (!#{txtbrwrGridDesc}.getValue()) { Ext.net.alert('提示', '请填写工作内容'); return; } #{brwrGrid}.addRecord(recRow(#{txtbrwrGridDesc}.getValue(), #{dtbrwrGridDate}.getValue() || weekDay(#{dtStartDate}.getValue()), #{chkbrwrGridIsFinish}.getValue(), #{txtbrwrGridFollow}.getValue()));" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="btnEditRec" runat="server" Text="修改所选">
                                                <Listeners>
                                                    <Click Handler="#{brwrGrid}.getSelectionModel().getSelections().forEach(function (r) { if (#{dtbrwrGridDate}.getValue()) r.set('BRWR_Date', #{dtbrwrGridDate}.getValue()); r.set('BRWR_TaskInfo', #{txtbrwrGridDesc}.getValue()); r.set('BRWR_IsFinished', #{chkbrwrGridIsFinish}.getValue()); r.set('BRWR_FollowInfo', #{txtbrwrGridFollow}.getValue()); });" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="btnDelRec" runat="server" Text="删除所选">
                                                <Listeners>
                                                    <Click Handler="#{brwrGrid}.deleteSelected();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:DateColumn DataIndex="BRWR_Date" Header="日期" />
                                        <ext:Column DataIndex="BRWR_TaskInfo" Header="工作内容" />
                                        <ext:CheckColumn DataIndex="BRWR_IsFinished" Header="已完成" />
                                        <ext:Column DataIndex="BRWR_FollowInfo" Header="跟进情况" />
                                    </Columns>
                                </ColumnModel>
                                <Listeners>
                                    <RowDblClick Handler="#{dtbrwrGridDate}.setValue(String(record.data.BRWR_Date || '').substring(0, 10)); #{txtbrwrGridDesc}.setValue(record.data.BRWR_TaskInfo || ''); #{chkbrwrGridIsFinish}.setValue(record.data.BRWR_IsFinished === true || record.data.BRWR_IsFinished === 'true' || record.data.BRWR_IsFinished === 1); #{txtbrwrGridFollow}.setValue(record.data.BRWR_FollowInfo || '');" />
                                </Listeners>
                                <SelectionModel>
                                    <ext:RowSelectionModel ID="brwrSM" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                            <ext:GridPanel ID="brwpGrid" runat="server" StoreID="brwpStore" Title="下周工作计划">
                                <TopBar>
                                    <ext:Toolbar runat="server">
                                        <Items>
                                            <ext:TextField ID="txtbrwpGridDesc" runat="server" FieldLabel="计划内容" />
                                            <ext:Button ID="btnAddPlan" runat="server" Text="添加">
                                                <Listeners>
                                                    <Click Handler="if (!#{txtbrwpGridDesc}.getValue()) { Ext.net.alert('提示', '请填写计划内容'); return; } #{brwpGrid}.addRecord(planRow(#{txtbrwpGridDesc}.getValue(), weekDay(#{dtStartDate}.getValue(), 7)));" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="btnEditPlan" runat="server" Text="修改所选">
                                                <Listeners>
                                                    <Click Handler="#{brwpGrid}.getSelectionModel().getSelections().forEach(function (r) { r.set('BRWP_TaskInfo', #{txtbrwpGridDesc}.getValue()); });" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="btnDelPlan" runat="server" Text="删除所选">
                                                <Listeners>
                                                    <Click Handler="#{brwpGrid}.deleteSelected();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:DateColumn DataIndex="BRWP_Date" Header="日期" />
                                        <ext:Column DataIndex="BRWP_TaskInfo" Header="计划内容" />
                                    </Columns>
                                </ColumnModel>
                                <Listeners>
                                    <RowDblClick Handler="#{txtbrwpGridDesc}.setValue(record.data.BRWP_TaskInfo || '');" />
                                </Listeners>
                                <SelectionModel>
                                    <ext:RowSelectionModel ID="brwpSM" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Center>
                <South>
                    <ext:FormPanel ID="brwForm" runat="server" Border="false">
                        <Items>
                            <ext:Panel ID="bottomPanel1" runat="server" Border="false">
                                <Items>
                                    <ext:TextField ID="txtProblem" runat="server" FieldLabel="存在问题" />
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="bottomPanel2" runat="server" Border="false">
                                <Items>
                                    <ext:TextField ID="txtSuggest" runat="server" FieldLabel="意见建议" />
                                </Items>
                            </ext:Panel>
                        </Items>
                        <Buttons>
                            <ext:Button ID="btnSave" runat="server" Text="保存">
                                <Listeners>
                                    <Click Handler="#{brwpGridData}.setValue(Ext.encode(#{brwpGrid}.getRowsValues())); #{brwrGridData}.setValue(Ext.encode(#{brwrGrid}.getRowsValues()));" />
                                </Listeners>
                                <DirectEvents>
                                    <Click OnEvent="BtnSave_Click" Failure="Ext.net.alert('提示', result.errorMessage ? '从 ' + result.errorMessage + ' 开始的这一周已经填写过周报，不能重复填写！' : '请从周报列表打开要修改的周报。');" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="btnBack" runat="server" Text="返回">
                                <Listeners>
                                    <Click Handler="window.location.href = 'MyBulletinWeek.aspx';" />
                                </Listeners>
                            </ext:Button>
                        </Buttons>
                    </ext:FormPanel>
                </South>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="SelectWin" runat="server" Title="选择人员" Hidden="true" Modal="true" Width="560">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="姓名" />
                                            <ext:Button ID="Button9" runat="server" Text="查询">
                                                <Listeners>
                                                    <Click Handler="Ext.net.DirectMethods.BuildSalesSet(#{txtQueryName}.getValue() ? 'PS_Name like \'%' + #{txtQueryName}.getValue().replace(/'/g, '') + '%\'' : '');" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button10" runat="server" Text="全部">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue(''); Ext.net.DirectMethods.BuildSalesSet('');" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore">
                                                <SelectionModel>
                                                    <ext:RowSelectionModel runat="server" SingleSelect="true" />
                                                </SelectionModel>
                                            </ext:GridPanel>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button11" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var r = #{GridSelectWin}.getSelectionModel().getSelected(); if (r) { if (#{HidType}.getValue() === 'p') #{HidpPrincipal}.setValue(r.id); else #{HidrPrincipal}.setValue(r.id); } #{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button12" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="winFromTask" runat="server" Title="从我的待办任务导入" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:GridPanel ID="gridTask" runat="server" StoreID="StoreTask">
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="TK_Name" Header="任务名称" />
                        <ext:DateColumn DataIndex="TK_StartDate" Header="开始时间" />
                        <ext:DateColumn DataIndex="TK_EndDate" Header="结束时间" />
                        <ext:Column DataIndex="TK_Content" Header="任务内容" />
                    </Columns>
                </ColumnModel>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="chkSelectModel" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar runat="server" PageSize="20" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
        <Buttons>
            <ext:Button ID="btnRec" runat="server" Text="加入本周工作记录">
                <Listeners>
                    <Click Handler="#{gridTask}.getSelectionModel().getSelections().forEach(function (t) { #{brwrGrid}.addRecord(recRow(t.data.TK_Name, weekDay(#{dtStartDate}.getValue()), false, '')); }); Ext.net.selectAll('gridTask', false); #{winFromTask}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="btnPlan" runat="server" Text="加入下周工作计划">
                <Listeners>
                    <Click Handler="#{gridTask}.getSelectionModel().getSelections().forEach(function (t) { #{brwpGrid}.addRecord(planRow(t.data.TK_Name, weekDay(#{dtStartDate}.getValue(), 7))); }); Ext.net.selectAll('gridTask', false); #{winFromTask}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button4" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{winFromTask}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
