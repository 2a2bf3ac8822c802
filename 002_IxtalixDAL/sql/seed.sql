-- Ixtalix seed data: the rows the program needs to start and be used.
--
-- Users (login name / password, PS_Code, role):
--   admin    / admin   PS_Code 1  系统管理员  role 1
--   zhangsan / 123456  PS_Code 2  张三  role 2
--   lisi     / 234567  PS_Code 3  李四  role 2
--   wangwu   / 345678  PS_Code 4  王五  role 2
-- PS_Password = BitConverter.ToString(MD5(UTF8(password + PS_Code + PSC_System)))
-- as in Login.aspx.cs; PSC_System is the per-user salt in TB_PersonSystemConfigure.
-- Mail settings: SMTP 127.0.0.1:2525, POP3 127.0.0.1:1110, mail user = <login>@ixtalix.local,
-- mail password = the login password, stored DES-encrypted (DBUtility.DESEncrypt.Encrypt)
-- as backMgr/UserCenter store it; the mail pages send that stored string as it is.
-- Roles: 1 系统管理员 (every menu, 1111111), 2 普通员工 (subset, 1111010).
-- 4 valid users: BLL Person.GetValidUserCount() = 4 - 101, far under the limit of 10.

-- Company (Login reads Company.GetModel(1).EP_Name).
set identity_insert TB_Company on;
insert into TB_Company (EP_Code, EP_ParentCode, EP_Name, EP_ShortName, EP_Phone, EP_Fax, EP_PostCode, EP_Address, EP_SetupDate, EP_Employee, EP_Industry, EP_OpPerson, EP_OpDate, EP_Memo) values (1, 0, N'示范科技有限公司', N'示范科技', N'010-88886666', N'010-88886667', N'100000', N'北京市海淀区示范路1号', '2026-01-05 08:00:00', N'50', N'软件', N'系统管理员', '2026-01-05 08:00:00', NULL);
set identity_insert TB_Company off;

-- Departments. Tree node "0" is the company; first-level departments have
-- DE_ParentDept 0 (CompanyAdmin new-department rule), children point at their parent.
set identity_insert TB_Dept on;
insert into TB_Dept (DE_DeptID, DE_DeptName, DE_ChiefManager, DE_MinorManager, DE_CompanyID, DE_ParentDept, DE_DeptDesc, DE_Layer, DE_IsLeaf, DE_Path, DE_IsTemplate) values (1, N'总公司', N'系统管理员', NULL, 1, 0, N'公司本部', 1, 0, N'0,1', 0);
insert into TB_Dept (DE_DeptID, DE_DeptName, DE_ChiefManager, DE_MinorManager, DE_CompanyID, DE_ParentDept, DE_DeptDesc, DE_Layer, DE_IsLeaf, DE_Path, DE_IsTemplate) values (2, N'行政部', N'张三', NULL, 1, 1, N'行政与人事', 2, 1, N'0,1,2', 0);
insert into TB_Dept (DE_DeptID, DE_DeptName, DE_ChiefManager, DE_MinorManager, DE_CompanyID, DE_ParentDept, DE_DeptDesc, DE_Layer, DE_IsLeaf, DE_Path, DE_IsTemplate) values (3, N'销售部', N'李四', NULL, 1, 1, N'市场与销售', 2, 1, N'0,1,3', 0);
insert into TB_Dept (DE_DeptID, DE_DeptName, DE_ChiefManager, DE_MinorManager, DE_CompanyID, DE_ParentDept, DE_DeptDesc, DE_Layer, DE_IsLeaf, DE_Path, DE_IsTemplate) values (4, N'技术部', N'王五', NULL, 1, 1, N'研发与技术支持', 2, 1, N'0,1,4', 0);
set identity_insert TB_Dept off;

