/*
 * Edits, views or creates one Meetings record together with its member list and a linked
 * CalendarPerson entry. Page_Load fills the form from the meeting and its GetMeetingPerson row, or
 * sets both dates to today, and hides the save and person-selection buttons when v is "1".
 * BtnSave_Click joins each date field with its time field and writes the meeting. It then replaces
 * the MeetingPerson rows from the semicolon-separated HidPerson ids, or uses the current user
 * alone, updates or creates the calendar entry keyed by the meeting id, logs the action and sets
 * HidTab. The two DirectMethods fill PopupPersonStore with people whose PS_Name contains the typed
 * text.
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
using Ixtalix.Model;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Meeting
{
    public partial class MyMeetingsEdit : ParentPage
    {
        /// <summary>
        /// The meeting id from the query, empty for a new meeting; BtnSave_Click replaces it with
        /// the id returned by Add, so the member and calendar steps use the new meeting.
        /// </summary>
        public string strHid = "";
        public string strContent = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before the Ajax check so DirectEvent requests, such as the save, also know the
            // id.
            strHid = Request["id"] ?? "";
            if (!X.IsAjaxRequest)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                }

                // v = "1" opens the page read-only by hiding the save and person-selection
                // buttons.
                if (Request["v"] != null)
                {
                    string strFlag = Request["v"].ToString();
                    if (strFlag == "1")
                    {
                        this.BtnSave.Hide();
                        this.btnSelectPerson.Hide();
                    }
                }

                if (strHid.Length > 0)
                {
                    Ixtalix.BLL.Meetings bll = new Ixtalix.BLL.Meetings();
                    Ixtalix.Model.Meetings model = bll.GetModel(int.Parse(strHid));

                    this.Txtmt_tite.Text = model.MT_Tite;
                    this.Txtmt_addr.Text = model.MT_Addr;
                    // Each stored value is split into a date for the DateField and a short time
                    // string for the TimeField; BtnSave_Click joins them back together.
                    this.dtStartDate.Value = model.MT_StartDate.ToShortDateString();
                    this.tfStartDate.Value = model.MT_StartDate.ToShortTimeString();
                    this.dtEndDate.Value = model.MT_EndDate.ToShortDateString();
                    this.tfEndDate.Value = model.MT_EndDate.ToShortTimeString();
                    this.cbPriority.Value = model.MT_Priority;
                    this.strContent = model.MT_Content;

                    System.Data.DataSet ds = bll.GetMeetingPerson(strHid);
                    // Only the first row of GetMeetingPerson is used: MT_PersonNames fills the
                    // visible field and MT_PersonIDs the hidden id list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        this.txtMeetingPerson.Value = ds.Tables[0].Rows[0]["MT_PersonNames"].ToString();
                        this.HidPerson.Value = ds.Tables[0].Rows[0]["MT_PersonIDs"].ToString();
                    }
                }
                else
                {
                    this.dtStartDate.Value = System.DateTime.Now.ToShortDateString();
                    this.dtEndDate.Value = System.DateTime.Now.ToShortDateString();
                }
            }
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null
                || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string currentUserID = Session["currentUserID"].ToString();

            Ixtalix.BLL.Meetings MeetingBLL = new Ixtalix.BLL.Meetings();
            Ixtalix.Model.Meetings model = new Ixtalix.Model.Meetings();

            if (this.strHid.Length > 0)
            {
                // Editing starts from the stored record, so fields not set below keep their stored
                // values.
                model = MeetingBLL.GetModel(int.Parse(this.strHid));
            }

            model.MT_Tite = this.Txtmt_tite.Text.Trim();
            model.MT_Addr = this.Txtmt_addr.Text.Trim();

            // The date field parses to midnight, and the time picker's hours and minutes are added
            // to it: a picked time of 14:30 gives that day at 14:30.
            DateTime dt = Convert.ToDateTime(this.dtStartDate.Value.ToString().Trim());
            dt = dt.AddHours(this.tfStartDate.SelectedTime.Hours);
            dt = dt.AddMinutes(this.tfStartDate.SelectedTime.Minutes);
            model.MT_StartDate = dt;

            dt = Convert.ToDateTime(this.dtEndDate.Value.ToString().Trim());
            dt = dt.AddHours(this.tfEndDate.SelectedTime.Hours);
            dt = dt.AddMinutes(this.tfEndDate.SelectedTime.Minutes);
            model.MT_EndDate = dt;

            
            model.MT_Type = 1;

            DateTime dateNow = DateTime.Now;
            // DayOfWeek counts from Sunday as 0, so adding 1 - i days steps back to this week's
            // Monday. On Wednesday (3) it adds -2 days; on Sunday (0) it adds +1 and lands on the
            // following Monday. The result keeps the current time of day.
            int i = Convert.ToInt32(dateNow.DayOfWeek);
            int lastMonday = -1 * i + 1;
            int nextFriday = 5 - i;
            model.MT_TStartDate = DateTime.Now.AddDays(lastMonday);
            model.MT_IsCancel = 0;
            model.MT_Priority = int.Parse(this.cbPriority.Value.ToString().Trim());
            model.MT_Maker = int.Parse(currentUserID);
            model.MT_MakeDate = DateTime.Now;

            // The editor content arrives JSON-encoded in the myGetEditor1 extra parameter and is
            // decoded before it is stored; an empty parameter stores an empty string.
            if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor1"].ToString()))
            {
                model.MT_Content = JSON.Deserialize(e.ExtraParams["myGetEditor1"].ToString()).ToString();
            }
            else
            {
                model.MT_Content = "";
            }

            int i_id = 0;
            bool bln = false;
            string strFlag = "";
            if (strHid.Length > 0)
            {
                bln = MeetingBLL.Update(model);
                strFlag = "更新";
            }
            else
            {
                // Add returns the new id: a nonzero id counts as success, and the id replaces
                // strHid for the steps below.
                i_id = MeetingBLL.Add(model);
                bln = Convert.ToBoolean(i_id);
                strHid = i_id.ToString();
                strFlag = "新增";
            }

            if (bln)
            {
                #region 写会议小组表
                Ixtalix.BLL.MeetingPerson meetPersonBLL = new Ixtalix.BLL.MeetingPerson();
                Ixtalix.Model.MeetingPerson meetPersonModel = null;

                if (this.HidPerson.Text.Length > 0)
                {
                    string id = "";
                    string ids = this.HidPerson.Text;
                    // Splitting on ';' and skipping empty entries lets a trailing separator pass:
                    // "3;7;" yields members 3 and 7.
                    string[] arrids = ids.Split(new Char[] { ';' });

                    // By this point strHid holds the meeting id for both edits and additions, so
                    // the existing member rows are deleted before the list is written again.
                    if (strHid.Length > 0)
                    {
                        meetPersonBLL.DeleteMeetingPerson(int.Parse(strHid));
                    }
                    else
                    {
                        strHid = i_id.ToString();
                    }

                    for (int j = 0; j < arrids.Length; j++)
                    {
                        id = arrids[j];
                        if (!string.IsNullOrEmpty(id))
                        {
                            meetPersonModel = new Ixtalix.Model.MeetingPerson();
                            meetPersonModel.MP_Meeting = int.Parse(strHid);
                            meetPersonModel.MP_Person = int.Parse(id);
                            meetPersonModel.MP_IsAttend = 1;

                            meetPersonBLL.Add(meetPersonModel);
                        }
                    }
                }
                else
                {
                    // With no one selected, the member list is reset to the current user alone.
                    meetPersonBLL.DeleteMeetingPerson(int.Parse(strHid));

                    meetPersonModel = new Ixtalix.Model.MeetingPerson();
                    meetPersonModel.MP_Meeting = int.Parse(strHid);
                    meetPersonModel.MP_Person = int.Parse(Session["currentUserID"].ToString());
                    meetPersonModel.MP_IsAttend = 1;

                    meetPersonBLL.Add(meetPersonModel);
                }
                #endregion

                Ixtalix.BLL.CalendarPerson calendarPersonBLL = new Ixtalix.BLL.CalendarPerson();
                Ixtalix.Model.CalendarPerson calendarPersonModel = null;

                if (strHid.Length > 0)
                {
                    // The calendar entry is found by the meeting id stored in CP_SrcMainID; if
                    // none is found, one is created below with that id.
                    calendarPersonModel = calendarPersonBLL.GetModelBySrcMainID(int.Parse(strHid));
                }

                if (calendarPersonModel != null)
                {
                    calendarPersonModel.CP_Title = this.Txtmt_tite.Text.Trim();

                    if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor1"].ToString()))
                    {
                        calendarPersonModel.CP_Content = JSON.Deserialize(e.ExtraParams["myGetEditor1"].ToString()).ToString();
                    }
                    else
                    {
                        calendarPersonModel.CP_Content = "";
                    }

                    // Start and end are rebuilt the same way as for the meeting, so the calendar
                    // entry matches MT_StartDate and MT_EndDate.
                    DateTime dt1 = DateTime.Parse(this.dtStartDate.Value.ToString().Trim());
                    dt1 = dt1.AddHours(this.tfStartDate.SelectedTime.Hours);
                    dt1 = dt1.AddMinutes(this.tfStartDate.SelectedTime.Minutes);
                    calendarPersonModel.CP_StartDate = dt1;

                    DateTime dt2 = DateTime.Parse(this.dtEndDate.Value.ToString().Trim());
                    dt2 = dt2.AddHours(this.tfEndDate.SelectedTime.Hours);
                    dt2 = dt2.AddMinutes(this.tfEndDate.SelectedTime.Minutes);
                    calendarPersonModel.CP_EndDate = dt2;

                    calendarPersonModel.CP_Maker = int.Parse(currentUserID);
                    calendarPersonModel.CP_MakeDate = DateTime.Now;

                    calendarPersonBLL.Update(calendarPersonModel);
                }
                else
                {
                    calendarPersonModel = new Ixtalix.Model.CalendarPerson();
                    calendarPersonModel.CP_SrcMainID = int.Parse(strHid);
                    calendarPersonModel.CP_Title = this.Txtmt_tite.Text.Trim();

                    if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor1"].ToString()))
                    {
                        calendarPersonModel.CP_Content = JSON.Deserialize(e.ExtraParams["myGetEditor1"].ToString()).ToString();
                    }
                    else
                    {
                        calendarPersonModel.CP_Content = "";
                    }

                    DateTime dt1 = DateTime.Parse(this.dtStartDate.Value.ToString().Trim());
                    dt1 = dt1.AddHours(this.tfStartDate.SelectedTime.Hours);
                    dt1 = dt1.AddMinutes(this.tfStartDate.SelectedTime.Minutes);
                    calendarPersonModel.CP_StartDate = dt1;

                    DateTime dt2 = DateTime.Parse(this.dtEndDate.Value.ToString().Trim());
                    dt2 = dt2.AddHours(this.tfEndDate.SelectedTime.Hours);
                    dt2 = dt2.AddMinutes(this.tfEndDate.SelectedTime.Minutes);
                    calendarPersonModel.CP_EndDate = dt2;

                    calendarPersonModel.CP_Maker = int.Parse(currentUserID);
                    calendarPersonModel.CP_MakeDate = DateTime.Now;

                    calendarPersonBLL.Add(calendarPersonModel);
                }

                //写操作日志
                Ixtalix.BLL.OperateLog logBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logMode = new Ixtalix.Model.OperateLog();
                logMode.OL_Date = System.DateTime.Now;
                logMode.OL_Event = strFlag;
                logMode.OL_User = int.Parse(Session["currentUserID"].ToString());
                logMode.OL_ParentObjectName = "会议中心";
                logMode.OL_ObjectName = "我的会议";
                logMode.OL_SQL = "";
                logBll.Add(logMode);

                // These checks read only the date fields, so each side is midnight of its day, and
                // a later match overrides an earlier one. A meeting whose start and end fields are
                // both today gets "1", since today's midnight has already passed. A start tomorrow
                // gets "0"; a start yesterday with an end tomorrow gets "2".
                if (DateTime.Parse(this.dtStartDate.Value.ToString().Trim()) > System.DateTime.Now)
                {
                    this.HidTab.Text = "0";
                }
                if (DateTime.Parse(this.dtEndDate.Value.ToString().Trim()) < System.DateTime.Now)
                {
                    this.HidTab.Text = "1";
                }
                if (DateTime.Parse(this.dtStartDate.Value.ToString().Trim()) < System.DateTime.Now && DateTime.Parse(this.dtEndDate.Value.ToString().Trim()) >System.DateTime.Now)
                {
                    this.HidTab.Text = "2";
                }


                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// DirectMethod lets client script call this; a null search text becomes empty, which gives
        /// a pattern that matches every name.
        /// </summary>
        [DirectMethod]
        //查询按钮查找相关会议人员列表
        public void BuildMeetingPerson(string strCondition)
        {
            // Single quotes are doubled before the text goes into the LIKE pattern: a'b becomes
            // PS_Name like '%a''b%'.
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
            Ixtalix.BLL.Person perBLL = new Ixtalix.BLL.Person();
            DataSet ds = perBLL.GetPersonDetailList(strCondition);

            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();
        }

        #region 人员选择相关方法
        /// <summary>
        /// Builds the same name filter as BuildMeetingPerson and fills the same popup store.
        /// </summary>
        [DirectMethod]
        //查询按钮查找窗口相关信息
        public void QueryMeetingPopupWinInfo(string strCondition)
        {
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
            Ixtalix.BLL.Person perBLL = new Ixtalix.BLL.Person();
            DataSet ds = perBLL.GetPersonDetailList(strCondition);

            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();
        }

        #endregion
}
}
