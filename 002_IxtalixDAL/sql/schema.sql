-- Ixtalix schema (T-SQL). One table per Model class in 003_IxtalixModel/src:
-- TB_<Model>, columns = the model properties in model order, key = first property.
-- Keys are int identity(1,1) (DAL inserts then reads @@IDENTITY), except the
-- caller-assigned keys: TB_AreaInfo (string AI_Code), TB_BulletinReportContent
-- (BRC_Code = BR_Code), TB_DocContent (DC_Code = DOC_Code), TB_PersonSystemConfigure
-- (PSC_Code = PS_Code).
-- Plus two tables with no model: TB_AnnouncementSignRec, TB_TemplateImportExcelCol.

create table TB_Activity (
  AT_Code int not null identity(1,1) primary key,
  AT_Name nvarchar(100) null,
  AT_Overover nvarchar(max) null,
  AT_StartTime datetime null,
  AT_EndTime datetime null,
  AT_SpendTime int null,
  AT_SpendTimeUnit int null
);

create table TB_ActivityApply (
  AA_Code int not null identity(1,1) primary key,
  AA_Project int,
  AA_Student int
);

create table TB_ActivityCheckin (
  AC_Code int not null identity(1,1) primary key,
  AC_Project int,
  AC_Student int,
  AC_IsCheckin int,
  AC_CheckinTime datetime null
);

create table TB_ActivityNotice (
  AN_Code int not null identity(1,1) primary key,
  AN_Project int,
  AN_NoticeWay int,
  AN_NoticeDate datetime,
  AN_NoticeSender int,
  AN_Content nvarchar(max) null
);

create table TB_ActivityParticipant (
  AP_Code int not null identity(1,1) primary key,
  AP_Project int,
  AP_Participant int
);

create table TB_ActivityPhoto (
  AP_Code int not null identity(1,1) primary key,
  AP_Activity int,
  AP_FileName nvarchar(100) null,
  AP_FilePath nvarchar(500) null,
  AP_FileType nvarchar(50) null,
  AP_FileSize nvarchar(50) null,
  AP_FileDesc nvarchar(500) null,
  AP_Overover nvarchar(max) null
);

create table TB_ActivityProject (
  AP_Code int not null identity(1,1) primary key,
  AP_Activity int,
  AP_Name nvarchar(100) null,
  AP_Overview nvarchar(max) null,
  AP_StartTime datetime null,
  AP_EndTime datetime null,
  AP_SpendTime int null,
  AP_SpendTimeUnit int null,
  AP_Address nvarchar(500) null
);

create table TB_ActivityProjectDiscuss (
  APD_Code int not null identity(1,1) primary key,
  APD_Project int,
  APD_Maker int,
  APD_MakeDate datetime,
  APD_Content nvarchar(max) null
);

create table TB_ActivityProjectDoc (
  APD_Code int not null identity(1,1) primary key,
  APD_Project int,
  APD_Title nvarchar(100) null,
  APD_PublicPsn int,
  APD_PublicDate datetime,
  APD_Content nvarchar(max) null
);

create table TB_ActivityProjectDocAttach (
  APDA_Code int not null identity(1,1) primary key,
  APDA_ProjectDoc int,
  APDA_FileName nvarchar(100) null,
  APDA_FilePath nvarchar(500) null,
  APDA_FileType nvarchar(50) null,
  APDA_FileSize nvarchar(50) null,
  APDA_FileDesc nvarchar(500) null
);

create table TB_ActivitySummarize (
  AS_Code int not null identity(1,1) primary key,
  AS_Activity int,
  AS_Maker int,
  AS_MakeDate datetime,
  AS_Summarize nvarchar(max) null
);

create table TB_ActivityVote (
  AV_Code int not null identity(1,1) primary key,
  AV_Project int,
  AV_Tickets int
);

create table TB_Announcement (
  AN_Code int not null identity(1,1) primary key,
  AN_Title nvarchar(200) null,
  AN_Type int,
  AN_FileNo nvarchar(50) null,
  AN_Seq int null,
  AN_CtTemplate int null,
  AN_Content nvarchar(max) null,
  AN_StartDate datetime,
  AN_ExpDate datetime,
  AN_IsAudit int null,
  AN_IsSign int null,
  AN_IsSetTop int null,
  AN_SetTopDays int null,
  AN_IsAllPerson int null,
  AN_IsMailNotice int null,
  AN_IsPaperNotice int null,
  AN_IsSMSNotice int null,
  AN_MailNoticeText nvarchar(200) null,
  AN_PaperNoticeText nvarchar(200) null,
  AN_SMSNoticeText nvarchar(200) null,
  AN_Maker int,
  AN_MakeDept int null,
  AN_MakeDate datetime,
  AN_PageCount int null
);

create table TB_AnnouncementAttach (
  AA_Code int not null identity(1,1) primary key,
  AA_Announcement int,
  AA_FileName nvarchar(100) null,
  AA_FilePath nvarchar(500) null,
  AA_FileType nvarchar(50) null,
  AA_FileSize nvarchar(50) null,
  AA_FileDesc nvarchar(500) null
);

create table TB_AnnouncementReadRec (
  ARR_Code int not null identity(1,1) primary key,
  ARR_Announce int,
  ARR_User int,
  ARR_ReadDate datetime
);

create table TB_AnnouncementReceiver (
  AR_Code int not null identity(1,1) primary key,
  AR_Announce int,
  AR_Receiver int
);

create table TB_AnnouncementRecvDept (
  ARD_Code int not null identity(1,1) primary key,
  ARD_Announce int,
  ARD_RecvDept int
);

create table TB_AnnouncementRecvRole (
  ARR_Code int not null identity(1,1) primary key,
  ARR_Announce int,
  ARR_RecvRole int
);

create table TB_AnnouncementSigDept (
  ASD_Code int not null identity(1,1) primary key,
  ASD_Announce int,
  ASD_SignDept int
);

create table TB_AnnouncementSign (
  AS_Code int not null identity(1,1) primary key,
  AS_Announce int,
  AS_User int,
  AS_SignDate datetime
);

create table TB_AnnouncementSignRole (
  ASR_Code int not null identity(1,1) primary key,
  ASR_Announce int,
  ASR_SignRole int
);

create table TB_AnnouncementSigner (
  AS_Code int not null identity(1,1) primary key,
  AS_Announce int,
  AS_Signer int
);

create table TB_AreaInfo (
  AI_Code nvarchar(50) not null primary key,
  AI_Name nvarchar(100) null,
  AI_ParentCode nvarchar(50) null,
  AI_Zip nvarchar(50) null,
  AI_TP nvarchar(50) null,
  AI_NationCode nvarchar(50) null,
  AI_Layer nvarchar(50) null,
  AI_LayerDesc nvarchar(500) null
);

create table TB_ArticleAttach (
  AA_Code int not null identity(1,1) primary key,
  AA_Article int,
  AA_FileName nvarchar(100) null,
  AA_FilePath nvarchar(500) null,
  AA_FileType nvarchar(50) null,
  AA_FileSize nvarchar(50) null,
  AA_FileDesc nvarchar(500) null
);

create table TB_ArticleClass (
  AC_Code int not null identity(1,1) primary key,
  AC_Name nvarchar(100) null,
  AC_Parent int,
  AC_Sequence int,
  AC_Type int
);

create table TB_ArticleInfo (
  AI_Code int not null identity(1,1) primary key,
  AI_Title nvarchar(100) null,
  AI_Dir int,
  AI_Sequence int,
  AI_ClickNum int,
  AI_Maker int,
  AI_MakeDate datetime,
  AI_Content nvarchar(max) null
);

