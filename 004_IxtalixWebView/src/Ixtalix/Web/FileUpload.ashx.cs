/*
 * Saves each posted file with content under the UploadFile folder, using a new GUID name that
 * keeps the original extension, and writes every saved name back to the response. Files that
 * UtilityUpload.IsServerFile flags are skipped without notice, and any exception sets status 500
 * and writes its message.
 */
using System;
using System.Web;
using System.IO;

namespace Ixtalix.Web
{
    public class FileUpload : IHttpHandler
    {
        public readonly string filePath = "UploadFile"; //文件目录相对路径
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                HttpPostedFile file;
                for (int i = 0; i < context.Request.Files.Count; i++)
                {
                    file = context.Request.Files[i];
                    if (file != null && file.ContentLength > 0 && !string.IsNullOrEmpty(file.FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(file.FileName))
                    {
                        // A file posted as report.pdf is stored as a GUID followed by .pdf, so two
                        // uploads with the same name get distinct stored names.
                        string fileName = Guid.NewGuid().ToString() + Path.GetExtension(file.FileName);
                        string savePath = System.Web.HttpContext.Current.Server.MapPath(filePath + "/" + fileName);
                        file.SaveAs(savePath);
                        // When several files are posted, the names are written one after another
                        // with no separator between them.
                        context.Response.Write(fileName);
                        context.Response.Flush();
                    }
                }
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
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
