/*
 * Shows the notes the signed-in user has sent in an Ext.Net grid and lets them remove selected
 * ones. Each handler first checks three session keys and sends the user to the login page if any
 * is missing. On a full page load, a permission string from the session's menu list decides
 * whether the delete button is shown. The grid's store is filled page by page through the
 * HandPaperMain business layer. Deleting re-checks the right on the server, changes only records
 * the user sent, writes an operation log entry for each one, then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Ext.Net;

using Ixtalix.BLL;
using Ixtalix.Model;


namespace Ixtalix.Web.View.HandPaper
{
    public partial class HPaperOutbox : Ixtalix.Web.ParentPage
    {
        public string strContent ="";
        protected void Page_Load(object sender, EventArgs e)
        {
            //身份验证，用户是否已经登录
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Ajax requests skip this block, so the button visibility is set only on the initial
            // render.
            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> dicMenuList = (Dictionary<string, string>)Session["MenuList"];
                if (dicMenuList != null)
                {
                    // The dictionary indexer throws if this menu key is absent, and the reads
                    // below need the string to have at least seven characters.
                    string strMenuList = dicMenuList["已发送纸条"];
                    if (!string.IsNullOrEmpty(strMenuList))
                    {
                        char c;
                        c = strMenuList[0];
                        c = strMenuList[1];
                        c = strMenuList[2];
                        // The character at index 3 is the delete flag; '0' hides the button, and
                        // any other value leaves it visible.
                        c = strMenuList[3]; if (c.Equals('0')) { BtnDel.Visible = false; }
                        c = strMenuList[4];
                        c = strMenuList[5];
                        c = strMenuList[6];
		           }
                }
            }
        }
        protected void outboxDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.HandPaperMain bll = new Ixtalix.BLL.HandPaperMain();
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.outboxFilter.ParamPrefix]);
            if (string.IsNullOrEmpty(strWhere)) { strWhere = ""; }
            // The total is found by fetching every matching row and counting them, so the pager
            // knows the full size.
            e.Total = bll.GetListDetailByPage(strWhere, "Edittime", 0, int.MaxValue, Session["currentUserID"].ToString(), "2", Session["usertruename"].ToString() + ";").Tables[0].Rows.Count;

            // The row range runs from Start to Start plus Limit; for example, Start 20 and Limit
            // 10 request rows 20 to 30.
            DataSet ds = bll.GetListDetailByPage(strWhere, "Edittime", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString(), "2", Session["usertruename"].ToString() + ";");
            this.outboxStore.DataSource = ds.Tables[0];
            this.outboxStore.DataBind();
        }
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Passes the same menu name and the same index 3 as Page_Load, so a hidden button
            // cannot be bypassed by calling the event directly.
            if (!HasRight("已发送纸条", 3))
            {
                return;
            }

            Ixtalix.BLL.OperateLog ologBll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.HandPaperMain outBLL = new Ixtalix.BLL.HandPaperMain();
            Ixtalix.Model.HandPaperMain modelHandPaperMain = null;

            RowSelectionModel sm = this.outboxGrid.SelectionModel.Primary as RowSelectionModel;
            int intSelectID = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                intSelectID = Int32.Parse(row.RecordID);
                modelHandPaperMain = outBLL.GetModel(intSelectID);
                // Skips ids that no longer exist or whose Sender is not the current user, so one
                // user cannot change another user's notes.
                if (modelHandPaperMain == null || modelHandPaperMain.Sender != Session["currentUserID"].ToString())
                {
                    continue;
                }
                // The record stays in place with its FolderID set to -4 and is saved through
                // Update rather than removed.
                modelHandPaperMain.FolderID = -4;
                if (outBLL.Update(modelHandPaperMain))
                {
                    Ixtalix.Model.OperateLog ologmodel = new Ixtalix.Model.OperateLog();
                    ologmodel.OL_Date = System.DateTime.Now;
                    ologmodel.OL_Event = "删除";
                    ologmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                    ologmodel.OL_ParentObjectName = "纸条管理";
		            ologmodel.OL_ObjectName = this.Page.Title;
                    ologmodel.OL_SQL = "";
                    ologBll.Add(ologmodel);

                    // The notification is shown once per updated row, so selecting several rows
                    // produces several messages.
                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            this.outboxGrid.Reload();
        }
    }
}
