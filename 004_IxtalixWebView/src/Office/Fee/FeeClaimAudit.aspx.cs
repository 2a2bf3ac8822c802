/*
 * Ext.Net page where the signed-in user reviews expense claims: one grid lists claims still
 * waiting for this user's decision and another lists claims the user has already decided. Both
 * stores page on the server by asking the business layer for the user's rows. The grid's chosen
 * claim id reaches the server through the hidden field Hid. FeeClaimAgree and FeeClaimReject then
 * write an audit record and set the claim's own status to the same code. Every entry point first
 * checks the session values set at login.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ext.Net;
using Ixtalix.BLL;
using System.Web;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Office.Fee
{
    /// <summary>
    /// Page class with direct methods the client script calls; it uses the HasMenu helper inherited
    /// from ParentPage.
    /// </summary>
    public class FeeClaimAudit : ParentPage
    {
        #region Controls
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Store StorefeeclaimAuditing;
        protected Ext.Net.Store StorefeeclaimAudited;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.FitLayout FitLayout1;
        protected Ext.Net.TabPanel TabPanelMeeting;
        protected Ext.Net.Panel TabClaimAuditing;
        protected Ext.Net.GridPanel feeClaimAuditing_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAgree;
        protected Ext.Net.Button BtnReject;
        protected Ext.Net.Button BtnView;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Panel TabClaimAudited;
        protected Ext.Net.GridPanel feeClaimAudited_Grid;
        protected Ext.Net.Toolbar Toolbar1;
        protected Ext.Net.Button Button2;
        protected Ext.Net.Button Button4;
        protected Ext.Net.RowSelectionModel RowSelectionModel1;
        protected Ext.Net.PagingToolbar PagingToolBar1;
        protected Ext.Net.Window feeclaim_Win;
        /// <summary>
        /// Hidden field holding the numeric code of the claim the two direct methods act on. Client
        /// code must fill it before calling them.
        /// </summary>
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.FormPanel tb_feeclaim_MainForm;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.TextField Txtfc_Person;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.TextField Txtfc_FeeType;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.DateField dtStartDate;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.DateField dtEndDate;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.NumberField NumAmount;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField TxtFC_Cause;
        protected Ext.Net.Button BtnCancel;
        #endregion

        #region Init Event

        /// <summary>
        /// Runs on every request, but the menu-permission lookup runs only on full page loads, not
        /// on Ext.Net ajax callbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present. Response.Redirect(string) ends the response,
            // so nothing after it runs for a missing login.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //先判断权限
            if (!ExtNet.IsAjaxRequest)
            {
                // The MenuList session entry maps a menu name to a string of per-position '0'/'1'
                // right flags. This block reads positions 0 to 6 of the flags.
                Dictionary<string, string> sMenuList = (Dictionary<string, string>)Session["MenuList"];
                if (sMenuList != null)
                {
                    // Looking up a key that is not in the dictionary throws instead of returning
                    // null.
                    string strRight = sMenuList["报销单审批"];
                    if (!String.IsNullOrEmpty(strRight))
                    {
                        //  strRight[0]-访问
                        if (strRight[0].Equals('0'))
                        {
                        }
                        if (strRight[1].Equals('0'))
                        {
                        }
                        if (strRight[2].Equals('0'))
                        {
                        }
                        if (strRight[3].Equals('0'))
                        {
                        }
                        if (strRight[4].Equals('0'))
                        {
                        }
                        if (strRight[5].Equals('0'))
                        {
                        }
                        if (strRight[6].Equals('0'))
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #region Store Event
        /// <summary>
        /// Refresh handler for the pending-audit store. The grid's paging toolbar supplies e.Start
        /// and e.Limit.
        /// </summary>
        protected void feeclaimAuditing_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string EmID = Session["currentUserID"].ToString();
            Ixtalix.BLL.FeeClaim bll = new Ixtalix.BLL.FeeClaim();

            // Total row count comes from fetching the user's whole pending list over the range 0
            // to int.MaxValue and counting rows. The pager needs this count to show the number of
            // pages.
            e.Total = bll.GetAuditingListByPage(EmID, "", 0, int.MaxValue).Tables[0].Rows.Count;
            // Fetches only the requested page. For example, Start 20 and Limit 20 pass the bounds
            // 20 and 40.
            DataSet ds = bll.GetAuditingListByPage(EmID, "", e.Start, e.Start + e.Limit);
            StorefeeclaimAuditing.DataSource = ds.Tables[0];
            StorefeeclaimAuditing.DataBind();
        }

        /// <summary>
        /// Same paging scheme as the pending store, but for claims this user has already audited.
        /// </summary>
        protected void feeclaimAudited_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string EmID = Session["currentUserID"].ToString();
            Ixtalix.BLL.FeeClaim bll = new Ixtalix.BLL.FeeClaim();

            e.Total = bll.GetAuditedListByPage(EmID, "", 0, int.MaxValue).Tables[0].Rows.Count;
            DataSet ds = bll.GetAuditedListByPage(EmID, "", e.Start, e.Start + e.Limit);
            StorefeeclaimAudited.DataSource = ds.Tables[0];
            StorefeeclaimAudited.DataBind();
        }
        #endregion

        #region 审核
        /// <summary>
        /// Called from client script to approve the claim whose code is in Hid. The audit record
        /// and the claim both end up with status 8.
        /// </summary>
        [DirectMethod]
        public void FeeClaimAgree()   //审核通过
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Nothing is selected, so the method returns quietly without a notification.
            if (this.Hid.Text.Length == 0)
            {
                return;       
            }

            FeeAudit bll = new FeeAudit();
            // Without the same approval menu right checked in Page_Load, the method returns
            // without changes or a message.
            if (!HasMenu("报销单审批"))
            {
                return;
            }
            // Looks up any existing audit record for this claim code. Finding one means a repeated
            // decision overwrites the earlier record instead of adding a second one.
            Ixtalix.Model.FeeAudit model = bll.GetModelByBill(int.Parse(this.Hid.Text));
            // First decision on this claim: a new audit record is added. Hid.Text must parse as an
            // integer or int.Parse throws.
            if (model == null)
            {
                model = new Ixtalix.Model.FeeAudit();               
                model.FA_AuditStatus = 8;       //8-领导审核通过，9-领导审核不通过
                model.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.FA_AuditDate = System.DateTime.Now;
                model.FA_BillCode = int.Parse(this.Hid.Text.Trim());

                model.FA_Amount = 0;
                bll.Add(model);

                //更新报销单的状态
                Ixtalix.BLL.FeeClaim blFeeClaim = new Ixtalix.BLL.FeeClaim();
                // Loads the claim itself so its status matches the audit record. The status is set
                // by the audit step, not by a separate workflow.
                Ixtalix.Model.FeeClaim modelFeeClaim = blFeeClaim.GetModel(int.Parse(this.Hid.Text));
                modelFeeClaim.FC_Status = 8;
                blFeeClaim.Update(modelFeeClaim);
            }
            else
            {
                // Re-audit path. It overwrites the auditor, the date and the status, and keeps the
                // record's identity.
                model.FA_AuditStatus = 8;       //8-领导审核通过，9-领导审核不通过
                model.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.FA_AuditDate = System.DateTime.Now;
                model.FA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.FA_Amount = 0;
                bll.Update(model);

                //更新报销单的状态
                Ixtalix.BLL.FeeClaim blFeeClaim = new Ixtalix.BLL.FeeClaim();
                Ixtalix.Model.FeeClaim modelFeeClaim = blFeeClaim.GetModel(int.Parse(this.Hid.Text));
                modelFeeClaim.FC_Status = 8;
                blFeeClaim.Update(modelFeeClaim);
            }

            // The green success notice is shown only after both the audit write and the claim
            // update return without throwing.
            ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();    
        }

        /// <summary>
        /// Mirror of FeeClaimAgree with status 9 in place of 8. The guard order and the
        /// create-or-update rule are the same.
        /// </summary>
        [DirectMethod]
        public void FeeClaimReject()   //审核不通过
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (this.Hid.Text.Length == 0)
            {
                return;
            }
            FeeAudit bll = new FeeAudit();
            if (!HasMenu("报销单审批"))
            {
                return;
            }
            // A claim that was approved earlier and is now rejected reuses that same audit record,
            // so only the latest decision is stored.
            Ixtalix.Model.FeeAudit model = bll.GetModelByBill(int.Parse(this.Hid.Text));
            if (model == null)
            {
                model = new Ixtalix.Model.FeeAudit();
                model.FA_AuditStatus = 9;       //8-领导审核通过，9-领导审核不通过
                model.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.FA_AuditDate = System.DateTime.Now;
                model.FA_BillCode = int.Parse(this.Hid.Text.Trim());

                model.FA_Amount = 0;
                bll.Add(model);

                //更新报销单的状态
                Ixtalix.BLL.FeeClaim blFeeClaim = new Ixtalix.BLL.FeeClaim();
                Ixtalix.Model.FeeClaim modelFeeClaim = blFeeClaim.GetModel(int.Parse(this.Hid.Text));
                // The claim status copies the audit status, so the pending and audited lists for
                // the user can tell the two outcomes apart.
                modelFeeClaim.FC_Status = 9;
                blFeeClaim.Update(modelFeeClaim);
            }
            else
            {
                model.FA_AuditStatus = 9;       //8-领导审核通过，9-领导审核不通过
                model.FA_Auditor = int.Parse(Session["currentUserID"].ToString());
                model.FA_AuditDate = System.DateTime.Now;
                model.FA_BillCode = int.Parse(this.Hid.Text.Trim());
                model.FA_Amount = 0;
                bll.Update(model);

                //更新报销单的状态
                Ixtalix.BLL.FeeClaim blFeeClaim = new Ixtalix.BLL.FeeClaim();
                Ixtalix.Model.FeeClaim modelFeeClaim = blFeeClaim.GetModel(int.Parse(this.Hid.Text));
                modelFeeClaim.FC_Status = 9;
                blFeeClaim.Update(modelFeeClaim);
            }

            ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
        }

        #endregion
    }
}