-- Persons: on the job (PS_IsOnJob 1), not locked (PS_Lock 0), no resign date.
set identity_insert TB_Person on;
insert into TB_Person (PS_Code, PS_Name, PS_User, PS_Password, PS_Sex, PS_Type, PS_Position, PS_EmployeeNo, PS_Telephone1, PS_EMail, PS_EntryDate, PS_ResignDate, PS_IsOnJob, PS_Lock, PS_Dept, PS_IsAdmin, PS_TryFails, PS_FailTime) values (1, N'系统管理员', N'admin', N'72-3E-5E-C4-59-A0-CC-0F-A3-B6-68-DD-E3-C2-8F-EE', 1, NULL, N'系统管理员', N'E001', N'13800000001', N'admin@ixtalix.local', '2026-01-05 00:00:00', NULL, 1, 0, 1, 1, 0, NULL);
insert into TB_Person (PS_Code, PS_Name, PS_User, PS_Password, PS_Sex, PS_Type, PS_Position, PS_EmployeeNo, PS_Telephone1, PS_EMail, PS_EntryDate, PS_ResignDate, PS_IsOnJob, PS_Lock, PS_Dept, PS_IsAdmin, PS_TryFails, PS_FailTime) values (2, N'张三', N'zhangsan', N'95-86-AE-9B-B3-51-FD-47-21-2C-61-47-88-87-F9-47', 1, NULL, N'行政主管', N'E002', N'13800000002', N'zhangsan@ixtalix.local', '2026-01-05 00:00:00', NULL, 1, 0, 2, 0, 0, NULL);
insert into TB_Person (PS_Code, PS_Name, PS_User, PS_Password, PS_Sex, PS_Type, PS_Position, PS_EmployeeNo, PS_Telephone1, PS_EMail, PS_EntryDate, PS_ResignDate, PS_IsOnJob, PS_Lock, PS_Dept, PS_IsAdmin, PS_TryFails, PS_FailTime) values (3, N'李四', N'lisi', N'92-75-99-70-42-EC-A6-04-8B-05-CF-62-EA-65-44-E4', 2, NULL, N'销售代表', N'E003', N'13800000003', N'lisi@ixtalix.local', '2026-01-05 00:00:00', NULL, 1, 0, 3, 0, 0, NULL);
insert into TB_Person (PS_Code, PS_Name, PS_User, PS_Password, PS_Sex, PS_Type, PS_Position, PS_EmployeeNo, PS_Telephone1, PS_EMail, PS_EntryDate, PS_ResignDate, PS_IsOnJob, PS_Lock, PS_Dept, PS_IsAdmin, PS_TryFails, PS_FailTime) values (4, N'王五', N'wangwu', N'99-01-2A-23-45-8E-6D-E4-61-45-AF-04-BC-AB-7B-D4', 1, NULL, N'工程师', N'E004', N'13800000004', N'wangwu@ixtalix.local', '2026-01-05 00:00:00', NULL, 1, 0, 4, 0, 0, NULL);
set identity_insert TB_Person off;

