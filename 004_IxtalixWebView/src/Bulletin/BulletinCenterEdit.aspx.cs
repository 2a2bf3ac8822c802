/*
 * Code-behind for a ParentPage-derived edit page whose load handler does nothing, leaving all of
 * its behavior to the markup.
 */
using System;
using System.Net.Mail;
using System.Web;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixtalix.Web.Utility;
using Ext.Net;

namespace Ixtalix.Web.View.Bulletin
{
    public partial class BulletinCenterEdit : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
