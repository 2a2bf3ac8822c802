<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.backMgr" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>办公自动化系统</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:BorderLayout ID="BorderLayout1" runat="server">
                <North>
                    <ext:Panel ID="TopPanel" runat="server" Border="false">
                        <Items>
                            <ext:HBoxLayout ID="HBoxLayout1" runat="server">
                                <BoxItems>
                                    <ext:BoxItem runat="server">
                                        <Items>
                                            <ext:Image ID="logoImg" runat="server" ImageUrl="~/View/images/logo.jpg" />
                                        </Items>
                                    </ext:BoxItem>
                                    <ext:BoxItem runat="server">
                                        <Items>
                                            <ext:Panel ID="Panel23" runat="server" Border="false">
                                                <Items>
                                                    <ext:Button ID="btnSign" runat="server" Text="签到">
                                                        <DirectEvents>
                                                            <Click OnEvent="btnSign_Click" />
                                                        </DirectEvents>
                                                    </ext:Button>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:BoxItem>
                                    <ext:BoxItem runat="server" Flex="1">
                                        <Items>
                                            <ext:Panel ID="Panel13" runat="server" Border="false">
                                                <Items>
                                                    <ext:Panel ID="topPanel23" runat="server" Border="false">
                                                        <Items>
                                                            <ext:TableLayout ID="topTableLayout" runat="server" Columns="2">
                                                                <Cells>
                                                                    <ext:Cell runat="server"><Items><ext:Label ID="WelComeLable" runat="server" /></Items></ext:Cell>
                                                                    <ext:Cell runat="server"><Items><ext:Label ID="NowDateTimeID" runat="server" /></Items></ext:Cell>
                                                                </Cells>
                                                            </ext:TableLayout>
                                                        </Items>
                                                    </ext:Panel>
                                                </Items>
                                            </ext:Panel>
                                        </Items>
                                    </ext:BoxItem>
                                </BoxItems>
                            </ext:HBoxLayout>
                        </Items>
                        <BottomBar>
                            <ext:Toolbar ID="MainToolbar" runat="server">
                                <Items>
                                    <ext:ToolbarFill ID="ToolbarFill1" runat="server" />
                                    <ext:Button ID="Button4" runat="server" Text="纸条">
                                        <Menu>
                                            <ext:Menu ID="mnHandPaper1" runat="server">
                                                <Items>
                                    <ext:MenuItem ID="miHPaperNew" runat="server" Text="新建纸条" Visible="false">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miHPaperNew','新建纸条','HandPaper/HPaperNew.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="miHPaperInbox" runat="server" Text="纸条收件箱" Visible="false">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miHPaperInbox','纸条收件箱','HandPaper/Handpaper.Inbox.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="miHPaperDraft" runat="server" Text="纸条草稿箱" Visible="false">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miHPaperDraft','纸条草稿箱','HandPaper/HPaperDraftbox.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="miHPaperSended" runat="server" Text="已发送纸条" Visible="false">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miHPaperSended','已发送纸条','HandPaper/HPaperOutbox.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="miHPaperDeleted" runat="server" Text="已删除纸条" Visible="false">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miHPaperDeleted','已删除纸条','HandPaper/HPaperTrash.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                                </Items>
                                            </ext:Menu>
                                        </Menu>
                                    </ext:Button>
                                    <ext:Button ID="BtnCalendarMenu" runat="server" Text="日程">
                                        <Menu>
                                            <ext:Menu ID="mnMyCalendar" runat="server">
                                                <Items>
                                    <ext:MenuItem ID="miMyCalendar" runat="server" Text="我的日程">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miMyCalendar','我的日程','Calendar/Calendars.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="miDeptCalendar" runat="server" Text="部门日程">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_miDeptCalendar','部门日程','Calendar/GroupCalendarList.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                                </Items>
                                            </ext:Menu>
                                        </Menu>
                                    </ext:Button>
                                    <ext:ToolbarSeparator ID="ToolbarSeparator4" runat="server" />
                                    <ext:Button ID="btnEmpBook" runat="server" Text="通讯录">
                                        <Menu>
                                            <ext:Menu runat="server">
                                                <Items>
                                                    <ext:MenuItem runat="server" Text="我的通讯录">
                                                        <Listeners>
                                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_MyAddressBook','我的通讯录','MySystem/MyAddressBook.aspx');" />
                                                        </Listeners>
                                                    </ext:MenuItem>
                                                    <ext:MenuItem runat="server" Text="客户通讯录">
                                                        <Listeners>
                                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_CustomerAddressBook','客户通讯录','MySystem/CustomerAddressBook.aspx');" />
                                                        </Listeners>
                                                    </ext:MenuItem>
                                                </Items>
                                            </ext:Menu>
                                        </Menu>
                                    </ext:Button>
                                    <ext:ToolbarSeparator ID="ToolbarSeparator1" runat="server" />
                                    <ext:Button ID="btnMyAccount" runat="server" Text="我的帐户">
                                        <Menu>
                                            <ext:Menu ID="Menu3" runat="server">
                                                <Items>
                                    <ext:MenuItem ID="MenuItem4" runat="server" Text="修改密码">
                                        <Listeners>
                                            <Click Handler="#{ChangePwdWin}.show();" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem runat="server" Text="我的信息">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_UserCenter','我的信息','MySystem/UserCenter.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="MenuItem5" runat="server" Text="我的设置">
                                        <DirectEvents>
                                            <Click OnEvent="btnMySetup_Click" />
                                        </DirectEvents>
                                    </ext:MenuItem>
                                                </Items>
                                            </ext:Menu>
                                        </Menu>
                                    </ext:Button>
                                    <ext:ToolbarSeparator ID="ToolbarSeparator3" runat="server" />
                                    <ext:Button ID="Button3" runat="server" Text="帮助">
                                        <Menu>
                                            <ext:Menu ID="Menu1" runat="server">
                                                <Items>
                                    <ext:MenuItem ID="MenuItem1" runat="server" Text="帮助">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_MenuItem1','帮助','Help/FAQ.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem runat="server" Text="意见反馈">
                                        <Listeners>
                                            <Click Handler="Ext.net.addTab('CenterPanel','tab_Feedback','意见反馈','Help/Feedback.aspx');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                    <ext:MenuItem ID="MenuItem3" runat="server" Text="关于">
                                        <Listeners>
                                            <Click Handler="Ext.net.alert('关于','办公自动化系统');" />
                                        </Listeners>
                                    </ext:MenuItem>
                                                </Items>
                                            </ext:Menu>
                                        </Menu>
                                    </ext:Button>
                                    <ext:Button ID="BtnSafeExit" runat="server" Text="安全退出">
                                        <DirectEvents>
                                            <Click OnEvent="BtnExit_Click" />
                                        </DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </BottomBar>
                    </ext:Panel>
                </North>
                <West>
                    <ext:Panel ID="PanelMenu" runat="server" Title="功能菜单">
                        <Items>
                            <ext:AccordionLayout ID="MainMenuOutlookAL" runat="server">
                                <Items>
                            <ext:MenuPanel ID="mpAssign" runat="server" Title="交办任务">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miAssignOngoing" runat="server" Text="进行中的交办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAssignOngoing','进行中的交办任务','Assign/TaskOngoing.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAssignNew" runat="server" Text="交办新任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAssignNew','交办新任务','Assign/TaskCreate.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAssignQuarantine" runat="server" Text="待评分交办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAssignQuarantine','待评分交办任务','Assign/TaskQuarantine.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAssignChecked" runat="server" Text="已评分交办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAssignChecked','已评分交办任务','Assign/TaskChecked.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAssignOverdue" runat="server" Text="已逾期交办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAssignOverdue','已逾期交办任务','Assign/TaskOverdue.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAssignCanceled" runat="server" Text="已作废交办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAssignCanceled','已作废交办任务','Assign/TaskCanceled.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAssignWeekProcedureRpt" runat="server" Text="本周交办任务进度统计" Visible="false" />
                                        <ext:MenuItem ID="miAssignMonthProcedureRpt" runat="server" Text="本月交办任务进度统计" Visible="false" />
                                        <ext:MenuItem ID="miAssignFinishRpt" runat="server" Text="交办任务完成情况统计" Visible="false" />
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpTaskAdmin" runat="server" Title="任务管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miTaskRec" runat="server" Text="待办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTaskRec','待办任务','Tasks/TaskWaitingRecord.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miTaskNew" runat="server" Text="新建任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTaskNew','新建任务','Tasks/TaskCreate.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miTaskReced" runat="server" Text="已办任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTaskReced','已办任务','Tasks/TaskRecorded.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miTaskOver" runat="server" Text="已逾期任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTaskOver','已逾期任务','Tasks/TaskOverdue.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miTaskCancel" runat="server" Text="已作废任务" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTaskCancel','已作废任务','Tasks/TaskCanceled.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="已分配任务">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TasksMaintenance','已分配任务','Tasks/TasksMaintenance.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="任务管理">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_Tasks','任务管理','Tasks/Tasks.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miTaskProcWeek" runat="server" Text="本周任务进度统计" Visible="false" />
                                        <ext:MenuItem ID="miTaskProcMonth" runat="server" Text="本月任务进度统计" Visible="false" />
                                        <ext:MenuItem ID="miTaskDesc" runat="server" Text="任务完成情况统计" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTaskDesc','任务完成情况统计','Report/rptTaskFinish.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="任务绩效统计">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptTaskPerformance','任务绩效统计','Report/rptTaskPerformance.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpBulletin" runat="server" Title="周报管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miBulletinWeek" runat="server" Text="周报管理" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miBulletinWeek','周报管理','Bulletin/MyBulletinWeek.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miBulletinWeekRv" runat="server" Text="下属周报批阅" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miBulletinWeekRv','下属周报批阅','Bulletin/MyBulletinWeekReview.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miBulletinSubmitWeek" runat="server" Text="周报提交情况统计" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miBulletinSubmitWeek','周报提交情况统计','Report/rptBulletinSubmitWeek.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="我的简报">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletin','我的简报','Bulletin/MyBulletin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="简报中心">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_BulletinCenter','简报中心','Bulletin/BulletinCenter.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="简报中心编辑">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_BulletinCenterEdit','简报中心编辑','Bulletin/BulletinCenterEdit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="下属日报批阅">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletinDayReview','下属日报批阅','Bulletin/MyBulletinDayReview.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="新建周报">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletinWeekEdit','新建周报','Bulletin/MyBulletinWeekEdit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="月报管理">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletinMonth','月报管理','Bulletin/MyBulletinMonth.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="新建月报">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletinMonthEdit','新建月报','Bulletin/MyBulletinMonthEdit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="下属月报批阅">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletinMonthReview','下属月报批阅','Bulletin/MyBulletinMonthReview.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="年报">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyBulletinYear','年报','Bulletin/MyBulletinYear.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="日报提交情况统计">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptBulletinSubmitDay','日报提交情况统计','Report/rptBulletinSubmitDay.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="月报提交情况统计">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptBulletinSubmitMonth','月报提交情况统计','Report/rptBulletinSubmitMonth.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="简报完成情况统计">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptBulletinFinish','简报完成情况统计','Report/rptBulletinFinish.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="简报批阅统计">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptBulletinReview','简报批阅统计','Report/rptBulletinReview.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpGoal" runat="server" Title="目标管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miGoalMine" runat="server" Text="我的目标" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miGoalMine','我的目标','Goal/MyGoal.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miGoalStaff" runat="server" Text="下属目标" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miGoalStaff','下属目标','Goal/StaffGoal.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpDailyAttendance" runat="server" Title="考勤管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miOfficeLeave" runat="server" Text="请假申请" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miOfficeLeave','请假申请','Office/Vacation/VacationApply.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miOfficeBusiTripApply" runat="server" Text="外出申请" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miOfficeBusiTripApply','外出申请','Office/BusinessTrip/BusinessTripApply.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miOfficeLeaveAudit" runat="server" Text="请假单审批" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miOfficeLeaveAudit','请假单审批','Office/Vacation/VacationAudit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miOfficeBusiTripAudit" runat="server" Text="外出申请审批" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miOfficeBusiTripAudit','外出申请审批','Office/BusinessTrip/BusinessTripAudit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miOfficeLeaveDeptPsnCount" runat="server" Text="本部人员请假统计" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miOfficeLeaveDeptPsnCount','本部人员请假统计','Office/Vacation/VacationDeptPsnCount.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miOfficeBusiTripDeptPsnCount" runat="server" Text="本部人员外出统计" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miOfficeBusiTripDeptPsnCount','本部人员外出统计','Office/BusinessTrip/BusinessTripDeptPsnCount.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miDailyAttendanceByPsn" runat="server" Text="下级考勤情况(按人)" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miDailyAttendanceByPsn','下级考勤情况(按人)','Office/DailyAttend/DailyAttendanceByPsn.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miDailyAttendanceByDay" runat="server" Text="下级考勤情况(按日)" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miDailyAttendanceByDay','下级考勤情况(按日)','Office/DailyAttend/DailyAttendanceByDay.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miMyDailyAttendance" runat="server" Text="我的考勤情况" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miMyDailyAttendance','我的考勤情况','Office/DailyAttend/MyDailyAttendance.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="我的借款单">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_FeeApply','我的借款单','Office/Fee/FeeApply.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="借款单审批">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_FeeApplyAudit','借款单审批','Office/Fee/FeeApplyAudit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="我的报销单">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_FeeClaim','我的报销单','Office/Fee/FeeClaim.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="报销单审批">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_FeeClaimAudit','报销单审批','Office/Fee/FeeClaimAudit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpAnnouncement" runat="server" Title="通知公告">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miAnnPublic" runat="server" Text="发布通知公告" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miAnnPublic','发布通知公告','Announcement/AnnouncementNew.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miAnnAdmin" runat="server" Text="维护通知公告" Visible="false" />
                                        <ext:MenuItem ID="miAnnView" runat="server" Text="浏览通知公告" Visible="false" />
                                        <ext:MenuItem runat="server" Text="文章中心">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_ArticleCenter','文章中心','Article/ArticleCenter.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpMeeting" runat="server" Title="会议">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem runat="server" Text="我的会议">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyMeetings','我的会议','Meeting/MyMeetings.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="新建会议">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MeetingNew','新建会议','Meeting/MeetingNew.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpMail" runat="server" Title="邮件">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem runat="server" Text="新建邮件">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MsgMailNew','新建邮件','Message/Mail/MsgMailNew.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="收件箱">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MsgMailInbox','收件箱','Message/Mail/MsgMailInbox.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="已发邮件">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MsgMailOutbox','已发邮件','Message/Mail/MsgMailOutbox.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="已删邮件">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MsgMailTrash','已删邮件','Message/Mail/MsgMailTrash.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="垃圾邮件">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MsgMailSpam','垃圾邮件','Message/Mail/MsgMailSpam.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpTrainAdmin" runat="server" Title="培训管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miTrainMgr" runat="server" Text="培训管理" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTrainMgr','培训管理','Train/TrainCenterMgr.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miTrainCenter" runat="server" Text="培训中心" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miTrainCenter','培训中心','Train/TrainCenter.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="培训中心">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainCenter','培训中心','Train/TrainCenter.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="讲师管理">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainTeacher','讲师管理','Train/TrainTeacher.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="签到表">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainCheckin','签到表','Train/TrainCheckin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="成绩表">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainScore','成绩表','Train/TrainScore.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="课程文档">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainLessonDoc','课程文档','Train/TrainLessonDoc.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="培训报名">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainApply','培训报名','Train/TrainApply.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="培训详情">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainDetailInfo','培训详情','Train/TrainDetailInfo.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="课程讨论">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_TrainLessonDiscuss','课程讨论','Train/TrainLessonDiscuss.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpActivity" runat="server" Title="活动管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miActivityMgr" runat="server" Text="活动管理" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miActivityMgr','活动管理','Activity/ActivityCenter.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="项目文档">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_ActivityProjectDoc','项目文档','Activity/ActivityProjectDoc.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="报名审核">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_ActivityApplyAudit','报名审核','Activity/ActivityApplyAudit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="活动照片">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_ActivityPhoto','活动照片','Activity/ActivityPhoto.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="活动总结">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_ActivitySummarize','活动总结','Activity/ActivitySummarize.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpKB" runat="server" Title="知识管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem runat="server" Text="知识中心">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_DocumentCenter','知识中心','KB/DocumentCenter.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="My documents">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyDocuments','My documents','KB/MyDocuments.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="我的收藏夹">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_MyFavorite','我的收藏夹','KB/MyFavorite.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                            <ext:MenuPanel ID="mpSystemAdmin" runat="server" Title="系统管理">
                                <Menu>
                                    <Items>
                                        <ext:MenuItem ID="miCompanyAdmin" runat="server" Text="公司组织结构" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miCompanyAdmin','公司组织结构','SystemAdmin/CompanyAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miUserAdmin" runat="server" Text="人员用户管理" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miUserAdmin','人员用户管理','SystemAdmin/PersonInfo.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miDataDictonary" runat="server" Text="数据字典" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miDataDictonary','数据字典','SystemAdmin/BaseInfoAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miUser" runat="server" Text="用户授权" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miUser','用户授权','Permission/UserPermission.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miRole" runat="server" Text="角色授权" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miRole','角色授权','Permission/RoleAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miSales" runat="server" Text="销售管理" />
                                        <ext:MenuItem runat="server" Text="客户资料">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_CustomerAdmin','客户资料','CustomerAdmin/CustomerAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="客户单位">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_CustomerOrgAdmin','客户单位','CustomerAdmin/CustomerOrgAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="竞争对手">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_CompetitorAdmin','竞争对手','SalesAdmin/CompetitorAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销量管理">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_SaleQuanAdmin','销量管理','SalesAdmin/SaleQuanAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销量指标">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_SaleTargetAdmin','销量指标','SalesAdmin/SaleTargetAdmin.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销量导入">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_SaleQuanImport','销量导入','SalesAdmin/SaleQuanImport.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销量指标导入">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_SaleTargetImport','销量指标导入','SalesAdmin/SaleTargetImport.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="单位销售统计">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptOrgSaleStat','单位销售统计','Report/Sales/rptOrgSaleStat.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="部门销售排名">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptDeptSaleRank','部门销售排名','Report/Sales/rptDeptSaleRank.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销售人员排名">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptSaleRank','销售人员排名','Report/Sales/rptSaleRank.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="单位目标达成">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptOrgTargetReach','单位目标达成','Report/Sales/rptOrgTargetReach.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="部门目标达成">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptDeptTargetReach','部门目标达成','Report/Sales/rptDeptTargetReach.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销售人员目标达成">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptSaleTargetReach','销售人员目标达成','Report/Sales/rptSaleTargetReach.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="销售趋势">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptSaleTrend','销售趋势','Report/Sales/rptSaleTrend.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="单位销售趋势">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptOrgSaleTrend','单位销售趋势','Report/Sales/rptOrgSaleTrend.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="部门销售趋势">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_rptDeptSaleTrend','部门销售趋势','Report/Sales/rptDeptSaleTrend.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="行政地区">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_AreaInfo','行政地区','SystemAdmin/AreaInfo.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="商品信息">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_ProductInfo','商品信息','SystemAdmin/ProductInfo.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="系统初始化">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_SystemInit','系统初始化','SystemAdmin/SystemInit.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem runat="server" Text="界面风格">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_SysInterfaceStyle','界面风格','SystemAdmin/SysInterfaceStyle.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miLoginHistory" runat="server" Text="登录历史" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miLoginHistory','登录历史','Safe/LoginHistory.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miActionLog" runat="server" Text="操作日志" Visible="false">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miActionLog','操作日志','Safe/OperateLog.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                        <ext:MenuItem ID="miSysVersionInfo" runat="server" Text="系统版本信息">
                                            <Listeners>
                                                <Click Handler="Ext.net.addTab('CenterPanel','tab_miSysVersionInfo','系统版本信息','SystemAdmin/SysVersionInfo.aspx');" />
                                            </Listeners>
                                        </ext:MenuItem>
                                    </Items>
                                </Menu>
                            </ext:MenuPanel>
                                </Items>
                            </ext:AccordionLayout>
                        </Items>
                    </ext:Panel>
                </West>
                <Center>
                    <ext:TabPanel ID="CenterPanel" runat="server">
                        <Items>
                            <ext:Panel ID="Home" runat="server" Title="首页">
                                <AutoLoad Url="~/View/Welcome.aspx" Mode="IFrame" />
                            </ext:Panel>
                        </Items>
                    </ext:TabPanel>
                </Center>
            </ext:BorderLayout>
        </Items>
    </ext:Viewport>
    <ext:Window ID="ChangePwdWin" runat="server" Title="修改密码" Hidden="true" Modal="true" Width="360">
        <Items>
            <ext:Panel ID="Panel3" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout2" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel1" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtOldPwd" runat="server" FieldLabel="旧密码" InputType="Password" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel5" runat="server" Border="false">
                                        <Items>
                                            
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel2" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtNewPwd" runat="server" FieldLabel="新密码" InputType="Password" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel6" runat="server" Border="false">
                                        <Items>
                                            <ext:Image ID="ImageNew1" runat="server" ImageUrl="~/View/images/blank.gif" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel9" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="TxtSurePwd" runat="server" FieldLabel="确认新密码" InputType="Password" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel7" runat="server" Border="false">
                                        <Items>
                                            <ext:Image ID="ImageNew2" runat="server" ImageUrl="~/View/images/blank.gif" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="BtnSave" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="BtnSave_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="btnCancel" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{ChangePwdWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="MyInfoSetupWin" runat="server" Title="我的设置" Hidden="true" Modal="true" Width="620">
        <Items>
            <ext:FormPanel ID="myInfoForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout1" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel4" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtEMail" runat="server" FieldLabel="电子邮箱" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel15" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="cbMailType" runat="server" FieldLabel="邮箱类型"><Items><ext:ListItem Text="POP3/SMTP" Value="1" /></Items></ext:ComboBox>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel8" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtSmtp" runat="server" FieldLabel="SMTP服务器" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel10" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="numSmtpPort" runat="server" FieldLabel="SMTP端口" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel11" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtPop3" runat="server" FieldLabel="POP3服务器" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel12" runat="server" Border="false">
                                        <Items>
                                            <ext:NumberField ID="numPop3Port" runat="server" FieldLabel="POP3端口" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                    <ext:Panel ID="Panel14" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout11" runat="server" Columns="2">
                                <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel151" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtMailUserName" runat="server" FieldLabel="邮箱用户名" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel16" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtMailPassword" runat="server" FieldLabel="邮箱密码" InputType="Password" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel17" runat="server" Border="false">
                                        <Items>
                                            <ext:Checkbox ID="checkBoxIsSSL" runat="server" BoxLabel="使用SSL" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel18" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtGoogleAccount" runat="server" FieldLabel="Google帐号" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel19" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtGooglePassword" runat="server" FieldLabel="Google密码" InputType="Password" />
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel20" runat="server" Border="false">
                        <Items>
                            <ext:TableLayout ID="TableLayout3" runat="server" Columns="2">
                                <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel21" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="cbSysTheme" runat="server" FieldLabel="系统主题"><Items><ext:ListItem Text="默认" Value="default" /><ext:ListItem Text="灰色" Value="gray" /><ext:ListItem Text="高对比度" Value="access" /><ext:ListItem Text="石板" Value="slate" /></Items></ext:ComboBox>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel22" runat="server" Border="false">
                                        <Items>
                                            <ext:ComboBox ID="cbLanguage" runat="server" FieldLabel="语言"><Items><ext:ListItem Text="简体中文" Value="1" /><ext:ListItem Text="English" Value="2" /></Items></ext:ComboBox>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                                </Cells>
                            </ext:TableLayout>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button1" runat="server" Text="保存">
                <DirectEvents>
                    <Click OnEvent="btnSaveMySetup_Click" />
                </DirectEvents>
            </ext:Button>
            <ext:Button ID="Button2" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{MyInfoSetupWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:TaskManager ID="TaskManager1" runat="server">
        <Tasks>
            <ext:Task TaskID="clock" Interval="1000">
                <Listeners>
                    <Update Handler="#{NowDateTimeID}.setText(new Date().toLocaleString('zh-CN'));" />
                </Listeners>
            </ext:Task>
        </Tasks>
    </ext:TaskManager>
    <script>window.addEventListener('pagehide', function () { navigator.sendBeacon('CloseTime.aspx'); });</script>
    </form>
</body>
</html>
