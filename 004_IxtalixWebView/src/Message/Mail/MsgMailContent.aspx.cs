using System;
using System.Data;
using Ext.Net;

namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailContent : ParentPage
    {
        /// <summary>
        /// 显示收件箱(ty=1)、已发邮件(ty=2)、已删邮件(ty=3)中的一封邮件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect(url) ends the response, so the Session read below never sees null.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Only the first load fills the fields; Ajax events keep them as they are.
            if (!X.IsAjaxRequest)
            {
                string userID = Session["currentUserID"].ToString();
                string type = Request.QueryString["ty"];
                int mailID;
                bool found = false;
                string content = "";
                // A non-numeric id, or a ty other than 1, 2 or 3, leaves found false and shows the
                // not-found title.
                if (int.TryParse(Request.QueryString["id"], out mailID))
                {
                    if (type == "1")
                    {
                        Ixtalix.Model.MailInbox model = new Ixtalix.BLL.MailInbox().GetModel(mailID);
                        // The mail is shown only when the stored sender, compared as a string,
                        // equals the session user id.
                        if (model != null && model.MI_Sender.ToString() == userID)
                        {
                            found = true;
                            txtSendAddr.Text = model.MI_SendAddr;
                            txtSendDate.Text = model.MI_SendDate.ToString("yyyy-MM-dd HH:mm:ss");
                            txtTitle.Text = model.MI_Title;
                            content = model.MI_Content;
                        }
                    }
                    else if (type == "2")
                    {
                        Ixtalix.Model.MailOutbox model = new Ixtalix.BLL.MailOutbox().GetModel(mailID);
                        if (model != null && model.MO_Sender.ToString() == userID)
                        {
                            found = true;
                            txtSendAddr.Text = model.MO_SendAddr;
                            txtSendDate.Text = model.MO_SendDate.ToString("yyyy-MM-dd HH:mm:ss");
                            txtTitle.Text = model.MO_Title;
                            content = model.MO_Content;
                        }
                    }
                    else if (type == "3")
                    {
                        // This reads page 1 with size 1, filtered by MT_Code, and passes the
                        // session user id to the query.
                        DataSet ds = new Ixtalix.BLL.MailTrash().GetListDetailByPage("MT_Code=" + mailID, "", 1, 1, userID);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            found = true;
                            txtSendAddr.Text = dr["MT_SendAddr"].ToString();
                            // MT_SendDate may be DBNull, which shows as an empty field.
                            txtSendDate.Text = dr["MT_SendDate"] == DBNull.Value ? "" : Convert.ToDateTime(dr["MT_SendDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            txtTitle.Text = dr["MT_Title"].ToString();
                            content = dr["MT_Content"].ToString();
                        }
                    }
                }

                if (!found)
                {
                    PanelMail.Title = "邮件不存在或已被删除";
                    PanelAttach.Hidden = true;
                    this.Page.Title = "邮件不存在或已被删除";
                    return;
                }

                this.Page.Title = txtTitle.Text;
                PanelMail.Title = txtTitle.Text;
                // Recipient and copy addresses are looked up by mail id alone, whatever ty is.
                txtRecvAddr.Text = new Ixtalix.BLL.MailRecvAddr().GetAddressString(mailID.ToString());
                txtCopyAddr.Text = new Ixtalix.BLL.MailCopyAddr().GetAddressString(mailID.ToString());
                PanelContent.Html = content;

                string attach = "";
                // found is true only inside the branches for ty 1, 2 and 3, so int.Parse(type)
                // cannot fail here.
                DataSet dsAttach = new Ixtalix.BLL.MailAttachment().GetListByMailID(mailID.ToString(), int.Parse(type));
                foreach (DataRow dr in dsAttach.Tables[0].Rows)
                {
                    // Names are HTML-encoded, and three non-breaking spaces separate the links.
                    attach += "<a href='" + dr["MA_Path"].ToString() + "' target=_blank>" + Server.HtmlEncode(dr["MA_Name"].ToString()) + "</a>&nbsp;&nbsp;&nbsp;";
                }
                // With no attachments the panel is hidden instead of shown empty.
                if (attach.Length > 0)
                {
                    PanelAttach.Html = attach;
                }
                else
                {
                    PanelAttach.Hidden = true;
                }
            }
        }
    }
}
