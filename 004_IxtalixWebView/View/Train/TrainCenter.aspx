<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainCenter" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>培训中心</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidStatus" runat="server" />
    <ext:Store ID="trainStore" runat="server" OnRefreshData="trainDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TI_Code">
                <Fields>
                    <ext:RecordField Name="TI_Code" />
                    <ext:RecordField Name="TI_Title" />
                    <ext:RecordField Name="TI_Goal" />
                    <ext:RecordField Name="TI_StatusName" />
                    <ext:RecordField Name="TI_LessonCount" />
                    <ext:RecordField Name="TI_BeginTime" />
                    <ext:RecordField Name="TI_FinishTime" />
                    <ext:RecordField Name="TI_SponsorName" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="fileStore" runat="server" OnRefreshData="fileDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TLDA_Code">
                <Fields>
                    <ext:RecordField Name="TLDA_Code" />
                    <ext:RecordField Name="TL_Name" />
                    <ext:RecordField Name="TLA_Title" />
                    <ext:RecordField Name="TLDA_FileName" />
                    <ext:RecordField Name="TLDA_FilePath" />
                    <ext:RecordField Name="TLDA_FileSize" />
                    <ext:RecordField Name="TLA_PublicPsnName" />
                    <ext:RecordField Name="TLA_PublicDate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:GridPanel ID="TrainGridPanel" runat="server" StoreID="trainStore" Title="培训（双击查看培训文件）">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="btnExec" runat="server" Text="进行中">
                                        <Listeners>
                                            <Click Handler="#{HidStatus}.setValue('2');#{TrainGridPanel}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnStart" runat="server" Text="未开始">
                                        <Listeners>
                                            <Click Handler="#{HidStatus}.setValue('1');#{TrainGridPanel}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnEnd" runat="server" Text="已结束">
                                        <Listeners>
                                            <Click Handler="#{HidStatus}.setValue('3');#{TrainGridPanel}.reload();" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="TI_Title" Header="培训名称" />
                                <ext:Column DataIndex="TI_Goal" Header="培训目标" />
                                <ext:Column DataIndex="TI_StatusName" Header="状态" />
                                <ext:Column DataIndex="TI_LessonCount" Header="课程数" />
                                <ext:DateColumn DataIndex="TI_BeginTime" Header="开始时间" />
                                <ext:DateColumn DataIndex="TI_FinishTime" Header="结束时间" />
                                <ext:Column DataIndex="TI_SponsorName" Header="发起人" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionModel2" runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <Listeners>
                            <RowDblClick Handler="#{Hid}.setValue(record.id);#{FileGridPanel}.reload();" />
                        </Listeners>
                    </ext:GridPanel>
                </North>
                <Center>
                    <ext:GridPanel ID="FileGridPanel" runat="server" StoreID="fileStore" Title="培训文件">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:Button ID="Button2" runat="server" Text="下载">
                                        <Listeners>
                                            <Click Handler="var r=#{FileGridPanel}.getSelectionModel().getSelected();if(!r){Ext.net.alert('提示','请先选择文件！');return;}var p=r.data.TLDA_FilePath;window.open('../DownLoad.aspx?'+(p.charAt(0)=='/'?'ty=1&amp;FileName='+encodeURIComponent(r.data.TLDA_FileName)+'&amp;FilePath='+encodeURIComponent(p):'FileName='+encodeURIComponent(p)+'&amp;FilePath=/UploadFile/'));" />
                                        </Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="TL_Name" Header="课程" />
                                <ext:Column DataIndex="TLA_Title" Header="文档标题" />
                                <ext:Column DataIndex="TLDA_FileName" Header="文件名" />
                                <ext:Column DataIndex="TLDA_FileSize" Header="大小" />
                                <ext:Column DataIndex="TLA_PublicPsnName" Header="发布人" />
                                <ext:DateColumn DataIndex="TLA_PublicDate" Header="发布日期" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