create table TB_Assign (
  TK_Code int not null identity(1,1) primary key,
  TK_Name nvarchar(100) null,
  TK_StartDate datetime,
  TK_EndDate datetime,
  TK_Type int,
  TK_TStartDate datetime,
  TK_Status int,
  TK_Priority int,
  TK_IsImportant int null,
  TK_Maker int,
  TK_MakeDate datetime,
  TK_IsActivate int,
  TK_WorkTime decimal(18,2) null,
  TK_WorkTimeUnit int null,
  TK_DeadLine datetime null,
  TK_IsNeedAudit int,
  TK_IsAudit int,
  TK_Source int null,
  TK_TaskType int null,
  TK_Content nvarchar(max) null,
  TK_Target nvarchar(max) null,
  TK_TempOrder int null,
  TK_IsPrivate int null,
  TK_IsWork int null,
  TK_ParentTask int null,
  TK_SrcDesc nvarchar(500) null,
  TK_Sequense int null,
  TK_IsRemind int null,
  TK_IsSync int null
);

create table TB_AssignAccomplish (
  TA_Code int not null identity(1,1) primary key,
  TA_Task int,
  TA_Person int,
  TA_Status int,
  TA_StartDate datetime,
  TA_EndDate datetime,
  TA_WorkTime decimal(18,2) null,
  TA_WorkTimeUnit int null,
  TA_Precent decimal(18,2) null,
  TA_Content nvarchar(max) null,
  TA_LeaderStatus int null,
  TA_LeaderWorkTime decimal(18,2) null,
  TA_LeaderWorkTimeUnit int null,
  TA_LeaderPrecent decimal(18,2) null,
  TA_LeaderQuality int null,
  TA_LeaderQualityMemo nvarchar(max) null,
  TA_Evaluation nvarchar(max) null,
  TA_EvaluationGrade int null,
  TA_Evaluater int null,
  TA_EvaluateDate datetime null
);

create table TB_AssignAttachment (
  TA_Code int not null identity(1,1) primary key,
  TA_Task int,
  TA_FileName nvarchar(100) null,
  TA_FilePath nvarchar(500) null,
  TA_FileDesc nvarchar(500) null,
  TA_FileType nvarchar(50) null,
  TA_FileSize nvarchar(50) null
);

create table TB_AssignCooperator (
  TC_Code int not null identity(1,1) primary key,
  TC_Task int,
  TC_Person int
);

create table TB_AssignCustomer (
  TC_Code int not null identity(1,1) primary key,
  TC_Calendar int,
  TC_Customer int
);

create table TB_AssignPerson (
  TP_Code int not null identity(1,1) primary key,
  TP_Task int,
  TP_Person int
);

create table TB_AssignPress (
  TP_Code int not null identity(1,1) primary key,
  TP_Task int null,
  TP_PressDept int null,
  TP_PressPerson int null,
  TP_PressDate datetime null,
  TP_PressItem nvarchar(max) null,
  TP_PressRequest nvarchar(max) null,
  TP_UrgencyDegree int null,
  TP_RequestDL datetime null,
  TP_CoordinateDept int null,
  TP_CoordinatePerson int null,
  TP_RespDept int null,
  TP_RespPerson int null,
  TP_SignStatus int null,
  TP_FinishStatus int null,
  TP_Result nvarchar(max) null
);

create table TB_AssignProduct (
  TP_Code int not null identity(1,1) primary key,
  TP_Calendar int,
  TP_Product int
);

create table TB_AssignRemind (
  TR_Code int not null identity(1,1) primary key,
  TR_Task int,
  TR_Mode int,
  TR_Time datetime,
  TR_IsRepeat int,
  TR_Frequency int,
  TR_MailCode nvarchar(100) null,
  TR_MobilCode nvarchar(50) null,
  TR_MailContent nvarchar(max) null,
  TR_SMSContent nvarchar(max) null,
  TR_MsgContent nvarchar(max) null
);

create table TB_AssignTypeInfo (
  TTI_Code int not null identity(1,1) primary key,
  TTI_Name nvarchar(100) null,
  TTI_JName nvarchar(50) null,
  TTI_Order int,
  TTI_Parent int null,
  TTI_Path nvarchar(500) null,
  TTI_No nvarchar(50) null,
  TTI_Layer int
);

create table TB_BaseDetail (
  BD_DetailCode int not null identity(1,1) primary key,
  BD_BaseID int,
  BD_Value nvarchar(200) null,
  BD_UseFlag int,
  BD_Order int
);

create table TB_BaseInfo (
  BI_BaseCode int not null identity(1,1) primary key,
  BI_Name nvarchar(100) null,
  BI_Remark nvarchar(500) null,
  BI_UseFlag int
);

create table TB_Bulletin (
  BU_Code int not null identity(1,1) primary key,
  BU_Title nvarchar(100) null,
  BU_Content nvarchar(max) null,
  BU_StartDate datetime,
  BU_EndDate datetime,
  BU_Maker int,
  BU_MakeDate datetime
);

create table TB_BulletinRemind (
  BR_Code int not null identity(1,1) primary key,
  BR_Bulletin int,
  BR_Mode int,
  BR_Time datetime,
  BR_IsRepeat int,
  BR_Frequency int,
  BR_MailCode nvarchar(100) null,
  BR_MobilCode nvarchar(50) null,
  BR_MailContent nvarchar(max) null,
  BR_SMSContent nvarchar(max) null,
  BR_MsgContent nvarchar(max) null
);

create table TB_BulletinReport (
  BR_Code int not null identity(1,1) primary key,
  BR_Type int,
  BR_StartDate datetime,
  BR_EndDate datetime,
  BR_Maker int,
  BR_MakeDate datetime,
  BR_Name nvarchar(100) null,
  BR_EstPrecent decimal(18,2) null,
  BR_AuditPrecent decimal(18,2) null,
  BR_Summarize nvarchar(max) null,
  BR_IsAudit int null,
  BR_Evaluation nvarchar(max) null,
  BR_AssessPrecent decimal(18,2) null,
  BR_Score decimal(18,2) null,
  BR_Evaluater int null,
  BR_EvaluateDate datetime null,
  BR_Status int null
);

create table TB_BulletinReportAttachment (
  BRA_Code int not null identity(1,1) primary key,
  BPA_Bulletin int,
  BPA_FileName nvarchar(100) null,
  BPA_FilePath nvarchar(500) null,
  BPA_FileType nvarchar(50) null,
  BPA_FileSize nvarchar(50) null,
  BPA_FileDesc nvarchar(500) null
);

create table TB_BulletinReportContent (
  BRC_Code int not null primary key,
  BRC_Content nvarchar(max) null
);

create table TB_BulletinReportDay (
  BRD_Code int not null identity(1,1) primary key,
  BRD_BulletinDate datetime,
  BRD_Person int,
  BRD_DealerBuy nvarchar(max) null,
  BRD_TerminalSell nvarchar(max) null,
  BRD_ChannelCondition nvarchar(max) null,
  BRD_ChannelFaith nvarchar(max) null,
  BRD_CompetitiveProduct nvarchar(max) null,
  BRD_PromotionInfo nvarchar(max) null,
  BRD_Shoppe nvarchar(max) null,
  BRD_PublicityDoc nvarchar(max) null,
  BRD_PromotionPsn nvarchar(max) null,
  BRD_TerminalReview nvarchar(max) null,
  BRD_LeftProblem nvarchar(max) null,
  BRD_Experience nvarchar(max) null,
  BRD_Lesson nvarchar(max) null,
  BRD_Risk nvarchar(max) null,
  BRD_Summarize nvarchar(max) null,
  BRD_SubmitDate datetime null,
  BRD_FinishedStatus int null,
  BRD_BulletinStatus int null,
  BRD_FillDate datetime null,
  BRD_Filler int null,
  BRD_Memo nvarchar(max) null
);

