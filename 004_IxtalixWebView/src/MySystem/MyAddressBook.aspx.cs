/*
 * Code-behind for a ParentPage-derived page that declares one form and has an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixtalix.Web.View.MySystem
{
    public class MyAddressBook : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
