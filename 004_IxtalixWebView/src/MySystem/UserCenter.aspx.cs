/*
 * Lets the signed-in user view and save personal settings: mail account details, a Google account,
 * the UI theme and the language. Page_Load checks the session, hides Save when the permission
 * string for this menu entry denies position 2, and fills the fields from the configuration record
 * keyed by the user id. It decrypts the stored mail password for display. BtnSave_Click inserts or
 * updates that same record and copies a non-empty e-mail address into the person record. It then
 * logs the change and tells the user whether the save succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Ixtalix.Model;
using System.Data.SqlClient;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.MySystem
{
    public partial class UserCenter : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!X.IsAjaxRequest)        //第一次加载页面
            {
                Dictionary<string, string> MenuList = (Dictionary<string, string>)Session["MenuList"];
                string controlAuth = "";
                if (MenuList != null)
                {
                    // Only position 2 has an effect: '0' hides the Save button, and the other
                    // checks have empty bodies. The permission string must have at least seven
                    // characters, or indexing throws.
                    controlAuth = MenuList["我的信息"];
                    if (!string.IsNullOrEmpty(controlAuth))
                    {
                        char[] CA = controlAuth.ToArray();
                        if (CA[0].Equals('0')) { }
                        if (CA[1].Equals('0')) { }
                        if (CA[2].Equals('0')) { BtnSave.Visible = false; }
                        if (CA[3].Equals('0')) { }
                        if (CA[4].Equals('0')) { }
                        if (CA[5].Equals('0')) { }
                        if (CA[6].Equals('0')) { }
                    }
                }

                string userID = Session["currentUserID"].ToString();
                var bll = new Ixtalix.BLL.PersonSystemConfigure();
                // The configuration record uses the user id as its key, matching the PSC_Code set
                // when a record is inserted.
                Ixtalix.Model.PersonSystemConfigure model = bll.GetModel(int.Parse(userID));
                if (model!=null)
                {
                    txtEMail.Text = model.PSC_EMail;
                    txtSmtp.Text = model.PSC_Smtp;
                    // The ports are nullable; a null value leaves the number field blank.
                    if (model.PSC_SmtpPort != null) { numSmtpPort.Text = model.PSC_SmtpPort.ToString(); }
                    txtPop3.Text = model.PSC_Pop3;
                    if (model.PSC_Pop3Port != null) { numPop3Port.Text = model.PSC_Pop3Port.ToString(); }
                    txtMailUserName.Text = model.PSC_MailUserName;
                    if (!string.IsNullOrEmpty(model.PSC_MailPassword))
                    {
                        // The stored password is encrypted with DESEncrypt and is decrypted only
                        // when non-empty, so an empty value leaves the box blank.
                        txtMailPassword.Text = Ixtalix.DBUtility.DESEncrypt.Decrypt(model.PSC_MailPassword);
                    }
                    // PSC_IsSSL is stored as an int written from the checkbox on save, so 1
                    // becomes checked and 0 becomes unchecked.
                    if (model.PSC_IsSSL != null) { checkBoxIsSSL.Checked = Convert.ToBoolean(model.PSC_IsSSL); }
                    txtGoogleAccount.Text = model.PSC_GoogleAccount;
                    txtGooglePassword.Text = model.PSC_GooglePassword;
                    // An empty theme falls back to "default" and an empty language falls back to
                    // "1". These are the values selected in the combo boxes.
                    if (string.IsNullOrEmpty(model.PSC_SysTheme))
                    {
                        cbSysTheme.SelectedItem.Value="default";
                    }
                    else
                    {
                        cbSysTheme.SelectedItem.Value = model.PSC_SysTheme;
                    }

                    if (string.IsNullOrEmpty(model.PSC_Language))
                    {
                        cbLanguage.SelectedItem.Value="1";
                    }
                    else
                    {
                        cbLanguage.SelectedItem.Value = model.PSC_Language;
                    }
                }
            }
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            bool blnFlag = false;
            string userId = Session["currentUserID"].ToString();
            var bll = new Ixtalix.BLL.PersonSystemConfigure();
            // An existing record decides between update and insert. Both branches assign the same
            // fields from the form.
            Ixtalix.Model.PersonSystemConfigure model = bll.GetModel(int.Parse(userId));
            if (model == null)
            {
                model = new Ixtalix.Model.PersonSystemConfigure();
                // The key is set to the user id, so GetModel with that id finds this record on the
                // next load or save.
                model.PSC_Code = int.Parse(userId);
                model.PSC_EMail = txtEMail.Text;
                model.PSC_Smtp = txtSmtp.Text;
                // An empty port box leaves the property unassigned. On update the old port is
                // kept; on insert the property keeps the model's default. Non-numeric text makes
                // Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(numSmtpPort.Text)) { model.PSC_SmtpPort = Convert.ToInt32(numSmtpPort.Text); }
                model.PSC_Pop3 = txtPop3.Text;
                if (!string.IsNullOrEmpty(numPop3Port.Text)) { model.PSC_Pop3Port = Convert.ToInt32(numPop3Port.Text); }
                model.PSC_MailUserName = txtMailUserName.Text;
                // The password box is encrypted on every save, whatever it contains.
                model.PSC_MailPassword = Ixtalix.DBUtility.DESEncrypt.Encrypt(txtMailPassword.Text);
                // Convert.ToInt32 turns true into 1 and false into 0.
                model.PSC_IsSSL = Convert.ToInt32(checkBoxIsSSL.Checked);
                model.PSC_GoogleAccount = txtGoogleAccount.Text;
                model.PSC_GooglePassword = txtGooglePassword.Text;
                model.PSC_SysTheme = cbSysTheme.SelectedItem.Value;
                model.PSC_Language = cbLanguage.SelectedItem.Value;
                // Convert.ToBoolean turns Add's result into the success flag; for a numeric
                // result, 0 means failure.
                blnFlag = Convert.ToBoolean(bll.Add(model));
            }
            else
            {
                model.PSC_EMail = txtEMail.Text;
                model.PSC_Smtp = txtSmtp.Text;
                if (!string.IsNullOrEmpty(numSmtpPort.Text)) { model.PSC_SmtpPort = Convert.ToInt32(numSmtpPort.Text); }
                model.PSC_Pop3 = txtPop3.Text;
                if (!string.IsNullOrEmpty(numPop3Port.Text)) { model.PSC_Pop3Port = Convert.ToInt32(numPop3Port.Text); }
                model.PSC_MailUserName = txtMailUserName.Text;
                model.PSC_MailPassword = Ixtalix.DBUtility.DESEncrypt.Encrypt(txtMailPassword.Text);
                model.PSC_IsSSL = Convert.ToInt32(checkBoxIsSSL.Checked);
                model.PSC_GoogleAccount = txtGoogleAccount.Text;
                model.PSC_GooglePassword = txtGooglePassword.Text;
                model.PSC_SysTheme = cbSysTheme.SelectedItem.Value;
                model.PSC_Language = cbLanguage.SelectedItem.Value;
                blnFlag = bll.Update(model);
            }

            if (blnFlag)
            {
                //更新Person表中email
                if (!string.IsNullOrEmpty(txtEMail.Text))
                {
                    var psBll = new Ixtalix.BLL.Person();
                    Ixtalix.Model.Person psModel = new Ixtalix.Model.Person();
                    // GetModel's result replaces the instance created just above.
                    psModel = psBll.GetModel(Convert.ToInt32(userId));
                    psModel.PS_EMail = txtEMail.Text;
                    psBll.Update(psModel);
                }
                //记入日志
                Ixtalix.BLL.OperateLog opLog = new Ixtalix.BLL.OperateLog();
                // The log entry is written only when the configuration save succeeded.
                Ixtalix.Model.OperateLog OpModel = new Ixtalix.Model.OperateLog();
                OpModel.OL_Date = DateTime.Now;
                OpModel.OL_Event = "更新";
                OpModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                OpModel.OL_ParentObjectName = "我的系统";
                OpModel.OL_ObjectName = this.Page.Title;
                OpModel.OL_SQL = "";
                opLog.Add(OpModel);

                X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
    }
}
