using System;
using System.Data;
using System.Web;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.HandPaper
{
    public class HPaperBrowse : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Panel PanelTitle;
        protected Ext.Net.Panel PanelText;
        protected Ext.Net.Panel PanelAttach;
        protected Ext.Net.Button btnReturn;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect(url) ends the response, so nothing below runs without a session.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Only the first request fills the panels; Ajax events keep them as they are.
            if (!ExtNet.IsAjaxRequest)
            {
                string strID = Request.QueryString["id"]; //纸条ID
                if (!string.IsNullOrEmpty(strID))
                {
                    Ixtalix.BLL.HandPaperMain bll = new Ixtalix.BLL.HandPaperMain();
                    // A non-numeric id makes Convert.ToInt32 throw; an unknown id leaves all
                    // panels empty.
                    Ixtalix.Model.HandPaperMain model = bll.GetModel(Convert.ToInt32(strID));
                    if (model == null)
                    {
                        return;
                    }

                    string strTemp = "";
                    strTemp += "主　题：" + HttpUtility.HtmlEncode(model.Subject);
                    strTemp += "<br/>发件人：" + HttpUtility.HtmlEncode(model.SenderName);
                    strTemp += "<br/>收件人：" + HttpUtility.HtmlEncode(model.Receivers);
                    strTemp += "<br/>抄送人：" + HttpUtility.HtmlEncode(model.CsReceivers);
                    // ToString() uses the request culture, so the date part follows the yyyy-MM-dd
                    // pattern set in Global.
                    strTemp += "<br/>日　期：" + model.Edittime.ToString();
                    this.PanelTitle.Html = strTemp;
                    this.PanelText.Html = model.Content;

                    Ixtalix.BLL.HandPaperAttachment bllAttachment = new Ixtalix.BLL.HandPaperAttachment();
                    // Attachments are found by the id string as it came from the query.
                    DataSet ds = bllAttachment.GetListByPaperID(strID);
                    strTemp = "";
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // There is one link per attachment row, and only the name is HTML-encoded.
                        strTemp += "<a href='" + dr["HPA_Path"].ToString() + "' target='_blank'>" + HttpUtility.HtmlEncode(dr["HPA_Name"].ToString()) + "</a><br/>";
                    }
                    this.PanelAttach.Html = strTemp;
                }

                // The return button shows only for bRet=0, even when no id was given.
                if (Request.QueryString["bRet"] == "0")
                {
                    this.btnReturn.Visible = true;
                }
            }
        }
    }
}
