/*
 * Code-behind for an ASP.NET page whose load handler does nothing, so the page shows only its
 * declared markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityApplyAudit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
