/*
 * Shows the signed-in user's own calendar entries in an Ext.Net CalendarPanel and opens an editor
 * page in a popup iframe for adding or changing them. Page_Load checks the session. On a full page
 * request it loads the events and the color list. The DirectEvent handlers only build the editor
 * URL: a clicked day or a dragged range passes its start and end date and time, and an existing
 * event passes its code. MoveEvents saves a dragged event's new start, keeps its length, writes an
 * operation-log row and rebinds the events.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.BLL;
using System.Collections.Generic;
using Ixtalix.Web.Utility;
using Ext.Net;
using Ext.Net.Utilities;

namespace Ixtalix.Web.View.Calendar
{
    public class MyCalendar : ParentPage
    {
        public static string whereSt = "";

        #region 控件声明
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Button FireEventBtn;
        protected Ext.Net.Store Store1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.CalendarPanel MyCalendarPanel;
        protected Ext.Net.Window PopupWin;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            // All three session keys must be present, or the user is sent to the login page;
            // Response.Redirect with one argument ends the response there.
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!IsPostBack)
            {
                if (Session["currentUserID"] == null)
                {
                    Ext.Net.ExtNet.Msg.Alert("提示！", "登陆时间超时，请重新登陆！").Show();
                    Response.Redirect("../Login.aspx");
                }
            }

            // DirectEvents and store refreshes arrive as Ajax requests, so the events and colors
            // are bound from here only on a full page load; the handlers below rebind when they
            // need to.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                BindData();
                ColorBingd();
            }
        }

        protected void MyData_Refresh(object sender, StoreRefreshDataEventArgs e)
        {
            BindData(); 
        }

        /// <summary>
        /// Rebuilds the calendar's event list from the CalendarPerson rows whose CP_Maker is the
        /// current user. CP_Code becomes the event id and CP_ColorID the calendar id, and every
        /// event is marked as not all-day. A non-numeric code or color id, or a date that
        /// DateTime.Parse cannot read in the current culture, throws and stops the bind.
        /// </summary>
        private void BindData()
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            EventCollection ec = new EventCollection();   

            // This local string hides the static field of the same name; it is a where fragment
            // such as " CP_Maker=42".
            string whereSt = " CP_Maker=" + Session["currentUserID"].ToString();
            Ixtalix.BLL.CalendarPerson cp = new CalendarPerson();
          
            DataSet MyDataSet = cp.GetListByPerson(whereSt);

            DateTime startTime;
            DateTime endTime; 

            // Only the first table of the returned DataSet is read.
            foreach (DataRow dr in MyDataSet.Tables[0].Rows)
            {
                startTime = DateTime.Parse(dr["CP_StartDate"].ToString());
                endTime = DateTime.Parse(dr["CP_EndDate"].ToString());

                ec.Add(new Event
                {
                    EventId = int.Parse(dr["CP_Code"].ToString()),
                    CalendarId = int.Parse(dr["CP_ColorID"].ToString()),
                    Title = dr["CP_Title"].ToString(),
                    StartDate = startTime,
                    EndDate = endTime,
                    IsAllDay = false,
                    Notes = dr["CP_Content"].ToString()

                });
            }

            // The events are appended to the store's Events collection, and DataBind then sends
            // that collection to the client.
            MyCalendarPanel.EventStore.Events.AddRange(ec);

            MyCalendarPanel.EventStore.DataBind();
        }

        public void BindData_Click(object sender, DirectEventArgs e)
        {
            this.BindData();
        }
        /// <summary>
        /// Handles a click on one time slot. ExtraParams[0] must look like "date T hh:mm:ss".
        /// Splitting on 'T' gives the date, used as both start and end date, and splitting the time
        /// on ':' needs three numeric parts or the call throws. The end time is the start plus 30
        /// minutes, so a slot at 09:00:00 gives st=09:00:00 and et=09:30:00.
        /// </summary>
        public void dayclick(object sender, DirectEventArgs e)
        {
            string d1 = "";
            string d2 = "";
            string d3 = "";
            string d4 = "";
            PopupWin.Title = "添加新日程：单日日程";

            Hid.Text = "";

            string sDate = e.ExtraParams[0].Value.ToString();
            string[] dateStr;
            dateStr = sDate.Split('T');
            d1 = dateStr[0];
            d2 = dateStr[0];

            string[] timeStr;
            timeStr = dateStr[1].Split(':');
            TimeSpan sTime = new TimeSpan(Convert.ToInt32(timeStr[0]), Convert.ToInt32(timeStr[1]), Convert.ToInt32(timeStr[2]));
            d3 = sTime.ToString();

            TimeSpan ts=new TimeSpan(0,30,0);
            sTime = sTime.Add(ts);
            d4 = sTime.ToString();
            // The editor page reads sd/st/ed/et as start date, start time, end date and end time.
            PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarEdit.aspx?sd=" + d1 + "&st=" + d3 + "&ed=" + d2 + "&et=" + d4 + "' />";

            PopupWin.Show();

        }
        /// <summary>
        /// Handles a dragged range. The first pattern takes the first two yyyy-MM-dd dates from the
        /// parameter text, and the second takes the first two full date-time stamps for the times.
        /// Each needs at least two matches, or m[1] / m1[1] throws. When both dates are equal, the
        /// title is changed back to the single-day one.
        /// </summary>
        public void rangeSelect(object sender, DirectEventArgs e)
        {
            string d1 = "";
            string d2 = "";
            string d3 = "";
            string d4 = "";
            PopupWin.Title = "添加新日程：多日日程";
            
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\d{4}\-\d{2}\-\d{2}",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.MatchCollection m = r.Matches(e.ExtraParams[0].Value.ToString());
            string dt1 = m[0].Value.ToString();
            string dt2 = m[1].Value.ToString();

            d1 = dt1;
            d2 = dt2;

            if (dt1 == dt2)
            {
                PopupWin.Title = "添加新日程：单日日程";
            }
            System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex(@"\d{4}\-\d{2}\-\d{2}T\d{2}\:\d{2}\:\d{2}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.MatchCollection m1 = r1.Matches(e.ExtraParams[0].Value.ToString());
           string dt3=m1[0].Value.ToString();
           string dt4=m1[1].Value.ToString();
            string[] sd=dt3.Split('T');
            string[] t1=sd[1].Split(':');
            string[] ed=dt4.Split('T');
            string[] t2=ed[1].Split(':');
            TimeSpan stTime = new TimeSpan(Convert.ToInt32(t1[0]), Convert.ToInt32(t1[1]), Convert.ToInt32(t1[2]));
            d3 = stTime.ToString();
            TimeSpan etTime = new TimeSpan(Convert.ToInt32(t2[0]), Convert.ToInt32(t2[1]), Convert.ToInt32(t2[2]));
            d4 = etTime.ToString();

            PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarEdit.aspx?sd=" + d1 + "&st=" + d3 + "&ed=" + d2 + "&et=" + d4 + "' />";
        
            // Reload is called before Show so the window loads the new iframe HTML.
            PopupWin.Reload();
            PopupWin.Show();
        }
        /// <summary>
        /// For an existing event, the editor page gets only the event code in the id parameter.
        /// int.Parse throws first if that value is not numeric.
        /// </summary>
        public void editEvents(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "修改日程";
            int id = int.Parse(e.ExtraParams[0].Value.ToString());

            PopupWin.Html = "<iframe id='editorframe' width='520' height='350' frameborder='0' scrolling='no' src='MyCalendarEdit.aspx?id=" + e.ExtraParams[0].Value.ToString() + "' />";

            PopupWin.Reload();
          PopupWin.Show();


        }
        /// <summary>
        /// Persists a drag-and-drop move. ExtraParams[0] is the event code and ExtraParams[1] the
        /// new start. The event is changed only if a row matches both the code and the current user
        /// as CP_Maker; otherwise the method returns without updating, logging or rebinding.
        /// </summary>
        public void MoveEvents(object sender, DirectEventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            int id = int.Parse(e.ExtraParams[0].Value.ToString());
            Ixtalix.BLL.CalendarPerson cp = new CalendarPerson();

            DataSet ownSet = cp.GetListByPerson(" CP_Maker=" + Session["currentUserID"].ToString() + " AND CP_Code=" + id);
            if (ownSet.Tables[0].Rows.Count == 0)
            {
                return;
            }

            Ixtalix.Model.CalendarPerson cm = cp.GetModel(id);
            // The length is kept, not the old end: an event from 09:00 to 10:30 dropped at 14:00
            // gets 14:00 to 15:30.
            var duration = cm.CP_EndDate - cm.CP_StartDate;

            cm.CP_StartDate = DateTime.Parse(e.ExtraParams[1].Value.ToString());


            cm.CP_EndDate = cm.CP_StartDate + duration;
           
            cp.Update(cm);


            // Records the change in the operation log with the current time, the user's id and the
            // page title; OL_SQL is stored empty.
            Ixtalix.BLL.OperateLog ol = new OperateLog();
            Ixtalix.Model.OperateLog om = new Ixtalix.Model.OperateLog();
            om.OL_Date = System.DateTime.Now;
            om.OL_Event = "更新";
            om.OL_User = int.Parse(Session["currentUserID"].ToString());

            om.OL_ParentObjectName = "日程管理";
            om.OL_ObjectName = this.Page.Title;
            om.OL_SQL = "";


            ol.Add(om);

            // Rebinds so the calendar shows the moved event.
            this.BindData();
        }


        /// <summary>
        /// Fills Store1 with eight rows of color code, display name and numeric id 1 to 8;
        /// BindData's CalendarId values are compared against these ids.
        /// </summary>
        private void ColorBingd()
        {
            this.Store1.DataSource = new object[]
            {
                new object[]{"#86A723","绿色",1},
                new object[]{"#000000","黑色",2},
                new object[]{"#FFFF00","黄色",3},
                new object[]{"#306DA6","蓝色",4},
                new object[]{"#FFD0D0","淡红",5},
                new object[]{"#FF6464","粉红",6},
                new object[]{"#FF0000","红色",7},
                new object[]{"#BC0000","褚红",8},
            };
            this.Store1.DataBind();
        }



    }
}
