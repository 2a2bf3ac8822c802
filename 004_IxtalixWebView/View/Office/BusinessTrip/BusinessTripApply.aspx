<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Office.BusinessTrip.BusinessTripApply" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>外出申请</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Store ID="tb_businesstripapply_MainStore" runat="server" OnRefreshData="tb_businesstripapply_DataBind">
        <Reader>
            <ext:JsonReader IDProperty="BTA_Code">
                <Fields>
                    <ext:RecordField Name="BTA_Code" />
                    <ext:RecordField Name="BTA_Person" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="BTA_OutType" />
                    <ext:RecordField Name="OutTypeName" />
                    <ext:RecordField Name="BTA_ApplyDate" />
                    <ext:RecordField Name="BTA_StartDate" />
                    <ext:RecordField Name="BTA_EndDate" />
                    <ext:RecordField Name="BTA_Address" />
                    <ext:RecordField Name="BTA_Money" />
                    <ext:RecordField Name="BTA_Work" />
                    <ext:RecordField Name="BTA_Status" />
                    <ext:RecordField Name="vSTATUS" />
                    <ext:RecordField Name="BTA_Cause" />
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
    <ext:Viewport ID="MainViewPort" runat="server">
        <Items>
            <ext:GridPanel ID="tb_businesstripapply_Grid" runat="server" StoreID="tb_businesstripapply_MainStore" Title="外出申请">
                <TopBar>
                    <ext:Toolbar ID="MainToolBar" runat="server">
                        <Items>
                            <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                <Listeners>
                                    <Click Handler="#{Hid}.setValue('');#{businesstripapply_Win}.setTitle('新增外出申请');#{businesstripapply_Win}.show();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnDel" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="BtnDel_Click">
                                        <ExtraParams>
                                            <ext:Parameter Name="BtaStatus" Value="#{tb_businesstripapply_Grid}.getSelectionModel().getSelections().map(function(r){return r.data.BTA_Status;}).join(';')" Mode="Raw" />
                                        </ExtraParams>
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                            <ext:Button ID="BtnReload" runat="server" Text="刷新">
                                <Listeners>
                                    <Click Handler="#{tb_businesstripapply_Grid}.reload();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="BtnToExcel" runat="server" Text="导出Excel" OnClick="BtnSaveToExcel">
                                <Listeners>
                                    <Click Handler="#{ExcelGridData}.setValue(Ext.encode(#{tb_businesstripapply_Grid}.getRowsValues()));" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <ColumnModel>
                    <Columns>
                        <ext:Column DataIndex="PS_Name" Header="外出人" />
                        <ext:Column DataIndex="OutTypeName" Header="外出类型" />
                        <ext:DateColumn DataIndex="BTA_ApplyDate" Header="申请日期" />
                        <ext:Column DataIndex="BTA_StartDate" Header="开始时间" />
                        <ext:Column DataIndex="BTA_EndDate" Header="结束时间" />
                        <ext:Column DataIndex="BTA_Address" Header="外出地点" />
                        <ext:Column DataIndex="BTA_Money" Header="预计经费" />
                        <ext:Column DataIndex="vSTATUS" Header="审批状态" />
                        <ext:Column DataIndex="BTA_Cause" Header="事由" />
                        <ext:CommandColumn Header="操作">
                            <Commands>
                                <ext:GridCommand CommandName="Edit" Text="修改" />
                                <ext:GridCommand CommandName="Delete" Text="删除" />
                            </Commands>
                        </ext:CommandColumn>
                    </Columns>
                </ColumnModel>
                <Listeners>
                    <Command Handler="if(command=='Delete'){Ext.net.DirectMethods.DeleteTrip(record.id,record.data.BTA_Status);}else{#{businesstripapply_Win}.getForm().loadRecord(record);#{businesstripapply_Win}.setTitle('修改外出申请');#{businesstripapply_Win}.show();}" />
                </Listeners>
                <Plugins>
                    <ext:GridFilters ID="tb_businesstripapply_Filter" runat="server" Local="true">
                        <Filters>
                            <ext:StringFilter DataIndex="PS_Name" />
                            <ext:StringFilter DataIndex="BTA_Address" />
                        </Filters>
                    </ext:GridFilters>
                </Plugins>
                <SelectionModel>
                    <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                </SelectionModel>
                <BottomBar>
                    <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" DisplayInfo="true" />
                </BottomBar>
            </ext:GridPanel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="businesstripapply_Win" runat="server" Title="外出申请" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:Hidden ID="Hid" runat="server" DataIndex="BTA_Code" />
            <ext:Hidden ID="HidPerson" runat="server" DataIndex="BTA_Person" />
            <ext:FormPanel ID="btaMainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtPerson" runat="server" FieldLabel="外出人" ReadOnly="true" DataIndex="PS_Name" />
                                            <ext:Button ID="btnSelPerson" runat="server" Text="选择">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');#{SelectWin}.show();" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="CbOutType" runat="server" FieldLabel="外出类型" StoreID="StoreOutType" DisplayField="BD_Value" ValueField="BD_DetailCode" DataIndex="BTA_OutType" />
                                            <ext:Store ID="StoreOutType" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="BD_DetailCode">
                                                        <Fields>
                                                            <ext:RecordField Name="BD_DetailCode" />
                                                            <ext:RecordField Name="BD_Value" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                        <Items>
                                            <ext:DateField ID="dtApplyDate" runat="server" FieldLabel="申请日期" DataIndex="BTA_ApplyDate" />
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
                                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                                        <Items>
                                                            <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始时间" DataIndex="BTA_StartDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfStartDate" runat="server" DataIndex="BTA_StartDate" />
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
                                                            <ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束时间" DataIndex="BTA_EndDate" />
                                                        </Items>
                                                    </ext:Panel>
                                                    <ext:Panel ID="Panel13" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TimeField ID="tfEndDate" runat="server" DataIndex="BTA_EndDate" />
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
                                            <ext:TextField ID="TxtAddress" runat="server" FieldLabel="外出地点" DataIndex="BTA_Address" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel21" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtMoney" runat="server" FieldLabel="预计经费" DataIndex="BTA_Money" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel22" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtWork" runat="server" FieldLabel="工作内容" DataIndex="BTA_Work" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel23" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtCause" runat="server" FieldLabel="事由" DataIndex="BTA_Cause" />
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
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="BtnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{businesstripapply_Win}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="SelectWin" runat="server" Title="选择外出人" Hidden="true" Modal="true" Width="520">
        <Items>
            <ext:FormPanel ID="SelectWinForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtQueryName" runat="server" FieldLabel="姓名" />
                                            <ext:Button ID="Button7" runat="server" Text="查询">
                                                <Listeners>
                                                    <Click Handler="Ext.net.DirectMethods.QueryPopupWinInfo(#{txtQueryName}.getValue());" />
                                                </Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button8" runat="server" Text="全部">
                                                <Listeners>
                                                    <Click Handler="#{txtQueryName}.setValue('');Ext.net.DirectMethods.BuildSalesSet('');" />
                                                </Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                        <Items>
                                            <ext:GridPanel ID="GridSelectWin" runat="server" StoreID="PopupPersonStore" Height="240">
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
            <ext:Button ID="Button5" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var s=#{GridSelectWin}.getSelectionModel().getSelected();if(!s){Ext.net.alert('提示','请选择外出人');}else{#{TxtPerson}.setValue(s.data.PS_Name);#{HidPerson}.setValue(s.data.PS_Code);#{SelectWin}.hide();}" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{SelectWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
