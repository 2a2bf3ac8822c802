using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixtalix.BLL;
 
namespace Ixtalix.Web.View
{
    public partial class Download : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //得到文件名
            string FileName = Request.QueryString["FileName"];
            string FilePath = Request.QueryString["FilePath"];
            string Type = Request.QueryString["ty"];
            //如果文件名不为空  进行文件下载
            if (!string.IsNullOrEmpty(FileName))
            {
                Response.ContentType = "application/x-zip-compressed";
                Response.AddHeader("Content-Disposition", "attachment;" + "filename=" + FileName);
                string xpath = Server.MapPath(FilePath + FileName);
                if (!string.IsNullOrEmpty(Type) && Type == "1")
                {
                    xpath = Server.MapPath(FilePath);
                }
                string fullPath = System.IO.Path.GetFullPath(xpath);
                if (!fullPath.StartsWith(Server.MapPath("~/UploadFile/"), StringComparison.OrdinalIgnoreCase) && !fullPath.StartsWith(Server.MapPath("/view/tempFile/"), StringComparison.OrdinalIgnoreCase))
                {
                    Response.ClearHeaders();
                    Response.StatusCode = 404;
                    Response.End();
                }
                Response.TransmitFile(xpath);    
                Response.End();               
            }
        }
    }
}
