/*
 * Shows one announcement and can record that the current user has read it. Page_Load sends users
 * without a user id, password and role in session to the login page. On the first request that is
 * not an Ext.Net Ajax request, it loads the announcement named by the "id" query value into the
 * title and text panels. When "bRd" is "0" it also stores a read record with the announcement id,
 * the user id and the current time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;

namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementView : ParentPage
    {
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            { Response.Redirect("/View/Login.aspx"); }
            if (!IsPostBack)
            {
                if (!(Ext.Net.X.IsAjaxRequest))
                {
                    if (Request["id"] != null)
                    {
                        Ixtalix.BLL.Announcement bll = new Ixtalix.BLL.Announcement();
                        Ixtalix.Model.Announcement model = new Ixtalix.Model.Announcement();
                        // A missing announcement id skips loading, and a non-numeric one makes
                        // Int32.Parse throw.
                        model = bll.GetModel(Int32.Parse(Request["id"]));
                        PanelTitle.Html = model.AN_Title;
                        PanelText.Html = model.AN_Content;
                    }

                    // The flag defaults to "1", so a request without "bRd" writes no read record;
                    // only an explicit "0" together with an id does.
                    string strFlag = "1";
                    if (Request["bRd"] != null)
                    {
                        strFlag = Request["bRd"];
                    }
                    if (strFlag == "0")//0为未阅读的
                    {
                        if (Request["id"] != null)
                        {
                            //记录查看访问信息
                            Ixtalix.BLL.AnnouncementReadRec arrBLL = new Ixtalix.BLL.AnnouncementReadRec();
                            Ixtalix.Model.AnnouncementReadRec arrModel = new Ixtalix.Model.AnnouncementReadRec();
                            arrModel.ARR_Announce = Int32.Parse(Request["id"]);
                            arrModel.ARR_User = Int32.Parse(Session["currentUserID"].ToString());
                            arrModel.ARR_ReadDate = System.DateTime.Now;
                            arrBLL.Add(arrModel);
                        }
                    }

                }
            }
        }
        #endregion
    }
}
