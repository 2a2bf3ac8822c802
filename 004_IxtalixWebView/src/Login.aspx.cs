/*
 * Handles sign-in with Ext.Net. On the first load it applies a theme saved in a cookie. The login
 * button looks up the user, enforces a daily limit of five failed attempts, and compares a salted
 * MD5 of the entered password with the stored value. On success it fills the session keys that
 * other pages check, records a login history row, saves the user's theme cookie and redirects to
 * the back-office page. On failure it increments the person's failure count for the day and
 * reports how many attempts remain.
 */
using System;
using System.Web;
using System.Web.UI;
using Ext.Net;
using System.Security.Cryptography;
using System.Text;

namespace Ixtalix.Web.View
{
    public class Login : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Ext.Net.Window Window1;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.Image Image1;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.TextField TxtUserName;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.Panel Panel7;
        protected Ext.Net.TextField TxtPwd;
        protected Ext.Net.Button BtnLogin;
        protected Ext.Net.KeyMap KeyMap1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The theme is applied only on the initial request, not on postbacks.
            if (!IsPostBack)
            {
                ThemeChange();
            }
        }

        /// <summary>
        /// Maps the theme cookie to an Ext.Net theme in session; an unrecognized value falls back
        /// to Default, and if there is no cookie the session theme is left as it is.
        /// </summary>
        private void ThemeChange()
        {
            if (Request.Cookies["theme"] != null)
            {
                switch (Request.Cookies["theme"].Value)
                {
                    case "gray":
                        HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Gray;
                        break;
                    case "access":
                        HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Access;
                        break;
                    case "slate":
                        HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Slate;
                        break;
                    default:
                        HttpContext.Current.Session["Ext.net.Theme"] = Ext.Net.Theme.Default;
                        break;
                }
            }

        }


        /// <summary>
        /// Returns BitConverter.ToString of the UTF-8 MD5 hash, which is uppercase hex byte pairs
        /// separated by hyphens, so stored passwords must be kept in that same form to match.
        /// </summary>
        public string md5(string str)//32位MD5加密,32位指的是输出32个字符  
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            return System.BitConverter.ToString(t);//注意：与其他的MD5加密在这是不一样的
        }




        protected void BtnLogin_Click(object sender, DirectEventArgs e)
        {
            // Input made only of whitespace counts as empty.
            if (TxtUserName.Text.Trim().Length <= 0 || TxtPwd.Text.Trim().Length <= 0)
            {
                Ext.Net.X.Msg.Alert("警告", "用户名和密码不能为空！").Show();
                return;
            }

            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            // The user name is trimmed, stripped of single quotes and HTML-encoded before the
            // lookup.
            Ixtalix.Model.Person model = bll.GetModelByUserName(Server.HtmlEncode(TxtUserName.Text.Trim().Replace("'", "")));

            if (model == null)//如果登录失败
            {
                Ext.Net.X.Msg.Alert("警告", "登录失败,请联系您的系统管理员确保服务器是否正常！").Show();
                return;
            }

            //登录失败次数限制
            if (model.PS_FailTime != null && model.PS_TryFails != null)
            {
                // The limit applies only when the last recorded failure is from today; an older
                // failure date lets the login through, and the count is reset on the next miss.
                if (model.PS_FailTime.Value.Date == DateTime.Now.Date)
                {
                    // The exact comparison with 5 is enough because this check returns before the
                    // failure branch can raise today's count past 5.
                    if (model.PS_TryFails.Value == 5)
                    {
                        Ext.Net.X.Msg.Alert("警告", "您今天已经失败登录了 5 次，请明天再登录！").Show();
                        return;
                    }
                }
            }

            Ixtalix.BLL.PersonSystemConfigure configBll = new Ixtalix.BLL.PersonSystemConfigure();
            // The per-user configuration, keyed by the person's code, supplies the salt part, the
            // e-mail address and the theme.
            Ixtalix.Model.PersonSystemConfigure configModel = configBll.GetModel(model.PS_Code);

            if (configModel == null)
            {
                Ext.Net.X.Msg.Alert("警告", "登录失败,请联系您的系统管理员确保服务器是否正常！").Show();
                return;
            }

            // The hash input is the password, the person code and the configured system value
            // joined together; for example, password abc, code 7 and system value X hash the
            // string abc7X.
            string strMd5 = md5(TxtPwd.Text.Trim() + model.PS_Code.ToString() + configModel.PSC_System);

            // The stored password is trimmed before the ordinal, case-sensitive comparison.
            if (model.PS_Password.Trim() == strMd5)//成功
            {
                // This key, together with userpwd and role below, is what the document page checks
                // before it serves data.
                Session["currentUserID"] = model.PS_Code.ToString();
                Session["username"] = model.PS_User;
                Session["userpwd"] = model.PS_Password.Trim();
                Session["usertruename"] = model.PS_Name;

                //级别标志
                Session["role"] = "t";

                Session["Hid"] = "";
                Session["userDeptID"] = model.PS_Dept;
                Session["userMail"] = configModel.PSC_EMail;

                //记录登录历史
                Ixtalix.BLL.LoginHistory logbll = new Ixtalix.BLL.LoginHistory();
                Ixtalix.Model.LoginHistory logmodel = new Ixtalix.Model.LoginHistory();

                logmodel.LH_User = model.PS_Code;
                logmodel.LH_LoginTime = DateTime.Now;
                int fla = logbll.Add(logmodel);

                // The value returned by Add is kept in session as the login history id.
                Session["loginhistoryID"] = fla;

                //系统名称
                Ixtalix.BLL.Company cmpbll = new Ixtalix.BLL.Company();
                // The company name always comes from the company record with id 1.
                Session["CompanyName"] = cmpbll.GetModel(1).EP_Name;

                //cookies for theme
                Response.Cookies["theme"].Value = configModel.PSC_SysTheme;
                // The 100-day expiry lets ThemeChange restore this theme on later visits to the
                // login page.
                Response.Cookies["theme"].Expires = DateTime.Now.AddDays(100);

                //重定向
                Response.Redirect("/view/backMgr.aspx");
            }
            else//不成功
            {
                // Nulls are initialized on the first failure so the date check and the increment
                // below have values to work with.
                if (model.PS_FailTime == null)
                {
                    model.PS_FailTime = DateTime.Now;
                }

                if (model.PS_TryFails == null)
                {
                    model.PS_TryFails = 0;
                }

                // A failure dated on an earlier day restarts the count at zero for today.
                if (model.PS_FailTime.Value.Date != DateTime.Now.Date)
                {
                    model.PS_FailTime = DateTime.Now;
                    model.PS_TryFails = 0;
                }

                // Trace: with two earlier failures today the count becomes 3 here, and the message
                // says 2 chances remain.
                model.PS_TryFails = model.PS_TryFails + 1;
                // The new count and date are saved before the message is built, so the limit check
                // sees them on the next attempt.
                bll.Update(model);


                string msg = "";
                if (model.PS_TryFails != 5)
                {
                    int failtimes = 5 - model.PS_TryFails.Value;
                    msg = "您的用户名或密码错误,您今天还有 " + failtimes.ToString() + " 次机会重新输入！";
                }
                else
                {
                    msg = "您的用户名或密码错误,您今天已经没有机会重新输入,请明天再来！";
                }
                Ext.Net.X.Msg.Alert("警告", msg).Show();
            }
        }


    }
}
