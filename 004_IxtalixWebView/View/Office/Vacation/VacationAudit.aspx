<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Vacation.VacationAudit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>请假单审批</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Store ID="StoreVacationApplyAuditing" runat="server" OnRefreshData="VacationApplyAuditing_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="VAI_Code">
                <Fields>
                    <ext:RecordField Name="VAI_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="vType" />
                    <ext:RecordField Name="VAI_StartDate" />
                    <ext:RecordField Name="VAI_EndDate" />
                    <ext:RecordField Name="VAI_Days" />
                    <ext:RecordField Name="VAI_Hours" />
                    <ext:RecordField Name="vLevel" />
                    <ext:RecordField Name="vStatus" />
                    <ext:RecordField Name="VAI_Cause" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StoreVacationApplyAudited" runat="server" OnRefreshData="VacationApplyAudited_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="VAI_Code">
                <Fields>
                    <ext:RecordField Name="VAI_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="vType" />
                    <ext:RecordField Name="VAI_StartDate" />
                    <ext:RecordField Name="VAI_EndDate" />
                    <ext:RecordField Name="VAI_Days" />
                    <ext:RecordField Name="VAI_Hours" />
                    <ext:RecordField Name="vLevel" />
                    <ext:RecordField Name="vStatus" />
                    <ext:RecordField Name="VAI_Cause" />
                    <ext:RecordField Name="VA_BillView" />
                    <ext:RecordField Name="VA_AuditDate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:FitLayout ID="FitLayout1" runat="server">
                <Items>
                    <ext:TabPanel ID="TabPanelMeeting" runat="server">
                        <Items>
                            <ext:Panel ID="TabVacationApplyAuditing" runat="server" Title="待审批的请假单">
                                <Items>
                                    <ext:GridPanel ID="VacationApplyAuditing_Grid" runat="server" StoreID="StoreVacationApplyAuditing">
                                        <TopBar>
                                            <ext:Toolbar ID="MainToolBar" runat="server">
                                                <Items>
                                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{VacationApplyAuditing_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="请假人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:Column DataIndex="vType" Header="假期类型" />
                                                <ext:Column DataIndex="VAI_StartDate" Header="请假开始时间" />
                                                <ext:Column DataIndex="VAI_EndDate" Header="请假结束时间" />
                                                <ext:Column DataIndex="VAI_Days" Header="请假天数" />
                                                <ext:Column DataIndex="VAI_Hours" Header="请假时数" />
                                                <ext:Column DataIndex="vLevel" Header="渴望程度" />
                                                <ext:Column DataIndex="vStatus" Header="审批状态" />
                                                <ext:Column DataIndex="VAI_Cause" Header="请假原由" />
                                                <ext:CommandColumn Header="操作">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Audit" Text="审批" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <Command Handler="#{vacationapplyinfo_Win}.getForm().loadRecord(record);#{vacationapplyinfo_Win}.show();" />
                                            <RowDblClick Handler="#{vacationapplyinfo_Win}.getForm().loadRecord(record);#{vacationapplyinfo_Win}.show();" />
                                        </Listeners>
                                        <SelectionModel>
                                            <ext:CellSelectionModel ID="CellSelectionModel1" runat="server" />
                                        </SelectionModel>
                                        <BottomBar>
                                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                                        </BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="TabVacationApplyAudited" runat="server" Title="已审批的请假单">
                                <Items>
                                    <ext:GridPanel ID="VacationApplyAudited_Grid" runat="server" StoreID="StoreVacationApplyAudited">
                                        <TopBar>
                                            <ext:Toolbar ID="Toolbar1" runat="server">
                                                <Items>
                                                    <ext:Button ID="Button4" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{VacationApplyAudited_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="请假人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:Column DataIndex="vType" Header="假期类型" />
                                                <ext:Column DataIndex="VAI_StartDate" Header="请假开始时间" />
                                                <ext:Column DataIndex="VAI_EndDate" Header="请假结束时间" />
                                                <ext:Column DataIndex="VAI_Days" Header="请假天数" />
                                                <ext:Column DataIndex="vStatus" Header="审批状态" />
                                                <ext:Column DataIndex="VA_BillView" Header="审批意见" />
                                                <ext:Column DataIndex="VA_AuditDate" Header="审批时间" />
                                                <ext:CommandColumn Header="操作">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Audit" Text="重新审批" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <Command Handler="#{vacationapplyinfo_Win}.getForm().loadRecord(record);#{vacationapplyinfo_Win}.show();" />
                                            <RowDblClick Handler="#{vacationapplyinfo_Win}.getForm().loadRecord(record);#{vacationapplyinfo_Win}.show();" />
                                        </Listeners>
                                        <SelectionModel>
                                            <ext:CellSelectionModel ID="CellSelGrid" runat="server" />
                                        </SelectionModel>
                                        <BottomBar>
                                            <ext:PagingToolbar ID="PagingToolBar1" runat="server" PageSize="20" DisplayInfo="true" />
                                        </BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:TabPanel>
                </Items>
            </ext:FitLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="vacationapplyinfo_Win" runat="server" Title="请假单审批" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" DataIndex="VAI_Code" />
            <ext:FormPanel ID="tb_vacationapplyinfo_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtvai_Person" runat="server" FieldLabel="请假人" ReadOnly="true" DataIndex="PS_Name" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtVType" runat="server" FieldLabel="假期类型" ReadOnly="true" DataIndex="vType" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:CompositeField ID="CompositeField1" runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始时间" ReadOnly="true" DataIndex="VAI_StartDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfStartDate" runat="server" ReadOnly="true" DataIndex="VAI_StartDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:CompositeField>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:CompositeField ID="CompositeField2" runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束时间" ReadOnly="true" DataIndex="VAI_EndDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfEndDate" runat="server" ReadOnly="true" DataIndex="VAI_EndDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:CompositeField>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumDays" runat="server" FieldLabel="请假天数" ReadOnly="true" DataIndex="VAI_Days" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumHours" runat="server" FieldLabel="请假时数" ReadOnly="true" DataIndex="VAI_Hours" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtLevel" runat="server" FieldLabel="渴望程度" ReadOnly="true" DataIndex="vLevel" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                        <Items>
                                            <ext:TextArea ID="TxtVAI_Cause" runat="server" FieldLabel="请假原由" ReadOnly="true" DataIndex="VAI_Cause" />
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
            <ext:Button ID="BtnAgree" runat="server" Text="同意">
                <Listeners>
                    <Click Handler="Ext.net.DirectMethods.VacationApplyAgree();#{vacationapplyinfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="BtnReject" runat="server" Text="不同意">
                <Listeners>
                    <Click Handler="Ext.net.DirectMethods.VacationApplyReject();#{vacationapplyinfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="BtnIdea" runat="server" Text="填写意见后退回">
                <Listeners>
                    <Click Handler="#{txtIdeaView}.setValue('');#{vacationapplyinfo_Win}.hide();#{ideaWin}.show();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{vacationapplyinfo_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="ideaWin" runat="server" Title="审批意见" Hidden="true" Modal="true" Width="480">
        <Items>
            <ext:FormPanel ID="ideaForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel9" runat="server" Border="false">
                        <Items>
                            <ext:TextArea ID="txtIdeaView" runat="server" FieldLabel="审批意见" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnAuditSubmit" runat="server" Text="提交">
                <DirectEvents>
                    <Click OnEvent="BtnAuditSubmit_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnIdeaCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{ideaWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