create table TB_BulletinReportDayDetail (
  BRDD_Code int not null identity(1,1) primary key,
  BRDD_Main int,
  BRDD_StartTime datetime null,
  BRDD_EndTime datetime null,
  BRDD_Interval int null,
  BRDD_CallAddress nvarchar(500) null,
  BRDD_CustomerOrg nvarchar(200) null,
  BRDD_CustomerName nvarchar(100) null,
  BRDD_CustomerTel nvarchar(50) null,
  BRDD_CustomerCode int null,
  BRDD_CustomerType int null,
  BRDD_ActionGoal int null,
  BRDD_PlanInfo nvarchar(max) null,
  BRDD_ActionInfo nvarchar(max) null,
  BRDD_ActionResult int null,
  BRDD_NextStepPlan nvarchar(200) null,
  BRDD_NextActionTime nvarchar(50) null,
  BRDD_OtherInfo nvarchar(max) null,
  BRDD_Extend1 nvarchar(max) null,
  BRDD_Extend2 nvarchar(max) null,
  BRDD_Extend3 nvarchar(max) null,
  BRDD_Extend4 nvarchar(max) null,
  BRDD_Extend5 nvarchar(max) null,
  BRDD_Extend6 nvarchar(max) null,
  BRDD_Extend7 nvarchar(max) null,
  BRDD_Extend8 nvarchar(max) null,
  BRDD_Extend9 nvarchar(max) null,
  BRDD_Extend10 nvarchar(max) null
);

create table TB_BulletinReportMonth (
  BRM_Code int not null identity(1,1) primary key,
  BRM_Problem nvarchar(max) null,
  BRM_Suggest nvarchar(max) null,
  BRM_Summary nvarchar(max) null,
  BRM_Person int,
  BRM_EndDate datetime,
  BRM_FillDate datetime null,
  BRM_Filler int null,
  BRM_StartDate datetime,
  BRM_Summarize nvarchar(max) null,
  BRM_SubmitDate datetime null,
  BRM_FinishedStatus int null,
  BRM_BulletinStatus int null
);

create table TB_BulletinReportMonthPlan (
  BRMP_Code int not null identity(1,1) primary key,
  BRMP_Main int,
  BRMP_TaskInfo nvarchar(max) null,
  BRMP_TaskID int null,
  BRMP_Order int null,
  BRMP_Principal int null,
  BRMP_FinishTime datetime null
);

create table TB_BulletinReportMonthRec (
  BRMR_Code int not null identity(1,1) primary key,
  BRMR_Main int,
  BRMR_Order int,
  BRMR_Date datetime null,
  BRMR_TaskInfo nvarchar(max) null,
  BRMR_TaskID int null,
  BRMR_Principal int null,
  BRMR_IsFinished int null,
  BRMR_FinishedPercent int null,
  BRMR_Performance nvarchar(max) null,
  BRMR_LeftProblem nvarchar(max) null,
  BRMR_FollowInfo nvarchar(max) null
);

create table TB_BulletinReportReview (
  BRR_Code int not null identity(1,1) primary key,
  BRR_Bulletin int,
  BRR_IsScore int null,
  BRR_ScoreGrade int null,
  BRR_Score int null,
  BRR_ScoreStatus int null,
  BRR_Scorer int null,
  BRR_ScoreDate datetime null,
  BRR_ScorePrecent decimal(18,2) null,
  BRR_ScoreInfo nvarchar(max) null
);

create table TB_BulletinReportWeek (
  BRW_Code int not null identity(1,1) primary key,
  BRW_Person int,
  BRW_StartDate datetime,
  BRW_EndDate datetime,
  BRW_SubmitDate datetime null,
  BRW_BulletinStatus int null,
  BRW_FillDate datetime null,
  BRW_Filler int null,
  BRW_FinishedStatus int null,
  BRW_Problem nvarchar(max) null,
  BRW_Suggest nvarchar(max) null,
  BRW_Summary nvarchar(max) null,
  BRW_Summarize nvarchar(max) null
);

create table TB_BulletinReportWeekPlan (
  BRWP_Code int not null identity(1,1) primary key,
  BRWP_Main int,
  BRWP_Date datetime,
  BRWP_Weekday int,
  BRWP_Order int null,
  BRWP_TaskInfo nvarchar(max) null,
  BRWP_TaskID int null,
  BRWP_Principal int null,
  BRWP_FinishTime datetime null
);

create table TB_BulletinReportWeekRec (
  BRWR_Code int not null identity(1,1) primary key,
  BRWR_Main int,
  BRWR_Date datetime,
  BRWR_Weekday int,
  BRWR_Order int,
  BRWR_TaskInfo nvarchar(max) null,
  BRWR_TaskID int null,
  BRWR_Principal int null,
  BRWR_IsFinished int null,
  BRWR_FinishedPercent int null,
  BRWR_Performance nvarchar(max) null,
  BRWR_LeftProblem nvarchar(max) null,
  BRWR_FollowInfo nvarchar(max) null
);

create table TB_BusinessTripApply (
  BTA_Code int not null identity(1,1) primary key,
  BTA_ApplyDate datetime,
  BTA_Person int,
  BTA_StartDate datetime,
  BTA_EndDate datetime,
  BTA_Address nvarchar(500) null,
  BTA_Status int,
  BTA_Cause nvarchar(max) null,
  BTA_OutType int null,
  BTA_Work nvarchar(max) null,
  BTA_Money nvarchar(50) null,
  BTA_Customer int null,
  BTA_RealStartDate datetime null,
  BTA_RealEndDate datetime null,
  BTA_TrafficTool int null,
  BTA_TrafficPath nvarchar(500) null,
  BTA_TrafficFee int null,
  BTA_OtherFee int null,
  BTA_OtherFeeMemo nvarchar(max) null,
  BTA_Filler int,
  BTA_FillDate datetime,
  BTA_Memo nvarchar(max) null
);

create table TB_BusinessTripAudit (
  BTA_Code int not null identity(1,1) primary key,
  BTA_BillCode int,
  BTA_BillView nvarchar(max) null,
  BTA_AuditStatus int,
  BTA_Auditor int,
  BTA_AuditDate datetime
);

create table TB_CalendarCustomer (
  CC_Code int not null identity(1,1) primary key,
  CC_Calendar int,
  CC_Customer int
);

create table TB_CalendarPerson (
  CP_Code int not null identity(1,1) primary key,
  CP_Title nvarchar(100) null,
  CP_Addr nvarchar(500) null,
  CP_StartDate datetime,
  CP_EndDate datetime,
  CP_Type int,
  CP_Mode int,
  CP_IsCheck int,
  CP_Company int,
  CP_Dept int,
  CP_Maker int,
  CP_MakeDate datetime,
  CP_IsSyncMobile int,
  CP_IsSyncOk int,
  CP_SourceData int,
  CP_SrcMainID int,
  CP_SrcDetailID int,
  CP_Content nvarchar(max) null,
  CP_RecStartDate datetime null,
  CP_RecEndDate datetime null,
  CP_RecTitle nvarchar(100) null,
  CP_RecAddr nvarchar(500) null,
  CP_RecType int null,
  CP_RecMode int null,
  CP_RecIsCheck int null,
  CP_RecCompany int null,
  CP_RecDept int null,
  CP_RecContent nvarchar(max) null,
  CP_IsAudit int null,
  CP_Evaluation nvarchar(max) null,
  CP_EvaluateMemo nvarchar(max) null,
  CP_Evaluater int null,
  CP_EvaluateDate datetime null,
  CP_ColorID int null
);

create table TB_CalendarProduct (
  CP_Code int not null identity(1,1) primary key,
  CP_Calendar int,
  CP_Product int
);