-- Personal settings, PSC_Code = PS_Code (caller-assigned key, no identity).
insert into TB_PersonSystemConfigure (PSC_Code, PSC_EMail, PSC_Smtp, PSC_SmtpPort, PSC_Pop3, PSC_Pop3Port, PSC_MailUserName, PSC_MailPassword, PSC_IsSSL, PSC_GoogleAccount, PSC_GooglePassword, PSC_SysTheme, PSC_Language, PSC_System) values (1, N'admin@ixtalix.local', N'127.0.0.1', 2525, N'127.0.0.1', 1110, N'admin@ixtalix.local', N'81F685F3FAF55DEF', 0, NULL, NULL, N'default', N'1', N'01aeab38-01cc-4c9a-82ed-914c28aa73ea');
insert into TB_PersonSystemConfigure (PSC_Code, PSC_EMail, PSC_Smtp, PSC_SmtpPort, PSC_Pop3, PSC_Pop3Port, PSC_MailUserName, PSC_MailPassword, PSC_IsSSL, PSC_GoogleAccount, PSC_GooglePassword, PSC_SysTheme, PSC_Language, PSC_System) values (2, N'zhangsan@ixtalix.local', N'127.0.0.1', 2525, N'127.0.0.1', 1110, N'zhangsan@ixtalix.local', N'7C18E078A5F56E4D', 0, NULL, NULL, N'default', N'1', N'390a6ef7-2b91-44bd-8de9-8f2b8128582d');
insert into TB_PersonSystemConfigure (PSC_Code, PSC_EMail, PSC_Smtp, PSC_SmtpPort, PSC_Pop3, PSC_Pop3Port, PSC_MailUserName, PSC_MailPassword, PSC_IsSSL, PSC_GoogleAccount, PSC_GooglePassword, PSC_SysTheme, PSC_Language, PSC_System) values (3, N'lisi@ixtalix.local', N'127.0.0.1', 2525, N'127.0.0.1', 1110, N'lisi@ixtalix.local', N'30C54360D2DA7D0F', 0, NULL, NULL, N'default', N'1', N'16e3f8ec-d6cf-41ad-9e51-df7d4fc334cf');
insert into TB_PersonSystemConfigure (PSC_Code, PSC_EMail, PSC_Smtp, PSC_SmtpPort, PSC_Pop3, PSC_Pop3Port, PSC_MailUserName, PSC_MailPassword, PSC_IsSSL, PSC_GoogleAccount, PSC_GooglePassword, PSC_SysTheme, PSC_Language, PSC_System) values (4, N'wangwu@ixtalix.local', N'127.0.0.1', 2525, N'127.0.0.1', 1110, N'wangwu@ixtalix.local', N'3DF485E67C6FB2E7', 0, NULL, NULL, N'default', N'1', N'5409be68-5f49-49bd-9987-813e0bc362f7');

-- Roles. RI_Code 1 is the administrator role (RoleAdmin refuses to edit it).
set identity_insert TB_RoleInfo on;
insert into TB_RoleInfo (RI_Code, RI_Name, RI_Memo, RI_Parent) values (1, N'系统管理员', N'拥有全部菜单和全部权限', 0);
insert into TB_RoleInfo (RI_Code, RI_Name, RI_Memo, RI_Parent) values (2, N'普通员工', N'日常办公权限，不含系统管理和审批', 0);
set identity_insert TB_RoleInfo off;

set identity_insert TB_UserRole on;
insert into TB_UserRole (UR_Code, UR_User, UR_Role) values (1, 1, 1);
insert into TB_UserRole (UR_Code, UR_User, UR_Role) values (2, 2, 2);
insert into TB_UserRole (UR_Code, UR_User, UR_Role) values (3, 3, 2);
insert into TB_UserRole (UR_Code, UR_User, UR_Role) values (4, 4, 2);
set identity_insert TB_UserRole off;

