/*
 * Serves the signed-in user's sent-mail grid. On page load it may hide the delete button, based on
 * a permission string stored in session. The store's refresh handler loads filtered pages of that
 * user's outbox. Two direct-event handlers delete the selected rows, and one of them first copies
 * each row into the trash table and passes its attachments on. Every handler except the
 * double-click one redirects to login when any of three session keys is missing. After each delete
 * loop the grid is reloaded, which runs the data-binding handler again, and a double-click shows
 * the chosen mail in an iframe.
 */
using System;
using System.Data;
using Ext.Net;
using Ixtalix.Model;
using Ixtalix.BLL;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Web.UI;
using System.Security.Cryptography;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailOutbox : ParentPage
    {
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with no second argument ends the request, so the code below runs
            // only for a session that has all three keys.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!X.IsAjaxRequest)
            {
                // The permission checks run only on the first full page load, not on Ajax direct
                // events, so button visibility is fixed when the page is built.
                Dictionary<string, string> MenuList = (Dictionary<string, string>)Session["MenuList"];
                string controlAuth = "";
                if (MenuList != null)
                {
                    // The dictionary indexer requires this menu entry to exist, and the checks
                    // below read positions 0 to 6, so the string must hold at least seven flag
                    // characters; a '0' at a position means that right is off.
                    controlAuth = MenuList["已发邮件"];
                    if (!string.IsNullOrEmpty(controlAuth))
                    {
                        // Each pass rebuilds the same array and makes the same checks, so the
                        // outcome does not depend on how many passes run: BtnDel is hidden exactly
                        // when position 3 is '0'.
                        for (int i = 0; i < controlAuth.Length; i++)
                        {
                            char[] CA = controlAuth.ToCharArray();
                            if (CA[3].Equals('0'))     //删除
                            {
                                BtnDel.Visible = false;
                            }
                            if (!CA[0].Equals('0'))     //增加
                            {
                                if (!CA[1].Equals('0')) //修改
                                {
                                    if (!CA[2].Equals('0'))     //查看
                                    {
                                        if (CA[3].Equals('0'))     //删除
                                        {
                                            BtnDel.Visible = false;
                                        }
                                        else if (!CA[4].Equals('0'))     //导出
                                        {
                                            if (!CA[5].Equals('0'))     //导入
                                            {
                                                if (!CA[6].Equals('0'))     //打印
                                                {
                                                    // The loop ends early only when all seven flags are
                                                    // non-'0'; otherwise it runs once per character with
                                                    // the same result.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #region 加载数据

        protected void tb_mailoutbox_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.MailOutbox tbll = new Ixtalix.BLL.MailOutbox();
            // The grid's filter parameter is turned into a where-clause string, and an empty
            // result means no filtering.
            string filter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_mailoutbox_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(filter)) { filter = ""; }
            // The total row count comes from a second query for the same filter over the range 0
            // to int.MaxValue, whose rows are then counted, so every refresh reads the full
            // filtered set once.
            e.Total = tbll.GetListDetailByPage(filter, "", 0, int.MaxValue, Session["currentUserID"].ToString()).Tables[0].Rows.Count;

            // The third and fourth arguments are a start and an end position, not a count: with
            // Start 20 and Limit 10 the call gets 20 and 30. Results are always scoped to the
            // current user's ID.
            DataSet tbds = tbll.GetListDetailByPage(filter, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());
            tb_mailoutbox_MainStore.DataSource = tbds.Tables[0];
            tb_mailoutbox_MainStore.DataBind();
        }
        #endregion

        //删除
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.OperateLog OpBll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.MailOutbox MailOutboxBll = new Ixtalix.BLL.MailOutbox();
            Ixtalix.BLL.MailTrash MailTrashBll = new Ixtalix.BLL.MailTrash();
            Ixtalix.BLL.MailAttachment MailAttachmentBll = new Ixtalix.BLL.MailAttachment();

            Ixtalix.Model.MailOutbox mdlM = null;
            Ixtalix.Model.MailTrash mdlT = null;

            // Each selected row's RecordID is expected to be the numeric outbox key; a non-numeric
            // ID makes int.Parse throw and stops the loop midway.
            RowSelectionModel sm = tb_mailoutbox_Grid.SelectionModel.Primary as RowSelectionModel;
            int p1 = 0, p2 = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                p1 = int.Parse(row.RecordID);

                //添加进入删除表
                mdlT = new Ixtalix.Model.MailTrash();
                // The outbox record is read and copied before it is deleted, because after Delete
                // its title, sender, date, address and content can no longer be fetched.
                mdlM = MailOutboxBll.GetModel(p1);
                mdlT.MT_Title = mdlM.MO_Title;
                mdlT.MT_Sender = mdlM.MO_Sender;
                mdlT.MT_SendDate = mdlM.MO_SendDate;
                mdlT.MT_SendAddr = mdlM.MO_SendAddr;
                mdlT.MT_Content = mdlM.MO_Content;
                p2 = MailTrashBll.Add(mdlT);

                // The outbox key and the value returned by MailTrash.Add are passed together, so
                // attachments follow the mail into its new trash record before the outbox row is
                // removed.
                MailAttachmentBll.UpdateByMailID(p1, p2);

                //删除完成后，执行删
                if (MailOutboxBll.Delete(p1))
                {
                    Ixtalix.Model.OperateLog OpModel = new Ixtalix.Model.OperateLog();
                    OpModel.OL_Date = DateTime.Now;
                    OpModel.OL_Event = "删除";
                    OpModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    OpModel.OL_ParentObjectName = "消息中心";              //父级对象名称
                    OpModel.OL_ObjectName = this.Page.Title;              //对象名称
                    OpModel.OL_SQL = "";               //Sql语句
                    OpBll.Add(OpModel);
                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            // Reloading the grid fires tb_mailoutbox_DataBind again, so the count and the page
            // reflect the deleted rows.
            tb_mailoutbox_Grid.Reload();
        }

        /// <summary>
        /// Unlike BtnDel_Click, this deletes the selected outbox rows outright, with no trash copy
        /// and no attachment update. It writes the same log entry and shows one notification for
        /// each row.
        /// </summary>
        protected void BtnDelFile_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.OperateLog OpBll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.MailOutbox bll = new Ixtalix.BLL.MailOutbox();
            RowSelectionModel sm = tb_mailoutbox_Grid.SelectionModel.Primary as RowSelectionModel;
            int p1 = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                p1 = int.Parse(row.RecordID);

                //删除完成后，执行删
                if (bll.Delete(p1))
                {
                    Ixtalix.Model.OperateLog OpModel = new Ixtalix.Model.OperateLog();
                    OpModel.OL_Date = DateTime.Now;
                    OpModel.OL_Event = "删除";
                    OpModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    OpModel.OL_ParentObjectName = "消息中心";              //父级对象名称
                    OpModel.OL_ObjectName = this.Page.Title;              //对象名称
                    OpModel.OL_SQL = "";               //Sql语句
                    OpBll.Add(OpModel);

                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            tb_mailoutbox_Grid.Reload();
        }

        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            PanelMain.Title = "";
            // The double-clicked row's id is passed to MsgMailContent.aspx with ty=2, and the page
            // is loaded into an iframe that replaces the main panel's content.
            PanelMain.Html = "<iframe id='editorframe' width='100%' height='100%' frameborder='0' scrolling='yes' src='MsgMailContent.aspx?id=" + e.ExtraParams["id"].ToString() + "&ty=2' />"; 
        }
    }
}
