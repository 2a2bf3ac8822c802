/*
 * Edits or creates one DocWebsite record, addressed by the id query value. On the first non-Ajax
 * load with an id, Page_Load copies the record into the form fields and strContent. BtnSave_Click
 * then either loads the record again, refusing the save unless the current user is its creator, or
 * starts a new one. It copies the form and the editor's text into the record, updates or adds it,
 * and writes an operation log entry only on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Ixtalix.Model;

namespace Ixtalix.Web.View.KB
{
    public partial class MyFavoriteEdit : Ixtalix.Web.ParentPage
    {
        /// <summary>
        /// Holds the id query value; empty means the page creates a new record.
        /// </summary>
        public string strHid = "";
        public string strContent="";

        protected void Page_Load(object sender, EventArgs e)
        {

            // Read on every request, Ajax ones included, so the save DirectEvent sees the same id
            // as the initial load.
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
            }
            if (!X.IsAjaxRequest)
            {

                if (strHid.Length > 0)
                {
                    Ixtalix.BLL.DocWebsite bll = new Ixtalix.BLL.DocWebsite();
                    // int.Parse throws when the id is not numeric.
                    Ixtalix.Model.DocWebsite model = bll.GetModel(int.Parse(strHid));

                    this.TxtDW_Site.Text = model.DW_Site;
                    this.TxtDW_Name.Value = model.DW_Name;
                    this.TxtDW_Tag.Value = model.DW_Tag;
                    this.HidParent.Value = model.DW_Parent;
                    // DW_IsShare is stored as a number; Convert.ToBoolean maps any nonzero value
                    // to checked.
                    this.CbIsShare.Checked = Convert.ToBoolean(model.DW_IsShare);
                    this.TxtDW_PromotWord.Value = model.DW_PromotWord;
                    this.strContent = model.DW_Memo;
                }
            }
        }
        
        //保存
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.DocWebsite DocWebsiteBll = new Ixtalix.BLL.DocWebsite();
            Ixtalix.Model.DocWebsite DocWebsiteModel = new Ixtalix.Model.DocWebsite();

            if (strHid.Length > 0)
            {
                //编辑 
                DocWebsiteModel = DocWebsiteBll.GetModel(int.Parse(strHid));
                // Only the record's creator may edit it; anyone else gets the failure notice, and
                // nothing is written.
                if (DocWebsiteModel.DW_Creator != int.Parse(Session["currentUserID"].ToString()))
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                    return;
                }
            }
            DocWebsiteModel.DW_Site = this.TxtDW_Site.Text.Trim();
            DocWebsiteModel.DW_Name = this.TxtDW_Name.Text.Trim();
            DocWebsiteModel.DW_Tag = this.TxtDW_Tag.Text.Trim();
            // An empty hidden parent leaves DW_Parent as loaded when editing, or at the new
            // model's default when adding.
            if (!string.IsNullOrEmpty(this.HidParent.Text.Trim()))
            {
                DocWebsiteModel.DW_Parent = int.Parse(this.HidParent.Text.Trim());
            }
            DocWebsiteModel.DW_IsShare = Convert.ToInt32(this.CbIsShare.Checked);
            // Creator and creation date are overwritten on every save, edits included, with the
            // current user and the current time.
            DocWebsiteModel.DW_Creator = int.Parse(Session["currentUserID"].ToString());
            DocWebsiteModel.DW_CreateDate = DateTime.Now;
            DocWebsiteModel.DW_PromotWord = this.TxtDW_PromotWord.Text.Trim();
            // The editor's text arrives as the myGetEditor extra parameter of the DirectEvent and
            // is stored as sent.
            DocWebsiteModel.DW_Memo = e.ExtraParams["myGetEditor"].ToString();

            //保存到数据库
            bool bln = false;
            string strFlag = "";
            if (strHid.Length > 0)
            {
                bln = DocWebsiteBll.Update(DocWebsiteModel);
                strFlag = "更新";
            }
            else
            {
                // Add's result goes through Convert.ToBoolean, so a numeric zero counts as failure
                // and no log entry is written.
                bln = Convert.ToBoolean(DocWebsiteBll.Add(DocWebsiteModel));
                strFlag = "新增";
            }

            if (bln)
            {
                //写操作日志
                Ixtalix.BLL.OperateLog logBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logMode = new Ixtalix.Model.OperateLog();
                logMode.OL_Date = System.DateTime.Now;
                logMode.OL_Event = strFlag;
                logMode.OL_User = int.Parse(Session["currentUserID"].ToString());
                logMode.OL_ParentObjectName = "知识中心";
                logMode.OL_ObjectName = this.Page.Title;
                logMode.OL_SQL = "";
                logBll.Add(logMode);

                
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
    }
}
