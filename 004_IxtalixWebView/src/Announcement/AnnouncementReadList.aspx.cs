/*
 * Serves paged rows to a read-list grid store on an Ext.Net page, after sending requests without
 * any of the three session login keys to the login page; the id and all query values select the
 * rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Web;

namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementReadList : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }

        /// <summary>
        /// 载入数据集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AnnDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            // Without an id query value the store is left unbound and e.Total is not set.
            if (Request["id"] != null)
            {
                string tid = Request["id"];
                string all = Request["all"];

                Ixtalix.BLL.Announcement bll = new Ixtalix.BLL.Announcement();
                string strWhere = "";
                ////总数要放在这里
                e.Total = bll.GetReadedListByPage(strWhere, "", 0, int.MaxValue, tid, int.Parse(all)).Tables[0].Rows.Count;

                DataSet ds = bll.GetReadedListByPage(strWhere, "", e.Start, e.Start + e.Limit, tid, int.Parse(all));
                this.AnnStore.DataSource = ds.Tables[0];
                this.AnnStore.DataBind();
            }
        }
    }
}
