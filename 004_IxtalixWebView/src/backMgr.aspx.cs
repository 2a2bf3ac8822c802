/*
 * Code-behind for the main back-office page of an Ext.NET web app. On the first plain page load,
 * Page_PreLoad checks that the session holds a logged-in user, applies a theme from a cookie and
 * builds the menu. SetSystemMenu fetches the user's permitted menu names, stores them in
 * Session["MenuList"] and turns on matching menu items. Ext.NET DirectEvent handlers cover the
 * rest: changing the password (a salted MD5 compare), logging out (stamping the login-history exit
 * time), signing in for attendance, and loading or saving per-user mail, theme and language
 * settings. Most handlers send the user back to the login page when session data is missing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Security.Cryptography;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ext.Net;
using System.Text;
using Ixtalix.DBUtility;

namespace Ixtalix.Web.View
{
    public partial class backMgr : Ixtalix.Web.ParentPage
    {
        
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // A logged-in session needs all three keys; if any is missing, Response.Redirect(url)
            // ends the response, so nothing below runs.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Theme and menu setup run only on the first full GET; postbacks and Ext.NET Ajax
            // requests, such as the DirectEvent handlers below, skip them.
            if (!this.IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                this.ThemeChange();
                this.SetSystemMenu();
            }
        }

        /// <summary>
        /// 保存修改密码
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            string strOldPassword;
            // Both fields are trimmed for this emptiness check, but the confirmation compare below
            // uses the raw, untrimmed text.
            if (TxtNewPwd.Text.Trim().Length <= 0 || TxtOldPwd.Text.Trim().Length <= 0)
            {
                MsgShow("提示", "信息不完整！");
                return;
            }

            // Once this passes, TxtSurePwd and TxtNewPwd hold the same text, so hashing TxtSurePwd
            // below gives the new password.
            if (TxtSurePwd.Text != TxtNewPwd.Text) 
            {
                MsgShow("提示", "两次新密码输入不一致！");
                return;
            }


            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            // The user is looked up by Session["username"], but the guard at the top of the page
            // only checks currentUserID, userpwd and role.
            Ixtalix.Model.Person m = bll.GetModelByUserName(Session["username"].ToString());
            if (m != null)
            {
                Ixtalix.BLL.PersonSystemConfigure psConfigure = new Ixtalix.BLL.PersonSystemConfigure();
                // The salt part PSC_System comes from the configuration record keyed by the
                // person's PS_Code; if either record is missing, the handler ends without showing
                // any message.
                Ixtalix.Model.PersonSystemConfigure modelConfigure = psConfigure.GetModel(m.PS_Code);

                if (modelConfigure != null)
                {                    
                    // Hash input is the trimmed password with single quotes removed, URL-encoded,
                    // then followed by PS_Code and PSC_System; e.g. "ab c" with code 12 hashes
                    // "ab+c12" plus PSC_System. The stored PS_Password must have been made the
                    // same way to match.
                    strOldPassword = md5(Server.UrlEncode(TxtOldPwd.Text.Trim().Replace("'", "")) + m.PS_Code.ToString() + modelConfigure.PSC_System);
                    if (m.PS_Password.Trim() == strOldPassword)
                    {
                        // The new password goes through the same steps with the same salt, so the
                        // next login compare can rebuild the hash.
                        strOldPassword = md5(Server.UrlEncode(TxtSurePwd.Text.Trim().Replace("'", "")) + m.PS_Code.ToString() + modelConfigure.PSC_System);
                        m.PS_Password = strOldPassword;
                        // Update returns false on failure; only then is the retry message shown.
                        if (bll.Update(m))
                        {
                            MsgShow("成功", "密码修改成功！");
                        }
                        else
                        {
                            MsgShow("错误", "密码修改失败，请重试！");
                        }

                    }
                    else
                    {
                        MsgShow("错误", "旧密码错误，请重新输入！");
                    }

                }

            }
        }

        /// <summary>
        /// 计算MD5值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string md5(string str)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            return System.BitConverter.ToString(t);
        }

        /// <summary>
        /// 安全退出
        /// </summary>
        protected void BtnExit_Click(object sender, DirectEventArgs e)
        {
            // Same session guard as Page_PreLoad; the redirect ends the request before the
            // login-history lookup.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // 记录登出时间
            Ixtalix.BLL.LoginHistory lhbll = new Ixtalix.BLL.LoginHistory();
            // Throws if loginhistoryID is missing from the session or is not an integer; the exit
            // time is then not recorded and the session is not cleared.
            string strID = Session["loginhistoryID"].ToString();
            int intID=int.Parse(strID);
            // If no record has this ID, the next line fails on a null model.
            Ixtalix.Model.LoginHistory model = lhbll.GetModel(intID);            
            model.LH_ExitTime = DateTime.Now;
            lhbll.Update(model);

            // The session is cleared only after the exit time is saved, so the login-history ID is
            // still readable above.
            Session.Clear();
            Response.Redirect("/View/Login.aspx");
        }

        /// <summary>
        /// 改变 theme 主题
        /// </summary>
        private void ThemeChange()
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Called from Page_PreLoad after the same check, so this guard repeats it for any
                // other caller.
                Response.Redirect("/View/Login.aspx");
            }
            // 设置 theme主题
            if (Request.Cookies["theme"] != null)
            {
                // Known cookie values map to Ext.NET themes and any other value falls back to
                // Default; with no cookie, Session["Ext.net.Theme"] is left as it was.
                switch (Request.Cookies["theme"].Value)
                {
                    case "gray":
                        System.Web.HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Gray;
                        break;
                    case "access":
                        System.Web.HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Access;
                        break;
                    case "slate":
                        System.Web.HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Slate;
                        break;
                    default:
                        System.Web.HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Default;
                        break;
                }
            }

            // The guard tests "username" but reads "usertruename"; a session with the first key
            // and not the second throws here.
            if (Session["username"] != null)
                this.WelComeLable.Text = "欢迎您：" + Session["usertruename"].ToString() + "            ";
        }

        /// <summary>
        /// Shows an OK-only Ext.NET message box from a DirectEvent, animated from the password Save
        /// button whichever handler calls it.
        /// </summary>
        public void MsgShow(string title, string infos)
        {
            Ext.Net.X.Msg.Show(new Ext.Net.MessageBoxConfig
            {
                Title = title,
                Message = infos,
                Buttons = MessageBox.Button.OK,
                Icon = MessageBox.Icon.NONE,
                AnimEl = this.BtnSave.ClientID
            });
        }

        /// <summary>
        /// 根据当前人员权限，生成相应系统菜单
        /// </summary>
        protected void SetSystemMenu()
        {
            // Guard matching Page_PreLoad; a redirect here stops the menu build.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strCurUserID = "";
            // An empty or whitespace user ID is passed on as "" rather than null.
            if (Session["currentUserID"] != null && Session["currentUserID"].ToString().Trim().Length > 0)
            {
                strCurUserID = Session["currentUserID"].ToString();
            }
            // Keys are menu display names; only the keys are used below to decide which items to
            // show.
            Dictionary<string, string> lstMenu = new Ixtalix.BLL.Person().GetUserMenuIDList(strCurUserID);
            // Stored in the session before the licence pruning below runs.
            Session["MenuList"] = lstMenu;


            bool showTip = false;
            int userCount = (new Ixtalix.BLL.Person()).GetValidUserCount();
            // With more than 10 valid users, e.g. 11, every key but "公司组织结构" is removed, so at
            // most the company-structure item is shown, followed by a warning.
            if (userCount > 10)
            {
                showTip = true;
                string strKey = "";

                // Keys are copied into an array first, because removing entries from a Dictionary
                // while enumerating its Keys throws InvalidOperationException.
                string[] arrMenu = new string[lstMenu.Keys.Count];
                lstMenu.Keys.CopyTo(arrMenu, 0);

                for (int i = 0; i < arrMenu.Length; i++)
                {
                    strKey = arrMenu[i];
                    if (!strKey.Equals("公司组织结构"))
                    {
                        lstMenu.Remove(strKey);
                    }
                }
            }


            // Each recognised name turns on one menu item; names not listed below are ignored, and
            // items for names missing from the dictionary keep their markup visibility.
            foreach (string s in lstMenu.Keys)
            {
                switch ( s )
                {
                    //"公告通知"
                    case "发布通知公告":
                    // Announcement group: publish, maintain and browse.
                    this.miAnnPublic.Visible = true;
                    break;
                case "维护通知公告":
                    this.miAnnAdmin.Visible = true;
                    break;
                case "浏览通知公告":
                    this.miAnnView.Visible = true;
                    break;

                    //"手写纸条"
                case "新建纸条":
                    // Handwritten-note group: new, inbox, drafts, sent and deleted.
                    this.miHPaperNew.Visible = true;
                    break;
                case "纸条收件箱":
                    this.miHPaperInbox.Visible = true;
                    break;
                case "纸条草稿箱":
                    this.miHPaperDraft.Visible = true;
                    break;
                case "已发送纸条":
                    this.miHPaperSended.Visible = true;
                    break;
                case "已删除纸条":
                    this.miHPaperDeleted.Visible = true;
                    break;

                    //"交办任务"
                case "进行中的交办任务":
                    // Assigned-task group, including weekly, monthly and completion statistics.
                    this.miAssignOngoing.Visible = true;
                    break;
                case "交办新任务":
                    this.miAssignNew.Visible = true;
                    break;
                case "待评分交办任务":
                    this.miAssignQuarantine.Visible = true;
                    break;
                case "已评分交办任务":
                    this.miAssignChecked.Visible = true;
                    break;
                case "已逾期交办任务":
                    this.miAssignOverdue.Visible = true;
                    break;
                case "已作废交办任务":
                    this.miAssignCanceled.Visible = true;
                    break;
                case "本周交办任务进度统计":
                    this.miAssignWeekProcedureRpt.Visible = true;
                    break;
                case "本月交办任务进度统计":
                    this.miAssignMonthProcedureRpt.Visible = true;
                    break;
                case "交办任务完成情况统计":
                    this.miAssignFinishRpt.Visible = true; 
                    break;


                    //"任务管理"
                case "待办任务":
                    // Task-management group: to-do, done, new, overdue, cancelled, plus reports.
                    this.miTaskRec.Visible = true;
                    break;
                case "已办任务":
                    this.miTaskReced.Visible = true;
                    break;
                case "新建任务":
                    this.miTaskNew.Visible = true;
                    break;
                case "已逾期任务":
                    this.miTaskOver.Visible = true;
                    break;
                case "已作废任务":
                    this.miTaskCancel.Visible = true;
                    break;
                case "本周任务进度统计":
                    this.miTaskProcWeek.Visible = true;
                    break;
                case "本月任务进度统计":
                    this.miTaskProcMonth.Visible = true;
                    break;
                case "任务完成情况统计":
                    this.miTaskDesc.Visible = true; 
                    break;

                //周报管理
                case "周报管理":
                    // Weekly-report group: own reports, subordinates' review and submission
                    // statistics.
                    this.miBulletinWeek.Visible = true;
                    break;
                case "下属周报批阅":
                    this.miBulletinWeekRv.Visible = true;
                    break;
                case "周报提交情况统计":
                    this.miBulletinSubmitWeek.Visible = true;
                    break;

                    //"目标管理"
                case "我的目标":
                    // Goal group: own goals and subordinates' goals.
                    this.miGoalMine.Visible = true;
                    break;
                case "下属目标":
                    this.miGoalStaff.Visible = true;
                    break;

                    //"考勤管理"
                case "请假申请":
                    // Attendance group: leave, outings, and own and subordinate attendance views.
                    this.miOfficeLeave.Visible = true;
                    break;
                case "请假单审批":
                    this.miOfficeLeaveAudit.Visible = true;
                    break;
                case "本部人员请假统计":
                    this.miOfficeLeaveDeptPsnCount.Visible = true;
                    break;

                case "外出申请":
                    this.miOfficeBusiTripApply.Visible = true;
                    break;
                case "外出申请审批":
                    this.miOfficeBusiTripAudit.Visible = true;
                    break;
                case "本部人员外出统计":
                    this.miOfficeBusiTripDeptPsnCount.Visible = true;
                    break;
                case "我的考勤情况":
                    this.miMyDailyAttendance.Visible = true;
                    break;
                case "下级考勤情况(按人)":
                    this.miDailyAttendanceByPsn.Visible = true;
                    break;
                case "下级考勤情况(按日)":
                    this.miDailyAttendanceByDay.Visible = true;
                    break;

                    //"培训管理"
                case "培训管理":
                    this.miTrainMgr.Visible = true;
                    break;
                case "培训中心":
                    // Unlike the other cases, this key sets the item to hidden.
                    this.miTrainCenter.Visible = false;
                    break;

                    //"活动管理"
                case "活动管理":
                    this.miActivityMgr.Visible = true;
                    break;

                    //"系统管理"
                case "公司组织结构":
                    // The one key kept when the valid-user count is over the limit.
                    this.miCompanyAdmin.Visible = true;
                    break;
                case "人员用户管理":
                    this.miUserAdmin.Visible = true;
                    break;
                case "数据字典":
                    this.miDataDictonary.Visible = true;
                    break;
                case "用户授权":
                    this.miUser.Visible = true;
                    break;
                case "角色授权":
                    this.miRole.Visible = true;
                    break;
                case "登录历史":
                    this.miLoginHistory.Visible = true;
                    break;
                case "操作日志":
                    this.miActionLog.Visible = true;
                    break;
                }
            }

            //如果菜单项没有，则不显示相应菜单
            if (this.mpAnnouncement.Menu.Items.Count == 0)
            {
                // Panels are hidden only when their menu holds no items at all; the check counts
                // items, not visible items, so a panel whose items were all left hidden is still
                // shown.
                this.mpAnnouncement.Hide();
            }
            if (this.mpBulletin.Menu.Items.Count == 0)
            {
                this.mpBulletin.Hide();
            }
            if (this.mpTaskAdmin.Menu.Items.Count == 0)
            {
                this.mpTaskAdmin.Hide();
            }
            if (this.mpDailyAttendance.Menu.Items.Count == 0)
            {
                this.mpDailyAttendance.Hide();
            }
            if (this.mpTrainAdmin.Menu.Items.Count == 0)
            {
                this.mpTrainAdmin.Hide();
            }

            if (this.mpActivity.Menu.Items.Count == 0)
            {
                this.mpActivity.Hide();
            }
            if (this.mpSystemAdmin.Menu.Items.Count == 0)
            {
                this.mpSystemAdmin.Hide();
            }

            // Set only when the user count exceeded 10; the alert is shown after the menu is
            // built.
            if (showTip)
            {

                X.Msg.Alert("警告", "<font color='red'>当前系统的允许用户数已经超过实际购买数据量，您可在" +
                    "公司组织结构页面停用某些用户或将某些人员设置为离职，或者请向系统提供商购买更加高" +
                    "级版本。谢谢！</font>").Show();

            }

        }

        /// <summary>
        /// 打卡签到
        /// </summary>
        protected void btnSign_Click(object sender, DirectEventArgs e)
        {
            // Session guard; the redirect stops the request before any attendance record is
            // written.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.DailyAttendance bllDA = new Ixtalix.BLL.DailyAttendance();
            string strCurUserID = Session["currentUserID"].ToString();
            Ixtalix.Model.DailyAttendance mdlDA = new Ixtalix.Model.DailyAttendance();
            // Throws FormatException if the session user ID is not an integer.
            mdlDA.DA_AttendPerson = int.Parse(strCurUserID);
            mdlDA.DA_SignInTime = DateTime.Now;
            // Sign-in and leave time both start as the moment of sign-in.
            mdlDA.DA_LeaveTime = DateTime.Now;
            // The client address as ASP.NET sees it, stored with the record.
            mdlDA.DA_SignInIP = Page.Request.UserHostAddress;
            bllDA.Add(mdlDA);
            // Success is shown without checking what Add returned.
            Ext.Net.X.Msg.Notify("签到成功", "<font color='green'>恭喜您，签到成功！</font>").Show();
        }

        /// <summary>
        /// 显示我的系统设置
        /// </summary>
        protected void btnMySetup_Click(object sender, DirectEventArgs e)
        {
            // No session guard here; a missing currentUserID throws on ToString.
            string strCurUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.PersonSystemConfigure bll = new Ixtalix.BLL.PersonSystemConfigure();
            // The settings record is looked up by the current user ID.
            Ixtalix.Model.PersonSystemConfigure m = bll.GetModel(int.Parse(strCurUserID));
            if (m != null)
            {
                this.txtEMail.Text = m.PSC_EMail;
                this.txtSmtp.Text = m.PSC_Smtp;
                // Port and SSL fields are only copied when set, so controls keep their current
                // values for null fields.
                if (m.PSC_SmtpPort != null)
                {
                    this.numSmtpPort.Text = m.PSC_SmtpPort.ToString();
                }
                this.txtPop3.Text = m.PSC_Pop3;
                if (m.PSC_Pop3Port != null)
                {
                    this.numPop3Port.Text = m.PSC_Pop3Port.ToString();
                }
                this.txtMailUserName.Text = m.PSC_MailUserName;
                if (!string.IsNullOrEmpty(m.PSC_MailPassword))
                {
                    // The mail password is stored DES-encrypted and decrypted here to fill the
                    // form; btnSaveMySetup encrypts it again on save.
                    this.txtMailPassword.Text = Ixtalix.DBUtility.DESEncrypt.Decrypt(m.PSC_MailPassword);
                }
                if (m.PSC_IsSSL != null)
                {
                    this.checkBoxIsSSL.Checked = System.Convert.ToBoolean(m.PSC_IsSSL);
                }

                this.txtGoogleAccount.Text = m.PSC_GoogleAccount;
                this.txtGooglePassword.Text = m.PSC_GooglePassword;
                // An empty stored theme selects "default" and an empty language selects "1" in the
                // combo boxes.
                if (string.IsNullOrEmpty(m.PSC_SysTheme))
                {
                    this.cbSysTheme.SelectedItem.Value = "default";
                }
                else
                {
                    this.cbSysTheme.SelectedItem.Value = m.PSC_SysTheme;
                }
                if (string.IsNullOrEmpty(m.PSC_Language))
                {
                    this.cbLanguage.SelectedItem.Value = "1";
                }
                else
                {
                    this.cbLanguage.SelectedItem.Value = m.PSC_Language;
                }
            }
            
            // The window opens whether or not a settings record exists; with none, the form keeps
            // whatever the controls hold.
            this.MyInfoSetupWin.Show();
        }

        /// <summary>
        /// 保存我的个人系统设置
        /// </summary>
        protected void btnSaveMySetup_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Session guard; the redirect ends the request before any save.
                Response.Redirect("/View/Login.aspx");
            }

            bool isOk = false;
            string strCurUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.PersonSystemConfigure bll = new Ixtalix.BLL.PersonSystemConfigure();
            Ixtalix.Model.PersonSystemConfigure m = bll.GetModel(int.Parse(strCurUserID));
            // No record yet: a new one keyed by the user ID is built and added; otherwise the
            // loaded record is changed in place and updated.
            if (m == null)
            {
                m = new Ixtalix.Model.PersonSystemConfigure();
                m.PSC_Code = int.Parse(strCurUserID);
                m.PSC_EMail = this.txtEMail.Text;
                m.PSC_Smtp = this.txtSmtp.Text;
                // A blank port leaves the field unset; non-numeric text makes Convert.ToInt32
                // throw FormatException.
                if (this.numSmtpPort.Text.Trim().Length > 0)
                {
                    m.PSC_SmtpPort = System.Convert.ToInt32(this.numSmtpPort.Text);
                }
                m.PSC_Pop3 = this.txtPop3.Text;
                if (this.numPop3Port.Text.Trim().Length > 0)
                {
                    m.PSC_Pop3Port = System.Convert.ToInt32(this.numPop3Port.Text);
                }
                m.PSC_MailUserName = this.txtMailUserName.Text;
                // Encrypted even when the box is empty, so an empty password is stored as its
                // encrypted form.
                m.PSC_MailPassword = Ixtalix.DBUtility.DESEncrypt.Encrypt(this.txtMailPassword.Text);
                // The checkbox is stored as an integer, 1 for checked and 0 for unchecked.
                m.PSC_IsSSL = System.Convert.ToInt32(this.checkBoxIsSSL.Checked);
                m.PSC_GoogleAccount = this.txtGoogleAccount.Text;
                m.PSC_GooglePassword = this.txtGooglePassword.Text;
                m.PSC_SysTheme = this.cbSysTheme.SelectedItem.Value;
                m.PSC_Language = this.cbLanguage.SelectedItem.Value;
                // Add's result is turned into a bool with Convert.ToBoolean, which for a number
                // means any nonzero value counts as success.
                isOk = System.Convert.ToBoolean(bll.Add(m));
            }
            else
            {
                m.PSC_EMail = this.txtEMail.Text;
                m.PSC_Smtp = this.txtSmtp.Text;
                // Same rules as the insert branch: blank ports leave the old value, and
                // non-numeric text throws.
                if (this.numSmtpPort.Text.Trim().Length > 0)
                {
                    m.PSC_SmtpPort = System.Convert.ToInt32(this.numSmtpPort.Text);
                }
                m.PSC_Pop3 = this.txtPop3.Text;
                if (this.numPop3Port.Text.Trim().Length > 0)
                {
                    m.PSC_Pop3Port = System.Convert.ToInt32(this.numPop3Port.Text);
                }
                m.PSC_MailUserName = this.txtMailUserName.Text;
                m.PSC_MailPassword = Ixtalix.DBUtility.DESEncrypt.Encrypt(this.txtMailPassword.Text);
                m.PSC_IsSSL = System.Convert.ToInt32(this.checkBoxIsSSL.Checked);
                m.PSC_GoogleAccount = this.txtGoogleAccount.Text;
                m.PSC_GooglePassword = this.txtGooglePassword.Text;
                m.PSC_SysTheme = this.cbSysTheme.SelectedItem.Value;
                m.PSC_Language = this.cbLanguage.SelectedItem.Value;
                // Update returns its success flag directly.
                isOk = bll.Update(m);
            }
            
            if (isOk)
            {
                // The e-mail is copied to the person record only when non-empty, so clearing it in
                // settings leaves the person's old address.
                if (!string.IsNullOrEmpty(txtEMail.Text))
                {
                    // 将邮箱同步到职员信息表                
                    Ixtalix.BLL.Person bllPerson = new Ixtalix.BLL.Person();
                    // Throws if no person record matches the user ID, since the model is used
                    // without a null check.
                    Ixtalix.Model.Person modelPerson = bllPerson.GetModel(System.Convert.ToInt32(strCurUserID));
                    modelPerson.PS_EMail = txtEMail.Text;
                    bllPerson.Update(modelPerson);
                }
                
                //记录日志

                Ixtalix.BLL.OperateLog bllLog = new Ixtalix.BLL.OperateLog();                
                Ixtalix.Model.OperateLog logModel = new Ixtalix.Model.OperateLog();
                logModel.OL_Date = DateTime.Now;
                // Each successful save writes an operation-log entry with the page title as object
                // name and an empty SQL text.
                logModel.OL_Event = "更新";
                logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logModel.OL_ParentObjectName = "我的系统";                
                logModel.OL_ObjectName = this.Page.Title;
                logModel.OL_SQL = "";                
                bllLog.Add(logModel);
                //日志记录成功
                
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

            // The window closes on success and on failure alike, so on failure the user must
            // reopen it to retry.
            this.MyInfoSetupWin.Hide();
        }

    }
}
