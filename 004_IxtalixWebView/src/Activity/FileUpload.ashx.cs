/*
 * Saves each file posted in the request under a new GUID-based name in the directory named by the
 * UploadPath app setting, then records it as a project document row plus an attachment row. Each
 * saved name is written to the response as it is saved, with no separator, so several uploads come
 * back as one joined string. The session value crtProjectID chooses the project and defaults to 0.
 * Any exception turns the response into a 500 carrying the exception message, and the finally
 * block ends the response on every path.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Configuration;
using System.IO;

using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.Activity
{
    /// <summary>
    /// 文件上传
    /// </summary>
    public class FileUpload : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 常量-临时存储目录
        /// </summary>
        public readonly string filePath = ConfigurationManager.AppSettings["UploadPath"];

        public void ProcessRequest(HttpContext context)
        {
            try
            {
                for (int i = 0; i < context.Request.Files.Count; i++)
                {
                    HttpPostedFile upload = context.Request.Files[i];
                    // Entries with no content or no file name are skipped without error, so an
                    // empty file input produces no file, no response text and no database rows.
                    if (upload != null && upload.ContentLength != 0 && !string.IsNullOrEmpty(upload.FileName))
                    {
                        //此段代码很重要，可以处理一些上传路径的问题。特别是上传附件的路径问题
                        string exp = Path.GetExtension(upload.FileName);
                        // Names that UtilityUpload.IsServerFile accepts are skipped before
                        // anything is saved or recorded.
                        if (Ixtalix.Web.Utility.UtilityUpload.IsServerFile(upload.FileName))
                        {
                            continue;
                        }
                        // Only the client's extension is kept, so report.pdf is stored as a fresh
                        // GUID plus .pdf, and two uploads with the same client name do not
                        // overwrite each other.
                        string uploadName = Guid.NewGuid().ToString() + exp;
                        string uploadPath = HttpContext.Current.Server.MapPath(filePath + "/" + uploadName);

                        //上传文件
                        upload.SaveAs(uploadPath);
                        context.Response.Write(uploadName);

                        #region 处理保存附件
                        string path = uploadName;
                        string project = "";
                        //保存到表ActivityProjectDoc
                        if (context.Session["crtProjectID"] != null)
                        {
                            project = context.Session["crtProjectID"].ToString();
                        }
                        // A missing session value and an empty one both map to project 0. A
                        // non-numeric value makes Convert.ToInt32 throw here, after the file is
                        // already on disk and its name already written, and the catch block
                        // answers 500.
                        if (project == "")
                        {
                            project = "0";
                        }
                        Ixtalix.BLL.ActivityProjectDoc apdBLL = new Ixtalix.BLL.ActivityProjectDoc();
                        Ixtalix.Model.ActivityProjectDoc apdModel = new Ixtalix.Model.ActivityProjectDoc();
                        apdModel.APD_Project = Convert.ToInt32(project);
                        apdModel.APD_Title = "";
                        apdModel.APD_PublicPsn = 0;
                        apdModel.APD_PublicDate = DateTime.Now;
                        // The id that Add returns for the document row becomes APDA_ProjectDoc on
                        // the attachment, so the document row must be inserted first.
                        int ret = apdBLL.Add(apdModel);

                        //保存到表ActivityProjectDocAttach
                        Ixtalix.BLL.ActivityProjectDocAttach apdaBLL = new Ixtalix.BLL.ActivityProjectDocAttach();
                        Ixtalix.Model.ActivityProjectDocAttach apdaModel = new Ixtalix.Model.ActivityProjectDocAttach();
                        apdaModel.APDA_FileName = upload.FileName;
                        apdaModel.APDA_FilePath = path;
                        // The size is stored as the byte count in text, e.g. "2048".
                        apdaModel.APDA_FileSize = upload.ContentLength.ToString();
                        apdaModel.APDA_FileType = upload.ContentType.ToString();
                        apdaModel.APDA_ProjectDoc = ret;
                        apdaBLL.Add(apdaModel);
                        #endregion

                    }

                }
                // Flush sends the written names before the finally block ends the response.
                context.Response.Flush();
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
                context.Response.End();
            }
            finally
            {
                context.Response.End();
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }

}
