/*
 * Serves a grid page of HandPaperMain records. Page_Load checks the session and, on the first
 * non-Ajax request, reads a per-menu rights string that can hide the delete button. trashDataBind
 * answers each store refresh with a total count and one page of rows, filtered by the grid's
 * filter values and the current user. BtnDel_Click flags each selected record as deleted with its
 * folder cleared, logs each successful update and reloads the grid, which calls trashDataBind
 * again. All three handlers need currentUserID, userpwd and role in session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;

namespace Ixtalix.Web.View.HandPaper
{
    public partial class HPaperTrash : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with only a URL ends the request, so nothing below runs when any
            // of these three session values is absent.
            if (Session["currentUserID"] == null
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Rights are applied only on the initial page request; Ajax DirectEvent and store
            // refresh requests skip this block.
            if (!X.IsAjaxRequest)
            {
                //权限判断
                System.Collections.Generic.Dictionary<string, string> dic = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                if (dic != null)
                {
                    // The dictionary indexer throws if the key is absent, so the menu list stored
                    // in session must contain this entry.
                    string strRight = dic["已删除纸条"];
                    if (!string.IsNullOrEmpty(strRight))
                    {
                        // The rights string is read by position, one character per right at
                        // indices 0 through 6, so a non-empty value must be at least seven
                        // characters long.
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
                        // Of all the positions, only a '0' at index 3 changes the page here: it
                        // hides the delete button.
                        if (cView.Equals('0'))
                        {
                            this.BtnDel.Visible = false;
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

        //绑定数据源
        protected void trashDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.HandPaperMain bllMain = new Ixtalix.BLL.HandPaperMain();
            // The filter values posted under the filter's parameter prefix become a where clause;
            // a null or empty result is passed on as an empty condition.
            string condition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.trashFilter.ParamPrefix]);
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            // The paging toolbar's total is the row count of the same query run over the range 0
            // to int.MaxValue.
            e.Total = bllMain.GetListDetailByPage(condition, "Edittime", 0, int.MaxValue, Session["currentUserID"].ToString(), "4", Session["usertruename"].ToString() + ";").Tables[0].Rows.Count;
            // The page is requested with e.Start and e.Start + e.Limit as its bounds; for the
            // third page of 20 rows, start 40 and limit 20 pass 40 and 60.
            DataSet ds = bllMain.GetListDetailByPage(condition, "Edittime", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString(), "4", Session["usertruename"].ToString() + ";");
            this.trashStore.DataSource = ds.Tables[0];
            this.trashStore.DataBind();
        }
        //删除纸条
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //写操作日志
            Ixtalix.BLL.OperateLog logBll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.HandPaperMain bllMain = new Ixtalix.BLL.HandPaperMain();
            Ixtalix.Model.HandPaperMain modelMain = null;

            // When HasRight rejects index 3 for this menu entry, the handler returns before
            // touching any record.
            if (!HasRight("已删除纸条", 3))
            {
                return;
            }

            RowSelectionModel sm = this.trashGrid.SelectionModel.Primary as RowSelectionModel;
            int mainID = 0;
            // Each selected row is handled on its own: a failed update does not stop the others,
            // and one notification is shown per row, success or failure.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                mainID = int.Parse(row.RecordID);
                modelMain = bllMain.GetModel(mainID);
                //删除的时候，让文件夹字段为空
                modelMain.FolderID = null;
                // The record stays in the table and is only flagged with IsDeleted = 1, together
                // with the cleared FolderID set just above.
                modelMain.IsDeleted = 1;

                if (bllMain.Update(modelMain))
                {
                    // A log entry is written only after Update reports success, one per record.
                    Ixtalix.Model.OperateLog logModel = new Ixtalix.Model.OperateLog();
                    logModel.OL_Date = System.DateTime.Now;
                    logModel.OL_Event = "删除";
                    logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    logModel.OL_ParentObjectName = "纸条管理";
                    logModel.OL_ObjectName = this.Page.Title;
                    logModel.OL_SQL = "";
                    logBll.Add(logModel);

                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid reloads even when no row was selected.
            this.trashGrid.Reload();
        }
    }
}
