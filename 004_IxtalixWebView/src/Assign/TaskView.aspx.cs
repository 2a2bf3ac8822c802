using System;
using System.Data;
using Ext.Net;

namespace Ixtalix.Web.View.Assign
{
    public partial class TaskView : ParentPage
    {
        protected global::Ext.Net.Label lblName;
        protected global::Ext.Net.Label lblStartDate;
        protected global::Ext.Net.Label lblEndDate;
        protected global::Ext.Net.Label lblPriority;
        protected global::Ext.Net.Label lblMaker;
        protected global::Ext.Net.Label lblExecuter;
        protected global::Ext.Net.Label lblAssist;
        protected global::Ext.Net.Panel panelContent;
        protected global::Ext.Net.Button BtnReturn;

        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be set. Otherwise the page goes to login and stops
            // before any label is filled.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            // Ajax events skip the fill below, so the labels keep what the first load put in them.
            if (X.IsAjaxRequest)
            {
                return;
            }
            // The return button shows only when bRet is given and is not "3".
            BtnReturn.Visible = Request["bRet"] != null && Request["bRet"] != "3";
            int nid;
            // A missing or non-numeric id leaves every label empty.
            if (!int.TryParse(Request["id"], out nid))
            {
                return;
            }
            Ixtalix.Model.Assign model = new Ixtalix.BLL.Assign().GetModel(nid);
            if (model == null)
            {
                return;
            }
            lblName.Text = model.TK_Name;
            lblStartDate.Text = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
            lblEndDate.Text = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
            // Only values 1 to 4 (as in TaskPrority) get a label; any other value leaves it blank.
            if (model.TK_Priority == 1) lblPriority.Text = "低";
            else if (model.TK_Priority == 2) lblPriority.Text = "普通";
            else if (model.TK_Priority == 3) lblPriority.Text = "重要";
            else if (model.TK_Priority == 4) lblPriority.Text = "紧急";
            Ixtalix.Model.Person maker = new Ixtalix.BLL.Person().GetModel(model.TK_Maker);
            lblMaker.Text = maker == null ? "" : maker.PS_Name;
            panelContent.Html = model.TK_Content;
            string strNames = "";
            // Each name gets a trailing ";", so two executers read "A;B;" and none leaves the
            // label empty.
            foreach (DataRow dr in new Ixtalix.BLL.AssignPerson().GetPersonListByTask(nid).Tables[0].Rows)
            {
                strNames = strNames + dr["PS_Name"].ToString() + ";";
            }
            lblExecuter.Text = strNames;
            strNames = "";
            foreach (DataRow dr in new Ixtalix.BLL.AssignCooperator().GetPersonListByTask(nid).Tables[0].Rows)
            {
                strNames = strNames + dr["PS_Name"].ToString() + ";";
            }
            lblAssist.Text = strNames;
        }
    }
}