create table TB_Company (
  EP_Code int not null identity(1,1) primary key,
  EP_ParentCode int null,
  EP_Name nvarchar(100) null,
  EP_ShortName nvarchar(100) null,
  EP_Phone nvarchar(50) null,
  EP_Fax nvarchar(50) null,
  EP_PostCode nvarchar(50) null,
  EP_WebSite nvarchar(500) null,
  EP_Describe nvarchar(max) null,
  EP_AddressCode nvarchar(500) null,
  EP_Address nvarchar(500) null,
  EP_SetupDate datetime null,
  EP_Employee nvarchar(50) null,
  EP_AccountNo nvarchar(50) null,
  EP_TaxNo nvarchar(50) null,
  EP_Bank nvarchar(100) null,
  EP_ManageRange nvarchar(max) null,
  EP_PropertyNo nvarchar(50) null,
  EP_CorpPerson nvarchar(100) null,
  EP_RegAmount nvarchar(50) null,
  EP_YearProfit nvarchar(50) null,
  EP_YearMoney nvarchar(50) null,
  EP_Industry nvarchar(100) null,
  EP_OpPerson nvarchar(100) null,
  EP_OpDate datetime null,
  EP_Memo nvarchar(max) null
);

create table TB_Competitor (
  CM_Code int not null identity(1,1) primary key,
  CM_Name nvarchar(100) null,
  CM_BrandBG nvarchar(max) null,
  CM_Background nvarchar(max) null,
  CM_Development nvarchar(max) null,
  CM_Employees nvarchar(50) null,
  CM_Website nvarchar(500) null,
  CM_Addr nvarchar(500) null,
  CM_MarketShare nvarchar(50) null,
  CM_AnnualSales nvarchar(50) null,
  CM_Feature nvarchar(max) null,
  CM_Leader nvarchar(100) null,
  CM_BizRange nvarchar(max) null,
  CM_Level int null,
  CM_Property int null,
  CM_ContactName nvarchar(100) null,
  CM_ContactTP nvarchar(50) null,
  CM_ContactFax nvarchar(50) null,
  CM_ContactMail nvarchar(100) null,
  CM_Memo nvarchar(max) null,
  CM_Principal nvarchar(100) null,
  CM_PrincipalExperience nvarchar(max) null,
  CM_SalesNum nvarchar(50) null,
  CM_Treatment nvarchar(max) null,
  CM_CustomerImpression nvarchar(max) null,
  CM_Other nvarchar(max) null
);

create table TB_CompetitorCustomer (
  CC_Code int not null identity(1,1) primary key,
  CC_Competitor int,
  CC_Customer nvarchar(200) null,
  CC_CustomerArea nvarchar(200) null,
  CC_CustomerDesc nvarchar(500) null,
  CC_Order int null
);

create table TB_CompetitorProduct (
  CP_Code int not null identity(1,1) primary key,
  CP_Competitor int,
  CP_Name nvarchar(100) null,
  CP_TimeMarket nvarchar(50) null,
  CP_Location nvarchar(500) null,
  CP_Condition nvarchar(max) null,
  CP_IndustryRank nvarchar(50) null,
  CP_YearOutput nvarchar(50) null,
  CP_Quote nvarchar(50) null,
  CP_TranPrice nvarchar(50) null,
  CP_Advantage nvarchar(max) null,
  CP_Feature nvarchar(max) null,
  CP_Shortcoming nvarchar(max) null,
  CP_Promotion nvarchar(max) null,
  CP_Aim nvarchar(max) null,
  CP_Quality nvarchar(max) null,
  CP_Spec nvarchar(100) null,
  CP_AfterService nvarchar(max) null,
  CP_Accident nvarchar(max) null,
  CP_DealerReplace nvarchar(max) null
);

create table TB_Customer (
  CU_Code int not null identity(1,1) primary key,
  CU_UserNo nvarchar(50) null,
  CU_Name nvarchar(100) null,
  CU_EnglishName nvarchar(100) null,
  CU_Company int null,
  CU_Dept int null,
  CU_Birth datetime null,
  CU_Gender int null,
  CU_Country int null,
  CU_Nation int null,
  CU_Wight int null,
  CU_Hight int null,
  CU_BloodType int null,
  CU_Polity int null,
  CU_CardType int null,
  CU_IDCard nvarchar(50) null,
  CU_PermanentAddr nvarchar(500) null,
  CU_ResideAddr nvarchar(500) null,
  CU_PostalCode nvarchar(50) null,
  CU_HouseTp nvarchar(50) null,
  CU_OfficeTp nvarchar(50) null,
  CU_Telephone1 nvarchar(50) null,
  CU_Telephone2 nvarchar(50) null,
  CU_Telephone3 nvarchar(50) null,
  CU_Mobile nvarchar(50) null,
  CU_MSN nvarchar(50) null,
  CU_QQ nvarchar(50) null,
  CU_Email nvarchar(100) null,
  CU_JobTitle nvarchar(100) null,
  CU_JobTitleDate datetime null,
  CU_JobPosition nvarchar(100) null,
  CU_JobState int null,
  CU_EntryDate datetime null,
  CU_ResignDate datetime null,
  CU_YearIncome nvarchar(50) null,
  CU_MonthIncome nvarchar(50) null,
  CU_Culture int null,
  CU_GraduateSchool nvarchar(100) null,
  CU_Major nvarchar(100) null,
  CU_Marriage int null,
  CU_MarriageDesc nvarchar(500) null,
  CU_Health int null,
  CU_HealthDesc nvarchar(500) null,
  CU_House int null,
  CU_HouseDesc nvarchar(500) null,
  CU_Vehicle int null,
  CU_VehicleDesc nvarchar(500) null,
  CU_Character nvarchar(max) null,
  CU_Interest nvarchar(max) null,
  CU_Tabu nvarchar(max) null,
  CU_ConsumeHabit nvarchar(max) null,
  CU_Creator int null,
  CU_CreateDate datetime null,
  CU_Maker int null,
  CU_MakeDate datetime null,
  CU_Remark nvarchar(500) null
);

create table TB_CustomerDept (
  DE_DeptID int not null identity(1,1) primary key,
  DE_DeptName nvarchar(100) null,
  DE_ChiefManager int null,
  DE_MinorManager int null,
  DE_CompanyID int,
  DE_ParentDept int null,
  DE_DeptDesc nvarchar(500) null,
  DE_Layer int null,
  DE_IsLeaf int null,
  DE_Path nvarchar(500) null
);

create table TB_CustomerOrg (
  EP_Code int not null identity(1,1) primary key,
  EP_Parent int null,
  EP_Name nvarchar(100) null,
  EP_ShortName nvarchar(100) null,
  EP_Phone nvarchar(50) null,
  EP_Fax nvarchar(50) null,
  EP_PostCode nvarchar(50) null,
  EP_Type nvarchar(50) null,
  EP_WebSite nvarchar(500) null,
  EP_Describe nvarchar(max) null,
  EP_AddressCode nvarchar(500) null,
  EP_Address nvarchar(500) null,
  EP_Grade nvarchar(50) null,
  EP_SetupDate nvarchar(50) null,
  EP_Employee nvarchar(50) null,
  EP_AccountNo nvarchar(50) null,
  EP_TaxNo nvarchar(50) null,
  EP_Bank nvarchar(100) null,
  EP_ManageRange nvarchar(max) null,
  EP_Property nvarchar(100) null,
  EP_BusinessPattern nvarchar(100) null,
  EP_CorpPerson nvarchar(100) null,
  EP_RegAmount nvarchar(50) null,
  EP_YearMoney nvarchar(50) null,
  EP_YearCheckDate nvarchar(50) null,
  EP_BackFundLimit nvarchar(200) null,
  EP_UserNo nvarchar(50) null,
  EP_CreatePerson nvarchar(200) null,
  EP_CreateDate datetime null,
  EP_Maker nvarchar(200) null,
  EP_MakeDate datetime null,
  EP_Memo nvarchar(max) null
);

