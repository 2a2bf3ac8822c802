/*
 * Code-behind for the HandPaper inbox grid, which lists HandPaperMain entries for the signed-in
 * user and lets them remove selected ones. Each handler redirects to login when a session key is
 * missing. Page_Load hides the delete button on a full load from a permission string in the
 * session menu list. inboxDataBind pages the filtered list into the store. BtnDel_Click moves each
 * selected receiver record to another folder, logs it and reloads the grid.
 */
namespace Ixtalix.Web.View.HandPaper
{
    using Ext.Net;
    using Ixtalix.BLL;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;

    public partial class HPaperInbox : ParentPage
    {
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Uses the same menu key and position 3 that Page_Load reads to hide BtnDel; when
            // HasRight is false nothing is changed and the grid is not reloaded.
            if (!HasRight("纸条收件箱", 3))
            {
                return;
            }

            Ixtalix.BLL.OperateLog logBll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.HandPaperReceiver hRBll = new Ixtalix.BLL.HandPaperReceiver();
            Ixtalix.Model.HandPaperReceiver hRModel = null;

            int id = 0;
            Ext.Net.RowSelectionModel sm = this.inboxGrid.SelectionModel.Primary as Ext.Net.RowSelectionModel;
            // Each selected row is handled on its own, so a notification appears per row and one
            // failed update does not stop the rest.
            foreach (Ext.Net.SelectedRow row in sm.SelectedRows)
            {
                id = int.Parse(row.RecordID);
                hRModel = hRBll.GetModel(id);
                // A row is touched only when the detail query the grid uses, restricted to this
                // ID, still returns it for the session user and true name; otherwise it is skipped
                // without a message.
                if (new Ixtalix.BLL.HandPaperMain().GetListDetailByPage("ID=" + id, "Edittime", 0, int.MaxValue, Session["currentUserID"].ToString(), "1", Session["usertruename"].ToString() + ";").Tables[0].Rows.Count == 0)
                {
                    continue;
                }
                // Deletion is an update: the receiver record's FolderID is set to -4 and the
                // record stays in storage.
                hRModel.FolderID = -4;
                if (hRBll.Update(hRModel))
                {
                    Ixtalix.Model.OperateLog opModel = new Ixtalix.Model.OperateLog();
                    opModel.OL_Date = DateTime.Now;
                    opModel.OL_Event = "删除";
                    opModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    opModel.OL_ParentObjectName = "纸条管理";
                    opModel.OL_ObjectName = this.Page.Title;
                    opModel.OL_SQL = "";
                    logBll.Add(opModel);

                    Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // Reload runs after the loop, even when no row was selected, so the grid shows every
            // change at once.
            this.inboxGrid.Reload();
        }

        protected void inboxDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.HandPaperMain bll = new Ixtalix.BLL.HandPaperMain();

            // The grid filter parameters become a WHERE fragment; a null result is replaced by an
            // empty string so the query runs unfiltered.
            string TextFilter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.inboxFilter.ParamPrefix]);
            if (string.IsNullOrEmpty(TextFilter))
            {
                TextFilter = "";
            }

            // The total comes from fetching the whole matching list (0 to int.MaxValue) and
            // counting its rows; a second call fetches only the page, e.g. Start 0 and Limit 25
            // ask for 0 to 25.
            e.Total = bll.GetListDetailByPage(TextFilter, "Edittime", 0, int.MaxValue, Session["currentUserID"].ToString(), "1", Session["usertruename"].ToString() + ";").Tables[0].Rows.Count;

            DataSet ds = bll.GetListDetailByPage(TextFilter, "Edittime",
                  e.Start, e.Start + e.Limit, Session["currentUserID"].ToString(), "1",
                  Session["usertruename"].ToString() + ";"
                  );
            this.inboxStore.DataSource = ds.Tables[0];
            this.inboxStore.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Button visibility is set only on full page loads; ajax requests return before the
            // menu list is read.
            if (ExtNet.IsAjaxRequest)
            {
                return;
            }
            Dictionary<string, string> pagelist = (Dictionary<string, string>)Session["MenuList"];
            if (pagelist == null)
            {
                return;
            }
            // The permission string is read by character position, so it must hold at least seven
            // flags; a '0' at position 3 hides the delete button.
            string strval = pagelist["纸条收件箱"];
            if (!string.IsNullOrEmpty(strval))
            {
                if (strval[0].Equals('0'));
                if (strval[1].Equals('0'));
                if (strval[2].Equals('0'));
                if (strval[3].Equals('0'))
                {
                    this.BtnDel.Visible = false;
                }
                if (strval[4].Equals('0'));
                if (strval[5].Equals('0'));
                if (strval[6].Equals('0'));
            }
        }
    }
}
