<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Fee.FeeClaimAudit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>报销单审批</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Store ID="StorefeeclaimAuditing" runat="server" OnRefreshData="feeclaimAuditing_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="FC_Code">
                <Fields>
                    <ext:RecordField Name="FC_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="FeeType" />
                    <ext:RecordField Name="FC_PayStartDate" />
                    <ext:RecordField Name="FC_PayEndDate" />
                    <ext:RecordField Name="FC_Amount" />
                    <ext:RecordField Name="FC_Cause" />
                    <ext:RecordField Name="vStatus" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StorefeeclaimAudited" runat="server" OnRefreshData="feeclaimAudited_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="FC_Code">
                <Fields>
                    <ext:RecordField Name="FC_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="FeeType" />
                    <ext:RecordField Name="FC_PayStartDate" />
                    <ext:RecordField Name="FC_PayEndDate" />
                    <ext:RecordField Name="FC_Amount" />
                    <ext:RecordField Name="FC_Cause" />
                    <ext:RecordField Name="vStatus" />
                    <ext:RecordField Name="FA_AuditDate" />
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
                            <ext:Panel ID="TabClaimAuditing" runat="server" Title="待审批的报销单">
                                <Items>
                                    <ext:GridPanel ID="feeClaimAuditing_Grid" runat="server" StoreID="StorefeeclaimAuditing">
                                        <TopBar>
                                            <ext:Toolbar ID="MainToolBar" runat="server">
                                                <Items>
                                                    <ext:Button ID="BtnAgree" runat="server" Text="同意">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeClaimAuditing_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要审批的报销单');}else{#{Hid}.setValue(s.id);Ext.net.DirectMethods.FeeClaimAgree({success:function(){#{feeClaimAuditing_Grid}.reload();#{feeClaimAudited_Grid}.reload();}});}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="BtnReject" runat="server" Text="不同意">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeClaimAuditing_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要审批的报销单');}else{#{Hid}.setValue(s.id);Ext.net.DirectMethods.FeeClaimReject({success:function(){#{feeClaimAuditing_Grid}.reload();#{feeClaimAudited_Grid}.reload();}});}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="BtnView" runat="server" Text="查看">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeClaimAuditing_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要查看的报销单');}else{#{feeclaim_Win}.getForm().loadRecord(s);#{feeclaim_Win}.show();}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{feeClaimAuditing_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="报销人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:Column DataIndex="FeeType" Header="费用类型" />
                                                <ext:DateColumn DataIndex="FC_PayStartDate" Header="开支开始日期" />
                                                <ext:DateColumn DataIndex="FC_PayEndDate" Header="开支结束日期" />
                                                <ext:Column DataIndex="FC_Amount" Header="报销金额" />
                                                <ext:Column DataIndex="FC_Cause" Header="报销原由" />
                                                <ext:Column DataIndex="vStatus" Header="审批状态" />
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <RowDblClick Handler="#{feeclaim_Win}.getForm().loadRecord(record);#{feeclaim_Win}.show();" />
                                        </Listeners>
                                        <SelectionModel>
                                            <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" SingleSelect="true" />
                                        </SelectionModel>
                                        <BottomBar>
                                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                                        </BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="TabClaimAudited" runat="server" Title="已审批的报销单">
                                <Items>
                                    <ext:GridPanel ID="feeClaimAudited_Grid" runat="server" StoreID="StorefeeclaimAudited">
                                        <TopBar>
                                            <ext:Toolbar ID="Toolbar1" runat="server">
                                                <Items>
                                                    <ext:Button ID="Button2" runat="server" Text="查看">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeClaimAudited_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要查看的报销单');}else{#{feeclaim_Win}.getForm().loadRecord(s);#{feeclaim_Win}.show();}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button4" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{feeClaimAudited_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="报销人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:Column DataIndex="FeeType" Header="费用类型" />
                                                <ext:Column DataIndex="FC_Amount" Header="报销金额" />
                                                <ext:Column DataIndex="FC_Cause" Header="报销原由" />
                                                <ext:Column DataIndex="vStatus" Header="审批状态" />
                                                <ext:DateColumn DataIndex="FA_AuditDate" Header="审批时间" />
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <RowDblClick Handler="#{feeclaim_Win}.getForm().loadRecord(record);#{feeclaim_Win}.show();" />
                                        </Listeners>
                                        <SelectionModel>
                                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true" />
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
    <ext:Window ID="feeclaim_Win" runat="server" Title="报销单" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" DataIndex="FC_Code" />
            <ext:FormPanel ID="tb_feeclaim_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtfc_Person" runat="server" FieldLabel="报销人" ReadOnly="true" DataIndex="PS_Name" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtfc_FeeType" runat="server" FieldLabel="费用类型" ReadOnly="true" DataIndex="FeeType" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开支开始日期" ReadOnly="true" DataIndex="FC_PayStartDate" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="开支结束日期" ReadOnly="true" DataIndex="FC_PayEndDate" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumAmount" runat="server" FieldLabel="报销金额" ReadOnly="true" DataIndex="FC_Amount" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtFC_Cause" runat="server" FieldLabel="报销原由" ReadOnly="true" DataIndex="FC_Cause" />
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
            <ext:Button ID="BtnCancel" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{feeclaim_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
