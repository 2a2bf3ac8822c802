/*
 * Backs a business-trip audit page. Two paged stores list the current user's bills still awaiting
 * audit and those already audited, and three actions record a decision on the bill whose id sits
 * in the hidden field Hid. Every handler first checks the session for the user id, password and
 * role, and sends the browser to the login page if any is missing. Each decision loads the audit
 * record for that bill, adding one when none exists and updating it otherwise. It then writes a
 * matching status onto the application itself and reloads both grids.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ext.Net;

namespace Ixtalix.Web.View.Office.BusinessTrip
{
    public partial class BusinessTripAudit : ParentPage
    {
        /// <summary>
        /// Runs on every request and checks the session; the menu permission string is read only on
        /// full page loads.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with a single argument ends the response, so a request without a
            // complete session does not reach the code below.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Ext.Net ajax calls such as store refreshes and direct methods skip this block.
            if (!ExtNet.IsAjaxRequest)
            {
                // The cast yields null when the session holds no menu list, and then the
                // permission string is not read.
                Dictionary<string, string> ButtonList = (Dictionary<string, string>)Session["MenuList"];
                if (ButtonList != null)
                {
                    // The dictionary indexer throws KeyNotFoundException if the menu list has no
                    // entry for this page's menu name.
                    string btnList = ButtonList["外出申请审批"];
                    if (!string.IsNullOrEmpty(btnList))
                    {
                        // Reads seven flag characters by position 0 to 6, so a permission string
                        // shorter than seven characters throws IndexOutOfRangeException; the
                        // values are held only in locals inside this block.
                        char app = btnList[0];
                        char audit = btnList[1];
                        char save = btnList[2];
                        char Delete = btnList[3];
                        char print = btnList[4];
                        char export = btnList[5];
                        char option = btnList[6];
                    }
                }
            }
        }
        /// <summary>
        /// Feeds the pending-audit store for the signed-in user one page at a time.
        /// </summary>
        protected void businesstripAuditing_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string userId = Session["currentUserID"].ToString();
            Ixtalix.BLL.BusinessTripApply del = new Ixtalix.BLL.BusinessTripApply();
            // The total comes from a second query over the range 0 to int.MaxValue, counted row by
            // row, so the pager can show the page count.
            e.Total = del.GetAuditingListByPage(userId, "", 0, int.MaxValue).Tables[0].Rows.Count;
            // The second bound is an end position rather than a count, so Start 20 with Limit 10
            // passes 20 and 30.
            DataSet ds = del.GetAuditingListByPage(userId, "", e.Start, e.Start + e.Limit);
            StorebusinesstripAuditing.DataSource = ds.Tables[0];
            StorebusinesstripAuditing.DataBind();
        }
        /// <summary>
        /// Feeds the audited store the same way as the pending list: a full query for the total,
        /// then one page.
        /// </summary>
        protected void businesstripAudited_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string userId = Session["currentUserID"].ToString();
            Ixtalix.BLL.BusinessTripApply del = new Ixtalix.BLL.BusinessTripApply();
            e.Total = del.GetAuditedListByPage(userId, "", 0, int.MaxValue).Tables[0].Rows.Count;
            DataSet ds = del.GetAuditedListByPage(userId, "", e.Start, e.Start + e.Limit);
            StorebusinesstripAudited.DataSource = ds.Tables[0];
            StorebusinesstripAudited.DataBind();
        }
        /// <summary>
        /// DirectMethod exposes this to client script; it records an agreement on the bill in Hid.
        /// </summary>
        [DirectMethod]
        public void BusinessTripAgree()
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // With no bill selected, or when HasMenu is false for the audit menu, the call returns
            // without a message or any change.
            if (Hid.Text.Length == 0 || !HasMenu("外出申请审批"))
            {
                return;
            }
            Ixtalix.BLL.BusinessTripAudit meetAudit = new Ixtalix.BLL.BusinessTripAudit();
            // int.Parse throws FormatException if Hid does not hold a whole number.
            Ixtalix.Model.BusinessTripAudit auditReport = meetAudit.GetModelByBill(int.Parse(Hid.Text));
            // No audit row yet for this bill, so a new one is built and added; the else branch
            // overwrites the existing row instead.
            if (auditReport == null)
            {
                auditReport = new Ixtalix.Model.BusinessTripAudit();
                auditReport.BTA_AuditStatus = 8; //状态：多级审批中,1未审核；2部门主管审核；3公司主管审核；4总经理审核；9审批完成;5审批结束;6流程中断待修改;7起草人撤销；8，持续审批中.
                auditReport.BTA_Auditor = int.Parse(Session["currentUserID"].ToString());
                auditReport.BTA_AuditDate = DateTime.Now;
                auditReport.BTA_BillCode = int.Parse(Hid.Text.Trim());
                auditReport.BTA_BillView = "同意";
                meetAudit.Add(auditReport);
                //更新申请单状态为持续审批中
                Ixtalix.BLL.BusinessTripApply report = new Ixtalix.BLL.BusinessTripApply();
                // The application is loaded by the same bill id, and its status is set to the
                // value given to the audit row so the two stay in step.
                Ixtalix.Model.BusinessTripApply reportApply = report.GetModel(int.Parse(Hid.Text));
                reportApply.BTA_Status = 8;
                report.Update(reportApply);
            }
            else
            {
                // Auditor, date and opinion are overwritten, so the row keeps only the latest
                // decision.
                auditReport.BTA_AuditStatus = 8; //状态：多级审批中,1未审核；2部门主管审核；3公司主管审核；4总经理审核；9审批完成;5审批结束;6流程中断待修改;7起草人撤销；8，持续审批中.
                auditReport.BTA_Auditor = int.Parse(Session["currentUserID"].ToString());
                auditReport.BTA_AuditDate = DateTime.Now;
                auditReport.BTA_BillCode = int.Parse(Hid.Text.Trim());
                auditReport.BTA_BillView = "同意";
                meetAudit.Update(auditReport);
                //更新申请单状态为持续审批中
                Ixtalix.BLL.BusinessTripApply report = new Ixtalix.BLL.BusinessTripApply();
                Ixtalix.Model.BusinessTripApply reportApply = report.GetModel(int.Parse(Hid.Text));
                reportApply.BTA_Status = 8;
                report.Update(reportApply);
            }
            // Both grids are reloaded because a decision can change what each list shows.
            Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            businessTripAuditing_Grid.Reload();
            businessTripAudited_Grid.Reload();
        }
        /// <summary>
        /// Records a rejection; apart from the opinion text "不同意" and status 9, it follows the same
        /// steps as the agree action.
        /// </summary>
        [DirectMethod]
        public void BusinessTripReject()
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Hid.Text.Length == 0 || !HasMenu("外出申请审批"))
            {
                return;
            }
            Ixtalix.BLL.BusinessTripAudit meetAudit = new Ixtalix.BLL.BusinessTripAudit();
            Ixtalix.Model.BusinessTripAudit auditReport = meetAudit.GetModelByBill(int.Parse(Hid.Text));
            if (auditReport == null)
            {
                auditReport = new Ixtalix.Model.BusinessTripAudit();
                // Status 9 is the same value the submit button writes, so the stored opinion text
                // is what tells a rejection apart.
                auditReport.BTA_AuditStatus = 9; //状态：多级审批中,1未审核；2部门主管审核；3公司主管审核；4总经理审核；9审批完成;5审批结束;6流程中断待修改;7起草人撤销；8，持续审批中.
                auditReport.BTA_Auditor = int.Parse(Session["currentUserID"].ToString());
                auditReport.BTA_AuditDate = DateTime.Now;
                auditReport.BTA_BillCode = int.Parse(Hid.Text.Trim());
                auditReport.BTA_BillView = "不同意";
                meetAudit.Add(auditReport);
                //更新申请单状态为审批完成
                Ixtalix.BLL.BusinessTripApply report = new Ixtalix.BLL.BusinessTripApply();
                // The application is closed with status 9 as well.
                Ixtalix.Model.BusinessTripApply reportApply = report.GetModel(int.Parse(Hid.Text));
                reportApply.BTA_Status = 9;
                report.Update(reportApply);
            }
            else
            {
                auditReport.BTA_AuditStatus = 9; //状态：多级审批中,1未审核；2部门主管审核；3公司主管审核；4总经理审核；9审批完成;5审批结束;6流程中断待修改;7起草人撤销；8，持续审批中.
                auditReport.BTA_Auditor = int.Parse(Session["currentUserID"].ToString());
                auditReport.BTA_AuditDate = DateTime.Now;
                auditReport.BTA_BillCode = int.Parse(Hid.Text.Trim());
                auditReport.BTA_BillView = "不同意";
                meetAudit.Update(auditReport);
                //更新申请单状态为审批完成
                Ixtalix.BLL.BusinessTripApply report = new Ixtalix.BLL.BusinessTripApply();
                Ixtalix.Model.BusinessTripApply reportApply = report.GetModel(int.Parse(Hid.Text));
                reportApply.BTA_Status = 9;
                report.Update(reportApply);
            }
            Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            businessTripAuditing_Grid.Reload();
            businessTripAudited_Grid.Reload();
        }
        /// <summary>
        /// Saves the opinion typed in the window as a final decision with status 9, then closes the
        /// window.
        /// </summary>
        protected void BtnAuditSubmit_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Hid.Text.Length == 0 || !HasMenu("外出申请审批"))
            {
                return;
            }
            Ixtalix.BLL.BusinessTripAudit meetAudit = new Ixtalix.BLL.BusinessTripAudit();
            Ixtalix.Model.BusinessTripAudit auditReport = meetAudit.GetModelByBill(int.Parse(Hid.Text));
            if (auditReport == null)
            {
                auditReport = new Ixtalix.Model.BusinessTripAudit();
                auditReport.BTA_AuditStatus = 9; //状态：多级审批中,1未审核；2部门主管审核；3公司主管审核；4总经理审核；9审批完成;5审批结束;6流程中断待修改;7起草人撤销；8，持续审批中.
                auditReport.BTA_Auditor = int.Parse(Session["currentUserID"].ToString());
                auditReport.BTA_AuditDate = DateTime.Now;
                auditReport.BTA_BillCode = int.Parse(Hid.Text.Trim());
                // The text is stored as typed, so an empty box saves an empty opinion.
                auditReport.BTA_BillView = this.txtIdeaView.Text;
                meetAudit.Add(auditReport);
                //更新申请单状态为审批完成
                Ixtalix.BLL.BusinessTripApply report = new Ixtalix.BLL.BusinessTripApply();
                Ixtalix.Model.BusinessTripApply reportApply = report.GetModel(int.Parse(Hid.Text));
                reportApply.BTA_Status = 9;
                report.Update(reportApply);
            }
            else
            {
                auditReport.BTA_AuditStatus = 9; //状态：多级审批中,1未审核；2部门主管审核；3公司主管审核；4总经理审核；9审批完成;5审批结束;6流程中断待修改;7起草人撤销；8，持续审批中.
                auditReport.BTA_Auditor = int.Parse(Session["currentUserID"].ToString());
                auditReport.BTA_AuditDate = DateTime.Now;
                auditReport.BTA_BillCode = int.Parse(Hid.Text.Trim());
                // As in the new-row branch, the typed opinion replaces any earlier one.
                auditReport.BTA_BillView = this.txtIdeaView.Text;
                meetAudit.Update(auditReport);
                //更新申请单状态为审批完成
                Ixtalix.BLL.BusinessTripApply report = new Ixtalix.BLL.BusinessTripApply();
                Ixtalix.Model.BusinessTripApply reportApply = report.GetModel(int.Parse(Hid.Text));
                reportApply.BTA_Status = 9;
                report.Update(reportApply);
            }
            Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            // The opinion window is hidden only after both records are saved, so it stays open if
            // a save throws.
            this.ideaWin.Hide();
            businessTripAuditing_Grid.Reload();
            businessTripAudited_Grid.Reload();
        }
    }
}
