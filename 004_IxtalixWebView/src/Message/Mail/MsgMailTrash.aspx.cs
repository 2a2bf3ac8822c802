/*
 * Shows the current user's trashed mail in a paged grid and lets them delete entries or open one
 * for reading. Each handler first checks that the user ID, password and role are all in the
 * session, and sends the user to the login page otherwise. On the first non-Ajax load, a
 * permission string from the session can hide the delete button. The grid's store calls
 * tb_mailtrash_DataBind for each page. Deletions are logged through OperateLog and are followed by
 * a grid reload, and double-clicking a row loads its content into the main panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Ext.Net;
using Ixtalix.BLL;
using System.Collections.Generic;

namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailTrash : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!ExtNet.IsAjaxRequest)
            {

                // MenuList maps menu names to permission strings, where a "0" at a position
                // switches off an action.
                Dictionary<string, string> dic = (Dictionary<string, string>)Session["MenuList"];
                if (dic != null)
                {
                    string strMenu = dic["已删邮件"];
                    if (!string.IsNullOrEmpty(strMenu))
                    {
                        for (int i = 0; i < strMenu.Length; i++)
                        {
                            if (strMenu.Substring(0, 1).Equals("0")) { }
                            else if (strMenu.Substring(1, 1).Equals("0")) { }
                            else if (strMenu.Substring(2, 1).Equals("0")) { }
                            // Only the fourth character has an effect: for example "1110111" hides
                            // the delete button, while "1111111" reaches the final else and leaves
                            // the loop with the button shown.
                            if (strMenu.Length > 3 && strMenu.Substring(3, 1).Equals("0")) { BtnDel.Visible = false; }
                            else if (strMenu.Substring(4, 1).Equals("0")) { }
                            else if (strMenu.Substring(5, 1).Equals("0")) { }
                            else if (strMenu.Substring(6, 1).Equals("0")) { }
                            else break;
                        }
                    }
                }
            }
        }
        protected void tb_mailtrash_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
            }
            MailTrash mailtrashservice = new MailTrash();
            // Turns the grid's filter parameters into a where clause, and an empty or null result
            // becomes an empty string.
            string filter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_mailtrash_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(filter))
            {
                filter = "";
            }
            // The total comes from fetching all rows (0 to int.MaxValue) and counting them, which
            // the paging toolbar needs. The next call fetches only the page: for example, Start 20
            // and Limit 10 pass 20 and 30 as bounds.
            e.Total = mailtrashservice.GetListDetailByPage(filter, "", 0, int.MaxValue, Session["currentUserID"].ToString()).Tables[0].Rows.Count;
            DataSet ds = mailtrashservice.GetListDetailByPage(filter, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());
            this.tb_mailtrash_MainStore.DataSource = ds.Tables[0];
            this.tb_mailtrash_MainStore.DataBind();
        }
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
            }

            OperateLog operateLogService = new OperateLog();
            MailTrash mailtrashservice = new MailTrash();
            RowSelectionModel sm = this.tb_mailtrash_Grid.SelectionModel.Primary as RowSelectionModel;
            int iCID = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID must parse as an int, and a non-numeric ID throws here.
                iCID = int.Parse(row.RecordID);
                // The count check lets a row be deleted only if its MT_Sender is the current user.
                // Because of short-circuiting, Delete runs only when that count is above zero.
                if (mailtrashservice.GetRecordCount("MT_Code=" + iCID + " and MT_Sender=" + int.Parse(Session["currentUserID"].ToString())) > 0 && mailtrashservice.Delete(iCID))
                {
                    Ixtalix.Model.OperateLog log = new Ixtalix.Model.OperateLog();
                    log.OL_Date = DateTime.Now;
                    log.OL_Event = "删除";
                    log.OL_User = int.Parse(Session["currentUserID"].ToString());
                    log.OL_ParentObjectName = "消息中心";
                    log.OL_ObjectName = this.Page.Title;
                    log.OL_SQL = "";
                    operateLogService.Add(log);
                    // A notification is shown for each selected row, so deleting several rows
                    // shows several messages.
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid reloads after all selected rows are processed, so it reflects whatever
            // deletions succeeded.
            this.tb_mailtrash_Grid.Reload();


        }
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            this.PanelMain.Title = "";
            // The double-clicked row's ID is passed to the content page along with ty=3, inside an
            // iframe that fills the main panel.
            this.PanelMain.Html = @"<iframe id='editorframe' width='100%' height='100%' frameborder='0' scrolling='yes' src='MsgMailContent.aspx?id=" + e.ExtraParams["id"].ToString() + "&ty=3' />";
        }
    }
}
