/*
 * Takes one image upload, saves it under UploadFile with a timestamp-plus-random name, and sends
 * script that passes an img tag for the saved file to the parent window. The second button only
 * asks the parent window to close.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

namespace Ixtalix.Web.View
{
    public partial class upimg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string strAttName = "";
            // If there is no file, the file is over the limit or the extension is not allowed, the
            // handler returns silently and no script is sent.
            if (this.FU_indexIMG.HasFile == false)
            {
                return;
            }
            string fileName = this.FU_indexIMG.PostedFile.FileName.ToString();
            int filesize = int.Parse(this.FU_indexIMG.PostedFile.ContentLength.ToString());
            // 1024 * 1024 * 1024 is 1,073,741,824 bytes, so the limit is 1 GB.
            int maxsize = 1024 * 1024 * 1024;
            if (filesize > maxsize)
            {
                return;
            }
            string extension = Path.GetExtension(this.FU_indexIMG.PostedFile.FileName).ToUpper();
            // The extension is compared in lowercase, so "PHOTO.JPG" passes as ".jpg". The saved
            // name keeps the original case.
            extension = extension.ToLower();
            if (extension != ".jpg" && extension != ".bmp" && extension != ".jpeg" && extension != ".gif" && extension != ".tiff" && extension != ".png" && extension != ".psd" && extension != ".ai")
            {
                return;
            }
            Random rd = new Random();
            // The stored name is a timestamp, a random number from 100 to 998 and the original
            // extension. The client's file name itself is never used on disk.
            strAttName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + rd.Next(100, 999) + System.IO.Path.GetExtension(this.FU_indexIMG.PostedFile.FileName);
            string newFileName = Server.MapPath("~/UploadFile/" + strAttName);
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(newFileName)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(newFileName));
            }
            this.FU_indexIMG.PostedFile.SaveAs(newFileName);
            string imgString = "<img src=\"/UploadFile/" + strAttName + "\"/>";
            // The img markup uses double quotes so it can sit inside the single-quoted JavaScript
            // string argument.
            string jsString = "window.parent.upimg('" + imgString + "');"; //必须得带引号
            ResponseScript(jsString);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            string jsString = "window.parent.close();";
            ResponseScript(jsString);
        }
        public void ResponseScript(string script)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<script language='javascript' type='text/javascript'>");
            sb.Append(script);
            sb.Append("</script>");
            // The script is registered under the fixed key "21" for this page type. Each handler
            // adds only one script per response.
            ClientScript.RegisterStartupScript(this.GetType(), "21", sb.ToString());
        }
    }
}
