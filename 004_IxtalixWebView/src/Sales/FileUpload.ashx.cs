/*
 * HTTP handler that saves each non-empty uploaded file in the configured upload folder under a new
 * GUID name with the original extension. It writes that name back to the client and stores it in
 * session for the sales-target import. Files that UtilityUpload.IsServerFile flags are skipped
 * without any message. The finally block ends the response once processing stops.
 */
using System;
using System.Web;
using System.Configuration;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Sales
{
    /// <summary>
    /// FileUpload 的摘要说明
    /// </summary>
    public class FileUpload : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Read from the UploadPath app setting when the handler is created; it is joined with the
        /// new file name and mapped to a physical path.
        /// </summary>
        public readonly string filePath = ConfigurationManager.AppSettings["UploadPath"];
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                Ixtalix.BLL.ActivityProjectDoc bll = new ActivityProjectDoc();
                Ixtalix.BLL.ActivityProjectDocAttach bllAttach = new ActivityProjectDocAttach();
                for (int i = 0; i < context.Request.Files.Count; i++)
                {
                    System.Web.HttpPostedFile file = context.Request.Files[i];
                    if (file != null && file.ContentLength != 0 && !string.IsNullOrEmpty(file.FileName))
                    {
                        if (Ixtalix.Web.Utility.UtilityUpload.IsServerFile(file.FileName))
                        {
                            continue;
                        }
                        // A GUID name keeps uploads from overwriting each other; for example, a
                        // .xlsx upload is saved as a GUID followed by .xlsx.
                        string namePostfix = System.Guid.NewGuid().ToString() + System.IO.Path.GetExtension(file.FileName);
                        string savePath = HttpContext.Current.Server.MapPath(filePath + "/" + namePostfix);
                        file.SaveAs(savePath);
                        context.Response.Write(namePostfix);
                        context.Response.Flush();
                        // With several files, each one overwrites this session value, so only the
                        // last saved name remains.
                        context.Session["SaleTargetImportFile"] = namePostfix;//在线编辑销售任务的session
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the client receives the exception message as response text, with no
                // status code set here.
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
