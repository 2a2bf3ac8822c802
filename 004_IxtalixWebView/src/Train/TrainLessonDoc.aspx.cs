/*
 * Edits a training lesson document: a normal load with an "id" request value fills the title and
 * content boxes from the stored record, and the save direct event either updates that record or
 * adds a new one. After a successful save it writes an operation log entry. It then stores each
 * uploaded file in a fresh folder for the current user and records it as an attachment of the
 * lesson. Finally it deletes the attachments whose ids are listed in a hidden field. Page_Load
 * must run before the save handler, because both rely on strHid being set from the request.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Train
{
    public partial class TrainLessonDoc : ParentPage 
    {
        /// <summary>
        /// Id of the lesson being edited, taken from the "id" request value; when it is empty,
        /// saving adds a new record.
        /// </summary>
        public string strHid = "";
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
            }

           
            Ixtalix.BLL.TrainLessonDoc BLL = new Ixtalix.BLL.TrainLessonDoc();
            Ixtalix.Model.TrainLessonDoc Model = null;

                //编辑状态

                if (strHid.Length > 0 && !X.IsAjaxRequest)
                {
                    Model = BLL.GetModel(int.Parse(strHid));
                    this.txtTitle.Text = Model.TLA_Title;
                    this.txtContent .Text = Model.TLA_Content ;


                }
            
        }


        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.TrainLessonDoc BLL = new Ixtalix.BLL.TrainLessonDoc();
            Ixtalix.Model.TrainLessonDoc model = new Ixtalix.Model.TrainLessonDoc();
            // When editing, the stored record is loaded first so that fields not set below keep
            // their values.
            if (strHid.Length > 0)
            {
                model = BLL.GetModel(int.Parse(strHid));
            }
            model.TLA_Title = this.txtTitle.Text.Trim();
            model.TLA_Content = this.txtContent.Text.Trim();
            // Publisher and publish date are overwritten on every save, for both update and add.
            model.TLA_PublicPsn = int.Parse(Session["currentUserID"].ToString());
            model.TLA_PublicDate = DateTime.Now;
            bool flag = false;
            string strEvent = "";
            int newID = 0;
            if (strHid.Length > 0)
            {
                newID = Convert.ToInt32(strHid.Trim());
                flag = BLL.Update(model);
                strEvent = "更新";
            }
            else
            {
                newID = BLL.Add(model);
                // Add returns the new id; any nonzero id counts as success, so 42 gives true and 0
                // gives false.
                flag = Convert.ToBoolean(newID);
                strEvent = "新增";
            }

            if (flag)
            {
                //记录新增或更新的日志
                Ixtalix.BLL.OperateLog bll_Log = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog log_model = new Ixtalix.Model.OperateLog();
                log_model.OL_Date = System.DateTime.Now;
                log_model.OL_Event = strEvent;
                log_model.OL_User = int.Parse(Session["currentUserID"].ToString());
                log_model.OL_ParentObjectName = "培训管理";
                log_model.OL_ObjectName = this.Page.Title;
                log_model.OL_SQL = "";
                bll_Log.Add(log_model);

                string strUploadUserDocDir=Session ["usertruename"].ToString ();
                Random ran = new Random();
                // Folder name is the current time in yyyyMMddHHmmss form followed by a random
                // number from 100 to 998, so two saves by one user in the same second get separate
                // folders unless the random part repeats.
                string strDocSubDirYMD = DateTime.Now.ToString("yyyyMMddHHmmss") + ran.Next(100, 999).ToString();
                string fileSaveAbsPath = Server.MapPath("~/UploadFile/" + strUploadUserDocDir);
                string strAttachParentFolder = "/UploadFile/" + strUploadUserDocDir;
                // GetDirectoryName of the user folder is the UploadFile root, which is created
                // first so the user folder can be created inside it.
                if (!Directory.Exists(Path.GetDirectoryName(fileSaveAbsPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileSaveAbsPath));
                }
                DirectoryInfo dir = new DirectoryInfo(fileSaveAbsPath);
                if (!dir.Exists)
                {
                    dir.Create();
                }
                fileSaveAbsPath = fileSaveAbsPath + "\\" + strDocSubDirYMD;
                strAttachParentFolder = strAttachParentFolder + "/" + strDocSubDirYMD;
                DirectoryInfo dirDoc = new DirectoryInfo(fileSaveAbsPath);
                if (!dirDoc.Exists)
                {
                    dirDoc.Create();
                }
                string fileSaveName = "";
                string fileWebFilePath = "";

                //保存附件
                Ixtalix.BLL.TrainLessonDocAttach bll_Attach = new Ixtalix.BLL.TrainLessonDocAttach();
                Ixtalix.Model.TrainLessonDocAttach  model_Attach=null;
                // For a new record, any attachment rows already tied to the new id are cleared
                // before the uploads are added.
                if (strHid.Length == 0)
                {
                    bll_Attach.DeleteByLessonID(newID);
                }
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    // Empty file inputs and names rejected by UtilityUpload.IsServerFile are
                    // skipped; only the file-name part of the client path is used for both the
                    // disk and web paths.
                    if (!string.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                    {
                        fileSaveName = fileSaveAbsPath + "\\" + Path.GetFileName(Request.Files[i].FileName);
                        Request.Files[i].SaveAs(fileSaveName);
                        fileWebFilePath = strAttachParentFolder + "/" + Path.GetFileName(Request.Files[i].FileName);
                        model_Attach=new Ixtalix.Model.TrainLessonDocAttach ();
                        model_Attach.TLDA_LessonDoc =newID;
                        model_Attach.TLDA_FileName = Path.GetFileName(Request.Files[i].FileName);
                        model_Attach.TLDA_FilePath = fileWebFilePath;
                        model_Attach.TLDA_FileSize = Request.Files[i].ContentLength.ToString();
                        model_Attach.TLDA_FileType = Request.Files[i].ContentType;
                        bll_Attach.Add(model_Attach);                      
                    }
                }

                //删除要删除的附件
                string filePath = "";
                // Hidden field holds attachment ids joined by semicolons, such as "12;15;", which
                // splits into "12", "15" and an empty entry that the check below skips.
                string [] arrDelFile = this.HidDelData .Text.Split (';');
                foreach (string item in arrDelFile)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        model_Attach = bll_Attach.GetModel(Convert.ToInt32(item));
                        // An id is acted on only when its attachment exists and belongs to this
                        // lesson; all others are ignored.
                        if (model_Attach == null || model_Attach.TLDA_LessonDoc != newID) continue;
                        filePath = model_Attach.TLDA_FilePath;
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            // The stored web path is mapped back to a disk path so the file can be
                            // removed before its row is deleted.
                            filePath = Server.MapPath(filePath);
                        }
                        if (System.IO.File.Exists(filePath))
                        {
                            System.IO.File.Delete(filePath);
                        }
                        bll_Attach.Delete(Convert.ToInt32(item));
                    }
                }
                ExtNet.Msg.Notify ("成功","<font color='green'>恭喜您，操作成功！</font>").Show();

            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();               
            }

        }

    }
}