create table TB_CustomerOrgSales (
  COS_Code int not null identity(1,1) primary key,
  COS_ProdNo int,
  COS_Organize int,
  COS_SaleQuan decimal(18,2),
  COS_Price decimal(18,2),
  COS_Amount decimal(18,2),
  COS_SaleDate datetime,
  COS_Sales int,
  COS_Maker int,
  COS_MakeDate datetime
);

create table TB_CustomerOrgTarget (
  COT_Code int not null identity(1,1) primary key,
  COT_ProdNo int,
  COT_Organize int,
  COT_TargetQuan decimal(18,2),
  COT_Price decimal(18,2),
  COT_Amount decimal(18,2),
  COT_TargetDate datetime,
  COT_Sales int,
  COT_Maker int,
  COT_MakeDate datetime
);

create table TB_CustomerProductRange (
  CPR_Code int not null identity(1,1) primary key,
  CPR_User int,
  CPR_Customer int,
  CPR_Product int
);

create table TB_DailyAttendance (
  DA_Code int not null identity(1,1) primary key,
  DA_AttendPerson int,
  DA_SignInTime datetime,
  DA_LeaveTime datetime null,
  DA_SignInIP nvarchar(50) null,
  DA_SignExtIP nvarchar(50) null,
  DA_MAC nvarchar(50) null,
  DA_BDLongitude nvarchar(50) null,
  DA_BDLatitude nvarchar(50) null,
  DA_BDPosition nvarchar(100) null,
  DA_BDAddress nvarchar(500) null,
  DA_BDAddressCode nvarchar(500) null,
  DA_XZAddressCode nvarchar(500) null,
  DA_BDLongitude2 nvarchar(50) null,
  DA_BDLatitude2 nvarchar(50) null,
  DA_BDPosition2 nvarchar(100) null,
  DA_BDAddress2 nvarchar(500) null,
  DA_BDAddressCode2 nvarchar(500) null,
  DA_Client nvarchar(50) null,
  DA_ClientVer nvarchar(50) null,
  DA_ClientOS nvarchar(50) null
);

create table TB_DailyLBSBaseInfo (
  DLB_Code int not null identity(1,1) primary key,
  DLB_BDID nvarchar(50) null,
  DLB_BDScret nvarchar(100) null,
  DLB_BDKey nvarchar(100) null,
  DLB_BDEnable int null,
  DLB_GGID nvarchar(50) null,
  DLB_GGScret nvarchar(100) null,
  DLB_GGKey nvarchar(100) null,
  DLB_GGEnable int null
);

create table TB_Dept (
  DE_DeptID int not null identity(1,1) primary key,
  DE_DeptName nvarchar(100) null,
  DE_ChiefManager nvarchar(100) null,
  DE_MinorManager nvarchar(100) null,
  DE_CompanyID int,
  DE_ParentDept int null,
  DE_DeptDesc nvarchar(500) null,
  DE_Layer int null,
  DE_IsLeaf int null,
  DE_Path nvarchar(500) null,
  DE_AreaCode nvarchar(50) null,
  DE_ProductString nvarchar(max) null,
  DE_Type nvarchar(50) null,
  DE_IsTemplate int null
);

create table TB_DocAttach (
  DA_Code int not null identity(1,1) primary key,
  DA_Doc int,
  DA_FileName nvarchar(100) null,
  DA_FilePath nvarchar(500) null,
  DA_FileType nvarchar(50) null,
  DA_FileSize nvarchar(50) null,
  DA_FileDesc nvarchar(500) null
);

create table TB_DocContent (
  DC_Code int not null primary key,
  DC_Content nvarchar(max) null
);

create table TB_DocFolder (
  DF_Code int not null identity(1,1) primary key,
  DF_Parent int null,
  DF_Name nvarchar(100) null,
  DF_Order int,
  DF_Type int,
  DF_Memo nvarchar(max) null,
  DF_Global int,
  DF_Creator int,
  DF_CreateDate datetime
);

create table TB_DocLink (
  DL_Code int not null identity(1,1) primary key,
  DL_Doc int,
  DL_Link nvarchar(500) null,
  DL_Name nvarchar(100) null,
  DL_Memo nvarchar(max) null
);

create table TB_DocPrivilDeptExclude (
  DPDE_Code int not null identity(1,1) primary key,
  DPDE_Doc int,
  DPDE_Dept int
);

create table TB_DocPrivilDeptInclude (
  DPDI_Code int not null identity(1,1) primary key,
  DPDI_Doc int,
  DPDI_Dept int
);

create table TB_DocPrivilPersonExclude (
  DPPE_Code int not null identity(1,1) primary key,
  DPPE_Doc int,
  DPPE_Person int
);

create table TB_DocPrivilPersonInclude (
  DPPI_Code int not null identity(1,1) primary key,
  DPPI_Doc int,
  DPPI_Person int
);

create table TB_DocWebsite (
  DW_Code int not null identity(1,1) primary key,
  DW_Site nvarchar(500) null,
  DW_Name nvarchar(100) null,
  DW_Tag nvarchar(500) null,
  DW_Parent int,
  DW_IsShare int,
  DW_ShareRange int,
  DW_Creator int,
  DW_CreateDate datetime,
  DW_RecommandLevel int,
  DW_PromotWord nvarchar(500) null,
  DW_Memo nvarchar(max) null
);

create table TB_Documents (
  DOC_Code int not null identity(1,1) primary key,
  DOC_Title nvarchar(100) null,
  DOC_Subject nvarchar(100) null,
  DOC_Tag nvarchar(500) null,
  DOC_Parent int,
  DOC_IsShare int,
  DOC_ShareRange int,
  DOC_Creator int,
  DOC_CreateDate datetime,
  DOC_Type int,
  DOC_RecommandLevel int,
  DOC_IsExpire int,
  DOC_TimeLimit datetime,
  DOC_LastRevisor int,
  DOC_LastReviseDate datetime,
  DOC_PromotWord nvarchar(500) null,
  DOC_Summary nvarchar(max) null,
  DOC_ClickNum int null
);

create table TB_FeeApply (
  FA_Code int not null identity(1,1) primary key,
  FA_Date datetime,
  FA_Person int,
  FA_Amount decimal(18,2),
  FA_UseTime int,
  FA_Status int,
  FA_Filler int,
  FA_FillDate datetime,
  FA_Cause nvarchar(max) null,
  FA_Guarantor int null,
  FA_RepayDate datetime null
);

create table TB_FeeAudit (
  FA_Code int not null identity(1,1) primary key,
  FA_BillCode int,
  FA_Auditor int,
  FA_AuditDate datetime,
  FA_AuditView nvarchar(max) null,
  FA_AuditStatus int,
  FA_Amount decimal(18,2)
);

create table TB_FeeClaim (
  FC_Code int not null identity(1,1) primary key,
  FC_Date datetime,
  FC_Person int,
  FC_PayStartDate datetime,
  FC_PayEndDate datetime,
  FC_Amount decimal(18,2),
  FC_Cause nvarchar(max) null,
  FC_FeeType int,
  FC_Status int,
  FC_Filler int,
  FC_FillDate datetime
);

create table TB_HandPaperAttachment (
  HPA_Code int not null identity(1,1) primary key,
  HPA_MainID int,
  HPA_Type int,
  HPA_Name nvarchar(100) null,
  HPA_Size nvarchar(50) null,
  HPA_Path nvarchar(500) null,
  HPA_FileType nvarchar(50) null
);

create table TB_HandPaperFolder (
  ID int not null identity(1,1) primary key,
  Name nvarchar(100) null,
  Creater nvarchar(50) null,
  CreaterName nvarchar(50) null,
  CreateTime datetime null
);

