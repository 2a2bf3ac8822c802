<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Bulletin.MyBulletinMonthEdit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>月报编辑</title>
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
    <ext:Hidden ID="brmpGridData" runat="server" />
    <ext:Hidden ID="brmrGridData" runat="server" />
    <ext:Hidden ID="HidpPrincipal" runat="server" />
    <ext:Hidden ID="HidrPrincipal" runat="server" />
    <ext:Hidden ID="HidIsFinished" runat="server" />
    <ext:Hidden ID="HidType" runat="server" />
    <ext:Store ID="brmpStore" runat="server" OnRefreshData="brmpDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRMP_ID">
                <Fields>
                    <ext:RecordField Name="BRMP_ID" />
                    <ext:RecordField Name="BRMP_Main" />
                    <ext:RecordField Name="BRMP_TaskInfo" />
                    <ext:RecordField Name="BRMP_Order" />
                    <ext:RecordField Name="BRMP_Type" />
                    <ext:RecordField Name="BRMP_Principal" />
                    <ext:RecordField Name="BRMP_PrincipalVal" />
                    <ext:RecordField Name="BRMP_FinishTime" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="brmrStore" runat="server" OnRefreshData="brmrDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRMR_ID">
                <Fields>
                    <ext:RecordField Name="BRMR_ID" />
                    <ext:RecordField Name="BRMR_Main" />
                    <ext:RecordField Name="BRMR_Order" />
                    <ext:RecordField Name="BRMR_Date" />
                    <ext:RecordField Name="BRMR_TaskInfo" />
                    <ext:RecordField Name="BRMR_Type" />
                    <ext:RecordField Name="BRMR_Principal" />
                    <ext:RecordField Name="BRMR_PrincipalVal" />
                    <ext:RecordField Name="BRMR_IsFinished" />
                    <ext:RecordField Name="BRMR_IsFinishedVal" />
                    <ext:RecordField Name="BRMR_FinishedPercent" />
                    <ext:RecordField Name="BRMR_Performance" />
                    <ext:RecordField Name="BRMR_LeftProblem" />
                    <ext:RecordField Name="BRMR_FollowInfo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="brmpStoreOld" runat="server" OnRefreshData="brmpOldDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRMP_ID">
                <Fields>
                    <ext:RecordField Name="BRMP_ID" />
                    <ext:RecordField Name="BRMP_Main" />
                    <ext:RecordField Name="BRMP_TaskInfo" />
                    <ext:RecordField Name="BRMP_Order" />
                    <ext:RecordField Name="BRMP_Type" />
                    <ext:RecordField Name="BRMP_Principal" />
                    <ext:RecordField Name="BRMP_PrincipalVal" />
                    <ext:RecordField Name="BRMP_FinishTime" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="brmrStoreOld" runat="server" OnRefreshData="brmrOldDataBind">
        <Reader>
            <ext:JsonReader IDProperty="BRMR_ID">
                <Fields>
                    <ext:RecordField Name="BRMR_ID" />
                    <ext:RecordField Name="BRMR_Main" />
                    <ext:RecordField Name="BRMR_Order" />
                    <ext:RecordField Name="BRMR_Date" />
                    <ext:RecordField Name="BRMR_TaskInfo" />
                    <ext:RecordField Name="BRMR_Type" />
                    <ext:RecordField Name="BRMR_Principal" />
                    <ext:RecordField Name="BRMR_PrincipalVal" />
                    <ext:RecordField Name="BRMR_IsFinished" />
                    <ext:RecordField Name="BRMR_IsFinishedVal" />
                    <ext:RecordField Name="BRMR_FinishedPercent" />
                    <ext:RecordField Name="BRMR_Performance" />
                    <ext:RecordField Name="BRMR_LeftProblem" />
                    <ext:RecordField Name="BRMR_FollowInfo" />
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
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:Panel ID="Panel20" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout6" runat="server" Columns="2">
                                <Cells>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel18" runat="server" Border="false">
                                                <Items>
                                                    <ext:ComboBox ID="cbMonthYear" runat="server" FieldLabel="年份" />
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                    <ext:Cell runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel11" runat="server" Border="false">
                                                <Items>
                                                    <ext:ComboBox ID="cbMonthMonth" runat="server" FieldLabel="月份">
                                                        <Items>
                                                            <ext:ListItem Text="1月" Value="1" />
                                                            <ext:ListItem Text="2月" Value="2" />
                                                            <ext:ListItem Text="3月" Value="3" />
                                                            <ext:ListItem Text="4月" Value="4" />
                                                            <ext:ListItem Text="5月" Value="5" />
                                                            <ext:ListItem Text="6月" Value="6" />
                                                            <ext:ListItem Text="7月" Value="7" />
                                                            <ext:ListItem Text="8月" Value="8" />
                                                            <ext:ListItem Text="9月" Value="9" />
                                                            <ext:ListItem Text="10月" Value="10" />
                                                            <ext:ListItem Text="11月" Value="11" />
                                                            <ext:ListItem Text="12月" Value="12" />
                                                        </Items>
                                                    </ext:ComboBox>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                </North>
                <Center>
                    <ext:Panel ID="Panel3" runat="server" Border="false">
                        <Items>
                            <ext:GridPanel ID="brmrGrid" runat="server" StoreID="brmrStore" Title="本月工作记录">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar2" runat="server">
                                        <Items>
                                            <ext:Button ID="Button3" runat="server" Text="添加记录">
                                                <Listeners>
                                                    <Click Handler="#{HidrChild}.setValue(''); #{HidrPrincipal}.setValue(''); #{dtRecDate}.setValue(''); #{txtRecTaskInfo}.setValue(''); #{txtRecPrincipal}.setValue(''); #{ckIsFinished}.setValue(false); #{txtRecFollowInfo}.setValue(''); #{EditRecWin}.show();" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button4" runat="server" Text="修改记录">
                                                <Listeners>
                                                    <Click Handler="var r = #{brmrGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一条记录'); return; } #{HidrChild}.setValue(r.id); #{HidrPrincipal}.setValue(r.data.BRMR_Principal); #{dtRecDate}.setValue(String(r.data.BRMR_Date || '').substring(0, 10)); #{txtRecTaskInfo}.setValue(r.data.BRMR_TaskInfo || ''); #{txtRecPrincipal}.setValue(r.data.BRMR_PrincipalVal || ''); #{ckIsFinished}.setValue(String(r.data.BRMR_IsFinished) === '1' || r.data.BRMR_IsFinished === true); #{txtRecFollowInfo}.setValue(r.data.BRMR_FollowInfo || ''); #{EditRecWin}.show();" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button5" runat="server" Text="删除记录">
                                                <DirectEvents>
                                                    <Click OnEvent="BtnDeleteRecGrid_Click" />
                                                </DirectEvents>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:DateColumn DataIndex="BRMR_Date" Header="日期" />
                                        <ext:Column DataIndex="BRMR_TaskInfo" Header="工作内容" />
                                        <ext:Column DataIndex="BRMR_PrincipalVal" Header="负责人" />
                                        <ext:Column DataIndex="BRMR_IsFinishedVal" Header="完成情况" />
                                        <ext:Column DataIndex="BRMR_FollowInfo" Header="跟进情况" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                            <ext:GridPanel ID="brmpGrid" runat="server" StoreID="brmpStore" Title="下月工作计划">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar3" runat="server">
                                        <Items>
                                            <ext:Button ID="Button2" runat="server" Text="添加计划">
                                                <Listeners>
                                                    <Click Handler="#{HidpChild}.setValue(''); #{HidpPrincipal}.setValue(''); #{txtPlanTaskInfo}.setValue(''); #{txtPlanPrincipal}.setValue(''); #{EditPlanWin}.show();" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="BtnEdit" runat="server" Text="修改计划">
                                                <Listeners>
                                                    <Click Handler="var r = #{brmpGrid}.getSelectionModel().getSelected(); if (!r) { Ext.net.alert('提示', '请先选择一条计划'); return; } #{HidpChild}.setValue(r.id); #{HidpPrincipal}.setValue(r.data.BRMP_Principal); #{txtPlanTaskInfo}.setValue(r.data.BRMP_TaskInfo || ''); #{txtPlanPrincipal}.setValue(r.data.BRMP_PrincipalVal || ''); #{EditPlanWin}.show();" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="BtnDel" runat="server" Text="删除计划">
                                                <DirectEvents>
                                                    <Click OnEvent="BtnDeletePlanGrid_Click" />
                                                </DirectEvents>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="BRMP_TaskInfo" Header="计划内容" />
                                        <ext:Column DataIndex="BRMP_PrincipalVal" Header="负责人" />
                                        <ext:DateColumn DataIndex="BRMP_FinishTime" Header="完成时间" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Center>
                <East>
                    <ext:Panel ID="Panel1" runat="server" Border="false">
                        <Items>
                            <ext:GridPanel ID="brmrOldGrid" runat="server" StoreID="brmrStoreOld" Title="上月工作记录">
                                <TopBar>
                                    <ext:Toolbar ID="MainToolBar" runat="server">
                                        <Items>
                                            <ext:Label ID="Label1" runat="server" Text="上月的工作记录" />
                                            <ext:Button ID="BtnAdd" runat="server" Text="刷新">
                                                <Listeners>
                                                    <Click Handler="#{brmrOldGrid}.reload();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:DateColumn DataIndex="BRMR_Date" Header="日期" />
                                        <ext:Column DataIndex="BRMR_TaskInfo" Header="工作内容" />
                                        <ext:Column DataIndex="BRMR_PrincipalVal" Header="负责人" />
                                        <ext:Column DataIndex="BRMR_IsFinishedVal" Header="完成情况" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:CellSelectionModel ID="CellSelectionModel2" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                            <ext:GridPanel ID="brmpOldGrid" runat="server" StoreID="brmpStoreOld" Title="上月工作计划">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Label ID="Label2" runat="server" Text="上月制定的本月计划" />
                                            <ext:Button ID="Button1" runat="server" Text="刷新">
                                                <Listeners>
                                                    <Click Handler="#{brmpOldGrid}.reload();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column DataIndex="BRMP_TaskInfo" Header="计划内容" />
                                        <ext:Column DataIndex="BRMP_PrincipalVal" Header="负责人" />
                                        <ext:DateColumn DataIndex="BRMP_FinishTime" Header="完成时间" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:CellSelectionModel ID="CellSelectionModel1" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </East>
                <South>
                    <ext:FormPanel ID="brmForm" runat="server" Border="false">
                        <Items>
                            <ext:TextField ID="txtProblem" runat="server" FieldLabel="存在问题" />
                            <ext:TextField ID="txtSuggest" runat="server" FieldLabel="意见建议" />
                        </Items>
                        <Buttons>
                            <ext:Button ID="btnSave" runat="server" Text="保存">
                                <Listeners>
                                    <Click Handler="#{brmpGridData}.setValue(Ext.encode(#{brmpGrid}.getRowsValues())); #{brmrGridData}.setValue(Ext.encode(#{brmrGrid}.getRowsValues()));" />
                                </Listeners>
                                <DirectEvents>
                                    <Click OnEvent="BtnSave_Click" Failure="Ext.net.alert('提示', result.errorMessage ? '本月（' + result.errorMessage + ' 起）的月报已经存在，不能重复填写！' : '请从月报列表打开要修改的月报。');" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="btnBack" runat="server" Text="返回">
                                <Listeners>
                                    <Click Handler="window.location.href = 'MyBulletinMonth.aspx';" />
                                </Listeners>
                            </ext:Button>
                        </Buttons>
                    </ext:FormPanel>
                </South>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="EditPlanWin" runat="server" Title="下月工作计划" Hidden="true" Modal="true" Width="480">
        <Items>
            <ext:FormPanel ID="EditPlanForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtPlanTaskInfo" runat="server" FieldLabel="计划内容" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout4" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel9" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="txtPlanPrincipal" runat="server" FieldLabel="负责人" ReadOnly="true" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel10" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:Button ID="Button13" runat="server" Text="选择">
                                                                        <Listeners>
                                                                            <Click Handler="#{HidType}.setValue('p'); #{SelectWin}.show(); Ext.net.DirectMethods.BuildSalesSet('');" />
                                                                        </Listeners>
                                                                    </ext:Button>
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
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
            <ext:Button ID="Button6" runat="server" Text="确定">
                <DirectEvents>
                    <Click OnEvent="BtnInsPlanGrid_Click" Before="if (!#{txtPlanTaskInfo}.getValue() || !#{HidpPrincipal}.getValue()) { Ext.net.alert('提示', '请填写计划内容并选择负责人'); return false; }" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{EditPlanWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="EditRecWin" runat="server" Title="本月工作记录" Hidden="true" Modal="true" Width="480">
        <Items>
            <ext:FormPanel ID="EditRecForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtRecDate" runat="server" FieldLabel="日期" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtRecTaskInfo" runat="server" FieldLabel="工作内容" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                        <Items>
                                            <ext:TableLayout ID="TableLayout3" runat="server" Columns="2">
                                                <Cells>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel12" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:TextField ID="txtRecPrincipal" runat="server" FieldLabel="负责人" ReadOnly="true" />
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                    <ext:Cell runat="server">
                                                        <Items>
                                                            <ext:Panel ID="Panel13" runat="server" Border="false">
                                                                <Items>
                                                                    <ext:Button ID="btnSelSale" runat="server" Text="选择">
                                                                        <Listeners>
                                                                            <Click Handler="#{HidType}.setValue('r'); #{SelectWin}.show(); Ext.net.DirectMethods.BuildSalesSet('');" />
                                                                        </Listeners>
                                                                    </ext:Button>
                                                                </Items>
                                                            </ext:Panel>
                                                        </Items>
                                                    </ext:Cell>
                                                </Cells>
                                            </ext:TableLayout>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:Checkbox ID="ckIsFinished" runat="server" BoxLabel="已完成" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtRecFollowInfo" runat="server" FieldLabel="跟进情况" />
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
            <ext:Button ID="Button7" runat="server" Text="确定">
                <DirectEvents>
                    <Click OnEvent="BtnInsRecGrid_Click" Before="if (!#{dtRecDate}.getValue() || !#{txtRecTaskInfo}.getValue() || !#{HidrPrincipal}.getValue()) { Ext.net.alert('提示', '请填写日期、工作内容并选择负责人'); return false; }" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button8" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{EditRecWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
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
                    <Click Handler="var r = #{GridSelectWin}.getSelectionModel().getSelected(); if (r) { if (#{HidType}.getValue() === 'p') { #{HidpPrincipal}.setValue(r.id); #{txtPlanPrincipal}.setValue(r.data.PS_Name); } else { #{HidrPrincipal}.setValue(r.id); #{txtRecPrincipal}.setValue(r.data.PS_Name); } } #{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button12" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
