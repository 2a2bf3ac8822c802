/*
 * Shows one announcement and records that the current user read it and signed it. Page_Load sends
 * anyone missing session credentials to the login page. On a first, non-Ajax load it fills the
 * title and content panels from the announcement whose id is in the request, and adds a read
 * record when bRd is "0". BtnSave_Click, an Ext.Net direct event, updates the sign record for that
 * announcement and the session user, writes an operation log entry and shows a notification.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.DBUtility;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ext.Net;

namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementSign : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present; Redirect with only a URL ends the response,
            // so later code can read currentUserID.
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
               
                Response.Redirect("/View/Login.aspx");
                
            }

            // Runs only on the initial request, so a button's direct event does not reload the
            // panels or add another read record.
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                //利用request对象得到传过来的参数的值

                if (Request["id"] != null)//判断传过来的id是否为空
                {
                    Ixtalix.BLL.Announcement dal = new Ixtalix.BLL.Announcement();
                    Ixtalix.Model.Announcement model = new Ixtalix.Model.Announcement();
                    // int.Parse throws if id is not numeric.
                    model = dal.GetModel(int.Parse(Request["id"]));
                    this.PanelTitle.Html = model.AN_Title;
                    this.PanelText.Html = model.AN_Content;
                }

                // bRd defaults to "1", so a read record is added only when the caller passes
                // bRd=0, e.g. ?id=5&bRd=0 records a read of announcement 5.
                String bRd = "1";
                if (Request["bRd"] != null)
                {
                    bRd = Request["bRd"];
                }
                if (bRd == "0" && Request["id"] != null)
                {
                    //阅读记录
                    Ixtalix.BLL.AnnouncementReadRec dalReaderRec = new Ixtalix.BLL.AnnouncementReadRec();
                    Ixtalix.Model.AnnouncementReadRec reaRec=new Ixtalix.Model.AnnouncementReadRec();
                    reaRec.ARR_Announce = int.Parse(Request["id"]);
                    reaRec.ARR_User = int.Parse(Session["currentUserID"].ToString());
                    reaRec.ARR_ReadDate = System.DateTime.Now;
                    dalReaderRec.Add(reaRec);
                }
                
            }
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.AnnouncementSign dal = new Ixtalix.BLL.AnnouncementSign();
            Ixtalix.Model.AnnouncementSign model = new Ixtalix.Model.AnnouncementSign();
            //将类属性赋值为输入的
            bool bl = false;
            // Without an id, bl stays false and the failure notification is shown.
            string common = "";
            if (Request["id"] != null)
            {
                model.AS_Announce = int.Parse(Request["id"]);
                model.AS_User = int.Parse(Session["currentUserID"].ToString());
                model.AS_SignDate = System.DateTime.Now;
                bl = dal.Update(model);
                common = "更新";
            }

            if (bl == true)
            {
                //插入操作记录
                Ixtalix.BLL.OperateLog dalLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog modelLog = new Ixtalix.Model.OperateLog();
                modelLog.OL_Date = DateTime.Now;
                modelLog.OL_Event = common;
                modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                modelLog.OL_ParentObjectName = "通知公告";
                // The log names the object by the page title, not the announcement title.
                modelLog.OL_ObjectName = this.Page.Title;
                modelLog.OL_SQL = "";
                dalLog.Add(modelLog);
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
    }
}