create table TB_HandPaperMain (
  ID int not null identity(1,1) primary key,
  Sender nvarchar(50) null,
  SenderName nvarchar(50) null,
  Receivers nvarchar(max) null,
  CsReceivers nvarchar(max) null,
  MsReceivers nvarchar(max) null,
  Subject nvarchar(200) null,
  Content nvarchar(max) null,
  IsAttach int null,
  Edittime datetime null,
  Importance nvarchar(50) null,
  ReadType nvarchar(50) null,
  FolderID int null,
  NeedBack int null,
  Auto int null,
  IsSend int null,
  DeleteFlag int null,
  IsDeleted int null
);

create table TB_HandPaperNeedBack (
  ID int not null identity(1,1) primary key,
  MailID int null,
  Receiver nvarchar(50) null
);

create table TB_HandPaperReceiver (
  ID int not null identity(1,1) primary key,
  MailID int null,
  Receiver nvarchar(50) null,
  ReceiverName nvarchar(50) null,
  ReceiverFlag int null,
  DeleteFlag bit,
  IsDeleted bit,
  ReadType nvarchar(50) null,
  FolderID int null
);

create table TB_LoginHistory (
  LH_Code int not null identity(1,1) primary key,
  LH_User int,
  LH_LoginTime datetime null,
  LH_ExitTime datetime null,
  US_IPAddress nvarchar(50) null,
  US_MAC nvarchar(50) null,
  US_ComputerName nvarchar(100) null
);

create table TB_MailAttachment (
  MA_Code int not null identity(1,1) primary key,
  MA_MainID int,
  MA_Type int,
  MA_Name nvarchar(100) null,
  MA_Size nvarchar(50) null,
  MA_Path nvarchar(500) null,
  MA_FileType nvarchar(50) null
);

create table TB_MailCopyAddr (
  MC_Code int not null identity(1,1) primary key,
  MC_MainID int,
  MC_CopyAddr nvarchar(500) null,
  MC_Type int
);

-- Inbox, outbox and trash mails share the recipient, copy and attachment rows by mail id, so their identities start apart.
create table TB_MailInbox (
  MI_Code int not null identity(1000001,1) primary key,
  MI_SendAddr nvarchar(50) null,
  MI_Sender int,
  MI_SendDate datetime,
  MI_IsSend int,
  MI_Title nvarchar(100) null,
  MI_Content nvarchar(max) null
);

create table TB_MailOutbox (
  MO_Code int not null identity(1,1) primary key,
  MO_SendAddr nvarchar(50) null,
  MO_Sender int,
  MO_SendDate datetime,
  MO_Title nvarchar(100) null,
  MO_Content nvarchar(max) null
);

create table TB_MailRecvAddr (
  MR_Code int not null identity(1,1) primary key,
  MR_MainID int,
  MR_RecvAddr nvarchar(500) null,
  MR_Type int
);

create table TB_MailTrash (
  MT_Code int not null identity(2000001,1) primary key,
  MT_SendAddr nvarchar(50) null,
  MT_Sender int,
  MT_SendDate datetime,
  MT_Title nvarchar(100) null,
  MT_Content nvarchar(max) null
);

create table TB_MeetingAttachment (
  MA_Code int not null identity(1,1) primary key,
  MA_Meeting int,
  MA_FileName nvarchar(100) null,
  MA_FilePath nvarchar(500) null,
  MA_FileDesc nvarchar(500) null,
  MA_FileType nvarchar(50) null,
  MA_FileSize nvarchar(50) null
);

create table TB_MeetingDecide (
  MD_Code int not null identity(1,1) primary key,
  MD_Meeting int,
  MD_Decide nvarchar(max) null
);

create table TB_MeetingPerson (
  MP_Code int not null identity(1,1) primary key,
  MP_Meeting int,
  MP_Person int,
  MP_IsAttend int
);

create table TB_MeetingRemind (
  MR_Code int not null identity(1,1) primary key,
  MR_Meeting int,
  MR_Mode int,
  MR_Time datetime,
  MR_IsRepeat int,
  MR_Frequency int,
  MR_MailCode nvarchar(100) null,
  MR_MobilCode nvarchar(50) null,
  MR_MailContent nvarchar(max) null,
  MR_SMSContent nvarchar(max) null,
  MR_MsgContent nvarchar(max) null
);

create table TB_Meetings (
  MT_Code int not null identity(1,1) primary key,
  MT_Tite nvarchar(200) null,
  MT_Addr nvarchar(500) null,
  MT_StartDate datetime,
  MT_EndDate datetime,
  MT_Type int,
  MT_TStartDate datetime,
  MT_IsCancel int,
  MT_Priority int,
  MT_Maker int,
  MT_MakeDate datetime,
  MT_SponsorDept nvarchar(500) null,
  MT_Compere nvarchar(100) null,
  MT_ParticipantDept nvarchar(500) null,
  MT_OtherPersons nvarchar(500) null,
  MT_Content nvarchar(max) null,
  MT_MRID int null,
  MT_MRName nvarchar(100) null,
  MR_Mode int null,
  MR_Time datetime null,
  MR_IsRepeat int null,
  MR_Frequency int null,
  MT_TimeMode int null,
  MT_TimeModeOption int null,
  MT_TimeModeVal1 nvarchar(50) null,
  MT_TimeModeVal2 nvarchar(50) null,
  MT_TimeModeVal3 nvarchar(50) null,
  MT_CalendarType int null,
  MR_RepeatRange datetime null,
  MR_RepeatRangeOption int null,
  MR_RepeatRangeVal nvarchar(50) null,
  MR_MailCode nvarchar(100) null,
  MR_MobilCode nvarchar(50) null,
  MR_MailContent nvarchar(max) null,
  MR_SMSContent nvarchar(max) null,
  MR_MsgContent nvarchar(max) null,
  MT_NotesBefore nvarchar(max) null,
  MT_Decide nvarchar(max) null
);

create table TB_MenuInfo (
  MI_Code int not null identity(1,1) primary key,
  MI_Name nvarchar(50) null,
  MI_Flag nvarchar(50) null,
  MI_Parent int null,
  MI_Resource nvarchar(500) null,
  MI_Position int,
  MI_Content nvarchar(max) null
);

create table TB_OperateLog (
  OL_Code int not null identity(1,1) primary key,
  OL_Date datetime null,
  OL_User int null,
  OL_ObjectName nvarchar(100) null,
  OL_ParentObjectName nvarchar(100) null,
  OL_Event nvarchar(200) null,
  OL_SQL nvarchar(max) null
);

create table TB_OrgProductRange (
  ORP_Code int not null identity(1,1) primary key,
  ORP_User int,
  ORP_Org int,
  ORP_Product int
);

create table TB_OrgPsnGoal (
  OPG_Code int not null identity(1,1) primary key,
  OPG_Object int,
  OPG_IsPerson int,
  OPG_Year int,
  OPG_Quarter int null,
  OPG_Month int null,
  OPG_Week int null,
  OPG_Day int null,
  OPG_TimeFlag int,
  OPG_GoalQuan decimal(18,2),
  OPG_GoalAmount decimal(18,2),
  OPG_GoalCustomers decimal(18,2),
  OPG_GoalMS decimal(18,2),
  OPG_FactQuan decimal(18,2),
  OPG_FactAmount decimal(18,2),
  OPG_FactCustomers decimal(18,2),
  OPG_FactMS decimal(18,2),
  OPG_Risk nvarchar(max) null,
  OPG_Maker int,
  OPG_MakeDate datetime
);

