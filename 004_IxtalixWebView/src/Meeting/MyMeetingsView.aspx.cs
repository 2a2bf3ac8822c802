/*
 * Fills the meeting form on the first, non-Ajax load. With an id in the query string it loads that
 * meeting and its participants into the controls. Without an id it only sets both date fields to
 * today. Later Ajax requests leave every field unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Ext.Net;

namespace Ixtalix.Web.View.Meeting
{
    public partial class MyMeetingsView : ParentPage
    {
        /// <summary>
        /// Raw id text from the query string; it stays empty when no id is passed, and that selects
        /// the new-meeting branch below.
        /// </summary>
        public string strHid = "";
        /// <summary>
        /// Meeting body text from the stored record; it stays empty for a new meeting.
        /// </summary>
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!X.IsAjaxRequest)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                }
                if (strHid.Length > 0)
                {

                    Ixtalix.BLL.Meetings bll = new Ixtalix.BLL.Meetings();
                    // int.Parse throws a FormatException when the id is not numeric, for example
                    // "abc".
                    Ixtalix.Model.Meetings model = bll.GetModel(int.Parse(strHid));
                    Txtmt_tite.Text = model.MT_Tite;
                    Txtmt_addr.Text = model.MT_Addr;
                    // Each stored DateTime is split into a date control and a time control, both
                    // formatted with the server's current culture.
                    dtStartDate.Value = model.MT_StartDate.ToShortDateString();
                    tfStartDate.Value = model.MT_StartDate.ToShortTimeString();
                    dtEndDate.Value = model.MT_EndDate.ToShortDateString();
                    tfEndDate.Value = model.MT_EndDate.ToShortTimeString();
                    cbPriority.Value = model.MT_Priority;
                    strContent = model.MT_Content;

                    //取出会议涉及人员信息
                    DataSet ds = bll.GetMeetingPerson(strHid);
                    // Only the first row is read: its names go to the visible field and its ids go
                    // to the hidden HidPerson field.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        txtMeetingPerson.Value = ds.Tables[0].Rows[0]["MT_PersonNames"].ToString();
                        HidPerson.Value = ds.Tables[0].Rows[0]["MT_PersonIDs"].ToString();
                    }
                }
                else
                {
                    // Only the dates get defaults; both time fields stay blank.
                    dtStartDate.Value = DateTime.Now.ToShortDateString();
                    dtEndDate.Value = DateTime.Now.ToShortDateString();
                }
            }
        }
    }
}
