using System;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.Calendar
{
    /// <summary>
    /// 日程安排查看
    /// </summary>
    public partial class MyCalendarView : ParentPage
    {
        public string strHid = "";
        public string strContent = "";
        private string strStartDate = "";
        private string strEndDate = "";
        private string strStartTime = "";
        private string strEndTime = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                }
                if (strHid.Length > 0)
                {
                    Ixtalix.BLL.CalendarPerson bll = new Ixtalix.BLL.CalendarPerson();
                    Ixtalix.Model.CalendarPerson model = bll.GetModel(int.Parse(strHid));
                    if (new Ixtalix.BLL.Person().GetDeptEmployeeTreeList(Session["currentUserID"].ToString()).Tables[0].Select("PS_Code=" + model.CP_Maker).Length == 0)
                    {
                        return;
                    }
                    txtTitle.Text = model.CP_Title;
                    txtAddr.Text = model.CP_Addr;
                    dtStartDate.Value = model.CP_StartDate.ToShortDateString();
                    tfStartDate.Value = model.CP_StartDate.ToShortTimeString();
                    dtEndDate.Value = model.CP_EndDate.ToShortDateString();
                    tfEndDate.Value = model.CP_EndDate.ToShortTimeString();
                    strContent = model.CP_Content;
                    txtEditor.Text = strContent;
                    if (Request["bRet"] != null && Request["bRet"] == "0")
                    {
                        BtnCancel.Visible = false;
                        btnReturn.Visible = true;
                    }
                }
                else
                {
                    if (Request["sd"] != null)
                    {
                        strStartDate = Request["sd"].ToString();
                    }
                    if (Request["ed"] != null)
                    {
                        strEndDate = Request["ed"].ToString();
                    }
                    if (Request["st"] != null)
                    {
                        strStartTime = Request["st"].ToString();
                    }
                    if (Request["et"] != null)
                    {
                        strEndTime = Request["et"].ToString();
                    }
                    if (strStartDate == "")
                    {
                        strStartDate = System.DateTime.Now.ToShortDateString();
                    }
                    if (strEndDate == "")
                    {
                        strEndDate = System.DateTime.Now.ToShortDateString();
                    }
                    if (strStartTime == "")
                    {
                        strStartTime = System.DateTime.Now.ToShortTimeString(); ;
                    }
                    if (strEndTime == "")
                    {
                        strEndTime = System.DateTime.Now.ToShortTimeString(); ;
                    }
                    dtStartDate.Value = strStartDate;
                    tfStartDate.Value = strStartTime;
                    dtEndDate.Value = strEndDate;
                    tfEndDate.Value = strEndTime;
                }
            }
        }
    }
}
