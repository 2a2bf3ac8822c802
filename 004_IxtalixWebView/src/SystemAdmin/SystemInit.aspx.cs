/*
 * Takes an uploaded Excel workbook, rejects it if it is over 200 MB or not .xls/.xlsx, and saves
 * it under a generated name in ~/UploadFile/SystemData. It then passes the saved path to
 * PersonInfo.InitSystemOrgPsn to load organization and personnel data. The upload button's direct
 * event runs the whole path, and the page keeps no state between requests.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.SystemAdmin
{
    /// <summary>
    /// 功能描述：系统初始化功能，主要用于导入初始的 组织、职业岗位、人员
    /// </summary>
    public partial class SystemInit : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region 导入组织机构和人员

       protected void UploadClick(object sender, Ext.Net.DirectEventArgs e)
       {
            // Nothing happens and no message is shown when the field holds no file.
            if (this.UploadOrgPsnFile.HasFile)
            {
                string strFileName = this.UploadOrgPsnFile.PostedFile.FileName.ToString();
                int contentLength = int.Parse(this.UploadOrgPsnFile.PostedFile.ContentLength.ToString());
                // 209715200 bytes is 200 × 1024 × 1024, the 200 MB limit named in the alert; a
                // file of exactly that size is still accepted.
                if (contentLength > 209715200)
                {
                    Ext.Net.ExtNet.Msg.Alert("提示信息", "上传文件不允许大于200M，请重新上传！").Show();
                    return;
                }

                // The extension is upper-cased so ".xlsx" and ".XLSX" both pass, while a name with
                // no extension yields an empty string and is rejected.
                string strFileExt = Path.GetExtension(strFileName).ToUpper();
                if (strFileExt != ".XLS" && strFileExt != ".XLSX")
                {
                    Ext.Net.ExtNet.Msg.Alert("提示信息", "文件格式不正确，请选择XLS,XLSX格式的Excel文件！").Show();
                    return;
                }

                // The name is the current time to the second, then a random number from 100 to
                // 998, then the original extension in its original case, giving names like
                // yyyyMMddHHmmss512.xlsx; two uploads in the same second can still draw the same
                // number.
                string strSavedFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + new Random().Next(100, 999).ToString() + Path.GetExtension(strFileName);
                string strFilePath = Server.MapPath("~/UploadFile/SystemData/" + strSavedFileName);
                // The folder is created on first use so SaveAs does not fail on a fresh
                // deployment.
                if (!Directory.Exists(Path.GetDirectoryName(strFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strFilePath));
                }

                try
                {
                    this.UploadOrgPsnFile.PostedFile.SaveAs(strFilePath);
                    //初始化系统组织机构和人员数据
                    if (PersonInfo.InitSystemOrgPsn(strFilePath))
                    {
                        Ext.Net.ExtNet.Msg.Alert("提示信息", "组织结构和人员数据初始化成功！").Show();
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }
        /// <summary>
        /// 使用文件组织和人员数据
        /// </summary>
        private void InitSystemOrgPsn(string strFileName)
        {
            //初始化前台组织机构树以及人员信息
            UtilityExcel.Import(strFileName);
        }
        #endregion
    }
}
