/*
 * Composes mail and sends it through the current user's own SMTP settings, then records it in the
 * outbox along with its recipient, copy and attachment rows. On first load, Page_Load fills the
 * sender from the user's configuration. When the id query value names a mail this user sent, it
 * also prefills the recipient and a quoted copy of the original, plus the subject for replies or
 * forwards; forwards also list the original attachments. BtnSend_Click builds a MailMessage from
 * the form, saves uploads into a new per-mail folder, sends, then writes outbox, log, address and
 * attachment rows keyed by the new outbox id. Two direct methods fill the contact picker store by
 * name search.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;
using Ext.Net;
using Ixtalix.Web.Utility;


namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailNew : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The same three session keys are required here as on every entry point of the page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!ExtNet.IsAjaxRequest)
            {
                string userID = Session["currentUserID"].ToString();
                Ixtalix.BLL.PersonSystemConfigure bllsystem = new Ixtalix.BLL.PersonSystemConfigure();
                Ixtalix.Model.PersonSystemConfigure modelsystem = bllsystem.GetModel(int.Parse(userID));
                // With no configuration row, the sender box stays empty.
                if (modelsystem != null)
                {
                    txtSender.Text = modelsystem.PSC_EMail;
                }

                string mailid = Request.QueryString["id"];
                // Prefill happens only when the id is numeric and a MailInbox row with that code
                // has this user as its sender. Convert.ToInt32 throws on a non-numeric id.
                if (!string.IsNullOrEmpty(mailid) && new Ixtalix.BLL.MailInbox().GetRecordCount("MI_Code=" + System.Convert.ToInt32(mailid) + " and MI_Sender=" + int.Parse(userID)) > 0)
                {
                    string type = Request.QueryString["ty"];
                    Ixtalix.BLL.MailInbox bll = new Ixtalix.BLL.MailInbox();
                    Ixtalix.Model.MailInbox model = bll.GetModel(System.Convert.ToInt32(mailid));

                    Ixtalix.BLL.MailRecvAddr bllRecv = new Ixtalix.BLL.MailRecvAddr();
                    string recver = bllRecv.GetAddressString(mailid);
                    Ixtalix.BLL.MailCopyAddr bllCopy = new Ixtalix.BLL.MailCopyAddr();
                    string copyer = bllCopy.GetAddressString(mailid);
                    // The quoted block opens with a divider, followed by the sender, date,
                    // recipients, copies, subject and the original HTML body. It is stored in the
                    // strContent field rather than in a text box.
                    string pageContent = "<br/><br/><hr width=100 height=1>";
                    pageContent += "发件人:" + model.MI_SendAddr;
                    pageContent += "<br/>";
                    pageContent += "发送时间:" + model.MI_SendDate;
                    pageContent += "<br/>";
                    pageContent += "收件人:" + recver;
                    pageContent += "<br/>";
                    pageContent += "抄送人:" + copyer;
                    pageContent += "<br/>";
                    pageContent += "主题:" + model.MI_Title;
                    pageContent += "<br/>";
                    pageContent += model.MI_Content;
                    strContent = pageContent;
                    // For both replies and forwards, the recipient box is set to the original
                    // sender's address.
                    txtRecv.Text = model.MI_SendAddr;


                    // A ty value of "1" marks a reply and "2" a forward. Any other value keeps the
                    // quoted text and recipient but leaves the subject empty and the attachment
                    // panel untouched.
                    if (type == "1")
                    {
                        txtTitle.Text = "答复：" + model.MI_Title;
                        this.Page.Title = "答复：" + model.MI_Title;
                    }
                    else if (type == "2")
                    {
                        txtTitle.Text = "转发：" + model.MI_Title;
                        this.Page.Title = "转发：" + model.MI_Title;
                        string attach = "<b>附件：</b>";
                        Ixtalix.BLL.MailAttachment bllAttach = new Ixtalix.BLL.MailAttachment();
                        DataSet ds = new DataSet();
                        // Each attachment row becomes a link to MA_Path inside a span whose id is
                        // "s" followed by the attachment code.
                        ds = bllAttach.GetListByMailID(mailid, 1);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            attach += "<span runat='server' id='s";
                            attach += dr["MA_Code"].ToString();
                            attach += "'>";

                            attach += "<a href='" + dr["MA_Path"].ToString();
                            attach += "' target=_blank>" + dr["MA_Name"].ToString() + "</a></span>&nbsp&nbsp&nbsp";
                        }
                        // The panel is shown only when at least one attachment exists.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.PanelMain.Html = attach;
                        }
                        else
                        {
                            this.PanelMain.Hide();
                        }
                    }


                }
                else
                {
                    // Reached when there is no id, or the mail does not belong to this user; no
                    // prefill is done.
                    this.PanelMain.Hide();
                }

            }
        }
        //发送邮件
        protected void BtnSend_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // A recipient is required before anything else is checked.
            string strTo = this.txtRecv.Text.Trim();
            if (string.IsNullOrEmpty(strTo))
            {
                ExtNet.Msg.Alert("提示！", "<font color='red'>请首先设置收件人！</font>").Show();
                return;
            }
            string userID = Session["currentUserID"].ToString();
            //判断是否有安全电子设置
            Ixtalix.BLL.PersonSystemConfigure bllsystem = new Ixtalix.BLL.PersonSystemConfigure();
            Ixtalix.Model.PersonSystemConfigure modelsystem = bllsystem.GetModel(int.Parse(userID));
            // Sending needs the user's SMTP configuration; without it the user is told to fill it
            // in and nothing is sent.
            if (modelsystem == null)
            {
                ExtNet.Msg.Alert("警告", "<font color='red'>请首先到系统右边菜单处 [我的系统] 中 [我的信息] 页面设置您的邮箱信息！</font>").Show();
                return;
            }
            string strSubject = this.txtTitle.Text;
            string strContent = "";
            #region 通过JSon方式获得FCK中传输信息
            // The editor's HTML arrives JSON-encoded in the myGetEditor extra parameter and is
            // decoded here. An empty parameter leaves the body empty. This local strContent hides
            // the field of the same name.
            if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor"].ToString()))
            {
                strContent = Ext.Net.JSON.Deserialize(e.ExtraParams["myGetEditor"].ToString()).ToString();
            }
            #endregion

            #region 开始发送邮件
            string strSendName = Session["usertruename"].ToString();
            string strSendFrm = this.txtSender.Text;
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(strSendFrm, strSendName);
            msg.To.Clear();
            msg.CC.Clear();
            msg.Bcc.Clear();
            msg.Attachments.Clear();
            msg.AlternateViews.Clear();
            if (!string.IsNullOrEmpty(this.txtRecv.Text))
            {
                string[] ToArray = txtRecv.Text.Split(';');
                foreach (string str in ToArray)
                {
                    if (str.Trim().Length > 0) msg.To.Add(new MailAddress(str.Trim()));
                }
            }

            if (!string.IsNullOrEmpty(this.txtCopyer.Text))
            {
                string[] CCArray = txtCopyer.Text.Split(';');
                foreach (string str in CCArray)
                {
                    if (str.Trim().Length > 0) msg.CC.Add(new MailAddress(str.Trim()));
                }
            }

            #region 生成专属文件夹 并上传附件
            // Both arrays run parallel to Request.Files by index. Entries stay null for skipped
            // uploads, and the attach and save loops below rely on those nulls to skip them.
            string[] filePath = new string[Request.Files.Count];
            string[] filePathSave = new string[Request.Files.Count];
            Random ran = new Random();
            // The folder name is the local time to the second (fourteen digits) followed by a
            // random number from 100 to 998.
            string fileFolderName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + ran.Next(100, 999);
            //本地路径
            string filefolderpath = Server.MapPath("~/UploadFile/MailDir");
            string filefolderSave = "/UploadFile/MailDir";
            ///文件夹不存在创建
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(filefolderpath)))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filefolderpath));
            }
            ///父文件夹不存在创建
            DirectoryInfo parentFolder = new DirectoryInfo(filefolderpath);
            if (!parentFolder.Exists)
            {
                parentFolder.Create();
            }

            ///本地追加文件夹
            filefolderpath = filefolderpath + "\\" + fileFolderName;
            filefolderSave = filefolderSave + "/" + fileFolderName;

            ///子文件夹创建目录不存在创建
            DirectoryInfo DirFolder = new DirectoryInfo(filefolderpath);
            string filepath = "";
            string tempFilePath = "";
            for (int i = 0; i < Request.Files.Count; i++)
            {
                // Skips empty file inputs and any name for which UtilityUpload.IsServerFile
                // returns true.
                if (!string.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                {

                    // The per-mail folder is created only once a file is actually saved, so a mail
                    // without uploads leaves no empty folder behind.
                    if (!DirFolder.Exists)
                    {
                        DirFolder.Create();
                    }
                    //本地绝对路径
                    filepath = filefolderpath + "\\" + System.IO.Path.GetFileName(Request.Files[i].FileName);
                    Request.Files[i].SaveAs(filepath);

                    tempFilePath = filefolderSave + "/" + System.IO.Path.GetFileName(Request.Files[i].FileName);

                    filePath[i] = filepath;
                    filePathSave[i] = tempFilePath;
                } 
            }
            #endregion

            msg.Subject = strSubject;
            msg.SubjectEncoding = System.Text.Encoding.UTF8;
            msg.IsBodyHtml = true;
            msg.Body = strContent;
            msg.BodyEncoding = System.Text.Encoding.UTF8;
            msg.Priority = MailPriority.Normal;

            // The port comes from the configuration, falling back to 25 when it is null.
            int port = modelsystem.PSC_SmtpPort ?? 25;
            SmtpClient client = new System.Net.Mail.SmtpClient(modelsystem.PSC_Smtp, port);
            client.Host = modelsystem.PSC_Smtp;
            client.UseDefaultCredentials = false;
            // The stored mail password is decrypted with DESEncrypt before it is used as the
            // credential.
            client.Credentials = new
                System.Net.NetworkCredential(modelsystem.PSC_MailUserName, Ixtalix.DBUtility.DESEncrypt.Decrypt(modelsystem.PSC_MailPassword));
            client.EnableSsl = false;
            client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            client.Timeout = 0;

            // Attachments are opened from the saved disk paths; null entries for skipped uploads
            // are ignored.
            foreach (string path in filePath)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    System.Net.Mail.Attachment attach = new System.Net.Mail.Attachment(path);
                    attach.Name = Path.GetFileName(path);
                    // The attachment name header is encoded as GB2312, and the content is sent as
                    // Base64 with an attachment disposition.
                    attach.NameEncoding = System.Text.Encoding.GetEncoding("GB2312");
                    attach.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
                    attach.ContentDisposition.Inline = false;
                    attach.ContentDisposition.DispositionType = "attachment";
                    string id = attach.ContentId;

                    msg.Attachments.Add(attach);
                }
            }
            try
            {
                client.Send(msg);
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，邮件已经成功发送到！</font>").Show();
            }
            catch (System.Net.Mail.SmtpFailedRecipientsException ex)
            {
                // When recipients fail, each failure with a busy or unavailable status triggers a
                // five-second wait and a resend of the whole message to every recipient. An
                // exception from that resend is not caught by the catch below. If this branch
                // completes, no notice is shown and saving continues.
                for (int i = 0; i < ex.InnerExceptions.Length; i++)
                {
                    System.Net.Mail.SmtpStatusCode status = ex.InnerExceptions[i].StatusCode;
                    if (status == System.Net.Mail.SmtpStatusCode.MailboxBusy ||
                        status == System.Net.Mail.SmtpStatusCode.MailboxUnavailable)
                    {
                        System.Threading.Thread.Sleep(5000);
                        client.Send(msg);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any other failure shows its message and returns before anything is stored; the
                // finally block still runs.
                ExtNet.Msg.Notify("邮件发送失败", ex.Message).Show();
                return;
            }
            finally
            {
                // Disposing the attachments releases the saved files; the files themselves stay on
                // disk.
                for (int i = 0; i < msg.Attachments.Count; i++)
                {
                    msg.Attachments[i].Dispose();
                }
            }
            #endregion

            #region 保存到OUTBOX本地
            Ixtalix.BLL.MailOutbox bll = new Ixtalix.BLL.MailOutbox();
            Ixtalix.Model.MailOutbox model = new Ixtalix.Model.MailOutbox();
            model.MO_Title = this.txtTitle.Text;
            model.MO_Sender = System.Convert.ToInt32(Session["currentUserID"].ToString());

            model.MO_SendDate = System.DateTime.Now;
            model.MO_SendAddr = this.txtSender.Text;
            model.MO_Content = strContent;

            bool equalsFlag = false;
            string strLog = "";

            // Add returns the new outbox id. Any nonzero value counts as success, and that id
            // links every row written below.
            int result = bll.Add(model);
            equalsFlag = System.Convert.ToBoolean(result);
            strLog = "新增";

            #region 记录LOG
            if (equalsFlag)
            {
                //日志
                Ixtalix.BLL.OperateLog bllLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog modelLog = new Ixtalix.Model.OperateLog();
                modelLog.OL_Date = System.DateTime.Now;
                modelLog.OL_Event = strLog;
                modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                modelLog.OL_ParentObjectName = "消息中心";
                modelLog.OL_ObjectName = "新建邮件";
                modelLog.OL_SQL = "";
                bllLog.Add(modelLog);
            #endregion

                #region 收件人
                Ixtalix.BLL.MailRecvAddr bllMailRecvAddr = new Ixtalix.BLL.MailRecvAddr();
                Ixtalix.Model.MailRecvAddr modelMailRecvAddr = null;
                string[] arrResult = this.txtRecv.Text.Split(';');
                foreach (string str in arrResult)
                {
                    modelMailRecvAddr = new Ixtalix.Model.MailRecvAddr();
                    modelMailRecvAddr.MR_MainID = result;
                    modelMailRecvAddr.MR_RecvAddr = str;
                    modelMailRecvAddr.MR_Type = 2;//已经发送
                    bllMailRecvAddr.Add(modelMailRecvAddr);
                }
                #endregion

                #region 抄送人
                Ixtalix.BLL.MailCopyAddr bllMailCopyAddr = new Ixtalix.BLL.MailCopyAddr();
                Ixtalix.Model.MailCopyAddr modelMailCopyAddr = null;
                // Splitting an empty copy box still yields one empty piece, so one copy row with
                // an empty address is written even when there are no copies.
                string[] arrResultCopy = this.txtCopyer.Text.Split(';');
                foreach (string str in arrResultCopy)
                {
                    modelMailCopyAddr = new Ixtalix.Model.MailCopyAddr();
                    modelMailCopyAddr.MC_MainID = result;
                    modelMailCopyAddr.MC_CopyAddr = str;
                    modelMailCopyAddr.MC_Type = 2;//已经发送
                    bllMailCopyAddr.Add(modelMailCopyAddr);
                }
                #endregion

                #region 附件
                Ixtalix.BLL.MailAttachment bllMailAttach = new Ixtalix.BLL.MailAttachment();
                Ixtalix.Model.MailAttachment modelMailAttach = null;
                // Attachment rows are written only for uploads saved earlier (non-null
                // filePathSave), with type 2, the web path, the size in bytes and the content
                // type.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    if (!string.IsNullOrEmpty(Request.Files[i].FileName) && filePathSave[i] != null)
                    {
                        modelMailAttach = new Ixtalix.Model.MailAttachment();
                        modelMailAttach.MA_MainID = result;
                        modelMailAttach.MA_Type = 2;
                        modelMailAttach.MA_Name = System.IO.Path.GetFileName(Request.Files[i].FileName);
                        modelMailAttach.MA_Path = filePathSave[i];
                        modelMailAttach.MA_Size = Request.Files[i].ContentLength.ToString();
                        modelMailAttach.MA_FileType = Request.Files[i].ContentType;
                        bllMailAttach.Add(modelMailAttach);
                    }


                }
                #endregion
            }

            // On success, this notice follows the earlier send notice; a zero id from Add shows
            // the failure notice instead.
            if (equalsFlag)
            {
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();

            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }


            #endregion
        }

        #region 查询添加到联系人
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            DataSet ds;
            Ixtalix.BLL.Person personBLL = new Ixtalix.BLL.Person();
            // Single quotes are doubled inside the LIKE pattern, so an input of a'b becomes
            // PS_Name like '%a''b%'. Empty input passes an empty condition instead of a pattern.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            ds = personBLL.GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
        }

        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            // A null input is treated as empty, which gives the pattern '%%'.
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
            DataSet ds;
            Ixtalix.BLL.Person personBLL = new Ixtalix.BLL.Person();
            ds = personBLL.GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
        }

        #endregion
        public string strHid = "";
        /// <summary>
        /// Holds the quoted original built in Page_Load. BtnSend_Click uses its own local of the
        /// same name and never reads this field.
        /// </summary>
        public string strContent = "";
    }
}