create table TB_Person (
  PS_Code int not null identity(1,1) primary key,
  PS_Name nvarchar(50) null,
  PS_User nvarchar(50) null,
  PS_Password nvarchar(100) null,
  PS_Sex int,
  PS_Birth datetime null,
  PS_Photo nvarchar(500) null,
  PS_Type int null,
  PS_Position nvarchar(100) null,
  PS_EmployeeNo nvarchar(50) null,
  PS_Telephone1 nvarchar(50) null,
  PS_Telephone2 nvarchar(50) null,
  PS_Telephone3 nvarchar(50) null,
  PS_EMail nvarchar(100) null,
  PS_QQ nvarchar(50) null,
  PS_MSN nvarchar(50) null,
  PS_AreaAddressCode nvarchar(500) null,
  PS_AreaAddress nvarchar(500) null,
  PS_RegPermanentPlace nvarchar(500) null,
  PS_BirthPlace nvarchar(500) null,
  PS_Interest nvarchar(max) null,
  PS_EntryDate datetime null,
  PS_ResignDate datetime null,
  PS_IsOnJob int,
  PS_Lock int,
  PS_Dept int,
  PS_IsAdmin int null,
  PS_CertBind nvarchar(100) null,
  PS_LastLogonTime datetime null,
  PS_LastLogonAddr nvarchar(500) null,
  PS_IPAddress nvarchar(50) null,
  PS_MAC nvarchar(50) null,
  PS_ComputerName nvarchar(100) null,
  PS_MobileCode nvarchar(50) null,
  PS_TryFails int null,
  PS_FailTime datetime null,
  PS_Memo nvarchar(max) null
);

create table TB_PersonSystemConfigure (
  PSC_Code int not null primary key,
  PSC_EMail nvarchar(100) null,
  PSC_Smtp nvarchar(100) null,
  PSC_SmtpPort int null,
  PSC_Pop3 nvarchar(100) null,
  PSC_Pop3Port int null,
  PSC_MailUserName nvarchar(100) null,
  PSC_MailPassword nvarchar(200) null,
  PSC_IsSSL int null,
  PSC_GoogleAccount nvarchar(100) null,
  PSC_GooglePassword nvarchar(200) null,
  PSC_SysTheme nvarchar(50) null,
  PSC_Language nvarchar(50) null,
  PSC_System nvarchar(50) null
);

create table TB_ProdInfo (
  PI_ProdID int not null identity(1,1) primary key,
  PI_HandCode nvarchar(50) null,
  PI_Type int null,
  PI_Unit int null,
  PI_Spec nvarchar(100) null,
  PI_PackageSpec nvarchar(100) null,
  PI_BuyPrice decimal(18,2) null,
  PI_BatchPrice decimal(18,2) null,
  PI_SupplyPrice decimal(18,2) null,
  PI_RetailPrice decimal(18,2) null,
  PI_CostPrice decimal(18,2) null,
  PI_StockBound nvarchar(50) null,
  PI_Stock nvarchar(50) null,
  PI_Discount nvarchar(50) null,
  PI_Specification nvarchar(max) null,
  PI_Technical nvarchar(max) null,
  PI_FAQ nvarchar(max) null,
  PI_Name nvarchar(100) null,
  PI_Abbr nvarchar(100) null,
  PI_Model nvarchar(100) null,
  PI_Factory nvarchar(100) null,
  PI_Memo nvarchar(max) null
);

create table TB_ProductRange (
  PR_Code int not null identity(1,1) primary key,
  PR_User int,
  PR_Product int
);

create table TB_RoleInfo (
  RI_Code int not null identity(1,1) primary key,
  RI_Name nvarchar(100) null,
  RI_Memo nvarchar(max) null,
  RI_Parent int null
);

create table TB_RoleMenu (
  RM_Code int not null identity(1,1) primary key,
  RM_Role int,
  RM_Menu int,
  RM_Permission nvarchar(10) null
);

create table TB_SysBaseDetail (
  SBD_DetailCode int not null identity(1,1) primary key,
  SBD_BaseID int,
  SBD_Value nvarchar(200) null,
  SBD_UseFlag int,
  SBD_Order int
);

create table TB_SysBaseInfo (
  SBI_BaseCode int not null identity(1,1) primary key,
  SBI_Name nvarchar(100) null,
  SBI_Remark nvarchar(500) null,
  SBI_UseFlag int
);

create table TB_SysGlobal (
  SG_Code int not null identity(1,1) primary key,
  SG_FileVersion nvarchar(50) null,
  SG_FileDescription nvarchar(200) null,
  SG_InternalName nvarchar(100) null,
  SG_PrivateBuild nvarchar(200) null,
  SG_CopyrightOrg nvarchar(200) null,
  SG_LoginPic nvarchar(500) null,
  SG_TopPanelPic nvarchar(500) null,
  SG_SysTheme nvarchar(50) null
);

create table TB_TaskAccomplish (
  TA_Code int not null identity(1,1) primary key,
  TA_Task int,
  TA_Person int,
  TA_Status int,
  TA_StartDate datetime,
  TA_EndDate datetime,
  TA_WorkTime decimal(18,2) null,
  TA_WorkTimeUnit int null,
  TA_Precent decimal(18,2) null,
  TA_Content nvarchar(max) null,
  TA_LeaderStatus int null,
  TA_LeaderWorkTime decimal(18,2) null,
  TA_LeaderWorkTimeUnit int null,
  TA_LeaderPrecent decimal(18,2) null,
  TA_LeaderQuality int null,
  TA_LeaderQualityMemo nvarchar(max) null,
  TA_Evaluation nvarchar(max) null,
  TA_EvaluationGrade int null,
  TA_Evaluater int null,
  TA_EvaluateDate datetime null
);

create table TB_TaskAttachment (
  TA_Code int not null identity(1,1) primary key,
  TA_Task int,
  TA_FileName nvarchar(100) null,
  TA_FilePath nvarchar(500) null,
  TA_FileDesc nvarchar(500) null,
  TA_FileType nvarchar(50) null,
  TA_FileSize nvarchar(50) null
);

create table TB_TaskCooperator (
  TC_Code int not null identity(1,1) primary key,
  TC_Task int,
  TC_Person int
);

create table TB_TaskCustomer (
  TC_Code int not null identity(1,1) primary key,
  TC_Calendar int,
  TC_Customer int
);

create table TB_TaskPerson (
  TP_Code int not null identity(1,1) primary key,
  TP_Task int,
  TP_Person int
);

create table TB_TaskPress (
  TP_Code int not null identity(1,1) primary key,
  TP_Task int null,
  TP_PressDept int null,
  TP_PressPerson int null,
  TP_PressDate datetime null,
  TP_PressItem nvarchar(max) null,
  TP_PressRequest nvarchar(max) null,
  TP_UrgencyDegree int null,
  TP_RequestDL datetime null,
  TP_CoordinateDept int null,
  TP_CoordinatePerson int null,
  TP_RespDept int null,
  TP_RespPerson int null,
  TP_SignStatus int null,
  TP_FinishStatus int null,
  TP_Result nvarchar(max) null
);

create table TB_TaskProduct (
  TP_Code int not null identity(1,1) primary key,
  TP_Calendar int,
  TP_Product int
);

create table TB_TaskRemind (
  TR_Code int not null identity(1,1) primary key,
  TR_Task int,
  TR_Mode int,
  TR_Time datetime,
  TR_IsRepeat int,
  TR_Frequency int,
  TR_MailCode nvarchar(100) null,
  TR_MobilCode nvarchar(50) null,
  TR_MailContent nvarchar(max) null,
  TR_SMSContent nvarchar(max) null,
  TR_MsgContent nvarchar(max) null
);

create table TB_TaskTypeInfo (
  TTI_Code int not null identity(1,1) primary key,
  TTI_Name nvarchar(100) null,
  TTI_JName nvarchar(50) null,
  TTI_Order int,
  TTI_Parent int null,
  TTI_Path nvarchar(500) null,
  TTI_No nvarchar(50) null,
  TTI_Layer int
);