-- Menus: MI_Flag = the caption backMgr.SetSystemMenu switches on and the pages index
-- in Session["MenuList"]. MI_Parent = the RoleAdmin group:
--   1 通知公告, 2 纸条管理, 3 假期管理, 4 外出管理, 5 简报管理, 6 考勤管理, 7 培训管理, 8 活动管理, 9 系统管理
set identity_insert TB_MenuInfo on;
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (1, N'发布通知公告', N'发布通知公告', 1, NULL, 1, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (2, N'维护通知公告', N'维护通知公告', 1, NULL, 2, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (3, N'浏览通知公告', N'浏览通知公告', 1, NULL, 3, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (4, N'知识中心', N'知识中心', 1, NULL, 4, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (5, N'我的收藏夹', N'我的收藏夹', 1, NULL, 5, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (6, N'新建纸条', N'新建纸条', 2, NULL, 6, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (7, N'纸条收件箱', N'纸条收件箱', 2, NULL, 7, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (8, N'纸条草稿箱', N'纸条草稿箱', 2, NULL, 8, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (9, N'已发送纸条', N'已发送纸条', 2, NULL, 9, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (10, N'已删除纸条', N'已删除纸条', 2, NULL, 10, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (11, N'收件箱', N'收件箱', 2, NULL, 11, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (12, N'已发邮件', N'已发邮件', 2, NULL, 12, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (13, N'已删邮件', N'已删邮件', 2, NULL, 13, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (14, N'请假申请', N'请假申请', 3, NULL, 14, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (15, N'请假单审批', N'请假单审批', 3, NULL, 15, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (16, N'本部人员请假统计', N'本部人员请假统计', 3, NULL, 16, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (17, N'外出申请', N'外出申请', 4, NULL, 17, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (18, N'外出申请审批', N'外出申请审批', 4, NULL, 18, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (19, N'本部人员外出统计', N'本部人员外出统计', 4, NULL, 19, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (20, N'我的借款单', N'我的借款单', 4, NULL, 20, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (21, N'借款单审批', N'借款单审批', 4, NULL, 21, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (22, N'我的报销单', N'我的报销单', 4, NULL, 22, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (23, N'报销单审批', N'报销单审批', 4, NULL, 23, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (24, N'我的简报', N'我的简报', 5, NULL, 24, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (25, N'周报管理', N'周报管理', 5, NULL, 25, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (26, N'下属周报批阅', N'下属周报批阅', 5, NULL, 26, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (27, N'周报提交情况统计', N'周报提交情况统计', 5, NULL, 27, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (28, N'月报管理', N'月报管理', 5, NULL, 28, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (29, N'待办任务', N'待办任务', 5, NULL, 29, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (30, N'已办任务', N'已办任务', 5, NULL, 30, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (31, N'新建任务', N'新建任务', 5, NULL, 31, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (32, N'已逾期任务', N'已逾期任务', 5, NULL, 32, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (33, N'已作废任务', N'已作废任务', 5, NULL, 33, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (34, N'本周任务进度统计', N'本周任务进度统计', 5, NULL, 34, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (35, N'本月任务进度统计', N'本月任务进度统计', 5, NULL, 35, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (36, N'任务完成情况统计', N'任务完成情况统计', 5, NULL, 36, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (37, N'任务管理', N'任务管理', 5, NULL, 37, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (38, N'已分配任务', N'已分配任务', 5, NULL, 38, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (39, N'进行中的交办任务', N'进行中的交办任务', 5, NULL, 39, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (40, N'交办新任务', N'交办新任务', 5, NULL, 40, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (41, N'待评分交办任务', N'待评分交办任务', 5, NULL, 41, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (42, N'已评分交办任务', N'已评分交办任务', 5, NULL, 42, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (43, N'已逾期交办任务', N'已逾期交办任务', 5, NULL, 43, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (44, N'已作废交办任务', N'已作废交办任务', 5, NULL, 44, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (45, N'本周交办任务进度统计', N'本周交办任务进度统计', 5, NULL, 45, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (46, N'本月交办任务进度统计', N'本月交办任务进度统计', 5, NULL, 46, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (47, N'交办任务完成情况统计', N'交办任务完成情况统计', 5, NULL, 47, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (48, N'我的目标', N'我的目标', 5, NULL, 48, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (49, N'下属目标', N'下属目标', 5, NULL, 49, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (50, N'我的会议', N'我的会议', 5, NULL, 50, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (51, N'部门日程', N'部门日程', 5, NULL, 51, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (52, N'我的考勤情况', N'我的考勤情况', 6, NULL, 52, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (53, N'下级考勤情况(按人)', N'下级考勤情况(按人)', 6, NULL, 53, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (54, N'下级考勤情况(按日)', N'下级考勤情况(按日)', 6, NULL, 54, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (55, N'培训管理', N'培训管理', 7, NULL, 55, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (56, N'培训中心', N'培训中心', 7, NULL, 56, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (57, N'活动管理', N'活动管理', 8, NULL, 57, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (58, N'公司组织结构', N'公司组织结构', 9, NULL, 58, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (59, N'人员用户管理', N'人员用户管理', 9, NULL, 59, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (60, N'数据字典', N'数据字典', 9, NULL, 60, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (61, N'用户授权', N'用户授权', 9, NULL, 61, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (62, N'角色授权', N'角色授权', 9, NULL, 62, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (63, N'登录历史', N'登录历史', 9, NULL, 63, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (64, N'操作日志', N'操作日志', 9, NULL, 64, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (65, N'行政地区', N'行政地区', 9, NULL, 65, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (66, N'商品信息', N'商品信息', 9, NULL, 66, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (67, N'客户资料', N'客户资料', 9, NULL, 67, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (68, N'客户单位', N'客户单位', 9, NULL, 68, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (69, N'竞争对手', N'竞争对手', 9, NULL, 69, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (70, N'销量管理', N'销量管理', 9, NULL, 70, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (71, N'销量指标', N'销量指标', 9, NULL, 71, NULL);
insert into TB_MenuInfo (MI_Code, MI_Name, MI_Flag, MI_Parent, MI_Resource, MI_Position, MI_Content) values (72, N'我的信息', N'我的信息', 9, NULL, 72, NULL);
set identity_insert TB_MenuInfo off;

-- Role rights, RM_Permission = view new edit delete import export print.
-- Role 1: every menu 1111111. Role 2: a row for every menu (so RoleAdmin can grant it
-- later), 0000000 on system administration, publishing and approval menus.
set identity_insert TB_RoleMenu on;
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (1, 1, 1, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (2, 1, 2, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (3, 1, 3, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (4, 1, 4, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (5, 1, 5, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (6, 1, 6, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (7, 1, 7, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (8, 1, 8, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (9, 1, 9, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (10, 1, 10, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (11, 1, 11, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (12, 1, 12, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (13, 1, 13, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (14, 1, 14, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (15, 1, 15, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (16, 1, 16, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (17, 1, 17, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (18, 1, 18, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (19, 1, 19, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (20, 1, 20, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (21, 1, 21, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (22, 1, 22, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (23, 1, 23, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (24, 1, 24, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (25, 1, 25, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (26, 1, 26, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (27, 1, 27, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (28, 1, 28, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (29, 1, 29, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (30, 1, 30, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (31, 1, 31, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (32, 1, 32, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (33, 1, 33, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (34, 1, 34, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (35, 1, 35, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (36, 1, 36, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (37, 1, 37, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (38, 1, 38, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (39, 1, 39, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (40, 1, 40, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (41, 1, 41, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (42, 1, 42, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (43, 1, 43, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (44, 1, 44, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (45, 1, 45, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (46, 1, 46, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (47, 1, 47, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (48, 1, 48, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (49, 1, 49, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (50, 1, 50, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (51, 1, 51, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (52, 1, 52, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (53, 1, 53, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (54, 1, 54, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (55, 1, 55, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (56, 1, 56, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (57, 1, 57, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (58, 1, 58, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (59, 1, 59, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (60, 1, 60, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (61, 1, 61, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (62, 1, 62, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (63, 1, 63, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (64, 1, 64, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (65, 1, 65, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (66, 1, 66, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (67, 1, 67, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (68, 1, 68, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (69, 1, 69, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (70, 1, 70, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (71, 1, 71, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (72, 1, 72, N'1111111');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (73, 2, 1, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (74, 2, 2, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (75, 2, 3, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (76, 2, 4, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (77, 2, 5, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (78, 2, 6, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (79, 2, 7, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (80, 2, 8, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (81, 2, 9, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (82, 2, 10, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (83, 2, 11, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (84, 2, 12, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (85, 2, 13, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (86, 2, 14, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (87, 2, 15, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (88, 2, 16, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (89, 2, 17, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (90, 2, 18, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (91, 2, 19, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (92, 2, 20, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (93, 2, 21, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (94, 2, 22, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (95, 2, 23, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (96, 2, 24, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (97, 2, 25, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (98, 2, 26, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (99, 2, 27, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (100, 2, 28, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (101, 2, 29, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (102, 2, 30, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (103, 2, 31, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (104, 2, 32, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (105, 2, 33, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (106, 2, 34, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (107, 2, 35, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (108, 2, 36, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (109, 2, 37, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (110, 2, 38, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (111, 2, 39, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (112, 2, 40, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (113, 2, 41, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (114, 2, 42, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (115, 2, 43, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (116, 2, 44, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (117, 2, 45, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (118, 2, 46, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (119, 2, 47, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (120, 2, 48, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (121, 2, 49, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (122, 2, 50, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (123, 2, 51, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (124, 2, 52, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (125, 2, 53, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (126, 2, 54, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (127, 2, 55, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (128, 2, 56, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (129, 2, 57, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (130, 2, 58, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (131, 2, 59, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (132, 2, 60, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (133, 2, 61, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (134, 2, 62, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (135, 2, 63, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (136, 2, 64, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (137, 2, 65, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (138, 2, 66, N'0000000');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (139, 2, 67, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (140, 2, 68, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (141, 2, 69, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (142, 2, 70, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (143, 2, 71, N'1111010');
insert into TB_RoleMenu (RM_Code, RM_Role, RM_Menu, RM_Permission) values (144, 2, 72, N'1111010');
set identity_insert TB_RoleMenu off;

-- Dictionaries read by BaseDetail.GetListByBaseID(7..12). The combo value is
-- BD_DetailCode; document types use codes 1-7 because KB/MyDocumentsView.aspx.cs
-- names DOC_Type 1-7 itself; bulletin type captions are the ones MyBulletinEdit tests.
set identity_insert TB_BaseInfo on;
insert into TB_BaseInfo (BI_BaseCode, BI_Name, BI_Remark, BI_UseFlag) values (7, N'假期类型', N'请假申请的假期类型', 1);
insert into TB_BaseInfo (BI_BaseCode, BI_Name, BI_Remark, BI_UseFlag) values (8, N'费用类型', N'报销单的费用类型', 1);
insert into TB_BaseInfo (BI_BaseCode, BI_Name, BI_Remark, BI_UseFlag) values (9, N'简报类型', N'工作简报的类型', 1);
insert into TB_BaseInfo (BI_BaseCode, BI_Name, BI_Remark, BI_UseFlag) values (10, N'文档类型', N'知识中心文档类型', 1);
insert into TB_BaseInfo (BI_BaseCode, BI_Name, BI_Remark, BI_UseFlag) values (11, N'公告类型', N'通知公告的类型', 1);
insert into TB_BaseInfo (BI_BaseCode, BI_Name, BI_Remark, BI_UseFlag) values (12, N'外出类型', N'外出申请的类型', 1);
set identity_insert TB_BaseInfo off;
set identity_insert TB_BaseDetail on;
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (1, 10, N'语法', 1, 1);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (2, 10, N'语音', 1, 2);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (3, 10, N'词汇', 1, 3);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (4, 10, N'阅读技巧', 1, 4);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (5, 10, N'样题', 1, 5);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (6, 10, N'模拟题', 1, 6);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (7, 10, N'真题', 1, 7);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (11, 7, N'事假', 1, 1);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (12, 7, N'病假', 1, 2);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (13, 7, N'年假', 1, 3);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (14, 7, N'婚假', 1, 4);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (15, 7, N'产假', 1, 5);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (16, 7, N'丧假', 1, 6);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (17, 7, N'调休', 1, 7);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (21, 8, N'差旅费', 1, 1);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (22, 8, N'交通费', 1, 2);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (23, 8, N'业务招待费', 1, 3);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (24, 8, N'办公费', 1, 4);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (25, 8, N'通讯费', 1, 5);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (26, 8, N'其他', 1, 6);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (31, 9, N'日报', 1, 1);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (32, 9, N'周报', 1, 2);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (33, 9, N'月报', 1, 3);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (34, 9, N'季报', 1, 4);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (35, 9, N'年报', 1, 5);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (41, 11, N'通知', 1, 1);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (42, 11, N'公告', 1, 2);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (43, 11, N'通报', 1, 3);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (44, 11, N'制度', 1, 4);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (51, 12, N'出差', 1, 1);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (52, 12, N'拜访客户', 1, 2);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (53, 12, N'外出办事', 1, 3);
insert into TB_BaseDetail (BD_DetailCode, BD_BaseID, BD_Value, BD_UseFlag, BD_Order) values (54, 12, N'培训学习', 1, 4);
set identity_insert TB_BaseDetail off;

-- System dictionaries read by SysBaseDetail.GetListByBaseID: 4 (CustomerAdmin culture,
-- which falls back to code 20 when nothing is chosen), 15 and 16 (CompetitorAdmin).
set identity_insert TB_SysBaseInfo on;
insert into TB_SysBaseInfo (SBI_BaseCode, SBI_Name, SBI_Remark, SBI_UseFlag) values (4, N'文化程度', N'客户文化程度', 1);
insert into TB_SysBaseInfo (SBI_BaseCode, SBI_Name, SBI_Remark, SBI_UseFlag) values (15, N'公司性质', N'竞争对手公司性质', 1);
insert into TB_SysBaseInfo (SBI_BaseCode, SBI_Name, SBI_Remark, SBI_UseFlag) values (16, N'竞争对手级别', N'竞争对手级别', 1);
set identity_insert TB_SysBaseInfo off;
set identity_insert TB_SysBaseDetail on;
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (20, 4, N'其他', 1, 9);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (21, 4, N'小学', 1, 1);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (22, 4, N'初中', 1, 2);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (23, 4, N'高中', 1, 3);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (24, 4, N'中专', 1, 4);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (25, 4, N'大专', 1, 5);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (26, 4, N'本科', 1, 6);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (27, 4, N'硕士', 1, 7);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (28, 4, N'博士', 1, 8);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (31, 15, N'国有企业', 1, 1);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (32, 15, N'民营企业', 1, 2);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (33, 15, N'外资企业', 1, 3);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (34, 15, N'合资企业', 1, 4);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (35, 15, N'事业单位', 1, 5);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (36, 15, N'其他', 1, 6);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (41, 16, N'主要竞争对手', 1, 1);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (42, 16, N'次要竞争对手', 1, 2);
insert into TB_SysBaseDetail (SBD_DetailCode, SBD_BaseID, SBD_Value, SBD_UseFlag, SBD_Order) values (43, 16, N'潜在竞争对手', 1, 3);
set identity_insert TB_SysBaseDetail off;

-- Import work-table columns: spliced into create table tmp<user>SaleQuan(<TIEC_SQL>,
-- constraint PK_... primary key (id)); SqlBulkCopy fills c1..c5 and rn, id numbers itself.
insert into TB_TemplateImportExcelCol (TIEC_ID, TIEC_SQL) values (N'SaleQuan', N'id int not null identity(1,1), c1 nvarchar(100) null, c2 nvarchar(100) null, c3 nvarchar(100) null, c4 nvarchar(100) null, c5 nvarchar(100) null, rn int null');
insert into TB_TemplateImportExcelCol (TIEC_ID, TIEC_SQL) values (N'SaleTarget', N'id int not null identity(1,1), c1 nvarchar(100) null, c2 nvarchar(100) null, c3 nvarchar(100) null, c4 nvarchar(100) null, c5 nvarchar(100) null, rn int null');

-- Administrative areas (行政地区): AI_Code = AI_NationCode; provinces and municipalities
-- have AI_ParentCode 0 and AI_Layer 1, cities point at their province with AI_Layer 2.
-- Every searched column is non-null, since the search page filters with like '%...%'.
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'110000', N'北京市', N'0', N'100000', N'010', N'110000', N'1', N'直辖市');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'310000', N'上海市', N'0', N'200000', N'021', N'310000', N'1', N'直辖市');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'440000', N'广东省', N'0', N'510000', N'020', N'440000', N'1', N'省');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'440100', N'广州市', N'440000', N'510000', N'020', N'440100', N'2', N'地级市');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'440300', N'深圳市', N'440000', N'518000', N'0755', N'440300', N'2', N'地级市');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'320000', N'江苏省', N'0', N'210000', N'025', N'320000', N'1', N'省');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'320100', N'南京市', N'320000', N'210000', N'025', N'320100', N'2', N'地级市');
insert into TB_AreaInfo (AI_Code, AI_Name, AI_ParentCode, AI_Zip, AI_TP, AI_NationCode, AI_Layer, AI_LayerDesc) values (N'320500', N'苏州市', N'320000', N'215000', N'0512', N'320500', N'2', N'地级市');
