<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.Fee.FeeApplyAudit" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>借款单审批</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Store ID="StorefeeapplyAuditing" runat="server" OnRefreshData="feeapplyAuditing_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="FA_Code">
                <Fields>
                    <ext:RecordField Name="FA_Code" />
                    <ext:RecordField Name="FA_Date" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="FA_UseTime" />
                    <ext:RecordField Name="FA_Amount" />
                    <ext:RecordField Name="Guarantor" />
                    <ext:RecordField Name="FA_Cause" />
                    <ext:RecordField Name="vSTATUS" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="StorefeeapplyAudited" runat="server" OnRefreshData="feeapplyAudited_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="FA_Code">
                <Fields>
                    <ext:RecordField Name="FA_Code" />
                    <ext:RecordField Name="FA_Date" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="FA_UseTime" />
                    <ext:RecordField Name="FA_Amount" />
                    <ext:RecordField Name="Guarantor" />
                    <ext:RecordField Name="FA_Cause" />
                    <ext:RecordField Name="vSTATUS" />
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
                            <ext:Panel ID="TabApplyAuditing" runat="server" Title="待审批的借款单">
                                <Items>
                                    <ext:GridPanel ID="feeApplyAuditing_Grid" runat="server" StoreID="StorefeeapplyAuditing">
                                        <TopBar>
                                            <ext:Toolbar ID="MainToolBar" runat="server">
                                                <Items>
                                                    <ext:Button ID="BtnAgree" runat="server" Text="同意">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeApplyAuditing_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要审批的借款单');}else{#{Hid}.setValue(s.id);Ext.net.DirectMethods.FeeApplyAgree({success:function(){#{feeApplyAuditing_Grid}.reload();#{feeApplyAudited_Grid}.reload();}});}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="BtnReject" runat="server" Text="不同意">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeApplyAuditing_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要审批的借款单');}else{#{Hid}.setValue(s.id);Ext.net.DirectMethods.FeeApplyReject({success:function(){#{feeApplyAuditing_Grid}.reload();#{feeApplyAudited_Grid}.reload();}});}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="BtnView" runat="server" Text="查看">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeApplyAuditing_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要查看的借款单');}else{#{feeapply_Win}.getForm().loadRecord(s);#{feeapply_Win}.show();}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{feeApplyAuditing_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="借款人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:DateColumn DataIndex="FA_Date" Header="借款日期" />
                                                <ext:Column DataIndex="FA_Amount" Header="借款金额" />
                                                <ext:Column DataIndex="FA_UseTime" Header="借款周期(天)" />
                                                <ext:Column DataIndex="Guarantor" Header="保证人" />
                                                <ext:Column DataIndex="FA_Cause" Header="借款原因" />
                                                <ext:Column DataIndex="vSTATUS" Header="审批状态" />
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <RowDblClick Handler="#{feeapply_Win}.getForm().loadRecord(record);#{feeapply_Win}.show();" />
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
                            <ext:Panel ID="TabApplyAudited" runat="server" Title="已审批的借款单">
                                <Items>
                                    <ext:GridPanel ID="feeApplyAudited_Grid" runat="server" StoreID="StorefeeapplyAudited">
                                        <TopBar>
                                            <ext:Toolbar ID="Toolbar1" runat="server">
                                                <Items>
                                                    <ext:Button ID="Button2" runat="server" Text="查看">
                                                        <Listeners>
                                                            <Click Handler="var s=#{feeApplyAudited_Grid}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择要查看的借款单');}else{#{feeapply_Win}.getForm().loadRecord(s);#{feeapply_Win}.show();}" />
                                                        </Listeners>
                                                    </ext:Button>
                                                    <ext:Button ID="Button4" runat="server" Text="刷新">
                                                        <Listeners>
                                                            <Click Handler="#{feeApplyAudited_Grid}.reload();" />
                                                        </Listeners>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Toolbar>
                                        </TopBar>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column DataIndex="PS_Name" Header="借款人" />
                                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                                <ext:DateColumn DataIndex="FA_Date" Header="借款日期" />
                                                <ext:Column DataIndex="FA_Amount" Header="借款金额" />
                                                <ext:Column DataIndex="Guarantor" Header="保证人" />
                                                <ext:Column DataIndex="FA_Cause" Header="借款原因" />
                                                <ext:Column DataIndex="vSTATUS" Header="审批状态" />
                                                <ext:DateColumn DataIndex="FA_AuditDate" Header="审批时间" />
                                            </Columns>
                                        </ColumnModel>
                                        <Listeners>
                                            <RowDblClick Handler="#{feeapply_Win}.getForm().loadRecord(record);#{feeapply_Win}.show();" />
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
    <ext:Window ID="feeapply_Win" runat="server" Title="借款单" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" DataIndex="FA_Code" />
            <ext:FormPanel ID="tb_feeapply_MainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtPerson" runat="server" FieldLabel="借款人" ReadOnly="true" DataIndex="PS_Name" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtGuarantor" runat="server" FieldLabel="保证人" ReadOnly="true" DataIndex="Guarantor" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtApplyDate" runat="server" FieldLabel="借款日期" ReadOnly="true" DataIndex="FA_Date" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="NumAmount" runat="server" FieldLabel="借款金额" ReadOnly="true" DataIndex="FA_Amount" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel3" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="TxtNumfa_usetime" runat="server" FieldLabel="借款周期(天)" ReadOnly="true" DataIndex="FA_UseTime" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="Txtfa_cause" runat="server" FieldLabel="借款原因" ReadOnly="true" DataIndex="FA_Cause" />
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
                    <Click Handler="#{feeapply_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
