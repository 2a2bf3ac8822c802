/*
 * Records the exit time of the current login: it loads the LoginHistory row whose id is stored in
 * session under loginhistoryID, sets LH_ExitTime to now and saves it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ext.Net;
using Ext.Net.Utilities;

namespace Ixtalix.Web.View
{
    public class CloseTime : ParentPage
    {
        #region 控件声明
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }

            LoginHistory bllLoginHistory = new LoginHistory();
            // The session value must be present and parse as an int; otherwise ToString or
            // int.Parse throws before anything is saved.
            string strLoginhistoryId = Session["loginhistoryID"].ToString();

            int loginhistoryId = int.Parse(strLoginhistoryId);
            Ixtalix.Model.LoginHistory modelLoginHistory = bllLoginHistory.GetModel(loginhistoryId);
            modelLoginHistory.LH_ExitTime = DateTime.Now;
            bllLoginHistory.Update(modelLoginHistory);
           
        }
        

       

    }
}
