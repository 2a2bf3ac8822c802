/*
 * Code-behind for a page whose load handler does nothing, so the page renders its markup as is.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinYear : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
