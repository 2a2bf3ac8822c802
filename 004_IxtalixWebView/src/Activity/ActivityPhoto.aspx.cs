/*
 * Code-behind for a page whose load handler does nothing, so all of its behavior lives in the
 * markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityPhoto : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
