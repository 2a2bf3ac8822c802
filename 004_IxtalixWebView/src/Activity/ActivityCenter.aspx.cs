/*
 * Code-behind for the activity center page, which declares one form control; its Page_Load is
 * empty, so loading or posting back the page runs no server-side setup code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ixtalix.DBUtility;
using System.Security.Cryptography;

namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityCenter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
