/*
 * Shows a calendar of one employee's schedule entries beside a tree of the employees returned for
 * the logged-in user, and opens add, edit or view pages in a popup. On the first full page load,
 * Page_Load fills the tree and calls SearchEvent for the current user; clicking a tree node calls
 * SearchEvent again through a direct method. SearchEvent stores the chosen person in
 * Session["SelectUser"] and sets Session["IsEdit"] to "1" only when that person is the logged-in
 * user. BindData then reloads the event store for Session["SelectUser"]. The day-click,
 * range-select, edit, move and delete handlers read Session["IsEdit"], so they depend on
 * SearchEvent having run earlier in the session; move and delete also check that the entry's maker
 * is the current user.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;
using System.Text.RegularExpressions;

namespace Ixtalix.Web.View.Calendar
{
    /// <summary>
    /// GroupCalendarList 的摘要说明。
    /// </summary>
    public partial class GroupCalendarList : ParentPage
    {
        /// <summary>
        /// Employee data set loaded in Page_Load and read by BuildEmployeeTree. It is filled only
        /// on the first full page load, so the tree must be built after it in that same request.
        /// </summary>
        DataSet ds;
        public static string strSelectUser = "1";
        /// <summary>
        /// Per-request copy of Session["IsEdit"]. Each handler reassigns it from the session before
        /// testing it, so its initial value is never relied on.
        /// </summary>
        string IsEdit = "0";
        #region Fields


        #endregion
        //页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Every entry point repeats this check: a missing user id, password or role in the
            // session sends the browser to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }

            // Direct events and direct methods arrive as Ajax requests, so the permission and tree
            // work below happens only on full page requests.
            if (!ExtNet.IsAjaxRequest)
            {
                #region 检查权限
                //得到授权集合
                Dictionary<string, string> htbpriv = (Dictionary<string, string>)Session["MenuList"];
                string groupPriv;
                if (htbpriv != null)
                {
                    // Dictionary's indexer throws KeyNotFoundException when the key is absent, so
                    // the menu list must contain this entry whenever the list is in the session.
                    groupPriv = htbpriv["部门日程"];
                    if (!string.IsNullOrEmpty(groupPriv))
                    {
                        if (groupPriv[0].Equals('0')) ; //如果禁止
                        if (groupPriv[1].Equals('0')) ; //如果禁止
                        if (groupPriv[2].Equals('0')) ; //如果禁止
                        if (groupPriv[3].Equals('0')) ; //如果禁止
                        if (groupPriv[4].Equals('0')) ; //如果禁止
                        if (groupPriv[5].Equals('0')) ; //如果禁止
                        if (groupPriv[6].Equals('0')) ; //如果禁止
                    }
                }
                #endregion 
                #region 绑定下属员工
                if (!IsPostBack)
                {
                    if (Session["currentUserID"] == null)
                    {
                        ExtNet.Msg.Alert("提示！", "登陆时间超时，请重新登陆！").Show();
                        Response.Redirect("../Login.aspx");
                    }

                    Ixtalix.BLL.Person person = new Ixtalix.BLL.Person();

                    ds = person.GetDeptEmployeeTreeList(Session["currentUserID"].ToString());

                    Ext.Net.TreeNode tnRoot = new Ext.Net.TreeNode("下属人员列表");
                    EmployeeTree.Root.Add(tnRoot);

                    // Clicking a node sends its id, "PSN" followed by the employee code, to
                    // SearchEvent on the server.
                    EmployeeTree.Listeners.Click.Handler = "Ext.net.DirectMethods.SearchEvent(node.id);" +
                        "Ext.net.DirectMethods.SearchEvent(node.id);";
                    this.BuildEmployeeTree(tnRoot, "0");
                    EmployeeTree.ExpandAll();

                    Session["SelectUser"] = Session["currentUserID"].ToString();

                    // Node ids carry the "PSN" prefix added in BuildEmployeeTree, so the current
                    // user's node is found by the same prefix.
                    EmployeeTree.SelectNode("PSN" + Session["currentUserID"].ToString());

                    // Sets Session["SelectUser"] and Session["IsEdit"] for the first view, which
                    // the later handlers read.
                    SearchEvent(Session["currentUserID"].ToString());
                }

                #endregion
            }

                // Runs on every request, Ajax ones included, so the event store is reloaded for
                // Session["SelectUser"] each time.
                this.BindData("");

            this.ColorBingd();
        }

        /// <summary>
        /// Adds one child under tdParent for each row of ds.Tables[0], all at the same level, with
        /// id "PSN" plus PS_Code and label PS_Name.
        /// </summary>
        private void BuildEmployeeTree(Ext.Net.TreeNode tdParent, string parentId)
        {
            string tnID = "";
            string tnText = "";

            try
            {
                Ext.Net.TreeNode new_tdParent;
                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                foreach (DataRowView dr in dv)//创建根节点
                {
                    tnID = "PSN" + dr["PS_Code"].ToString();
                    tnText = dr["PS_Name"].ToString();
                    new_tdParent = new Ext.Net.TreeNode(tnID, tnText, Ext.Net.Icon.Group);
                    tdParent.Nodes.Add(new_tdParent);
                }
            }
            catch
            {
            }
        }

        protected void MyData_Refresh(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindData("");
        }

        [DirectMethod]
        public void SearchEvent(string strNodeID)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }

            // Strips the tree prefix, so "PSN12" becomes "12" before it is stored as the selected
            // user.
            strNodeID = strNodeID.Replace("PSN", "");
            Session["SelectUser"] = strNodeID;
            // Editing is allowed only on one's own calendar. Choosing any other employee sets
            // Session["IsEdit"] to "0", which stops the add popups and opens entries read-only.
            if (strNodeID != Session["currentUserID"].ToString())
            {
                Session["IsEdit"] = "0";
            }
            else
            {
                Session["IsEdit"] = "1"; 
            }
            this.BindData("");
        }

        private void BindData(string strwhere)
        {
            EventCollection eventsCollection = new EventCollection();
            this.MyCalendarPanel.EventStore.Events.Clear();
            string curwhere = "";
            int makerId;
            // Falls back to the logged-in user when nothing is selected. If the value is not an
            // integer, TryParse leaves makerId at 0 and the query filters on maker 0.
            int.TryParse(Convert.ToString(Session["SelectUser"] ?? Session["currentUserID"]), out makerId);
            curwhere = " CP_Maker=" + makerId;
            Ixtalix.BLL.CalendarPerson bll = new Ixtalix.BLL.CalendarPerson();
            // This local ds hides the field, so the employee tree data is left untouched.
            DataSet ds = bll.GetListByPerson(curwhere);

            DateTime time1;
            DateTime time2;
            DateTime day = System.DateTime.Now;
            DateTime curday = day.Date; 

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                time1 = DateTime.Parse(dr["CP_StartDate"].ToString());
                // End dates are treated as whole days: an end stored as midnight of some day
                // becomes 23:59:59 of that day, so a one-day entry covers the full day.
                time2 = DateTime.Parse(dr["CP_EndDate"].ToString()).AddDays(1).AddSeconds(-1);

                // Each row becomes an all-day event; CP_Code and CP_ColorID must parse as integers
                // or int.Parse throws.
                eventsCollection.Add(new Ext.Net.Event
                {
                    EventId = int.Parse(dr["CP_Code"].ToString()),
                    CalendarId = int.Parse(dr["CP_ColorID"].ToString()),
                    Title = dr["CP_Title"].ToString(),
                    StartDate = time1,
                    EndDate = time2,
                    IsAllDay = true,
                    Notes = dr["CP_Content"].ToString(),                    
                });
            }

            this.MyCalendarPanel.EventStore.Events.AddRange(eventsCollection);
            this.MyCalendarPanel.EventStore.DataBind();
        }

        /// <summary>
        /// 点击关联按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BindData_Click(object sender, DirectEventArgs e)
        {
            this.BindData("");
        }

        public void dayclick(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }
            string startdate = "";
            string endtdate = "";
            string starttime = "";
            string endtime = "";
            PopupWin.Title = "添加新日程："+"单日日程";
            this.Hid.Text = "";
            // The clicked date arrives as date, "T", then time, for example "…T09:00:00". The part
            // before T serves as both the start and the end date.
            string[] time = e.ExtraParams[0].Value.ToString().Split('T');
            startdate = time[0];
            endtdate = time[0];

            string[] hour = time[1].Split(':');
            // Expects hours, minutes and seconds as integers. For example, "09:00:00" gives a
            // start of 09:00:00 and, after 30 minutes are added, an end of 09:30:00. A start of
            // 23:45:00 gives the end string "1.00:15:00", because TimeSpan.ToString shows whole
            // days.
            TimeSpan ts = new TimeSpan(Convert.ToInt32(hour[0]), Convert.ToInt32(hour[1]), Convert.ToInt32(hour[2]));
            starttime = ts.ToString();

            TimeSpan ts1 = new TimeSpan(0, 30, 0);
            ts += ts1;
            endtime = ts.ToString();

            // Session["IsEdit"] must already be set by SearchEvent, or ToString throws on null.
            // Only the logged-in user's own calendar opens the add page.
            IsEdit =  Session["IsEdit"].ToString();
            if (IsEdit == "1")
            {
                // The editor page receives the start date, start time, end date and end time as
                // the query values sd, st, ed and et.
                this.PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarEdit.aspx?sd=" + startdate + "&st=" + starttime + "&ed=" + endtdate + "&et=" + endtime + "' />";
                this.PopupWin.Show();
            }
        }

        public void rangeSelect(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }
            string startdate = "";
            string endtdate = "";
            string starttime = "";
            string endtime = "";
            PopupWin.Title = "添加新日程：" + "多日日程"; 
            string pattern1 = @"\d{4}\-\d{2}\-\d{2}";
            Regex reg1 = new Regex(pattern1, RegexOptions.IgnoreCase);
            // The parameter must hold at least two dates: the first match is the start, the second
            // is the end, and fewer matches make the indexing throw.
            MatchCollection mcollection1 = reg1.Matches(e.ExtraParams[0].Value.ToString());
            string s11 = mcollection1[0].Value.ToString();
            string s12 = mcollection1[1].Value.ToString();

            startdate = s11;
            endtdate = s12;
            // A range that begins and ends on the same date is titled as a single-day entry.
            if (s11 == s12)
            {
                PopupWin.Title = "添加新日程：" + "单日日程"; 
            }

            string pattern2 = @"\d{4}\-\d{2}\-\d{2}T\d{2}\:\d{2}\:\d{2}";
            Regex reg2 = new Regex(pattern2, RegexOptions.IgnoreCase);
            // The same text is searched again for full date-times to get the clock times, so
            // "…T08:00:00" gives a start time of 08:00:00.
            MatchCollection mcollection2 = reg2.Matches(e.ExtraParams[0].Value.ToString());
            string[] hour1 = mcollection2[0].Value.ToString().Split('T');
            string[] time1 = hour1[1].Split(':');

            string[] hour2 = mcollection2[1].Value.ToString().Split('T');
            string[] time2 = hour2[1].Split(':');

            TimeSpan ts1 = new TimeSpan(Convert.ToInt32(time1[0]), Convert.ToInt32(time1[1]), Convert.ToInt32(time1[2]));
            starttime = ts1.ToString();
            TimeSpan ts2 = new TimeSpan(Convert.ToInt32(time2[0]), Convert.ToInt32(time2[1]), Convert.ToInt32(time2[2]));
            endtime = ts2.ToString();

            IsEdit = Session["IsEdit"].ToString();
            if (IsEdit == "1")
            {
                this.PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarEdit.aspx?sd=" + startdate + "&st=" + starttime + "&ed=" + endtdate + "&et=" + endtime + "' />";
                this.PopupWin.Show();
            }
        }

        /// <summary>
        /// 修改日程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void editEvents(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }
            int eventId = int.Parse(e.ExtraParams[0].Value.ToString());

            IsEdit = Session["IsEdit"].ToString();
            // With editing allowed, the entry opens in MyCalendarEdit.aspx; otherwise
            // MyCalendarView.aspx shows it read-only, with the raw parameter passed as id.
            if (IsEdit == "1")
            {
                this.PopupWin.Title = "修改日程"; 
                this.PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarEdit.aspx?id=" + e.ExtraParams[0].Value.ToString() + "' />";
                this.PopupWin.Show();
            }
            else
            {
                this.PopupWin.Title = "查看日程"; 
                this.PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarView.aspx?id=" + e.ExtraParams[0].Value.ToString() + "' />";
                this.PopupWin.Show();
            }

        }

        public void MoveEvents(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }
            IsEdit = Session["IsEdit"].ToString();
            if (IsEdit == "1")
            {
                int eventId = int.Parse(e.ExtraParams[0].Value.ToString());
                Ixtalix.BLL.CalendarPerson bll = new Ixtalix.BLL.CalendarPerson();
                Ixtalix.Model.CalendarPerson model = bll.GetModel(eventId);
                // Only the entry's maker may move it; for anyone else the method returns without
                // updating or logging.
                if (model.CP_Maker != int.Parse(Session["currentUserID"].ToString()))
                {
                    return;
                }
                DateTime newStart = DateTime.Parse(e.ExtraParams[1].Value.ToString());
                // The move keeps the entry's length: an entry from day 1 to day 3 dropped on day
                // 10 ends on day 12.
                var span = model.CP_EndDate - model.CP_StartDate;
                model.CP_StartDate = newStart;
                model.CP_EndDate = newStart + span;
                bll.Update(model);

                // Records the change in the operation log, with the page title as the object name
                // and an empty SQL text.
                Ixtalix.BLL.OperateLog OperateLogBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog OperateLogModel = new Ixtalix.Model.OperateLog();
                OperateLogModel.OL_Date = DateTime.Now;
                OperateLogModel.OL_Event = "更新";
                OperateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                OperateLogModel.OL_ParentObjectName = "日程管理";
                OperateLogModel.OL_ObjectName = this.Page.Title;
                OperateLogModel.OL_SQL = "";
                OperateLogBLL.Add(OperateLogModel);

                this.BindData("");
            }
        }

        public void btnDelete_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }
            // The id of the entry to delete is read from Hid; an empty or non-numeric value makes
            // int.Parse throw.
            int eventId = int.Parse(Hid.Text);
            Ixtalix.BLL.CalendarPerson bll = new Ixtalix.BLL.CalendarPerson();
            // Convert.ToString turns a missing session value into an empty string, which fails the
            // check below instead of throwing.
            IsEdit = Convert.ToString(Session["IsEdit"]);
            // Deletes only when editing is on and a row with this code has the current user as
            // maker; otherwise it returns with nothing shown.
            if (IsEdit != "1" || bll.GetListByPerson(" CP_Maker=" + int.Parse(Session["currentUserID"].ToString()) + " and CP_Code=" + eventId).Tables[0].Rows.Count == 0)
            {
                return;
            }
            bll.Delete(eventId);

            Ixtalix.BLL.OperateLog OperateLogBLL = new Ixtalix.BLL.OperateLog();
            Ixtalix.Model.OperateLog OperateLogModel = new Ixtalix.Model.OperateLog();
            OperateLogModel.OL_Date = DateTime.Now;
            OperateLogModel.OL_Event = "删除";
            OperateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
            OperateLogModel.OL_ParentObjectName = "日程管理";
            OperateLogModel.OL_ObjectName = this.Page.Title;
            OperateLogModel.OL_SQL = "";
            OperateLogBLL.Add(OperateLogModel);

            // After the delete is logged, closes the editor popup, shows a notice and reloads the
            // calendar.
            PopupWin.Hide();
            ExtNet.Msg.Notify("提示", "删除成功").Show();
            this.BindData("");
        }

        private void ColorBingd()
        {
            // Each row holds a colour code, a display name and a number; the store is rebound on
            // every request.
            this.Store1.DataSource = new object[]
            {
                new object[] { "#86A723", "绿色", 1 },
                new object[] { "#000000", "黑色", 2 },
                new object[] { "#FFFF00", "黄色", 3 },
                new object[] { "#306DA6", "蓝色", 4 },
                new object[] { "#FFD0D0", "淡红", 5 },
                new object[] { "#FF6464", "粉红", 6 },
                new object[] { "#FF0000", "红色", 7 },
                new object[] { "#BC0000", "褚红", 8 },
            };
            this.Store1.DataBind();
        }




    }
}
