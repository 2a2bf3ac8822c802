/*
 * Loads one page of an announcement's signer list into AnnStore for an Ext.Net grid, after
 * checking that the session holds a logged-in user. The store refresh handler turns the grid's
 * filter parameters into a where clause, then asks the business layer twice: once for every row,
 * to get the total, and once for just the requested window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Ext.Net;
using Ixtalix.Web.Utility;


namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementSignList : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // If any one of the three session keys is missing, the user is sent to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!ExtNet.IsAjaxRequest)
            {
                string title = Request["title"];

            }
        }

        protected void AnnDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            // Without an id query value the store is left unbound.
            if (Request["id"] != null)
            {
                string id = Request["id"];
                string value = Request["all"];
                Ixtalix.BLL.Announcement bll = new Ixtalix.BLL.Announcement();
                string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[AnnFilter.ParamPrefix]);
                if (string.IsNullOrEmpty(strWhere))
                {
                    strWhere = "";
                }
                // The total comes from fetching rows 0 to int.MaxValue and counting them. The
                // second call asks for e.Start to e.Start + e.Limit, so start 20 with limit 10
                // requests rows 20 to 30. The "all" value must parse as an integer, or int.Parse
                // throws.
                e.Total = bll.GetSignerListByPage(strWhere, "", 0, int.MaxValue, id, int.Parse(value)).Tables[0].Rows.Count;
                DataSet ds = bll.GetSignerListByPage(strWhere, "", e.Start, e.Start + e.Limit, id, int.Parse(value));

                AnnStore.DataSource = ds.Tables[0];
                AnnStore.DataBind();
            }

        }

    }
}
