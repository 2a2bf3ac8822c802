<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainCenterMgr" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>培训管理</title>
    <script>
        // Persons chosen for a lesson: the ids in a Hidden (id;id;), the names as links that remove them.
        function removePsnLink(img, id) {
            var s = img.parentNode;
            s.parentNode.removeChild(s);
            var del = Ext.getCmp('HidDelPsnData');
            del.setValue(del.getValue() + id + ';');
        }
        function addPsn(divId, hidId, id, name) {
            var hid = Ext.getCmp(hidId), del = Ext.getCmp('HidDelPsnData');
            del.setValue((';' + del.getValue()).replace(';' + id + ';', ';').substring(1));
            if ((';' + hid.getValue()).indexOf(';' + id + ';') >= 0 && document.getElementById('s' + id)) return;
            if ((';' + hid.getValue()).indexOf(';' + id + ';') < 0) hid.setValue(hid.getValue() + id + ';');
            var span = document.createElement('span');
            span.id = 's' + id;
            span.textContent = name;
            span.innerHTML += "<img id='img" + id + "' class='addfile' onclick='removePsnLink(this," + id + ");' />";
            document.getElementById(divId).appendChild(span);
        }
        function lessonCommand(command, record) {
            Ext.getCmp('HidLsn').setValue(record.id);
            Ext.getCmp('HidDelPsnData').setValue('');
            if (command == 'student') {
                Ext.net.DirectMethods.PopupStudentWinInit({ success: function () { document.getElementById('divStudentUser').innerHTML = Ext.getCmp('HidSetPsnData').getValue(); Ext.getCmp('studentWin').show(); } });
            } else if (command == 'notice') {
                Ext.net.DirectMethods.PopupPersonWinInit({ success: function () { document.getElementById('divNoticeUser').innerHTML = Ext.getCmp('HidPsnData').getValue(); Ext.getCmp('txtNoticeTitle').setValue(record.data.TL_Name || ''); Ext.getCmp('noticeWin').show(); } });
            } else if (command == 'checkin') {
                Ext.getCmp('CheckinWin').show();
                Ext.getCmp('CheckinGrid').reload();
            } else if (command == 'doc') {
                Ext.getCmp('docWin').show();
                Ext.getCmp('gpFiles').reload();
            }
        }
        function fileCommand(command, record) {
            if (command == 'edit') {
                window.open('TrainLessonDoc.aspx?id=' + record.data.TLDA_LessonDoc);
            } else if (command == 'delete') {
                Ext.net.DirectMethods.DeleteFile(record.data.TLDA_FilePath, record.data.TLDA_FileName, String(record.id), String(record.data.TLDA_LessonDoc), { success: function () { Ext.getCmp('gpFiles').reload(); } });
            }
        }
    </script>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="Hid" runat="server" />
    <ext:Hidden ID="HidLsn" runat="server" />
    <ext:Hidden ID="HidStatus" runat="server" />
    <ext:Hidden ID="HidTitle" runat="server" />
    <ext:Hidden ID="HidPsn" runat="server" />
    <ext:Hidden ID="HidPsnData" runat="server" />
    <ext:Hidden ID="HidDelPsnData" runat="server" />
    <ext:Hidden ID="HidSetPsn" runat="server" />
    <ext:Hidden ID="HidSetPsnData" runat="server" />
    <ext:Hidden ID="HidDelSetPsnData" runat="server" />
    <ext:Hidden ID="HidDeptID" runat="server" />
    <ext:Store ID="trainStore" runat="server" OnRefreshData="trainDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TI_Code">
                <Fields>
                    <ext:RecordField Name="TI_Code" />
                    <ext:RecordField Name="TI_Title" />
                    <ext:RecordField Name="TI_Goal" />
                    <ext:RecordField Name="TI_Overview" />
                    <ext:RecordField Name="TI_Memo" />
                    <ext:RecordField Name="TI_BeginTime" />
                    <ext:RecordField Name="TI_FinishTime" />
                    <ext:RecordField Name="TI_SponsorName" />
                    <ext:RecordField Name="TI_StatusName" />
                    <ext:RecordField Name="TI_LessonCount" />
                    <ext:RecordField Name="TI_SponsorDate" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="lessonStore" runat="server" OnRefreshData="lessonDataBind">
        <Reader>
            <ext:JsonReader IDProperty="TL_Code">
                <Fields>
                    <ext:RecordField Name="TL_Code" />
                    <ext:RecordField Name="TL_Train" />
                    <ext:RecordField Name="TL_Name" />
                    <ext:RecordField Name="TL_Teacher" />
                    <ext:RecordField Name="TL_StartTime" />
                    <ext:RecordField Name="TL_EndTime" />
                    <ext:RecordField Name="TL_SpendTime" />
                    <ext:RecordField Name="TL_SpendTimeUnit" />
                    <ext:RecordField Name="TL_TrainAddress" />
                    <ext:RecordField Name="TL_Overview" />
                    <ext:RecordField Name="TL_Memo" />
                    <ext:RecordField Name="TL_StudentCount" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="PopupPersonStore" runat="server" OnRefreshData="PopupPersonDataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="PopupLessonStore" runat="server" OnRefreshData="PopupLessonDataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="TL_Code">
                <Fields>
                    <ext:RecordField Name="TL_Code" />
                    <ext:RecordField Name="TL_Name" />
                    <ext:RecordField Name="TL_Teacher" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="storeFiles" runat="server" OnRefreshData="PopupDocDataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="TLDA_Code">
                <Fields>
                    <ext:RecordField Name="TLDA_Code" />
                    <ext:RecordField Name="TLDA_LessonDoc" />
                    <ext:RecordField Name="TLDA_FileName" />
                    <ext:RecordField Name="TLDA_FilePath" />
                    <ext:RecordField Name="TLDA_FileSize" />
                    <ext:RecordField Name="TLDA_FileType" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="setPsnStore" runat="server" OnRefreshData="PopupSetPsnDataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="PS_User" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="setPsnSelectStore" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="checkinStore" runat="server" OnRefreshData="checkinDataBind" AutoLoad="false">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="Project" />
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="DE_DeptName" />
                    <ext:RecordField Name="CheckinStatusText" />
                    <ext:RecordField Name="CheckinTime" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:GridPanel ID="TrainGridPanel" runat="server" StoreID="trainStore" Title="培训">
                        <TopBar>
                            <ext:Toolbar ID="MainToolBar" runat="server">
                                <Items>
                                    <ext:Button ID="BtnAdd" runat="server" Text="新增">
                                        <Listeners>
                                            <Click Handler="#{Hid}.setValue('');#{txtTitle}.setValue('');#{txtGoal}.setValue('');#{txtOverview}.setValue('');#{txtMemo}.setValue('');#{trainWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnEdit" runat="server" Text="编辑">
                                        <Listeners>
                                            <Click Handler="var r=#{TrainGridPanel}.getSelectionModel().getSelected();if(!r){Ext.net.alert('提示','请先选择培训！');return;}#{Hid}.setValue(r.id);#{txtTitle}.setValue(r.data.TI_Title||'');#{txtGoal}.setValue(r.data.TI_Goal||'');#{txtOverview}.setValue(r.data.TI_Overview||'');#{txtMemo}.setValue(r.data.TI_Memo||'');#{trainWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnDel" runat="server" Text="删除">
                                        <DirectEvents>
                                            <Click OnEvent="BtnDel_Click" Before="if(!#{TrainGridPanel}.getSelectionModel().hasSelection()){Ext.net.alert('提示','请先选择培训！');return false;}" />
                                        </DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="btnAll" runat="server" Text="全部">
                                        <Listeners>
                                            <Click Handler="#{HidStatus}.setValue('');#{TrainGridPanel}.reload();" />
                                        </Listeners>
                                    </ext:Button>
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
                                <ext:RowNumbererColumn />
                                <ext:Column DataIndex="TI_Title" Header="培训名称" />
                                <ext:Column DataIndex="TI_Goal" Header="培训目标" />
                                <ext:DateColumn DataIndex="TI_BeginTime" Header="开始时间" />
                                <ext:DateColumn DataIndex="TI_FinishTime" Header="结束时间" />
                                <ext:Column DataIndex="TI_StatusName" Header="状态" />
                                <ext:Column DataIndex="TI_LessonCount" Header="课程数" />
                                <ext:Column DataIndex="TI_SponsorName" Header="发起人" />
                                <ext:DateColumn DataIndex="TI_SponsorDate" Header="发起日期" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true" />
                        </SelectionModel>
                        <Listeners>
                            <RowDblClick Handler="#{Hid}.setValue(record.id);#{HidTitle}.setValue(record.data.TI_Title||'');#{lessonGridPanel}.reload();" />
                        </Listeners>
                        <BottomBar>
                            <ext:PagingToolbar runat="server" PageSize="10" />
                        </BottomBar>
                    </ext:GridPanel>
                </North>
                <Center>
                    <ext:GridPanel ID="lessonGridPanel" runat="server" StoreID="lessonStore" Title="培训课程（双击上面的培训查看其课程）">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:Label ID="lblTrain" runat="server" Text="当前培训：" />
                                    <ext:Label ID="lblTrainName" runat="server" />
                                    <ext:Button ID="btnLsnAdd" runat="server" Text="新增课程">
                                        <Listeners>
                                            <Click Handler="if(!#{Hid}.getValue()){Ext.net.alert('提示','请先双击选择培训！');return;}#{HidLsn}.setValue('');#{txtLessonName}.setValue('');#{txtTeacher}.setValue('');#{dtStartDate}.setValue('');#{tfStartDate}.setValue('');#{dtEndDate}.setValue('');#{tfEndDate}.setValue('');#{numSpendTime}.setValue('');#{txtLessonAddr}.setValue('');#{txtLessonOverview}.setValue('');#{txtLessonMemo}.setValue('');#{lessonWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnLsnEdit" runat="server" Text="编辑课程">
                                        <Listeners>
                                            <Click Handler="var r=#{lessonGridPanel}.getSelectionModel().getSelected();if(!r){Ext.net.alert('提示','请先选择课程！');return;}var d=r.data,dt=function(v){return v?String(v).substring(0,10):'';},tm=function(v){return v?String(v).substring(11,16):'';};#{HidLsn}.setValue(r.id);#{txtLessonName}.setValue(d.TL_Name||'');#{txtTeacher}.setValue(d.TL_Teacher||'');#{dtStartDate}.setValue(dt(d.TL_StartTime));#{tfStartDate}.setValue(tm(d.TL_StartTime));#{dtEndDate}.setValue(dt(d.TL_EndTime));#{tfEndDate}.setValue(tm(d.TL_EndTime));#{numSpendTime}.setValue(d.TL_SpendTime==null?'':d.TL_SpendTime);#{CbSTUnit}.setValue(d.TL_SpendTimeUnit==null?'0':String(d.TL_SpendTimeUnit));#{txtLessonAddr}.setValue(d.TL_TrainAddress||'');#{txtLessonOverview}.setValue(d.TL_Overview||'');#{txtLessonMemo}.setValue(d.TL_Memo||'');#{lessonWin}.show();" />
                                        </Listeners>
                                    </ext:Button>
                                    <ext:Button ID="btnLsnDel" runat="server" Text="删除课程">
                                        <DirectEvents>
                                            <Click OnEvent="btnLsnDel_Click" Before="if(!#{lessonGridPanel}.getSelectionModel().hasSelection()){Ext.net.alert('提示','请先选择课程！');return false;}" />
                                        </DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="TL_Name" Header="课程名称" />
                                <ext:Column DataIndex="TL_Teacher" Header="讲师" />
                                <ext:Column DataIndex="TL_StartTime" Header="开始时间" />
                                <ext:Column DataIndex="TL_EndTime" Header="结束时间" />
                                <ext:Column DataIndex="TL_SpendTime" Header="课时" />
                                <ext:Column DataIndex="TL_TrainAddress" Header="地点" />
                                <ext:Column DataIndex="TL_StudentCount" Header="人数" />
                                <ext:CommandColumn Header="操作">
                                    <Commands>
                                        <ext:GridCommand CommandName="student" Text="参训人员" />
                                        <ext:GridCommand CommandName="notice" Text="发送通知" />
                                        <ext:GridCommand CommandName="checkin" Text="签到" />
                                        <ext:GridCommand CommandName="doc" Text="课程文档" />
                                    </Commands>
                                </ext:CommandColumn>
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckBoxGrid" runat="server" />
                        </SelectionModel>
                        <Listeners>
                            <Command Handler="lessonCommand(command,record);" />
                        </Listeners>
                    </ext:GridPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="trainWin" runat="server" Title="培训" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:FormPanel ID="trainForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel1" runat="server" Border="false"><Items><ext:TextField ID="txtTitle" runat="server" FieldLabel="培训名称" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel13" runat="server" Border="false"><Items><ext:TextArea ID="txtGoal" runat="server" FieldLabel="培训目标" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel2" runat="server" Border="false"><Items><ext:TextArea ID="txtOverview" runat="server" FieldLabel="培训概述" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel6" runat="server" Border="false"><Items><ext:TextArea ID="txtMemo" runat="server" FieldLabel="备注" Width="500" /></Items></ext:Panel></Items></ext:Cell>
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
                    <Click Handler="#{trainWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="lessonWin" runat="server" Title="培训课程" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:FormPanel ID="lessonForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel7" runat="server" Border="false"><Items><ext:TextField ID="txtLessonName" runat="server" FieldLabel="课程名称" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel3" runat="server" Border="false"><Items><ext:TextField ID="txtTeacher" runat="server" FieldLabel="讲师" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server" ColSpan="2"><Items><ext:Panel ID="Panel9" runat="server" Border="false"><Items>
                                <ext:TableLayout ID="TableLayout3" runat="server" Columns="4">
                                    <Cells>
                                        <ext:Cell runat="server"><Items><ext:Panel ID="Panel18" runat="server" Border="false"><Items><ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始时间" /></Items></ext:Panel></Items></ext:Cell>
                                        <ext:Cell runat="server"><Items><ext:Panel ID="Panel19" runat="server" Border="false"><Items><ext:TimeField ID="tfStartDate" runat="server" /></Items></ext:Panel></Items></ext:Cell>
                                        <ext:Cell runat="server"><Items><ext:Panel ID="Panel21" runat="server" Border="false"><Items><ext:DateField ID="dtEndDate" runat="server" FieldLabel="结束时间" /></Items></ext:Panel></Items></ext:Cell>
                                        <ext:Cell runat="server"><Items><ext:Panel ID="Panel22" runat="server" Border="false"><Items><ext:TimeField ID="tfEndDate" runat="server" /></Items></ext:Panel></Items></ext:Cell>
                                    </Cells>
                                </ext:TableLayout>
                            </Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel20" runat="server" Border="false"><Items>
                                <ext:TableLayout ID="TableLayout4" runat="server" Columns="2">
                                    <Cells>
                                        <ext:Cell runat="server"><Items><ext:Panel ID="Panel4" runat="server" Border="false"><Items><ext:NumberField ID="numSpendTime" runat="server" FieldLabel="课时" /></Items></ext:Panel></Items></ext:Cell>
                                        <ext:Cell runat="server"><Items><ext:Panel ID="Panel5" runat="server" Border="false"><Items>
                                            <ext:ComboBox ID="CbSTUnit" runat="server" Value="0">
                                                <Items>
                                                    <ext:ListItem Text="小时" Value="0" />
                                                    <ext:ListItem Text="天" Value="1" />
                                                </Items>
                                            </ext:ComboBox>
                                        </Items></ext:Panel></Items></ext:Cell>
                                    </Cells>
                                </ext:TableLayout>
                            </Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel11" runat="server" Border="false"><Items><ext:TextField ID="txtLessonAddr" runat="server" FieldLabel="培训地点" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server" ColSpan="2"><Items><ext:Panel ID="Panel8" runat="server" Border="false"><Items><ext:TextArea ID="txtLessonOverview" runat="server" FieldLabel="课程概述" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server" ColSpan="2"><Items><ext:Panel ID="Panel12" runat="server" Border="false"><Items><ext:TextArea ID="txtLessonMemo" runat="server" FieldLabel="备注" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button1" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnLsnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button2" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{lessonWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="noticeWin" runat="server" Title="发送培训通知" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:FormPanel ID="noticeForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout5" runat="server" Columns="1">
                        <Cells>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel10" runat="server" Border="false"><Items><ext:TextField ID="txtNoticeTitle" runat="server" FieldLabel="通知标题" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel15" runat="server" Border="false"><Items><ext:TextArea ID="txtNoticeContent" runat="server" FieldLabel="通知内容" Width="500" /></Items></ext:Panel></Items></ext:Cell>
                            <ext:Cell runat="server"><Items><ext:Panel ID="Panel14" runat="server" Border="false"><Items>
                                <ext:CompositeField ID="CompositeField3" runat="server">
                                    <Items>
                                        <ext:Panel ID="Panel31" runat="server" Border="false" Title="接收人员">
                                            <Content><div id="divNoticeUser" runat="server" class="x-psnlist"></div></Content>
                                        </ext:Panel>
                                        <ext:Panel ID="Panel23" runat="server" Border="false">
                                            <Items>
                                                <ext:Button ID="Button9" runat="server" Text="选择人员">
                                                    <Listeners>
                                                        <Click Handler="#{psnPopWin}.show();#{psnPopGrid}.reload();" />
                                                    </Listeners>
                                                </ext:Button>
                                            </Items>
                                        </ext:Panel>
                                    </Items>
                                </ext:CompositeField>
                            </Items></ext:Panel></Items></ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button3" runat="server" Text="发送">
                <DirectEvents>
                    <Click OnEvent="BtnNoticeSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button4" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{noticeWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="studentWin" runat="server" Title="参训人员" Hidden="true" Modal="true" Width="600">
        <Items>
            <ext:FormPanel ID="studentForm" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="Panel16" runat="server" Border="false" Title="参训人员">
                        <Content><div id="divStudentUser" runat="server" class="x-psnlist"></div></Content>
                    </ext:Panel>
                    <ext:Panel ID="Panel17" runat="server" Border="false">
                        <Items>
                            <ext:Button ID="Button10" runat="server" Text="选择人员">
                                <Listeners>
                                    <Click Handler="#{setPsnWin}.show();" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button5" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnStudentSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button6" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{studentWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="docWin" runat="server" Title="课程文档" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:FormPanel ID="docForm" runat="server" Border="false">
                <Items>
                    <ext:GridPanel ID="gpFiles" runat="server" StoreID="storeFiles" Height="240">
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="TLDA_FileName" Header="文件名" />
                                <ext:Column DataIndex="TLDA_FileSize" Header="大小" />
                                <ext:Column DataIndex="TLDA_FileType" Header="类型" />
                                <ext:CommandColumn Header="操作">
                                    <Commands>
                                        <ext:GridCommand CommandName="edit" Text="编辑文档" />
                                        <ext:GridCommand CommandName="delete" Text="删除" />
                                    </Commands>
                                </ext:CommandColumn>
                            </Columns>
                        </ColumnModel>
                        <Listeners>
                            <Command Handler="fileCommand(command,record);" />
                        </Listeners>
                    </ext:GridPanel>
                    <ext:Panel runat="server" Border="false">
                        <Content><div class="x-field"><label class="x-field-label" for="docFile">上传文档</label><input type="file" id="docFile" multiple="multiple" /></div></Content>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="btnUploadFile" runat="server" Text="上传">
                <Listeners>
                    <Click Handler="#{pbar}.updateProgress(0,'正在上传...');Ext.net.upload('FileUpload.ashx','docFile',function(name){#{pbar}.updateProgress(1,name?'上传完成':'没有选择文件');#{gpFiles}.reload();});" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="btnCancelFileUpload" runat="server" Text="关闭">
                <Listeners>
                    <Click Handler="#{docWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
        <BottomBar>
            <ext:StatusBar ID="StatusBar1" runat="server">
                <Items>
                    <ext:ProgressBar ID="pbar" runat="server" Width="300" />
                </Items>
            </ext:StatusBar>
        </BottomBar>
    </ext:Window>
    <ext:Window ID="psnPopWin" runat="server" Title="选择通知人员" Hidden="true" Modal="true" Width="500">
        <Items>
            <ext:FormPanel ID="psnPopForm" runat="server" Border="false">
                <Items>
                    <ext:GridPanel ID="psnPopGrid" runat="server" StoreID="PopupPersonStore" Height="260">
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="RowSelectionModel4" runat="server" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar" runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button19" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="#{psnPopGrid}.getSelectionModel().getSelections().forEach(function(r){addPsn('divNoticeUser','HidPsn',r.id,r.data.PS_Name);});#{psnPopWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button20" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{psnPopWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="lsnPopWin" runat="server" Title="选择课程" Hidden="true" Modal="true" Width="500">
        <Items>
            <ext:FormPanel ID="lsnPopForm" runat="server" Border="false">
                <Items>
                    <ext:GridPanel ID="lsnPopGrid" runat="server" StoreID="PopupLessonStore" Height="260">
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="TL_Name" Header="课程名称" />
                                <ext:Column DataIndex="TL_Teacher" Header="讲师" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar1" runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button14" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="#{lsnPopWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button18" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{lsnPopWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="setPsnWin" runat="server" Title="选择参训人员" Hidden="true" Modal="true" Width="760">
        <Items>
            <ext:FormPanel ID="setPsnForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout7" runat="server" Columns="3">
                        <Cells>
                            <ext:Cell runat="server"><Items>
                                <ext:TreePanel ID="DeptTree" runat="server" Title="部门" Width="180" Height="300">
                                    <Root>
                                        <ext:TreeNode NodeID="0" Text="公司" Expanded="true" />
                                    </Root>
                                    <Loader>
                                        <ext:TreeLoader DataUrl="DeptTreeLoad.ashx" />
                                    </Loader>
                                    <Listeners>
                                        <Click Handler="Ext.net.DirectMethods.SetDeptVal(node.id,{success:function(){#{setPsnGrid}.reload();}});" />
                                    </Listeners>
                                </ext:TreePanel>
                            </Items></ext:Cell>
                            <ext:Cell runat="server"><Items>
                                <ext:Panel ID="Panel24" runat="server" Border="false">
                                    <Items>
                                        <ext:TableLayout ID="TableLayout8" runat="server" Columns="1">
                                            <Cells>
                                                <ext:Cell runat="server"><Items>
                                                    <ext:Container ID="CompositeField4" runat="server">
                                                        <Items>
                                                            <ext:TextField ID="txtPsnCondition" runat="server" EmptyText="姓名" />
                                                            <ext:Button ID="Button17" runat="server" Text="查找">
                                                                <DirectEvents>
                                                                    <Click OnEvent="BtnSearchPersonInSetPsn_Click" />
                                                                </DirectEvents>
                                                            </ext:Button>
                                                        </Items>
                                                    </ext:Container>
                                                </Items></ext:Cell>
                                                <ext:Cell runat="server"><Items>
                                                    <ext:Panel ID="Panel25" runat="server" Border="false">
                                                        <Items>
                                                            <ext:GridPanel ID="setPsnGrid" runat="server" StoreID="setPsnStore" Width="300" Height="250">
                                                                <ColumnModel>
                                                                    <Columns>
                                                                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                                                                        <ext:Column DataIndex="PS_User" Header="用户名" />
                                                                    </Columns>
                                                                </ColumnModel>
                                                                <SelectionModel>
                                                                    <ext:CheckboxSelectionModel ID="checkSelectionModel2" runat="server" />
                                                                </SelectionModel>
                                                                <BottomBar>
                                                                    <ext:PagingToolbar ID="PagingToolBar2" runat="server" PageSize="20" />
                                                                </BottomBar>
                                                            </ext:GridPanel>
                                                        </Items>
                                                    </ext:Panel>
                                                </Items></ext:Cell>
                                            </Cells>
                                        </ext:TableLayout>
                                    </Items>
                                </ext:Panel>
                            </Items></ext:Cell>
                            <ext:Cell runat="server"><Items>
                                <ext:Panel ID="Panel26" runat="server" Border="false" Title="已选人员">
                                    <Items>
                                        <ext:GridPanel ID="GridPanel2" runat="server" StoreID="setPsnSelectStore" Width="200" Height="280">
                                            <ColumnModel>
                                                <Columns>
                                                    <ext:Column DataIndex="PS_Name" Header="姓名" />
                                                </Columns>
                                            </ColumnModel>
                                            <SelectionModel>
                                                <ext:RowSelectionModel ID="RowSelectionModel2" runat="server" />
                                            </SelectionModel>
                                        </ext:GridPanel>
                                    </Items>
                                </ext:Panel>
                            </Items></ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button12" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="#{setPsnGrid}.getSelectionModel().getSelections().forEach(function(r){addPsn('divStudentUser','HidSetPsn',r.id,r.data.PS_Name);});#{setPsnWin}.hide();" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button13" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{setPsnWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="CheckinWin" runat="server" Title="签到" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:FormPanel ID="CheckinForm" runat="server" Border="false">
                <Items>
                    <ext:GridPanel ID="CheckinGrid" runat="server" StoreID="checkinStore" Height="300">
                        <ColumnModel>
                            <Columns>
                                <ext:Column DataIndex="PS_Name" Header="姓名" />
                                <ext:Column DataIndex="DE_DeptName" Header="部门" />
                                <ext:Column DataIndex="CheckinStatusText" Header="签到情况">
                                    <Editor>
                                        <ext:ComboBox ID="cbCheckinStatus" runat="server">
                                            <Items>
                                                <ext:ListItem Text="请选择..." Value="请选择..." />
                                                <ext:ListItem Text="签到" Value="签到" />
                                                <ext:ListItem Text="请假" Value="请假" />
                                                <ext:ListItem Text="迟到" Value="迟到" />
                                                <ext:ListItem Text="缺席" Value="缺席" />
                                            </Items>
                                        </ext:ComboBox>
                                    </Editor>
                                </ext:Column>
                                <ext:DateColumn DataIndex="CheckinTime" Header="签到日期">
                                    <Editor>
                                        <ext:DateField ID="dtCheckinTime" runat="server" />
                                    </Editor>
                                </ext:DateColumn>
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CellSelectionModel ID="CellSelectionModel1" runat="server" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolBar3" runat="server" PageSize="50" />
                        </BottomBar>
                        <Plugins>
                            <ext:EditableGrid ID="EditableGrid1" runat="server" />
                        </Plugins>
                    </ext:GridPanel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnCheckin" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnCheckin_Click">
                        <ExtraParams>
                            <ext:Parameter Name="CheckinGridValue" Value="Ext.encode(#{CheckinGrid}.getRowsValues())" Mode="Raw" />
                        </ExtraParams>
                    </Click>
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button8" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{CheckinWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
