/*
 * Fills a bulletin report form from the report and content records that match the id query value,
 * then binds the bulletin type list. When no id is given, both dates default to today instead.
 * This work runs only on full page loads, not on Ajax requests.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ixtalix.DBUtility;
using Ext.Net;

namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinView : ParentPage
    {
        /// <summary>
        /// Report ID taken from the query string; an empty value means no report was requested.
        /// </summary>
        public string strHid = "";
        /// <summary>
        /// Content text of the report's content record, loaded with the same ID as the report.
        /// </summary>
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!X.IsAjaxRequest)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                }
                if (strHid.Length > 0)
                {
                    BulletinReport myBul = new BulletinReport();
                    Ixtalix.Model.BulletinReport bul = myBul.GetModel(int.Parse(strHid));
                    this.TxtBR_Name.Text = bul.BR_Name;
                    this.CbType.Value = bul.BR_Type;
                    this.Dtbr_startdate.Value = bul.BR_StartDate.ToShortDateString();
                    this.Dtbr_enddate.Value = bul.BR_EndDate.ToShortDateString();
                    this.numBR_AuditPrecent.Value = bul.BR_AuditPrecent;
                    this.numBR_EstPrecent.Value = bul.BR_EstPrecent;
                    this.TxtBR_Summarize.Value = bul.BR_Summarize;

                    BulletinReportContent bulc = new BulletinReportContent();
                    // The content record is fetched by the report's ID, so both records are
                    // expected to share that key.
                    Ixtalix.Model.BulletinReportContent moc = bulc.GetModel(int.Parse(strHid));
                    strContent = moc.BRC_Content;
                }
                else
                {
                    this.Dtbr_startdate.Value = DateTime.Now.ToShortDateString();
                    this.Dtbr_enddate.Value = DateTime.Now.ToShortDateString();
                }
                StoreBulletinType_DataBind();
            }
        }

        /// <summary>
        /// 简报类型Store的DataBind
        /// </summary>
        [DirectMethod]
        public void StoreBulletinType_DataBind()
        {
            BaseDetail enumhelper = new BaseDetail();
            DataSet ds = enumhelper.GetListByBaseID(9);
            StoreBulletinType.DataSource = ds.Tables[0];
            StoreBulletinType.DataBind();
            // Only a page without a report ID preselects the first type. When this runs as a
            // direct method, Page_Load has skipped reading the query, so strHid is empty and the
            // first type is selected.
            if (strHid.Length == 0) this.CbType.SelectedIndex = 0;
        }
    }
}
