/*
 * Saves an article from a form postback: with an "id" request value it loads and updates the
 * existing record, otherwise it builds a new one stamped with the session user and the current
 * time. After a successful save it writes an operation log entry, stores each posted file in a
 * per-user, per-save folder and records it as an attachment, then removes the attachments listed
 * in a hidden field. The result is shown as an Ext.Net notification.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;
using System.IO;

namespace Ixtalix.Web.View.Article
{
    public partial class ArticleNew : ParentPage
    {
        DataSet ds = new DataSet();

        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            // If any of the three session keys is missing, the visitor is sent to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            { Response.Redirect("/View/Login.aspx"); }
        }
        #endregion
        #region 保存信息
        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.ArticleInfo bll = new Ixtalix.BLL.ArticleInfo();
            Ixtalix.Model.ArticleInfo model = new Ixtalix.Model.ArticleInfo();

            bool bSuccess = false;
            string strType = "";
            int newId = 0;
            // The presence of "id" chooses between update and insert. HidClass must hold an
            // integer in both branches, or Int32.Parse throws.
            if (Request["id"] != null) //修改
            {
                string strTemp = Request["id"];
                // Only title, content and directory are overwritten, so the stored sequence, click
                // count, maker and date are kept.
                model = bll.GetModel(Int32.Parse(Request["id"]));
                model.AI_Title = txtTitle.Text;
                model.AI_Content = txtEditor.Text;
                model.AI_Dir = Int32.Parse(HidClass.Text);
                bSuccess = bll.Update(model);
                strType = "更新";
            }
            else //新增
            {
                model.AI_Title = txtTitle.Text;
                model.AI_Content = txtEditor.Text;
                model.AI_Dir = Int32.Parse(HidClass.Text);
                model.AI_Sequence = 0;
                model.AI_ClickNum = 0;
                model.AI_Maker = Int32.Parse(Session["currentUserID"].ToString());
                model.AI_MakeDate = System.DateTime.Now;
                newId = bll.Add(model);
                // Add returns the new key, and any non-zero key converts to true, so a returned 0
                // counts as failure. On the update path newId stays 0.
                bSuccess = System.Convert.ToBoolean(newId);
                strType = "新增";
            }

            // Logging and attachment handling run only after the article itself was saved.
            if (bSuccess)
            {
                Ixtalix.BLL.OperateLog logBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logMod = new Ixtalix.Model.OperateLog();
                logMod.OL_Date = System.DateTime.Now;
                logMod.OL_Event = strType;
                logMod.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                logMod.OL_ParentObjectName = "信息发布";
                logMod.OL_ObjectName = this.Page.Title;
                logMod.OL_SQL = "";
                logBLL.Add(logMod);

                //保存附件
                string strUserName = Session["usertruename"].ToString();
                string strUploadDir = "";
                Random rd = new Random();
                // The folder name is a yyyyMMddHHmmss timestamp followed by a random number from
                // 100 to 998, because the upper bound of Next is exclusive. Each save therefore
                // gets its own folder under the user's folder.
                strUploadDir = System.DateTime.Now.ToString("yyyyMMddHHmmss") + rd.Next(100, 999); ;
                System.String sServerFilePath = Server.MapPath("~/UploadFile/" + strUserName);
                String sClientFilePath = "/UploadFile/" + strUserName;
                //判断保存文件的根目录是否存在
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(sServerFilePath)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(sServerFilePath));
                }
                DirectoryInfo dir = new DirectoryInfo(sServerFilePath);
                if (!dir.Exists)
                {
                    dir.Create();
                }

                sServerFilePath = sServerFilePath + "\\" + strUploadDir;

                sClientFilePath = sClientFilePath + "/" + strUploadDir;

                DirectoryInfo myDir = new DirectoryInfo(sServerFilePath);

                if (!myDir.Exists)
                {
                    myDir.Create();
                }

                String strServerName = "";
                String strClientName = "";
                Ixtalix.BLL.ArticleAttach atttachBLL = new Ixtalix.BLL.ArticleAttach();
                Ixtalix.Model.ArticleAttach atttachModel = null;
                atttachBLL.DeleteByArticleID(newId);
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    // Inputs with an empty file name are skipped, as are names that
                    // UtilityUpload.IsServerFile accepts. Path.GetFileName strips any client-side
                    // path, so only the bare name is used on disk and in the stored link.
                    if (!String.IsNullOrEmpty(Request.Files[i].FileName))
                    {
                        if (Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                        {
                            continue;
                        }
                        strServerName = sServerFilePath + "\\" + Path.GetFileName(Request.Files[i].FileName);
                        Request.Files[i].SaveAs(strServerName);

                        strClientName = sClientFilePath + "/" + Path.GetFileName(Request.Files[i].FileName);

                        atttachModel = new Ixtalix.Model.ArticleAttach();
                        // On update the attachment is tied to the request id, and on insert to the
                        // new key.
                        atttachModel.AA_Article = Request["id"] != null ? Int32.Parse(Request["id"]) : newId;
                        atttachModel.AA_FileName = Path.GetFileName(Request.Files[i].FileName);
                        atttachModel.AA_FilePath = strClientName;
                        // The size is stored as the byte count in text form.
                        atttachModel.AA_FileSize = Request.Files[i].ContentLength.ToString();
                        atttachModel.AA_FileType = Request.Files[i].ContentType;
                        atttachBLL.Add(atttachModel);
                    }
                }

                string strPath = "";
                // HidDelData holds attachment ids separated by semicolons. Empty pieces, such as
                // the one after a trailing ";", are ignored.
                string[] Id = HidDelData.Text.Split(';');
                foreach (string DelId in Id)
                {
                    if (!String.IsNullOrEmpty(DelId))
                    {
                        atttachModel = atttachBLL.GetModel(Convert.ToInt32(DelId));
                        // An id that no longer exists, or that belongs to another article, is
                        // skipped, so only this article's attachments are deleted.
                        if (atttachModel == null || atttachModel.AA_Article != (Request["id"] != null ? Int32.Parse(Request["id"]) : newId)) continue;
                        strPath = atttachModel.AA_FilePath;
                        // The database row is deleted even when no file is found at the stored
                        // path.
                        if (File.Exists(strPath))
                        {
                            File.Delete(strPath);
                        }
                        atttachBLL.Delete(Convert.ToInt32(DelId));
                    }
                }

                //弹出提示框
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        #endregion
    }
}
