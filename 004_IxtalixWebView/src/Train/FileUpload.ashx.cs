/*
 * HTTP handler that stores uploaded training lesson documents. Each non-empty file is saved in the
 * configured upload folder under a GUID name. A lesson document row and an attachment row pointing
 * at that file are then inserted through the business layer. The lesson comes from the crtLessonID
 * session value. A file that UtilityUpload.IsServerFile flags stops the whole request with status
 * 500 and a message, while files handled before it stay saved and recorded.
 */
using System;
using System.Web;
using System.Configuration;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.Train
{
    /// <summary>
    /// FileUpload 的摘要说明
    /// </summary>
    public class FileUpload : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public readonly string filePath = ConfigurationManager.AppSettings["UploadPath"];
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                Ixtalix.BLL.TrainLessonDoc bll = new Ixtalix.BLL.TrainLessonDoc();
                Ixtalix.BLL.TrainLessonDocAttach bllAttach = new Ixtalix.BLL.TrainLessonDocAttach();
                for (int i = 0; i < context.Request.Files.Count; i++)
                {
                    System.Web.HttpPostedFile file = context.Request.Files[i];
                    if (file != null && file.ContentLength != 0 && !string.IsNullOrEmpty(file.FileName))
                    {
                        // The Sales upload handler skips such files, but this one throws, so the
                        // loop stops and the catch block reports the message.
                        if (Ixtalix.Web.Utility.UtilityUpload.IsServerFile(file.FileName))
                        {
                            throw new InvalidOperationException("不允许上传该类型的文件");
                        }
                        string namePostfix = System.Guid.NewGuid().ToString() + System.IO.Path.GetExtension(file.FileName);
                        string savePath = HttpContext.Current.Server.MapPath(filePath + "/" + namePostfix);
                        file.SaveAs(savePath);

                        //执行成功以后插入数据库


                        string filePath1 = namePostfix;
                        string lessonID = "";
                        // A missing or empty session value becomes lesson 0; any other non-numeric
                        // value makes Convert.ToInt32 throw.
                        if (context.Session["crtLessonID"] != null)
                        {
                            lessonID =context.Session["crtLessonID"].ToString();//课程的id
                        }
                        if (lessonID == "")
                        {
                            lessonID = "0";
                        }
                        Ixtalix.Model.TrainLessonDoc model = new Ixtalix.Model.TrainLessonDoc();
                        model.TLA_Lesson = Convert.ToInt32(lessonID);
                        model.TLA_Title = "";
                        model.TLA_PublicPsn = 0;
                        model.TLA_PublicDate = DateTime.Now;
                       
                        // The return value of Add becomes the attachment's lesson document key, so
                        // the document row must be inserted before the attachment.
                        int resultStr1 = bll.Add(model); //插入的结果

                        Ixtalix.Model.TrainLessonDocAttach modelAttach = new Ixtalix.Model.TrainLessonDocAttach();
                        // The attachment keeps the client's file name, while the path field holds
                        // the GUID name used on disk.
                        modelAttach.TLDA_FileName = file.FileName;
                        modelAttach.TLDA_FilePath = filePath1;
                        modelAttach.TLDA_FileSize = file.ContentLength.ToString();
                        modelAttach.TLDA_FileType = file.ContentType.ToString();
                        modelAttach.TLDA_LessonDoc = resultStr1;

                        int result3 = bllAttach.Add(modelAttach);
                        // Each saved name is written straight after the previous one with no
                        // separator, so several files come back as one joined string.
                        context.Response.Write(namePostfix);
                    }
                }
                context.Response.Flush();  
            }
            catch (Exception ex)
            {
                // Status 500 lets the client detect the failure, and the body carries the
                // exception message.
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
