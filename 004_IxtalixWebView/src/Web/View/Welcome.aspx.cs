/*
 * Builds the welcome portal. On load it fetches one DataSet for the current user and renders its
 * first four tables as HTML link lists in four portlets. Each list caps its rows, at 11, 7, 13 and
 * 5, and HTML-encodes the visible text. A DirectMethod lets the client open a page in an iframe
 * popup, but only for a path that IsLocalPath accepts.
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
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web;

namespace Web.View
{
    public partial class Welcome : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect ends the request, so the session reads below run only for a logged-in
            // user. usertruename must also be present, or its ToString call throws.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strUser = Session["currentUserID"].ToString();
            string strTrueName = Session["usertruename"].ToString();
            Ixtalix.BLL.Bulletin deskBll = new Ixtalix.BLL.Bulletin();
            // GetIndexContent must return at least four tables, which the four regions below read
            // by index.
            DataSet ds = deskBll.GetIndexContent(strUser, strTrueName);

            #region 待办事务
            string strTemp = "";
            DataTable dt = null;

            string strDate = "";
            DateTime date = new DateTime();

            strTemp = "<table>";
            dt = ds.Tables[0];
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // The counter is checked before a row is appended, so at most 11 rows are
                // rendered; a table of 20 rows shows rows 0 to 10.
                if (i == 11)
                {
                    break;
                }

                // flag picks the target page and the prefix: 0 opens the announcement view with
                // bRd=0, 2 opens the assigned-task view and 3 opens the task view.
                if (dr["flag"].ToString() == "0")
                {
                    strTemp = strTemp + "<tr><td class='ContentStyle'><a href='Announcement/AnnouncementView.aspx?bRet=2&id=";
                    strTemp = strTemp + dr["id"].ToString();
                    strTemp = strTemp + "&bRd=0";
                    strTemp = strTemp + "'>";
                    strTemp = strTemp + "【通知】";                    
                }
                else if (dr["flag"].ToString() == "2")
                {
                    strTemp = strTemp + "<tr><td class='ContentStyle'><a href='Assign/TaskView.aspx?bRet=2&id=";
                    strTemp = strTemp + dr["id"].ToString();
                    strTemp = strTemp + "'>";
                    strTemp = strTemp + "【交办】";  
                }
                else if (dr["flag"].ToString() == "3")
                {
                    strTemp = strTemp + "<tr><td class='ContentStyle'><a href='Tasks/TaskView.aspx?bRet=2&id=";
                    strTemp = strTemp + dr["id"].ToString();
                    strTemp = strTemp + "'>";
                    strTemp = strTemp + "【任务】";  
                }

                // The title is HTML-encoded, so any markup in it shows as text inside the link.
                strTemp = strTemp + HttpUtility.HtmlEncode(dr["title"].ToString());
                strTemp = strTemp + "<img src='images/new.gif'/>";
                strTemp = strTemp + "</a></td></tr>";
                i++;
            }
            strTemp = strTemp + "</table>";
            PortletTasks.Html = strTemp;
            #endregion 

            #region 热点新闻
            i=0;
            strTemp = "<table>";
            dt = ds.Tables[1];
            foreach (DataRow dr in dt.Rows)
            {
                if (i == 7)
                {
                    break;
                }
                strTemp = strTemp + "<tr><td class='ContentStyle'><a href='HandPaper/HPaperBrowse.aspx?bRet=0&id=";
                strTemp = strTemp + dr["id"].ToString();
                strTemp = strTemp + "'>【纸条】";
                strTemp = strTemp + HttpUtility.HtmlEncode(dr["subject"].ToString());
                strTemp = strTemp + "</a></td></tr>";
                i++;
            }
            strTemp = strTemp + "</table>";
            PortletHotNews.Html = strTemp;
            #endregion

            #region 今日活动
            i = 0;
            strTemp = "<table>";
            dt = ds.Tables[2];
            foreach (DataRow dr in dt.Rows)
            {
                if (i == 13)
                {
                    break;
                }
                strTemp = strTemp + "<tr><td class='ContentStyle'><a href='Calendar/MyCalendarView.aspx?bRet=0&id=";
                strTemp = strTemp + dr["id"].ToString();
                strTemp = strTemp + "'>【";

                strDate = dr["CP_StartDate"].ToString();
                // DateTime.Parse uses the current culture and throws if CP_StartDate is empty or
                // cannot be parsed.
                date = DateTime.Parse(strDate);

                // Month, day, hour and minute are printed without zero padding, so 9:07 on the 5th
                // of March gives 3-5 9:7.
                strTemp = strTemp + date.Month.ToString() + "-" + date.Day.ToString() + " " + date.Hour.ToString() + ":" + date.Minute.ToString() +"】 ";

                strTemp = strTemp + HttpUtility.HtmlEncode(dr["title"].ToString());
                strTemp = strTemp + "</a></td></tr>";
                i++;
            }
            strTemp = strTemp + "</table>";
            PortletSchedule.Html = strTemp;
            #endregion

            #region 智能提醒
            i = 0;
            strTemp = "<table>";
            dt = ds.Tables[3];
            foreach (DataRow dr in dt.Rows)
            {
                if (i == 5)
                {
                    break;
                }

                // Reminder flag 1 links to the assigned-task view, 2 to the task view, and 3
                // (colleague birthday) to '#', which opens no page.
                if (dr["flag"].ToString() == "1")
                {
                    strTemp = strTemp + "<tr><td class='ContentStyle'><a href='Assign/TaskView.aspx?bRet=2&id=";
                    strTemp = strTemp + dr["id"].ToString() ;
                    strTemp = strTemp + "'>";
                    strTemp = strTemp + "【即将到期】";
                }
                else if (dr["flag"].ToString() == "2")
                {
                    strTemp = strTemp + "<tr><td class='ContentStyle'><a href='Tasks/TaskView.aspx?bRet=2&id=";
                    strTemp = strTemp + dr["id"].ToString() ;
                    strTemp = strTemp + "'>";
                    strTemp = strTemp + "【即将到期】";
                }
                else if (dr["flag"].ToString() == "3")
                {
                    strTemp = strTemp + "<tr><td class='ContentStyle'><a href='#'>";
                    strTemp = strTemp + "【同事生日】";
                }

                strTemp = strTemp + HttpUtility.HtmlEncode(dr["title"].ToString());
                strTemp = strTemp + "</a></td></tr>";
                i++;
            }
            strTemp = strTemp + "</table>";
            PortletRemind.Html = strTemp;
            #endregion
        }

        [Ext.Net.DirectMethod]
        public void RefreshFrame(string path, int id)
        {
            // A path that fails IsLocalPath is ignored without error, and the popup stays as it
            // was.
            if (!IsLocalPath(path))
            {
                return;
            }
            // The path is attribute-encoded before it goes into src, and bRet=2&id= is appended,
            // so Tasks/TaskView.aspx with id 7 gives Tasks/TaskView.aspx?bRet=2&id=7.
            this.PopupWin.Html = "<iframe id='editorframe' width='800' height='900' frameborder='0' scrolling='yes' src='" + HttpUtility.HtmlAttributeEncode(path) + "?bRet=2&id=" + id.ToString() + "'/>";
            this.PopupWin.Show();
        }

        /// <summary>
        /// Rejects null or empty paths, any control character and any colon, which excludes scheme
        /// prefixes such as http:. It then trims leading whitespace, turns backslashes into slashes
        /// and rejects anything that starts with //, e.g. \\host\x. A relative path such as
        /// Tasks/TaskView.aspx passes.
        /// </summary>
        private static bool IsLocalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            foreach (char c in path)
            {
                if (char.IsControl(c) || c == ':')
                {
                    return false;
                }
            }
            return !path.TrimStart().Replace('\\', '/').StartsWith("//");
        }
    }
}
