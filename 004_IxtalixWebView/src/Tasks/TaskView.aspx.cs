/*
 * Shows one task read-only. On the first non-Ajax load it takes the task ID from the query string,
 * loads the task, and fills labels with its name, start and end times, and priority text. It also
 * fills in the task's HTML content and the names of its executors and cooperators. A bRet query
 * value decides whether the return button is shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.Model;
using Ixtalix.BLL;
using Ext.Net;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Tasks
{
    public partial class TaskView : ParentPage
    {
        /// <summary>
        /// Holds the task ID from the id query parameter. It stays empty when the parameter is
        /// absent, and then no task is loaded.
        /// </summary>
        public string strHid = "";
        public string strContent = "";

        protected void Page_Load(object sender, EventArgs e) {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) {
                Response.Redirect("/View/Login.aspx");
            }
            if (!Ext.Net.X.IsAjaxRequest) {
                string tmpStr = "";

                // Any bRet value shows the return button except "3", which hides it. Without bRet,
                // the button keeps its markup visibility.
                if (Request["bRet"] != null)
                {
                    this.BtnReturn.Visible = true;
                    tmpStr = Request["bRet"].ToString();
                    if (tmpStr == "3")
                    {
                        this.BtnReturn.Visible = false;
                    }
                }
                
                if (Request["id"] != null) {
                    strHid = Request["id"].ToString();
                }
                if (strHid.Length > 0) {
                    Ixtalix.BLL.Tasks attributeBll = new Ixtalix.BLL.Tasks();
                    // The ID must be an integer string, or int.Parse throws.
                    Ixtalix.Model.Tasks attributeModel = attributeBll.GetModel(int.Parse(strHid));
                    this.lblName.Text= attributeModel.TK_Name;
                    // Date and time use the server culture's short formats, joined by a space.
                    this.lblStartDate.Text = attributeModel.TK_StartDate.ToShortDateString()+" "+attributeModel.TK_StartDate.ToShortTimeString();
                    this.lblEndDate.Text = attributeModel.TK_EndDate.ToShortDateString() + " " + attributeModel.TK_EndDate.ToShortTimeString();
                    // Priorities 1 to 4 map to the four labels. Any other value leaves lblPriority
                    // as it was.
                    if (attributeModel.TK_Priority == 1) this.lblPriority.Text = "低";
                    else if (attributeModel.TK_Priority == 2) this.lblPriority.Text = "普通";
                    else if (attributeModel.TK_Priority == 3) this.lblPriority.Text = "重要";
                    else if (attributeModel.TK_Priority == 4) this.lblPriority.Text = "紧急";

                    this.panelContent.Html = attributeModel.TK_Content;

                    string strExecuter = "";
                    Ixtalix.BLL.TaskPerson attributeTPBLL = new Ixtalix.BLL.TaskPerson();
                    // The task's people are read over bounds 0 to 10000. Each name is appended
                    // with a trailing semicolon, so two people give "A;B;".
                    DataSet ds = attributeTPBLL.GetPersonDetailList("", "", 0, 10000, strHid);
                    foreach (DataRow dr in ds.Tables[0].Rows) {
                        strExecuter = strExecuter + dr["PS_Name"].ToString() + ";";
                    }
                    this.lblExecuter.Text = strExecuter;
                    // The buffer is reset so the cooperator list does not repeat the executors.
                    strExecuter = "";
                    Ixtalix.BLL.TaskCooperator aTPBLL = new Ixtalix.BLL.TaskCooperator();
                    DataSet dss = aTPBLL.GetPersonDetailList("", "", 0, 10000, strHid);
                    foreach (DataRow dr in dss.Tables[0].Rows) {
                        strExecuter = strExecuter + dr["PS_Name"].ToString() + ";";
                    }
                    this.lblAssist.Text = strExecuter;
                }
            }
        }
        protected void BtnSave_Click(object sender, DirectEventArgs e) {

        }
    }
}
