/*
 * Code-behind for a department sales-trend report page; its Page_Load has no logic, so nothing
 * happens server-side on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ext.Net;

namespace Ixtalix.Web.View.Report.Sales
{
    public partial class rptDeptSaleTrend : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
