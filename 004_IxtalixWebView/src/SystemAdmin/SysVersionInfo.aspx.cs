/*
 * Code-behind for the version information page; its load handler does nothing.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Net.Mail;


namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class SysVersionInfo : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
