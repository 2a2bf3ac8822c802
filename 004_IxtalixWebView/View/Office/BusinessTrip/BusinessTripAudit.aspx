<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.BusinessTrip.BusinessTripAudit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>外出申请审批</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Store ID="StorebusinesstripAuditing" runat="server" OnRefreshData="businesstripAuditing_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="BTA_Code">
                <Fields>
                    <ext:RecordField Name="BTA_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="OutTypeName" />
                    <ext:RecordField Name="BTA_ApplyDate" />
                    <ext:RecordField Name="BTA_StartDate" />
                    <ext:RecordField Name="BTA_EndDate" />
                    <ext:RecordField Name="BTA_Address" />
                    <ext:RecordField Name="BTA_Money" />
                    <ext:RecordField Name="BTA_Work" />
                    <ext:RecordField Name="vSTATUS" />
                    <ext:RecordField Name="BTA_Cause" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StorebusinesstripAudited" runat="server" OnRefreshData="businesstripAudited_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="BTA_Code">
                <Fields>
                    <ext:RecordField Name="BTA_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="OutTypeName" />
                    <ext:RecordField Name="BTA_ApplyDate" />
                    <ext:RecordField Name="BTA_StartDate" />
                    <ext:RecordField Name="BTA_EndDate" />
                    <ext:RecordField Name="BTA_Address" />
                    <ext:RecordField Name="BTA_Money" />
                    <ext:RecordField Name="BTA_Work" />
                    <ext:RecordField Name="vSTATUS" />
                    <ext:RecordField Name="BTA_Cause" />
                    <ext:RecordField Name="BTA_BillView" />
                    <ext:RecordField Name="BTA_AuditDate" />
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
                            <ext:Panel ID="TabBusinessTripAuditing" runat="server" Title="待审批的外出申请">
                                <Items>
                                    <ext:GridPanel ID="businessTripAuditing_Grid" runat="server" StoreID="StorebusinesstripAuditing">
                                        <TopBar>
                                            <ext:Toolbar ID="MainToolBar" runat="server">
                                                <Items>
                                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{businessTripAuditing_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="外出人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:Column DataIndex="OutTypeName" Header="外出类型" />
                                                <ext:DateColumn DataIndex="BTA_ApplyDate" Header="申请日期" />
                                                <ext:Column DataIndex="BTA_StartDate" Header="开始时间" />
                                                <ext:Column DataIndex="BTA_EndDate" Header="结束时间" />
                                                <ext:Column DataIndex="BTA_Address" Header="外出地点" />
                                                <ext:Column DataIndex="vSTATUS" Header="审批状态" />
                                                <ext:Column DataIndex="BTA_Money" Header="预计经费" />
                                                <ext:Column DataIndex="BTA_Cause" Header="事由" />
                                                <ext:CommandColumn Header="操作">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Audit" Text="审批" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <Command Handler="#{businesstrip_Win}.getForm().loadRecord(record);#{businesstrip_Win}.show();" />
                                            <RowDblClick Handler="#{businesstrip_Win}.getForm().loadRecord(record);#{businesstrip_Win}.show();" />
                                        </Listeners>
                                        <SelectionModel>
                                            <ext:CellSelectionModel ID="CellSelGrid1" runat="server" />
                                        </SelectionModel>
                                        <BottomBar>
                                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                                        </BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="TabBusinessTripAudited" runat="server" Title="已审批的外出申请">
                                <Items>
                                    <ext:GridPanel ID="businessTripAudited_Grid" runat="server" StoreID="StorebusinesstripAudited">
                                        <TopBar>
                                            <ext:Toolbar ID="Toolbar1" runat="server">
                                                <Items>
                                                    <ext:Button ID="Button4" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{businessTripAudited_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="外出人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:Column DataIndex="OutTypeName" Header="外出类型" />
                                                <ext:DateColumn DataIndex="BTA_ApplyDate" Header="申请日期" />
                                                <ext:Column DataIndex="BTA_StartDate" Header="开始时间" />
                                                <ext:Column DataIndex="BTA_EndDate" Header="结束时间" />
                                                <ext:Column DataIndex="BTA_Address" Header="外出地点" />
                                                <ext:Column DataIndex="vSTATUS" Header="审批状态" />
                                                <ext:Column DataIndex="BTA_BillView" Header="审批意见" />
                                                <ext:Column DataIndex="BTA_AuditDate" Header="审批时间" />
                                                <ext:CommandColumn Header="操作">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Audit" Text="重新审批" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <Command Handler="#{businesstrip_Win}.getForm().loadRecord(record);#{businesstrip_Win}.show();" />
                                            <RowDblClick Handler="#{businesstrip_Win}.getForm().loadRecord(record);#{businesstrip_Win}.show();" />
                                        </Listeners>
                                        <SelectionModel>
                                            <ext:CellSelectionModel ID="CellSelGrid2" runat="server" />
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
    <ext:Window ID="businesstrip_Win" runat="server" Title="外出申请审批" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" DataIndex="BTA_Code" />
            <ext:FormPanel ID="tb_businesstrip_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtPerson" runat="server" FieldLabel="外出人" ReadOnly="true" DataIndex="PS_Name" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtApplyDate" runat="server" FieldLabel="申请日期" ReadOnly="true" DataIndex="BTA_ApplyDate" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel19" runat="server" Border="false">
                                        <Items>
                                            <ext:CompositeField ID="CompositeField1" runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始时间" ReadOnly="true" DataIndex="BTA_StartDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfStartDate" runat="server" ReadOnly="true" DataIndex="BTA_StartDate" />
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
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:CompositeField ID="CompositeField2" runat="server">
                                                <Items>
                                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束时间" ReadOnly="true" DataIndex="BTA_EndDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfEndDate" runat="server" ReadOnly="true" DataIndex="BTA_EndDate" />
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
                                    <ext:Panel ID="Panel20" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtAddress" runat="server" FieldLabel="外出地点" ReadOnly="true" DataIndex="BTA_Address" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel21" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtMoney" runat="server" FieldLabel="预计经费" ReadOnly="true" DataIndex="BTA_Money" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel22" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtWork" runat="server" FieldLabel="工作内容" ReadOnly="true" DataIndex="BTA_Work" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel23" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtCause" runat="server" FieldLabel="事由" ReadOnly="true" DataIndex="BTA_Cause" />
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
                    <Click Handler="Ext.net.DirectMethods.BusinessTripAgree();#{businesstrip_Win}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="BtnReject" runat="server" Text="不同意">
                <Listeners>
                    <Click Handler="Ext.net.DirectMethods.BusinessTripReject();#{businesstrip_Win}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="BtnIdea" runat="server" Text="填写意见后退回">
                <Listeners>
                    <Click Handler="#{txtIdeaView}.setValue('');#{businesstrip_Win}.hide();#{ideaWin}.show();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{businesstrip_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="ideaWin" runat="server" Title="审批意见" Hidden="true" Modal="true" Width="480">
        <Items>
            <ext:FormPanel ID="ideaForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel7" runat="server" Border="false">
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
