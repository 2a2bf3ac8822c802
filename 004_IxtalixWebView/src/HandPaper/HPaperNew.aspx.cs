/*
 * Composes and stores a hand-written note from an Ext.NET page, optionally pre-filled as a reply
 * to or forward of an earlier note. Page_Load runs only on the first, non-Ajax request: it reads
 * the menu rights held in session and, when a note id is given, quotes that note into the editor.
 * Both toolbar actions go through SavePaper, which writes the main note row, then one receiver
 * row, then any uploaded files and their attachment rows, and finally an operation log entry. Two
 * DirectMethods fill the person picker store from a name filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ext.Net;

namespace Ixtalix.Web.View.HandPaper
{
    /// <summary>
    /// Every action here reads the login, the display name and the menu rights from Session, so
    /// each request depends on state set at sign-in.
    /// </summary>
    public class HPaperNew : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden HidType;
        protected Ext.Net.Hidden HidRecvs;
        protected Ext.Net.Hidden HidCopys;
        protected Ext.Net.Store PopupPersonStore;
        protected Ext.Net.FormPanel myForm;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnSend2;
        protected Ext.Net.Button BtnSave2;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.CompositeField CompositeField1;
        protected Ext.Net.Panel Panel16;
        protected Ext.Net.TextField txtRecv;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.Button btnRecver;
        protected Ext.Net.Panel Panel10;
        protected Ext.Net.CompositeField CompositeField2;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.TextField txtCopyer;
        protected Ext.Net.Panel Panel12;
        protected Ext.Net.Button btnCopyer;
        protected Ext.Net.Panel Panel8;
        protected Ext.Net.TextField txtTitle;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.Container ContainerPanel;
        protected CKEditor.NET.CKEditorControl txtEditor;
        protected System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.Button BtnSave;
        protected Ext.Net.Button Button1;
        protected Ext.Net.Button btnReturn;
        protected Ext.Net.Window SelectWin;
        protected Ext.Net.FormPanel SelectWinForm;
        protected Ext.Net.TableLayout TableLayout5;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField txtQueryName;
        protected Ext.Net.Button Button7;
        protected Ext.Net.Button Button8;
        protected Ext.Net.Panel Panel7;
        protected Ext.Net.GridPanel GridSelectWin;
        protected Ext.Net.Button Button5;
        protected Ext.Net.Button Button6;

        public string strHid = "";
        public string strContent = "";

        /// <summary>
        /// Both the session check and the prefill happen here, but the prefill is skipped on Ajax
        /// postbacks so that the editor fields keep what the user has typed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A request that lacks any of the three session keys is sent to the login page before
            // anything else runs.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> menuItems = (Dictionary<string, string>)Session["MenuList"];

                #region 权限判断

                // The prefill only happens when the menu list is in session and its entry for this
                // page has a non-empty rights string.
                if (menuItems != null)
                {
                    //菜单列表里的键包含菜单名称，和是否有权限二进制7位
                    string strAssignValue = menuItems["新建纸条"];

                    if (!string.IsNullOrEmpty(strAssignValue))
                    {
                        // The rights string must hold at least seven characters, because indexing
                        // position 6 throws on a shorter value.
                        char addFlag = strAssignValue[0];//是否允许添加新记录
                        char delFlag = strAssignValue[1];//是否允许删除记录
                        char updFlag = strAssignValue[2];//是否允许修改记录
                        char assFlag = strAssignValue[3];//是否允许分配记录
                        char toExcelFlag = strAssignValue[4];//是否允许导出excel
                        char reserverFlag = strAssignValue[5];//保留项
                        char allFlag = strAssignValue[6];//所有权限
                        string _Session = Session["currentUserID"].ToString();

                        // The return button is shown whenever an id is present, even if no note is
                        // later found for it.
                        string strID = Request.QueryString["id"]; //纸条ID
                        if (!string.IsNullOrEmpty(strID))
                        {
                            this.btnReturn.Visible = true;
                            Ixtalix.BLL.HandPaperMain bll = new Ixtalix.BLL.HandPaperMain();
                            Ixtalix.Model.HandPaperMain model = null;
                            int nMainID;
                            // A non-numeric id leaves model null, so the page opens empty instead
                            // of throwing.
                            if (int.TryParse(strID, out nMainID))
                            {
                                model = bll.GetModel(nMainID);
                            }
                            string strUserName = Session["usertruename"] == null ? "" : Session["usertruename"].ToString();
                            // The note is kept only if the current user id is its sender, or if
                            // the user's display name appears in its receiver or copy list;
                            // otherwise the page behaves as if the note did not exist.
                            if (model != null && model.Sender != _Session && !IsPaperRecipient(model.Receivers, strUserName) && !IsPaperRecipient(model.CsReceivers, strUserName))
                            {
                                model = null;
                            }

                            // The ty value picks the mode: "1" is a reply and "2" is a forward.
                            // Any other non-empty value still quotes the note but sets neither the
                            // title nor the recipient.
                            string strType = Request.QueryString["ty"];
                            if (model != null && !string.IsNullOrEmpty(strType))
                            {
                                string strTemp = "";

                                // The quoted block is HTML, with two breaks and a rule above a
                                // header of subject, sender, receivers, copies and date, then a
                                // closing rule and the original content.
                                strTemp = "<br/><br/><hr/>";
                                strTemp += "主　题：" + model.Subject;
                                strTemp += "<br/>发件人：" + model.SenderName;
                                strTemp += "<br/>收件人：" + model.Receivers;
                                strTemp += "<br/>抄送人：" + model.CsReceivers;
                                strTemp += "<br/>日　期：" + model.Edittime.ToString();
                                strTemp += "<hr/>";

                                strTemp += model.Content;

                                this.txtEditor.Text = strTemp;

                                if (strType == "1")
                                {
                                    this.txtTitle.Text = "答复：" + model.Subject;
                                    // The trailing semicolon matches the separator that
                                    // IsPaperRecipient splits on.
                                    this.txtRecv.Text = model.SenderName + ";";
                                }
                                else if (strType == "2")
                                {
                                    this.txtTitle.Text = "转发：" + model.Subject;
                                }
                            }
                        }
                    }
                }

                #endregion
            }


        }

        #region 发送/保存
        //发送按钮事件
        protected void BtnSend_Click(object sender, DirectEventArgs e)
        {
            SavePaper(1);
        }

        //保存按钮事件
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            SavePaper(2);
        }

        /// <summary>
        /// nPaperType 1 sends the note and 2 saves it as a draft. The two modes differ only in the
        /// folder and send flags written to the main and receiver rows.
        /// </summary>
        private void SavePaper(int nPaperType)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // An empty recipient stops the save with an alert before any row or file is written.
            string strRecv = this.txtRecv.Text.Trim();
            if (string.IsNullOrEmpty(strRecv))
            {
                Ext.Net.X.Msg.Alert("提示！", "<font color='red'>请首先设置收件人！</font>").Show();
                return;
            }

            string strCurUserID = Session["currentUserID"].ToString();
            string strTitle = this.txtTitle.Text;
            string strContent = this.txtEditor.Text;
            string strCurUserName = Session["usertruename"].ToString();

            Ixtalix.BLL.HandPaperMain bllMain = new Ixtalix.BLL.HandPaperMain();
            Ixtalix.Model.HandPaperMain modelMain = new Ixtalix.Model.HandPaperMain();

            modelMain.Sender = strCurUserID;
            modelMain.SenderName = strCurUserName;
            modelMain.Receivers = this.txtRecv.Text;
            modelMain.CsReceivers = this.txtCopyer.Text;
            modelMain.MsReceivers = this.txtEditor.Text;
            modelMain.Subject = this.txtTitle.Text;
            modelMain.Content = this.txtEditor.Text;
            modelMain.IsAttach = 0;
            modelMain.Edittime = DateTime.Now;
            modelMain.Importance = "一般";
            // Sending sets FolderID -3 and IsSend 1 on the main row, while saving sets FolderID -2
            // and IsSend 0.
            if (nPaperType == 1)
            {
                modelMain.FolderID = -3;
                modelMain.IsSend = 1;
            }
            else if (nPaperType == 2)
            {
                modelMain.FolderID = -2;
                modelMain.IsSend = 0;
            }
            modelMain.NeedBack = 0;
            modelMain.Auto = 0;
            modelMain.DeleteFlag = 0;
            modelMain.IsDeleted = 0;
            modelMain.ReadType = "已读";

            // The id returned by Add links the receiver row and every attachment row to this note,
            // and it is also used below as the success flag.
            int nMainID = bllMain.Add(modelMain);

            //保存收件人
            Ixtalix.BLL.HandPaperReceiver bllReceiver = new Ixtalix.BLL.HandPaperReceiver();
            Ixtalix.Model.HandPaperReceiver modelReceiver = new Ixtalix.Model.HandPaperReceiver();

            modelReceiver.MailID = nMainID;
            // The whole recipient text, including any semicolons, is stored as one receiver row
            // rather than split into one row per person.
            modelReceiver.Receiver = this.txtRecv.Text;
            modelReceiver.ReceiverName = this.txtRecv.Text;
            modelReceiver.ReceiverFlag = 0;
            modelReceiver.DeleteFlag = false;
            modelReceiver.IsDeleted = false;
            // In both modes the receiver row is marked unread. Only the folder differs: -1 for
            // sent notes and 99 for drafts.
            if (nPaperType == 1)
            {
                modelReceiver.ReadType = "未读";
                modelReceiver.FolderID = -1;
            }
            else if (nPaperType == 2)
            {
                modelReceiver.ReadType = "未读";
                modelReceiver.FolderID = 99;
            }

            bllReceiver.Add(modelReceiver);




            //保存附件
            string[] strArrayServer = new string[Request.Files.Count];
            // These arrays are sized to the number of posted files and indexed the same way, so
            // slot i always matches Request.Files[i].
            string[] strArrayVirtual = new string[Request.Files.Count];

            Random rand = new Random();
            //业务日期
            string strPath = DateTime.Now.ToString("yyyyMMddHHmmss") + rand.Next(100, 999);
            // The folder name is a yyyyMMddHHmmss timestamp followed by a random number from 100
            // to 998, since Next excludes its upper bound. This puts each save's files into their
            // own subfolder.
            string strSavePath = Server.MapPath("~/UploadFile/MailDir");
            string strVirtualPath = "/UploadFile/MailDir";

            // The parent of MailDir is created first and then MailDir itself, so the per-save
            // subfolder can later be created beneath them.
            if (!Directory.Exists(Path.GetDirectoryName(strSavePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(strSavePath));
            }
            DirectoryInfo strDir = new DirectoryInfo(strSavePath);
            if (!strDir.Exists)
            {
                strDir.Create();
            }

            //附件保存物理路径
            strSavePath = strSavePath + "\\" + strPath;
            //附件访问虚拟路径
            strVirtualPath = strVirtualPath + "/" + strPath;


            // The per-save folder is created only when at least one file passes the checks in the
            // loop, so a save with no attachments leaves no empty folder.
            DirectoryInfo strPersonalDir = new DirectoryInfo(strSavePath);
            string strServerFile = "";//内容保存的路径
            string strVirtualFile = "";
            for (int i = 0; i < Request.Files.Count; i++)
            {
                // A file is stored only when it has a name and UtilityUpload.IsServerFile returns
                // false for it. A rejected or empty file leaves its slot null.
                if (!string.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                {
                    //如果目录不存在，则新建目录
                    if (!strPersonalDir.Exists)
                    {
                        strPersonalDir.Create();
                    }

                    // Path.GetFileName removes any client-side folder part from the name, keeping
                    // just the file name under the per-save folder.
                    strServerFile = strSavePath + "\\" + Path.GetFileName(Request.Files[i].FileName);

                    Request.Files[i].SaveAs(strServerFile);

                    strVirtualFile = strVirtualPath + "/" + Path.GetFileName(Request.Files[i].FileName);

                    strArrayServer[i] = strServerFile;
                    strArrayVirtual[i] = strVirtualFile;
                }

            }

            Ixtalix.BLL.HandPaperAttachment bllAttachment = new Ixtalix.BLL.HandPaperAttachment();
            Ixtalix.Model.HandPaperAttachment modelAttachment = null;

            // This second pass writes an attachment row only for slots the first pass filled, so a
            // skipped file never gets a database record.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                if (!string.IsNullOrEmpty(Request.Files[i].FileName) && strArrayVirtual[i] != null)
                {
                    modelAttachment = new Ixtalix.Model.HandPaperAttachment();
                    modelAttachment.HPA_MainID = nMainID;
                    modelAttachment.HPA_Type = 2;
                    modelAttachment.HPA_Name = Path.GetFileName(Request.Files[i].FileName);
                    modelAttachment.HPA_Path = strArrayVirtual[i];
                    // The size is stored as text: the byte count from ContentLength turned into a
                    // string.
                    modelAttachment.HPA_Size = Request.Files[i].ContentLength.ToString();
                    modelAttachment.HPA_FileType = Request.Files[i].ContentType;
                    bllAttachment.Add(modelAttachment);
                }
            }



            #region 操作成功,操作失败

            bool strSaveFlag = false;
            string strOption = "";

            // Convert.ToBoolean is true for any nonzero id. A returned id of 0 reports failure,
            // while 57 or even -1 counts as success.
            strSaveFlag = Convert.ToBoolean(nMainID);//替代返回值

            strOption = "新增";

            // 如果保存成功
            if (strSaveFlag)
            {
                Ixtalix.BLL.OperateLog logbll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logmodel = new Ixtalix.Model.OperateLog();

                logmodel.OL_Date = DateTime.Now;
                logmodel.OL_Event = strOption;
                // int.Parse assumes the session user id is numeric, and throws otherwise.
                logmodel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logmodel.OL_ParentObjectName = "纸条管理";
                logmodel.OL_ObjectName = this.Page.Title;
                logmodel.OL_SQL = "";
                logbll.Add(logmodel);

                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            // 如果保存失败
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Returns true when strName matches one semicolon-separated entry after trimming. For
        /// example, "A; B ;" splits into "A", " B " and "", so "B" matches. A null or empty list or
        /// name always returns false.
        /// </summary>
        private static bool IsPaperRecipient(string strList, string strName)
        {
            if (string.IsNullOrEmpty(strList) || string.IsNullOrEmpty(strName))
            {
                return false;
            }
            foreach (string s in strList.Split(';'))
            {
                if (s.Trim() == strName)
                {
                    return true;
                }
            }
            return false;
        }

        #region 弹出窗口事件

        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            Ixtalix.BLL.Person bllPerson = new Ixtalix.BLL.Person();
            // An empty search passes an empty condition through. Otherwise single quotes are
            // doubled inside a LIKE filter, so a'b becomes PS_Name like '%a''b%'.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds= bllPerson.GetPersonDetailList(strCondition);
            // Only the first table of the returned DataSet is bound to the picker store.
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
        }

        /// <summary>
        /// 查询取数
        /// </summary>
        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            // Unlike BuildSalesSet, this always builds the LIKE filter, so a null or empty search
            // becomes PS_Name like '%%' and matches every name.
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";

            DataSet ds;

            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            ds = bll.GetPersonDetailList(strCondition);


            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();

        }

        #endregion
    }


}
