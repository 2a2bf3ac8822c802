/*
 * Code-behind for an Ext.Net page that lists bills waiting for the current user's audit and bills
 * they have already audited, and records an agree or reject decision on one bill. Every handler
 * first checks that the session holds a user ID, password and role, and redirects to the login
 * page if any is missing. The two store handlers page their lists through the FeeApply business
 * class, keyed by the session user ID. The two direct methods read the bill number from the hidden
 * field Hid and write a matching status into both the audit record (FeeAudit) and the bill itself
 * (FeeApply).
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;

namespace Ixtalix.Web.View.Office.Fee
{
    public partial class FeeApplyAudit : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null 
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The menu-rights dictionary is read only on the full page load, not on Ext.Net AJAX
            // callbacks.
            if (!X.IsAjaxRequest)
            {
                //权限判断
                System.Collections.Generic.Dictionary<string, string> dic = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                if (dic != null)
                {
                    // The rights string is looked up under this menu name, so the key must be
                    // present, because the Dictionary indexer throws on a missing key.
                    string strRight = dic["借款单审批"];
                    if (!string.IsNullOrEmpty(strRight))
                    {
                        // Each position from 0 to 6 in the rights string is read as one flag
                        // character and compared with '0'. This means a non-empty string must have
                        // at least seven characters, or indexing past its end throws.
                        char cAdd = strRight[0];
                        if (cAdd.Equals('0'))
                        {
                        }

                        char cDel = strRight[1];
                        if (cDel.Equals('0'))
                        {
                        }

                        char cModify = strRight[2];
                        if (cModify.Equals('0'))
                        {
                        }

                        char cView = strRight[3];
                        if (cView.Equals('0'))
                        {
                        }

                        char cImport = strRight[4];
                        if (cImport.Equals('0'))
                        {
                        }

                        char cExport = strRight[5];
                        if (cExport.Equals('0'))
                        {
                        }

                        char cDest = strRight[6];
                        if (cDest.Equals('0'))
                        {
                        }
                    }
                }
            }
        }

        //绑定数据源：借款审批列表
        protected void feeapplyAuditing_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null 
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The total count and the current page are both queried for the same user ID with an
            // empty second argument.
            string strUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.FeeApply bll = new Ixtalix.BLL.FeeApply();
            // The total is found by fetching the whole list (start 0, end int.MaxValue) and
            // counting its rows, so the grid's pager can show the full page count.
            e.Total = bll.GetAuditingListByPage(strUserID, "", 0, int.MaxValue).Tables[0].Rows.Count;
            // The page bounds are passed as start and start+limit. For example, Start 20 and Limit
            // 10 request rows 20 to 30.
            DataSet ds = bll.GetAuditingListByPage(strUserID, "", e.Start, e.Start + e.Limit);

            this.StorefeeapplyAuditing.DataSource = ds.Tables[0];
            this.StorefeeapplyAuditing.DataBind();
        }

        //绑定数据源：已审批列表
        protected void feeapplyAudited_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null 
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.FeeApply bll = new Ixtalix.BLL.FeeApply();
            // The same two-query paging as the pending list, run against the already-audited list.
            e.Total = bll.GetAuditedListByPage(strUserID, "", 0, int.MaxValue).Tables[0].Rows.Count;
            DataSet ds = bll.GetAuditedListByPage(strUserID, "", e.Start, e.Start + e.Limit);

            this.StorefeeapplyAudited.DataSource = ds.Tables[0];
            this.StorefeeapplyAudited.DataBind();
        }

        //借款单同意
        [DirectMethod]
        public void FeeApplyAgree()
        {
            if (Session["currentUserID"] == null 
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // An empty hidden field means no bill is selected, so nothing is written and no
            // notification is shown.
            if (this.Hid.Text.Length == 0)
            {
                return;
            }
            Ixtalix.BLL.FeeAudit feeauditBLL = new Ixtalix.BLL.FeeAudit();
            // If HasMenu reports that the user lacks this menu, the method returns silently before
            // any record is read or written.
            if (!HasMenu("借款单审批"))
            {
                return;
            }
            // Hid.Text is parsed as an integer bill number, so non-numeric text throws here.
            // GetModelByBill returns null when the bill has no audit record yet.
            Ixtalix.Model.FeeAudit feeauditMode = feeauditBLL.GetModelByBill(int.Parse(this.Hid.Text));
            if (feeauditMode ==null)
            {
                // When no audit record exists, a new one is built and inserted with Add. Otherwise
                // the branch below changes the existing record with Update.
                feeauditMode = new Ixtalix.Model.FeeAudit();
                // The agree path writes status 8 into the audit record and writes the same value
                // into the bill's FA_Status.
                feeauditMode.FA_AuditStatus = 8;
                feeauditMode.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                feeauditMode.FA_AuditDate = DateTime.Now;
                feeauditMode.FA_BillCode = int.Parse(this.Hid.Text.Trim());
                feeauditMode.FA_Amount = 0;
                feeauditBLL.Add(feeauditMode);
                Ixtalix.BLL.FeeApply FeeApplyBLL = new Ixtalix.BLL.FeeApply();
                // The bill is reloaded by the same number and saved with its status set. This
                // keeps the bill and its audit record in step.
                Ixtalix.Model.FeeApply FeeApplyModel = FeeApplyBLL.GetModel(int.Parse(this.Hid.Text));
                FeeApplyModel.FA_Status = 8;
                FeeApplyBLL.Update(FeeApplyModel);
            }
            else
            {
                // The existing record is overwritten: the auditor becomes the current user, the
                // date becomes now, and the amount is reset to 0.
                feeauditMode.FA_AuditStatus = 8;
                feeauditMode.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                feeauditMode.FA_AuditDate = DateTime.Now;
                feeauditMode.FA_BillCode = int.Parse(this.Hid.Text.Trim());
                feeauditMode.FA_Amount = 0;
                feeauditBLL.Update(feeauditMode);
                Ixtalix.BLL.FeeApply FeeApplyBLL = new Ixtalix.BLL.FeeApply();
                Ixtalix.Model.FeeApply FeeApplyModel = FeeApplyBLL.GetModel(int.Parse(this.Hid.Text));
                FeeApplyModel.FA_Status = 8;
                FeeApplyBLL.Update(FeeApplyModel);
            }
            // The success notice is shown only after both the audit record and the bill have been
            // saved.
            Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
        }

        //借款单拒绝
        [DirectMethod]
        public void FeeApplyReject()
        {
            // This mirrors FeeApplyAgree step by step. The only difference is that it writes
            // status 9 instead of 8.
            if (Session["currentUserID"] == null 
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (this.Hid.Text.Length == 0)
            {
                return;
            }
            Ixtalix.BLL.FeeAudit feeauditBLL = new Ixtalix.BLL.FeeAudit();
            if (!HasMenu("借款单审批"))
            {
                return;
            }
            // A missing audit record is created with Add, and an existing one is updated in place,
            // just as on the agree path.
            Ixtalix.Model.FeeAudit feeauditMode = feeauditBLL.GetModelByBill(int.Parse(this.Hid.Text));
            if (feeauditMode == null)
            {
                feeauditMode = new Ixtalix.Model.FeeAudit();
                feeauditMode.FA_AuditStatus = 9;
                feeauditMode.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                feeauditMode.FA_AuditDate = DateTime.Now;
                feeauditMode.FA_BillCode = int.Parse(this.Hid.Text.Trim());
                feeauditMode.FA_Amount = 0;
                feeauditBLL.Add(feeauditMode);
                Ixtalix.BLL.FeeApply FeeApplyBLL = new Ixtalix.BLL.FeeApply();
                Ixtalix.Model.FeeApply FeeApplyModel = FeeApplyBLL.GetModel(int.Parse(this.Hid.Text));
                // The bill's FA_Status is given the same value 9 as the audit record.
                FeeApplyModel.FA_Status = 9;
                FeeApplyBLL.Update(FeeApplyModel);
            }
            else
            {
                feeauditMode.FA_AuditStatus = 9;
                feeauditMode.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                feeauditMode.FA_AuditDate = DateTime.Now;
                feeauditMode.FA_BillCode = int.Parse(this.Hid.Text.Trim());
                feeauditMode.FA_Amount = 0;
                feeauditBLL.Update(feeauditMode);
                Ixtalix.BLL.FeeApply FeeApplyBLL = new Ixtalix.BLL.FeeApply();
                Ixtalix.Model.FeeApply FeeApplyModel = FeeApplyBLL.GetModel(int.Parse(this.Hid.Text));
                FeeApplyModel.FA_Status = 9;
                FeeApplyBLL.Update(FeeApplyModel);
            }
            // The same success notice as the agree path. Both paths show it only when they reach
            // the end without returning early.
            Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
        }
    }
}
