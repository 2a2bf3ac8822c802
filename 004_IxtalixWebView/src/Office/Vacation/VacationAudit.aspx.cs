/*
 * Serves an Ext.Net page for approving leave requests. Two grid stores are filled with the current
 * user's pending requests and with the requests they have already handled. Three server handlers
 * record a decision on the request whose id sits in the hidden field Hid. Each handler looks up
 * the audit row for that request, creates it if absent or overwrites it otherwise, and sets the
 * same status number on the request itself. It then reloads both grids. Every entry point first
 * checks that the three session keys are present and redirects to the login page if any is
 * missing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ixtalix.Model;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ext.Net;

namespace Ixtalix.Web.View.Office.Vacation
{
    public partial class VacationAudit : ParentPage
    {
        /// <summary>
        /// Only the session check runs here; the grids are filled through their stores' refresh
        /// handlers below, not on page load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }
      
        /// <summary>
        /// Refresh handler for the pending store. The total comes from fetching the whole list with
        /// a range of 0 to int.MaxValue and counting its rows, and a second call fetches the page
        /// itself, so the list query runs twice per refresh.
        /// </summary>
        protected void VacationApplyAuditing_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            String currentUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
            e.Total = bll.GetAuditingListByPage(currentUserID, "", 0, int.MaxValue).Tables[0].Rows.Count;
            // The end argument is start plus page size: for Start 20 and Limit 10 the call
            // receives 20 and 30.
            DataSet ds = bll.GetAuditingListByPage(currentUserID, "", e.Start, e.Start + e.Limit);
            this.StoreVacationApplyAuditing.DataSource = ds.Tables[0];
            this.StoreVacationApplyAuditing.DataBind();
        }
        /// <summary>
        /// Same two-query paging as the pending handler, but over the list of requests this user
        /// has already handled.
        /// </summary>
        protected void VacationApplyAudited_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            String currentUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
            e.Total = bll.GetAuditedListByPage(currentUserID, "", 0, int.MaxValue).Tables[0].Rows.Count;
            DataSet ds = bll.GetAuditedListByPage(currentUserID,"", e.Start, e.Start + e.Limit);
            this.StoreVacationApplyAudited.DataSource = ds.Tables[0];
            this.StoreVacationApplyAudited.DataBind();
        }
        /// <summary>
        /// Called from client script as a direct method. It writes the value 8 and the text 同意 to
        /// the audit row, and 8 to the request status.
        /// </summary>
        [DirectMethod]
        public void VacationApplyAgree()
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // An empty Hid means no request is selected, and HasMenu from the base page gates the
            // action by menu name; in either case the method returns with nothing written and no
            // message shown.
            if (this.Hid.Text.Length == 0 || !HasMenu("请假单审批"))
            {
                return;
            }
            Ixtalix.BLL.VacationAudit audit = new Ixtalix.BLL.VacationAudit();
            // GetModelByBill decides between inserting a new audit row and overwriting the
            // existing one, so a second decision on the same request replaces the first rather
            // than adding a row. Non-numeric Hid text makes int.Parse throw.
            Ixtalix.Model.VacationAudit model = audit.GetModelByBill(int.Parse(this.Hid.Text));
            if (model == null)
            {
                model = new Ixtalix.Model.VacationAudit();
                model.VA_AuditStatus = 8;
                model.VA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.VA_AuditDate = DateTime.Now;
                model.VA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.VA_BillView = "同意";
                audit.Add(model);
                Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
                // The request is loaded afresh and only its status is changed before it is saved
                // back.
                Ixtalix.Model.VacationApplyInfo vo = bll.GetModel(int.Parse(this.Hid.Text));
                vo.VAI_Status = 8;
                bll.Update(vo);
            }
            else
            {
                model.VA_AuditStatus = 8;
                model.VA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.VA_AuditDate = DateTime.Now;
                model.VA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.VA_BillView = "同意";
                audit.Update(model);
                Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
                Ixtalix.Model.VacationApplyInfo vo = bll.GetModel(int.Parse(this.Hid.Text));
                vo.VAI_Status = 8;
                bll.Update(vo);
            }
            // Both grids are reloaded because the status change moves the request between the
            // pending and handled lists.
            ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            this.VacationApplyAuditing_Grid.Reload();
            this.VacationApplyAudited_Grid.Reload();
        }
        /// <summary>
        /// Mirror of VacationApplyAgree that writes the value 9 and the text 拒绝 instead of 8 and
        /// 同意.
        /// </summary>
        [DirectMethod]
        public void VacationApplyReject()
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (this.Hid.Text.Length == 0 || !HasMenu("请假单审批"))
            {
                return;
            }
            Ixtalix.BLL.VacationAudit audit = new Ixtalix.BLL.VacationAudit();
            Ixtalix.Model.VacationAudit model = audit.GetModelByBill(int.Parse(this.Hid.Text));
            if (model == null)
            {
                model = new Ixtalix.Model.VacationAudit();
                model.VA_AuditStatus = 9;
                model.VA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.VA_AuditDate = DateTime.Now;
                model.VA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.VA_BillView = "拒绝";
                audit.Add(model);
                Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
                Ixtalix.Model.VacationApplyInfo vo = bll.GetModel(int.Parse(this.Hid.Text));
                vo.VAI_Status = 9;
                bll.Update(vo);
            }
            else
            {
                model.VA_AuditStatus = 9;
                model.VA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.VA_AuditDate = DateTime.Now;
                model.VA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.VA_BillView = "拒绝";
                audit.Update(model);
                Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
                Ixtalix.Model.VacationApplyInfo vo = bll.GetModel(int.Parse(this.Hid.Text));
                vo.VAI_Status = 9;
                bll.Update(vo);
            }
            ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            this.VacationApplyAuditing_Grid.Reload();
            this.VacationApplyAudited_Grid.Reload();
        }
        /// <summary>
        /// Submit button of the opinion window ideaWin. It writes the same value 9 as
        /// VacationApplyReject, but stores whatever the user typed in txtIdeaView as the audit
        /// text, which may be empty.
        /// </summary>
        protected void BtnAuditSubmit_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (this.Hid.Text.Length == 0 || !HasMenu("请假单审批"))
            {
                return;
            }
            Ixtalix.BLL.VacationAudit audit = new Ixtalix.BLL.VacationAudit();
            Ixtalix.Model.VacationAudit model = audit.GetModelByBill(int.Parse(this.Hid.Text));
            if (model == null)
            {
                model = new Ixtalix.Model.VacationAudit();
                model.VA_AuditStatus = 9;
                model.VA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.VA_AuditDate = DateTime.Now;
                model.VA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.VA_BillView = this.txtIdeaView.Text;
                audit.Add(model);
                Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
                Ixtalix.Model.VacationApplyInfo vo = bll.GetModel(int.Parse(this.Hid.Text));
                vo.VAI_Status = 9;
                bll.Update(vo);
            }
            else
            {
                model.VA_AuditStatus = 9;
                model.VA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.VA_AuditDate = DateTime.Now;
                model.VA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.VA_BillView = this.txtIdeaView.Text;
                audit.Update(model);
                Ixtalix.BLL.VacationApplyInfo bll = new Ixtalix.BLL.VacationApplyInfo();
                Ixtalix.Model.VacationApplyInfo vo = bll.GetModel(int.Parse(this.Hid.Text));
                vo.VAI_Status = 9;
                bll.Update(vo);
            }
            ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            // The window is hidden only after the write; the early return above leaves it open.
            this.ideaWin.Hide();
            this.VacationApplyAuditing_Grid.Reload();
            this.VacationApplyAudited_Grid.Reload();
        }
    }
}
