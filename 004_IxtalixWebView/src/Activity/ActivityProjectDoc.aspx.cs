/*
 * Edits one training lesson document and its uploaded attachments. Page_Load reads the id query
 * value into strHid, and on a normal (non-Ajax) load with an id it fills the title and content
 * boxes from the stored record. BtnSave_Click runs as an Ext.Net direct event. It redirects to
 * login when a session value is missing, then updates the record when strHid is set or adds a new
 * one otherwise. On success it writes an operation log, saves uploaded files as attachment rows in
 * a per-user timestamped folder, and removes the attachments whose ids are listed in HidDelData.
 */
using System;
using System.Web.UI;
using Ixtalix.Web.Utility;
using Ext.Net;

using Ixtalix.Model;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityProjectDoc : ParentPage
    {
        /// <summary>
        /// Document id from the query string. Empty means a new document, and both handlers branch
        /// on its length.
        /// </summary>
        public string strHid = "";
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
            }

            Ixtalix.BLL.TrainLessonDoc bll = new Ixtalix.BLL.TrainLessonDoc();
            Ixtalix.Model.TrainLessonDoc model = null;
            // Skipped during Ajax direct events, so the text the user edited is not overwritten
            // before BtnSave_Click reads it.
            if (strHid.Length > 0 && !X.IsAjaxRequest)
            {
                model = bll.GetModel(int.Parse(strHid));
                this.txtTitle.Text = model.TLA_Title;
                this.txtContent.Text = model.TLA_Content;
            }
        }
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.TrainLessonDoc bll = new Ixtalix.BLL.TrainLessonDoc();
            Ixtalix.Model.TrainLessonDoc model = new Ixtalix.Model.TrainLessonDoc();
            if (strHid.Length > 0)
            {
                // Editing starts from the stored record, so fields not set below keep their saved
                // values.
                model = bll.GetModel(int.Parse(strHid));
            }

            model.TLA_Title = this.txtTitle.Text.Trim();
            model.TLA_Content = this.txtContent.Text.Trim();
            // Publisher and date are reset on every save, updates included.
            model.TLA_PublicPsn = int.Parse(Session["currentUserID"].ToString());
            model.TLA_PublicDate = System.DateTime.Now;


            bool result = false;
            string logTitle = "";
            int iReult = 0;
            if (strHid.Length > 0)
            {
                // On update, the existing id becomes the key that new and deleted attachments are
                // matched against.
                iReult = Convert.ToInt32(strHid.Trim());
                result = bll.Update(model);
                logTitle = "更新";
            }
            else
            {
                iReult = bll.Add(model);
                // Add returns the new id. Any non-zero value converts to true, so an id of 0
                // counts as failure.
                result = Convert.ToBoolean(iReult);
                logTitle = "新增";
            }
            if (result)
            {
                Ixtalix.BLL.OperateLog logBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog log = new Ixtalix.Model.OperateLog();
                log.OL_Date = System.DateTime.Now;
                log.OL_Event = logTitle;
                log.OL_User = int.Parse(Session["currentUserID"].ToString());
                log.OL_ParentObjectName = "培训管理";
                log.OL_ObjectName = this.Page.Title;
                log.OL_SQL = "";
                logBLL.Add(log);

                //保存附件
                string userName = Session["usertruename"].ToString(); ;
                Random rd = new Random();
                string num = rd.Next(100, 999).ToString();//产生100~~999的随机数
                // Builds a subfolder name from a 14-digit timestamp followed by a three-digit
                // random number, such as 512. Two saves in the same second therefore rarely share
                // a folder.
                string DateFolder = DateTime.Now.ToString("yyyyMMddHHmmss") + num;
                string strTempPath = Server.MapPath("~/UploadFile/" + userName);
                string strTempShow = "/UploadFile/" + userName;//显示图片路径
                // GetDirectoryName strips the user name, so this makes sure the UploadFile root
                // exists before the user folder is created below.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strTempPath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strTempPath));
                }
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strTempPath);
                if (!dir.Exists) { dir.Create(); }
                // The disk path uses backslashes, while the display path uses slashes. The display
                // path is what gets stored, and it is mapped back to disk later for deletion.
                strTempPath = strTempPath + "\\" + DateFolder;
                strTempShow = strTempShow + "/" + DateFolder;

                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(strTempPath);
                if (!di.Exists) { di.Create(); }
              
                string filePath = "";
                //保存图片二进制数据到指定目录
                string DataShow = "";
                Ixtalix.BLL.TrainLessonDocAttach bllTemp = new Ixtalix.BLL.TrainLessonDocAttach();
                Ixtalix.Model.TrainLessonDocAttach modelTemp = null;
                //新增时先删除原附件管理信息
                if (strHid.Length == 0)
                {
                    // On add, clears any attachment rows already keyed by the new id before the
                    // uploaded ones are stored.
                    bllTemp.DeleteByLessonID(iReult);
                }
                
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    // Skips empty file inputs and names rejected by IsServerFile. GetFileName
                    // drops any client-side path, so only the bare name is saved.
                    if (!string.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                    {
                        filePath = strTempPath + "\\" + System.IO.Path.GetFileName(Request.Files[i].FileName);
                        Request.Files[i].SaveAs(filePath);
                        DataShow = strTempShow + "/" + System.IO.Path.GetFileName(Request.Files[i].FileName);
                        modelTemp = new Ixtalix.Model.TrainLessonDocAttach();
                        modelTemp.TLDA_LessonDoc = iReult;
                        modelTemp.TLDA_FileName = System.IO.Path.GetFileName(Request.Files[i].FileName);
                        modelTemp.TLDA_FilePath = DataShow;
                        modelTemp.TLDA_FileSize = Request.Files[i].ContentLength.ToString();
                        modelTemp.TLDA_FileType = Request.Files[i].ContentType;
                        bllTemp.Add(modelTemp);
                    }
                }

                //删除物理文件
                string delPath="";
                // Attachment ids are separated by semicolons. Empty pieces, such as the one after
                // a trailing ';', are skipped.
                string[] delFileList = HidDelData.Text.Split(';');
                foreach (string delFile in delFileList)
                {
                    if (!string.IsNullOrEmpty(delFile))
                    {
                        modelTemp = bllTemp.GetModel(Convert.ToInt32(delFile));
                        // Ids that are unknown, or that belong to another document, are ignored.
                        if (modelTemp == null || modelTemp.TLDA_LessonDoc != iReult) continue;
                        delPath = modelTemp.TLDA_FilePath;
                        if (!string.IsNullOrEmpty(delPath))
                        {
                            // The stored site-relative path is mapped to disk. If it is empty,
                            // File.Exists fails and only the row is deleted.
                            delPath = Server.MapPath(delPath);
                        }
                        if (System.IO.File.Exists(delPath))
                        {
                            System.IO.File.Delete(delPath);
                        }
                        //再删除原附件管理信息
                        bllTemp.Delete(Convert.ToInt32(delFile));
                    }
                }

                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();

            }
            else
            {
                // Shown only when the add or update itself failed. No log, upload or delete step
                // runs in that case.
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }
    }
}
