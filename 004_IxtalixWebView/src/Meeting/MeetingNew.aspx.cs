/*
 * Serves a page for creating, editing or viewing a meeting, built on Ext.Net controls. On the
 * first non-Ajax load, Page_Load fills the form from the stored meeting when an id is given, or
 * sets both dates to today for a new one. BtnSave_Click saves the meeting, rewrites its attendee
 * rows, adds or updates the matching calendar entry, writes an operation log entry and sets a tab
 * index from the dates. Two direct methods refill the person-picker store from a name filter. The
 * field strHid carries the meeting id from Page_Load into the save handler on the same request.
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

namespace Ixtalix.Web.View.Meeting
{
    public partial class MeetingNew : ParentPage
    {
        /// <summary>
        /// Meeting id as text, read from the "id" query value; empty means a new meeting, and after
        /// an add the save handler sets it to the new id.
        /// </summary>
        public string strHid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, Ajax included, because the field is not kept between requests
            // and BtnSave_Click needs the id to choose update over add.
            strHid = Request["id"] ?? "";
            if (!Ext.Net.X.IsAjaxRequest)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                }
                // A "v" value of "1" hides the save and person-select buttons, so the page only
                // shows the meeting.
                if (Request["v"] != null)
                {
                    String pView = Request["v"].ToString();
                    if (pView == "1")
                    {
                        BtnSave.Hide();
                        btnSelectPerson.Hide();
                    }
                }
                if (strHid.Length > 0)
                {
                    Ixtalix.BLL.Meetings pBLL = new Ixtalix.BLL.Meetings();
                    // int.Parse throws if "id" is not a whole number.
                    Ixtalix.Model.Meetings pModel = pBLL.GetModel(int.Parse(strHid));

                    Txtmt_tite.Text = pModel.MT_Tite;
                    Txtmt_addr.Text = pModel.MT_Addr;
                    // Each stored DateTime is split into a date field and a time field, and the
                    // save handler joins them again.
                    dtStartDate.Value = pModel.MT_StartDate.ToShortDateString();
                    tfStartDate.Value = pModel.MT_StartDate.ToShortTimeString();
                    dtEndDate.Value = pModel.MT_EndDate.ToShortDateString();
                    tfEndDate.Value = pModel.MT_EndDate.ToShortTimeString();
                    cbPriority.Value = pModel.MT_Priority;


                    DataSet pDataSet = pBLL.GetMeetingPerson(strHid);
                    // Only the first row is read: it gives display names for the text box and the
                    // ';'-separated person ids that the save handler splits.
                    if (pDataSet.Tables[0].Rows.Count > 0)
                    {
                        txtMeetingPerson.Value = pDataSet.Tables[0].Rows[0]["MT_PersonNames"].ToString();
                        HidPerson.Value = pDataSet.Tables[0].Rows[0]["MT_PersonIDs"].ToString();
                    }

                }
                else
                {
                    // A new meeting starts with today in both date fields and leaves the time
                    // fields as they are.
                    dtStartDate.Value = DateTime.Now.ToShortDateString();
                    dtEndDate.Value = DateTime.Now.ToShortDateString();

                }
            }
        }

        /// <summary>
        /// Reads the session user id before any save; the following steps depend on the outcome of
        /// the add or update.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }
            String strCurrentUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.Meetings pBLL = new Ixtalix.BLL.Meetings();
            Ixtalix.Model.Meetings pModel = new Ixtalix.Model.Meetings();
            // When editing, the stored record is loaded first, so fields this form does not set
            // keep their values.
            if (strHid.Length > 0)
            {
                pModel = pBLL.GetModel(int.Parse(strHid));
            }

            pModel.MT_Tite = Txtmt_tite.Text.Trim();
            pModel.MT_Addr = Txtmt_addr.Text.Trim();
            // Joins the date and time fields, for example a date at midnight with a SelectedTime
            // of 14:30 adds 14 hours and then 30 minutes.
            DateTime dStartDate = Convert.ToDateTime(dtStartDate.Value.ToString().Trim());
            dStartDate = dStartDate.AddHours(tfStartDate.SelectedTime.Hours);
            dStartDate = dStartDate.AddMinutes(tfStartDate.SelectedTime.Minutes);
            pModel.MT_StartDate = dStartDate;
            DateTime dEndDate = Convert.ToDateTime(dtEndDate.Value.ToString().Trim());
            dEndDate = dEndDate.AddHours(tfEndDate.SelectedTime.Hours);
            dEndDate = dEndDate.AddMinutes(tfEndDate.SelectedTime.Minutes);
            pModel.MT_EndDate = dEndDate;
            pModel.MT_Type = 1;
            //确定本周的周一
            DateTime dt = System.DateTime.Now; //默认时区
            // DayOfWeek is turned into a number from 0 to 6 here.
            int iweek = Convert.ToInt32(dt.DayOfWeek); //注意：星期天是0，星期一~星期六是1~6；
            //从星期一开始算
            int startDay = -1 * iweek + 1;
            // The result keeps the current time of day, because only days are added to Now.
            DateTime mondayDate = System.DateTime.Now.AddDays(startDay);
            pModel.MT_TStartDate = mondayDate;
            pModel.MT_IsCancel = 0;
            pModel.MT_Priority = int.Parse(cbPriority.Value.ToString().Trim());
            pModel.MT_Maker = int.Parse(strCurrentUserID);
            pModel.MT_MakeDate = DateTime.Now;
            // The editor content arrives as a JSON-encoded string in the direct event's extra
            // parameters and is decoded before it is stored; an empty value stores an empty
            // string.
            if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor1"].ToString()))
            {
                pModel.MT_Content = Ext.Net.JSON.Deserialize(e.ExtraParams["myGetEditor1"].ToString()).ToString();
            }
            else
            {
                pModel.MT_Content = "";
            }
            int pResult = 0;
            bool pIsTrue = false;
            String strOPEvent = "";

            if (strHid.Length > 0)
            {
                pIsTrue = pBLL.Update(pModel);
                strOPEvent = "更新";
            }
            else
            {
                // Add returns the new id, and Convert.ToBoolean treats any non-zero id as success;
                // strHid takes this id so the attendee and calendar rows below link to the new
                // meeting.
                pResult = pBLL.Add(pModel);
                pIsTrue = Convert.ToBoolean(pResult);
                strHid = pResult.ToString();
                strOPEvent = "新增";
            }

            if (pIsTrue)
            {
                //人员信息
                Ixtalix.BLL.MeetingPerson pMeetingPersonBLL = new Ixtalix.BLL.MeetingPerson();
                Ixtalix.Model.MeetingPerson pMeetingPersonModel = null;
                if (HidPerson.Text.Length > 0)
                {
                    string strPersonIDValue = "";
                    // Person ids are ';'-separated; empty pieces, such as one after a trailing
                    // ';', are skipped in the loop.
                    string[] pArr = HidPerson.Text.Split(';');
                    if (strHid.Length > 0)
                    {
                        // Existing attendee rows are deleted before the selected ones are
                        // inserted, so the selection replaces the list instead of adding to it.
                        pMeetingPersonBLL.DeleteMeetingPerson(int.Parse(strHid));
                    }
                    else
                    {
                        strHid = pResult.ToString();
                    }

                    for (int i = 0; i < pArr.Length; i++)
                    {
                        strPersonIDValue = pArr[i];
                        if (!String.IsNullOrEmpty(strPersonIDValue))
                        {
                            pMeetingPersonModel = new Ixtalix.Model.MeetingPerson();
                            // Every attendee is marked with MP_IsAttend = 1.
                            pMeetingPersonModel.MP_Meeting = int.Parse(strHid);
                            pMeetingPersonModel.MP_Person = int.Parse(strPersonIDValue);
                            pMeetingPersonModel.MP_IsAttend = 1;
                            pMeetingPersonBLL.Add(pMeetingPersonModel);
                        }
                    }
                }
                else
                {
                    // With no one selected, the current user becomes the only attendee after the
                    // old rows are deleted.
                    pMeetingPersonBLL.DeleteMeetingPerson(int.Parse(strHid));
                    pMeetingPersonModel = new Ixtalix.Model.MeetingPerson();
                    pMeetingPersonModel.MP_Meeting = int.Parse(strHid);
                    pMeetingPersonModel.MP_Person = int.Parse(Session["currentUserID"].ToString());
                    pMeetingPersonModel.MP_IsAttend = 1;
                    pMeetingPersonBLL.Add(pMeetingPersonModel);
                }

                Ixtalix.BLL.CalendarPerson pCalendarPersonBLL = new Ixtalix.BLL.CalendarPerson();
                Ixtalix.Model.CalendarPerson pCalendarPersonModel = null;

                //判断记录是否已经存在
                if (strHid.Length > 0)
                {
                    // The calendar entry is found through the meeting id stored as CP_SrcMainID.
                    pCalendarPersonModel = pCalendarPersonBLL.GetModelBySrcMainID(int.Parse(strHid));
                }

                //有则更新
                if (pCalendarPersonModel != null)
                {
                    pCalendarPersonModel.CP_Title = Txtmt_tite.Text.Trim();
                    if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor1"].ToString()))
                    {
                        pCalendarPersonModel.CP_Content = Ext.Net.JSON.Deserialize(e.ExtraParams["myGetEditor1"].ToString()).ToString();
                    }
                    else
                    {
                        pCalendarPersonModel.CP_Content = "";
                    }
                    // Date and time are joined again in the same way as for the meeting record, so
                    // the calendar entry gets the same start and end.
                    DateTime dStartDate1 = DateTime.Parse(dtStartDate.Value.ToString().Trim());
                    dStartDate1 = dStartDate1.AddHours(tfStartDate.SelectedTime.Hours);
                    dStartDate1 = dStartDate1.AddMinutes(tfStartDate.SelectedTime.Minutes);
                    pCalendarPersonModel.CP_StartDate = dStartDate1;
                    DateTime dEndDate1 = DateTime.Parse(dtEndDate.Value.ToString().Trim());
                    dEndDate1 = dEndDate1.AddHours(tfEndDate.SelectedTime.Hours);
                    dEndDate1 = dEndDate1.AddMinutes(tfEndDate.SelectedTime.Minutes);
                    pCalendarPersonModel.CP_EndDate = dEndDate1;
                    pCalendarPersonModel.CP_Maker = int.Parse(strCurrentUserID);
                    pCalendarPersonModel.CP_MakeDate = DateTime.Now;
                    pCalendarPersonBLL.Update(pCalendarPersonModel);

                }
                //没有则添加
                else
                {
                    pCalendarPersonModel = new Ixtalix.Model.CalendarPerson();
                    // Linking the new calendar entry through CP_SrcMainID lets the next save find
                    // it and update it rather than add a second entry.
                    pCalendarPersonModel.CP_SrcMainID = int.Parse(strHid);
                    pCalendarPersonModel.CP_Title = Txtmt_tite.Text.Trim();
                    if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor1"].ToString()))
                    {
                        pCalendarPersonModel.CP_Content = Ext.Net.JSON.Deserialize(e.ExtraParams["myGetEditor1"].ToString()).ToString();
                    }
                    else
                    {
                        pCalendarPersonModel.CP_Content = "";
                    }
                    DateTime dStartDate2 = DateTime.Parse(dtStartDate.Value.ToString().Trim());
                    dStartDate2 = dStartDate2.AddHours(tfStartDate.SelectedTime.Hours);
                    dStartDate2 = dStartDate2.AddMinutes(tfStartDate.SelectedTime.Minutes);
                    pCalendarPersonModel.CP_StartDate = dStartDate2;
                    DateTime dEndDate2 = DateTime.Parse(dtEndDate.Value.ToString().Trim());
                    dEndDate2 = dEndDate2.AddHours(tfEndDate.SelectedTime.Hours);
                    dEndDate2 = dEndDate2.AddMinutes(tfEndDate.SelectedTime.Minutes);
                    pCalendarPersonModel.CP_EndDate = dEndDate2;
                    pCalendarPersonModel.CP_Maker = int.Parse(strCurrentUserID);
                    pCalendarPersonModel.CP_MakeDate = DateTime.Now;
                    pCalendarPersonBLL.Add(pCalendarPersonModel);
                }




                #region 操作日志
                {
                    // One log entry is written per successful save, with the event text chosen in
                    // the add or update branch.
                    Ixtalix.BLL.OperateLog pLogBLL = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog pLogModel = new Ixtalix.Model.OperateLog();
                    pLogModel.OL_Date = DateTime.Now;
                    pLogModel.OL_Event = strOPEvent;
                    pLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    pLogModel.OL_ParentObjectName = "会议中心";
                    pLogModel.OL_ObjectName = "我的会议";
                    pLogModel.OL_SQL = "";
                    pLogBLL.Add(pLogModel);
                }
                #endregion

                //切换选项卡
                if (DateTime.Parse(dtStartDate.Value.ToString().Trim()) > DateTime.Now)
                {
                    HidTab.Text = "0";
                }
                // Traced for a meeting that starts and ends today: start midnight is before now
                // and end midnight is also before now, so the tab is 1 and the third check does
                // not match.
                if (DateTime.Parse(dtEndDate.Value.ToString().Trim()) < DateTime.Now)
                {
                    HidTab.Text = "1";
                }
                if (DateTime.Parse(dtStartDate.Value.ToString().Trim()) < DateTime.Now && DateTime.Parse(dtEndDate.Value.ToString().Trim()) > DateTime.Now)
                {
                    HidTab.Text = "2";
                }
                // Shown after all writes; failures of the attendee, calendar or log calls raise no
                // message here.
                X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }

        #region 参与者
        /// <summary>
        /// Called from client script; an empty condition passes an empty filter, otherwise a name
        /// LIKE filter is built with single quotes doubled, and the store is rebound with the
        /// result.
        /// </summary>
        [DirectMethod]
        public void BuildMeetingPerson(string strCondition)
        {
            Ixtalix.BLL.Person pBLL = new Ixtalix.BLL.Person();
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet pDataSet = pBLL.GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = pDataSet.Tables[0];
            PopupPersonStore.DataBind();
        }

        [DirectMethod]
        public void QueryMeetingPopupWinInfo(string strCondition)
        {
            // Unlike BuildMeetingPerson, a null or empty condition still builds the filter, as
            // "PS_Name like '%%'", which matches every non-null name.
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
            Ixtalix.BLL.Person pBLL = new Ixtalix.BLL.Person();
            DataSet pDataSet = pBLL.GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = pDataSet.Tables[0];
            PopupPersonStore.DataBind();
        }
        #endregion
    }
}
