/*
 * Manages the current user's mail inbox: a paged grid of stored mails, fetching new mail from the
 * user's POP3 account into the database, and moving or deleting selected mails. On full loads
 * Page_Load reads the inbox permission string from the session menu list to decide whether the
 * delete button shows, and fills HidSender from the user's personal configuration.
 * BtnRecvMail_Click logs into POP3 with server, port, user name and decrypted password from
 * PersonSystemConfigure. It stores only messages newer than the latest stored send date, together
 * with their To and Cc addresses and attachments written under ~/UploadFile/MailDir. Stored mails
 * carry the current user in MI_Sender, and both delete handlers check that before acting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using System.Data;
using Ixtalix.BLL;
using System.IO;
using LumiSoft.Net.POP3.Client;
using LumiSoft.Net.Mail;

namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailInbox : ParentPage
    {
        #region 页面加载事件
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Missing session values redirect to login; the permission and sender setup runs only
            // on full (non-Ajax) loads of a logged-in user.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            else
            {
                if (!X.IsAjaxRequest)
                {
                    // MenuList maps menu names to permission strings; indexing the dictionary with
                    // "收件箱" throws if that key is absent.
                    Dictionary<string, string> htMenu = (Dictionary<string, string>)Session["MenuList"];
                    if (htMenu != null)
                    {
                        string menu_Power = htMenu["收件箱"];
                        if (!string.IsNullOrEmpty(menu_Power))
                        {
                            int i;
                            // Net effect of the loop: BtnDel is hidden exactly when character 3 of
                            // the permission string is '0'. Positions are read directly, so the
                            // string needs at least four characters, and seven when positions 0–2
                            // and 4–5 are all non-'0'.
                            for (i = 0; i < menu_Power.Length; i++)
                            {
                                if (menu_Power[3] == '0')     //删除
                                {
                                    BtnDel.Visible = false;
                                }
                                // The nested checks only reach break when positions 0, 1, 2, 4, 5
                                // and 6 are all non-'0'; otherwise the loop repeats the same test
                                // once per character.
                                if (menu_Power[0] != '0')
                                {
                                    if (menu_Power[1] != '0')
                                    {
                                        if (menu_Power[2] != '0')
                                        {
                                            /// 删除
                                            if (menu_Power[3] == '0')
                                            {
                                                BtnDel.Visible = false;
                                            }
                                            else
                                            {
                                                if (menu_Power[4] != '0')
                                                {
                                                    if (menu_Power[5] != '0')
                                                    {
                                                        if (menu_Power[6] != '0')
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            ///设置发送人
                            string currUserID = Session["currentUserID"].ToString();
                            // HidSender gets the user's configured e-mail address, and only when a
                            // permission entry for the inbox exists.
                            PersonSystemConfigure bllConfig = new PersonSystemConfigure();
                            Ixtalix.Model.PersonSystemConfigure modelConfig = bllConfig.GetModel(int.Parse(currUserID));
                            if (modelConfig != null)
                            {
                                HidSender.Text = modelConfig.PSC_EMail;
                            }
                        }
                    }
                }
            }


        }
        #endregion

        #region 数据绑定及刷新事件
        /// <summary>
        /// 绑定收件箱数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void mailinbox_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            MailInbox bll = new MailInbox();
            // The grid filter parameter is turned into a SQL where clause; a null or empty result
            // becomes "" for no filtering.
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_mailinbox_Filter.ParamPrefix]);
            
            if (string.IsNullOrEmpty(strWhere))
                strWhere = "";

            // The total is found by fetching every matching row (0 to int.MaxValue) and counting
            // them, separately from the page fetch.
            e.Total = bll.GetListDetailByPage(strWhere, "", 0, int.MaxValue, Session["currentUserID"].ToString()).Tables[0].Rows.Count;
            // Bounds are passed as start and end positions, not start and count: with Start 20 and
            // Limit 10 the call receives 20 and 30.
            DataSet ds = bll.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());
            mailinbox_MainStore.DataSource = ds.Tables[0];
            mailinbox_MainStore.DataBind();

        }
        #endregion

        #region  收件箱管理模块

        #region 删除邮件

        #region 删除邮件（移入垃圾箱）
        /// <summary>
        /// 删除邮件（移入垃圾箱）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            OperateLog OL_bll = new OperateLog();
            MailInbox bll = new MailInbox();
            MailTrash mt_Bll = new MailTrash();
            MailAttachment bllFile = new MailAttachment();

            Ixtalix.Model.MailInbox model = null;
            Ixtalix.Model.MailTrash mt_Model = null;



            // Works on the rows currently selected in the grid; each RecordID is the mail's
            // MI_Code.
            RowSelectionModel sm = ((tb_mailinbox_Grid.SelectionModel.Primary) as RowSelectionModel);
            int delID = 0,instID = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                delID = int.Parse(row.RecordID);
                mt_Model=new Ixtalix.Model.MailTrash();
                model = bll.GetModel(delID);
                // Mails that no longer exist or whose MI_Sender is another user are skipped, so
                // only the current user's stored mail is moved.
                if (model == null || model.MI_Sender != int.Parse(Session["currentUserID"].ToString())) continue;

                // Title, sender, send date, address and content are copied into a new trash record
                // before the inbox row goes away.
                mt_Model.MT_Title=model.MI_Title;
                mt_Model.MT_Sender=model.MI_Sender;
                mt_Model.MT_SendDate=model.MI_SendDate;
                mt_Model.MT_SendAddr=model.MI_SendAddr;
                mt_Model.MT_Content=model.MI_Content;


                instID = mt_Bll.Add(mt_Model);
                // Attachment rows are re-pointed from the inbox id to the new trash id, so they
                // follow the mail into the trash.
                bllFile.UpdateByMailID(delID, instID);

                // A notice is shown for each selected row, and the operation log is written only
                // when the inbox delete succeeds.
                if (bll.Delete(delID))
                {
                    #region 操作员操作记录
                    Ixtalix.Model.OperateLog OL_model = new Ixtalix.Model.OperateLog();
                    OL_model.OL_Date = DateTime.Now;
                    OL_model.OL_Event = "删除";
                    OL_model.OL_User = int.Parse((Session["currentUserID"].ToString()));
                    OL_model.OL_ParentObjectName = "消息中心";  //操作父对象名称
                    OL_model.OL_ObjectName = this.Page.Title;   //操作对象名称
                    OL_model.OL_SQL = "";     //操作SQL
                    OL_bll.Add(OL_model);
                    #endregion
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            // The grid is reloaded once after all selected rows are processed.
            tb_mailinbox_Grid.Reload();
        }
        #endregion

        #region 删除邮件记录
        protected void BtnDelFile_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            OperateLog OL_bll = new OperateLog();
            MailInbox bll = new MailInbox();

            RowSelectionModel sm = ((tb_mailinbox_Grid.SelectionModel.Primary) as RowSelectionModel);
            int delID = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                delID = int.Parse(row.RecordID);
                // Ownership is checked by counting rows where MI_Code and MI_Sender match; a count
                // of 0 skips the row.
                if (bll.GetRecordCount("MI_Code=" + delID + " and MI_Sender=" + int.Parse(Session["currentUserID"].ToString())) == 0) continue;

                // Unlike BtnDel_Click, this deletes the inbox row directly, with no trash copy and
                // no change to attachment rows.
                if (bll.Delete(delID))
                {
                    #region 操作员操作记录
                    Ixtalix.Model.OperateLog OL_model = new Ixtalix.Model.OperateLog();
                    OL_model.OL_Date = DateTime.Now;
                    OL_model.OL_Event = "删除";
                    OL_model.OL_User = int.Parse((Session["currentUserID"].ToString()));
                    OL_model.OL_ParentObjectName = "消息中心";  //操作父对象名称
                    OL_model.OL_ObjectName = this.Page.Title;   //操作对象名称
                    OL_model.OL_SQL = "";     //操作SQL
                    OL_bll.Add(OL_model);
                    #endregion
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            tb_mailinbox_Grid.Reload();
        }
        #endregion
        #endregion

        #endregion

        #region 收邮件保存到数据库中

        protected void BtnRecvMail_Click(object sender,DirectEventArgs e)
        {
             if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
             {
                 Response.Redirect("/View/Login.aspx");
             }
            
             int instID = 0;
             MailInbox mBll = new MailInbox();
             MailRecvAddr recvBll = new MailRecvAddr();
             MailCopyAddr copyBll = new MailCopyAddr();
             Ixtalix.Model.MailInbox mModel = null;
             Ixtalix.Model.MailRecvAddr recvModel = null;
             Ixtalix.Model.MailCopyAddr copyMode = null;

             string currUserID = Session["currentUserID"].ToString();
             PersonSystemConfigure bllConfig = new PersonSystemConfigure();
             // The POP3 host, port, user name and encrypted password all come from this
             // configuration row; if it is null, the Connect call below throws.
             Ixtalix.Model.PersonSystemConfigure modelConfig = bllConfig.GetModel(int.Parse(currUserID));



             using (POP3_Client pop3Client = new POP3_Client())
             {
                 // Connects on the configured host and port with the SSL flag set to false.
                 pop3Client.Connect(modelConfig.PSC_Pop3, (int)modelConfig.PSC_Pop3Port, false);

                 // The mail password is stored DES-encrypted and is decrypted with
                 // DESEncrypt.Decrypt only for this login.
                 POP3_Client.LoginAsyncOP loginOP = new POP3_Client.LoginAsyncOP(modelConfig.PSC_MailUserName, Ixtalix.DBUtility.DESEncrypt.Decrypt(modelConfig.PSC_MailPassword));
                 // When LoginAsync returns false an alert is shown and no messages are read.
                 bool r=pop3Client.LoginAsync(loginOP);
                 if (!r)
                 {
                     ExtNet.Msg.Alert("警告", "<font color='red'>登录邮箱失败！</font>").Show();
                     return;
                 }

                 ///获取邮件列表
                 POP3_ClientMessageCollection messages = pop3Client.Messages;
                 // GetMaxSendDate returns the latest stored send date for this user as a string;
                 // DateTime.Parse throws if it is not a parseable date.
                 string sDate = mBll.GetMaxSendDate(currUserID);
                 DateTime maxDate = DateTime.Parse(sDate);
                 ///遍历邮件列表
                 foreach (POP3_ClientMessage message in messages)
                 {
                     message.MessageToByte();

                     //解析邮件头信息
                     Mail_Message mime = Mail_Message.ParseFromByte(message.MessageToByte());
                     //邮件发送时间
                     if (maxDate.CompareTo(mime.Date) < 0)
                     {
                     ///保存邮件数据到数据库
                     mModel=new Ixtalix.Model.MailInbox();
                     // Each message newer than maxDate becomes one inbox row. For example, with a
                     // stored maximum of 10:00, a message dated 09:59 is skipped and one dated
                     // 10:01 is saved.
                     mModel.MI_SendAddr=((object)(mime.From)).ToString();
                     // MI_Sender is set to the current user, which is the owner value both delete
                     // handlers check.
                     mModel.MI_IsSend = 1;
                     mModel.MI_Sender = int.Parse(currUserID);
                     mModel.MI_SendDate=mime.Date;
                     mModel.MI_Title=mime.Subject;
                     mModel.MI_Content=mime.BodyHtmlText;

                     // The id returned by Add links the recipient, copy and attachment rows
                     // written below to this mail.
                     instID = mBll.Add(mModel);

                     Mail_t_AddressList mailTo = mime.To;
                     // One MailRecvAddr row is written per To address, using the address object's
                     // string form.
                     foreach (LumiSoft.Net.Mail.Mail_t_Address address in mailTo)
                     {
                         recvModel = new Ixtalix.Model.MailRecvAddr();
                         recvModel.MR_MainID = instID;
                         recvModel.MR_RecvAddr = ((object)(address)).ToString();
                         recvModel.MR_Type = 1;

                         recvBll.Add(recvModel);
                     }

                     //抄送人地址
                     Mail_t_AddressList mailCopy = mime.Cc;
                     // Cc addresses are stored the same way as MailCopyAddr rows.
                     foreach (LumiSoft.Net.Mail.Mail_t_Address address in mailCopy)
                     {
                         copyMode = new Ixtalix.Model.MailCopyAddr();
                         copyMode.MC_MainID = instID;
                         copyMode.MC_CopyAddr = ((object)(address)).ToString();
                         copyMode.MC_Type = 1;

                         copyBll.Add(copyMode);

                     }

                     
                     // Attachments are written to disk and recorded only when the parsed message
                     // has at least one.
                     bool Buffer = ((mime.Attachments.GetLength(0) == 0) ? false : true);
                     // 将附件数据保存到文件夹
                     if (Buffer)
                     {
                         // 保存附件信息到附件表
                         Random randNum = new Random();
                         MailAttachment mailFile = new MailAttachment();
                         Ixtalix.Model.MailAttachment mailFileMode = null;
                         foreach (LumiSoft.Net.MIME.MIME_Entity entity in mime.Attachments)
                         {
                             // Name and size come from the Content-Disposition parameters and the
                             // type from Content-Type, so the stored size is whatever the header
                             // declares.
                             string strFileName = entity.ContentDisposition.Param_FileName;
                             string strFileType = entity.ContentType.Type;
                             Int64 lContent = entity.ContentDisposition.Param_Size;
                             string strFileSize = lContent.ToString();

                             // The stored name is the part before the first dot, plus an 8-digit
                             // yyyyMMdd date, plus Random.Next(1, 1000), plus "." and the part
                             // after the first dot. "report.pdf" thus becomes "report", the date
                             // and e.g. 42, then ".pdf"; a name with no dot ends in a bare ".".
                             string[] nameParts = Path.GetFileName(strFileName).Split(new char[]{'.'});
                             string strTime = nameParts[0] + DateTime.Now.ToString("yyyyMMdd")
                                 + randNum.Next(1, 1000) + "." + (nameParts.Length > 1 ? nameParts[1] : "");
                             FileInfo FileInf = new FileInfo(strTime);

                             // CreateDirectory does nothing when MailDir already exists, so
                             // calling it per attachment is harmless.
                             Directory.CreateDirectory(Server.MapPath("~/UploadFile/MailDir/"));
                             // The attachment body is cast to a single-part body and its decoded
                             // bytes are written to MailDir under the generated name.
                             File.WriteAllBytes(Server.MapPath("~/UploadFile/MailDir/") + strTime, ((LumiSoft.Net.MIME.MIME_b_SinglepartBase)entity.Body).Data);

                             mailFileMode=new Ixtalix.Model.MailAttachment();
                             mailFileMode.MA_MainID = instID;
                             mailFileMode.MA_Type = 1;

                             mailFileMode.MA_Name = strFileName;
                             // MA_Path stores the web-relative path, and MA_Name keeps the
                             // sender's original file name for display.
                             mailFileMode.MA_Path = "/UploadFile/MailDir/" + strTime;
                             mailFileMode.MA_Size = strFileSize;
                             mailFileMode.MA_FileType = strFileType;

                             mailFile.Add(mailFileMode);
                         }
                     }
                 }
               }

             }
        #endregion
        }

        #region 处理双击查看事件
        /// <summary>
        /// 双击行，显示收发件箱邮件内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            PanelMain.Title = "";
            // Shows the double-clicked mail by loading MsgMailContent.aspx in an iframe, passing
            // the row id from the client's "id" extra parameter and ty=1.
            PanelMain.Html = "<iframe id='editorframe' width='100%' height='100%' frameborder='0' scrolling='yes' src='MsgMailContent.aspx?id=" + e.ExtraParams["id"].ToString() + "&ty=1' />";

            return;
        }
        #endregion
        
    }
}