create table TB_Tasks (
  TK_Code int not null identity(1,1) primary key,
  TK_Name nvarchar(100) null,
  TK_StartDate datetime,
  TK_EndDate datetime,
  TK_Type int,
  TK_TStartDate datetime,
  TK_Status int,
  TK_Priority int,
  TK_IsImportant int null,
  TK_Maker int,
  TK_MakeDate datetime,
  TK_IsActivate int,
  TK_WorkTime decimal(18,2) null,
  TK_WorkTimeUnit int null,
  TK_DeadLine datetime null,
  TK_IsNeedAudit int,
  TK_IsAudit int,
  TK_Source int null,
  TK_TaskType int null,
  TK_Content nvarchar(max) null,
  TK_Target nvarchar(max) null,
  TK_TempOrder int null,
  TK_IsPrivate int null,
  TK_IsWork int null,
  TK_ParentTask int null,
  TK_SrcDesc nvarchar(500) null,
  TK_Sequense int null,
  TK_IsRemind int null,
  TK_IsSync int null
);

create table TB_TrainApply (
  TA_Code int not null identity(1,1) primary key,
  TA_Lesson int,
  TA_Student int
);

create table TB_TrainCheckin (
  TC_Code int not null identity(1,1) primary key,
  TC_Lesson int,
  TC_Student int,
  TC_IsCheckin int,
  TC_CheckinTime datetime null
);

create table TB_TrainInfo (
  TI_Code int not null identity(1,1) primary key,
  TI_Title nvarchar(100) null,
  TI_Goal nvarchar(max) null,
  TI_Overview nvarchar(max) null,
  TI_StartDate datetime null,
  TI_EndDate datetime null,
  TI_SponsorDept int,
  TI_Sponsor int,
  TI_SponsorDate datetime,
  TI_Memo nvarchar(max) null
);

create table TB_TrainLesson (
  TL_Code int not null identity(1,1) primary key,
  TL_Train int,
  TL_Parent int null,
  TL_Name nvarchar(100) null,
  TL_Overview nvarchar(max) null,
  TL_Teacher nvarchar(100) null,
  TL_StartTime datetime null,
  TL_EndTime datetime null,
  TL_SpendTime int null,
  TL_SpendTimeUnit int null,
  TL_TrainAddress nvarchar(500) null,
  TL_Memo nvarchar(max) null
);

create table TB_TrainLessonDiscuss (
  TLD_Code int not null identity(1,1) primary key,
  TLD_Lesson int,
  TLD_Maker int,
  TLD_MakeDate datetime,
  TLD_Content nvarchar(max) null
);

create table TB_TrainLessonDoc (
  TLA_Code int not null identity(1,1) primary key,
  TLA_Lesson int,
  TLA_Title nvarchar(100) null,
  TLA_PublicPsn int,
  TLA_PublicDate datetime,
  TLA_Content nvarchar(max) null
);

create table TB_TrainLessonDocAttach (
  TLDA_Code int not null identity(1,1) primary key,
  TLDA_LessonDoc int,
  TLDA_FileName nvarchar(100) null,
  TLDA_FilePath nvarchar(500) null,
  TLDA_FileType nvarchar(50) null,
  TLDA_FileSize nvarchar(50) null,
  TLDA_FileDesc nvarchar(500) null
);

create table TB_TrainNotice (
  TN_Code int not null identity(1,1) primary key,
  TN_Lesson int,
  TN_NoticeWay int,
  TN_NoticeDate datetime,
  TN_NoticeSender int,
  TN_Content nvarchar(max) null,
  TN_Title nvarchar(100) null
);

create table TB_TrainNoticePerson (
  TN_Code int not null identity(1,1) primary key,
  TN_Train int,
  TN_NoticeSender int
);

create table TB_TrainScore (
  TS_Code int not null identity(1,1) primary key,
  TS_Lesson int,
  TS_Student int,
  TS_ExamScore int null,
  TS_IsPass int null,
  TS_ExamTime datetime null
);

create table TB_TrainStudent (
  TS_Code int not null identity(1,1) primary key,
  TS_Lesson int,
  TS_Student int
);

create table TB_TrainTeacher (
  TT_Code int not null identity(1,1) primary key,
  TT_Name nvarchar(100) null,
  TT_Overover nvarchar(max) null,
  TT_Sex int null,
  TT_HP nvarchar(50) null,
  TT_Tele nvarchar(50) null,
  TT_Memo nvarchar(max) null
);

create table TB_UserMenuExt (
  UME_Code int not null identity(1,1) primary key,
  UME_User int,
  UME_Menu int,
  UME_Permission nvarchar(10) null,
  UME_Exclude int null
);

create table TB_UserRole (
  UR_Code int not null identity(1,1) primary key,
  UR_User int,
  UR_Role int
);

create table TB_VacationApplyInfo (
  VAI_Code int not null identity(1,1) primary key,
  VAI_Person int,
  VAI_StartDate datetime,
  VAI_EndDate datetime,
  VAI_Days decimal(18,2),
  VAI_Hours decimal(18,2),
  VAI_VType int,
  VAI_Cause nvarchar(max) null,
  VAI_Level int,
  VAI_Status int
);

create table TB_VacationAudit (
  VA_Code int not null identity(1,1) primary key,
  VA_BillCode int,
  VA_BillView nvarchar(max) null,
  VA_AuditStatus int,
  VA_Auditor int,
  VA_AuditDate datetime
);

create table TB_WeekReport (
  WR_Code int not null identity(1,1) primary key,
  WR_Type int,
  WR_Maker int,
  WR_MakeDate datetime,
  WR_StartDate datetime,
  WR_EndDate datetime,
  WR_EvaPrecent decimal(18,2) null,
  WR_AuditPrecent decimal(18,2) null,
  WR_Summarize nvarchar(max) null,
  WR_Plan nvarchar(max) null,
  WR_Record nvarchar(max) null,
  WR_SupplyDesc nvarchar(500) null,
  WP_IsAudit int null,
  WP_Evaluation nvarchar(max) null,
  WP_EvaluateMemo nvarchar(max) null,
  WP_Evaluater int null,
  WP_EvaluateDate datetime null
);

create table TB_WeekReportAttachment (
  WRA_Code int not null identity(1,1) primary key,
  WPA_WeekReport int,
  WPA_FileName nvarchar(100) null,
  WPA_FilePath nvarchar(500) null,
  WPA_FileDesc nvarchar(500) null,
  WPA_FileType nvarchar(50) null,
  WPA_FileSize nvarchar(50) null
);

create table TB_WeekReportCustomer (
  WRC_Code int not null identity(1,1) primary key,
  WRC_Calendar int,
  WRC_Customer int
);

create table TB_WeekReportDetail (
  WPD_Code int not null identity(1,1) primary key,
  WPD_WeekReport int,
  WPD_Order int,
  WPD_Status int,
  WPD_Memo nvarchar(max) null,
  WPD_Content nvarchar(max) null,
  WPD_IsAudit int null,
  WPD_Evaluation nvarchar(max) null,
  WPD_EvaluateMemo nvarchar(max) null,
  WPD_Evaluater int null,
  WPD_EvaluateDate datetime null
);

create table TB_WeekReportProduct (
  WRP_Code int not null identity(1,1) primary key,
  WRP_Calendar int,
  WRP_Product int
);

-- Read by DAL/Announcement.cs GetSignerListByPage (signatures of announcements).
create table TB_AnnouncementSignRec (
  ASR_Code int not null identity(1,1) primary key,
  ASR_Announce int null,
  ASR_User int null,
  ASR_SignDate datetime null
);

-- Column definitions spliced into the import work tables tmp<user>SaleQuan /
-- tmp<user>SaleTarget (SalesAdmin/SaleQuanImport.aspx.cs, SaleTargetImport.aspx.cs).
create table TB_TemplateImportExcelCol (
  TIEC_ID nvarchar(50) not null primary key,
  TIEC_SQL nvarchar(max) null
);
