/*
 * Handles an image upload that replaces the site logo. A GIF or JPG file of at most 300 KB is
 * saved under UploadFile/SystemInterfaceStyle with a generated name and then copied over
 * View/images/logo.jpg.
 */
using System;
using System.Web;
using Ext.Net;
using System.IO;

using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class SysInterfaceStyle : Ixtalix.Web.ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// 上传文件
        /// </summary>
        protected void UploadClick(object sender, DirectEventArgs e)
        {
            // Without a posted file, the click does nothing and no message is shown.
            if (UploadFile.HasFile)
            {
                //文件的原始文件名  xx.jpg
                string fileName = UploadFile.PostedFile.FileName.ToString();
                //文件大小
                int fileSize = int.Parse(UploadFile.PostedFile.ContentLength.ToString());

                //判断上传的文件大小
                if (fileSize > 307200)
                {
                    // The limit is 307200 bytes, which is 300 × 1024 and matches the 300K in the
                    // message; a file of exactly 307200 bytes is accepted.
                    ExtNet.Msg.Alert("提示信息", "上传文件大于300K，请重新上传！").Show();
                    return;
                }


                //判断文件的格式
                //取文件的格式后缀
                string Ex = System.IO.Path.GetExtension(UploadFile.PostedFile.FileName).ToUpper();
                //是.gif和.jpg的文件才可以上传
                if (Ex != ".GIF" && Ex != ".JPG")
                {
                    // The extension is uppercased before the check, so .jpg and .JPG both pass,
                    // while .jpeg and .png are rejected.
                    ExtNet.Msg.Alert("提示信息", "文件格式不正确，请选择GIF,JPG格式的图片文件！").Show();
                    return;
                }

                Random ro = new Random();
                // The stored name is a 14-digit timestamp to the second, then a random number from
                // 100 to 998 (Random.Next excludes its upper bound), then the original extension
                // in its original case.
                string strImageName = DateTime.Now.ToString("yyyyMMddHHmmss") + ro.Next(100, 999) + System.IO.Path.GetExtension(UploadFile.PostedFile.FileName);

                string FileName = Server.MapPath("~/UploadFile/SystemInterfaceStyle/" + strImageName);

                // The target directory is created on first use.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(FileName)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FileName));
                }

                try
                {
                    UploadFile.PostedFile.SaveAs(FileName);

                    string logo_url = Server.MapPath("~/View/images/logo.jpg");                    
                    // The saved file then overwrites logo.jpg even when the upload is a GIF; the
                    // timestamped copy stays in the upload folder.
                    File.Copy(FileName, logo_url, true);

                    ExtNet.Msg.Alert("提示信息", "文件上传成功！").Show();    

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }
    }
}
