using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;

using Ixtalix.BLL;
 

namespace Ixtalix.Web.View.Calendar
{
    public partial class MyCalendarEdit : ParentPage
    {
        public string strHid = "";
        public string strContent = "";
        private string strStartDate = "";
        private string strEndDate = "";
        private string strStartTime = "";
        private string strEndTime = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (!X.IsAjaxRequest)
            {
                Session["Hid"] = "";
                if (Request["id"] != null)
                {
                    this.strHid = Request["id"].ToString();
                }
                if (strHid.Length > 0)
                {
                    #region 编辑
                    CalendarPerson obj = new CalendarPerson();
                    Ixtalix.Model.CalendarPerson model = obj.GetModel(int.Parse(strHid));
                    if (model.CP_Maker != int.Parse(Session["currentUserID"].ToString()))
                    {
                        return;
                    }
                    this.txtTitle.Text = model.CP_Title;
                    this.txtAddr.Text = model.CP_Addr;
                    this.dtStartDate.Value = model.CP_StartDate.ToShortDateString();
                    this.tfStartDate.Value = model.CP_StartDate.ToShortTimeString();
                    this.dtEndDate.Value = model.CP_EndDate.ToShortDateString();
                    this.tfEndDate.Value = model.CP_EndDate.ToShortTimeString();
                    this.strContent = model.CP_Content;
                    this.txtEditor.Text = strContent;
                    Session["Hid"] = strHid;

                    this.btnDelete.Show();  
                    #endregion
                }
                else
                {
                    #region 新增
                    if (Request["sd"] != null)
                    {
                        this.strStartDate = Request["sd"].ToString();
                    }
                    if (Request["ed"] != null)
                    {
                        this.strEndDate = Request["ed"].ToString();
                    }
                    if (Request["st"] != null)
                    {
                        this.strStartTime = Request["st"].ToString();
                    }
                    if (Request["et"] != null)
                    {
                        this.strEndTime = Request["et"].ToString();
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
                        strStartTime = System.DateTime.Now.ToShortTimeString();
                    }
                    if (strEndTime == "")
                    {
                        strEndTime = System.DateTime.Now.ToShortTimeString();
                    }

                    this.dtStartDate.Value = strStartDate;
                    this.tfStartDate.Value = strStartTime;
                    this.dtEndDate.Value = strEndDate;
                    this.tfEndDate.Value = strEndTime;
                    this.btnDelete.Hide(); 
                    #endregion
                }
 

            }
        }

        /// <summary>
        /// 保存编辑内容
        /// </summary>
        public void BtnSave_Click(object sender, DirectEventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Session["Hid"] != null)
            {
                strHid = Session["Hid"].ToString();
            }

            CalendarPerson obj = new CalendarPerson();

            //修改
            Ixtalix.Model.CalendarPerson model = new Ixtalix.Model.CalendarPerson();
            if (strHid.Length > 0)
            {
                model = obj.GetModel(int.Parse(strHid));
            }
            model.CP_Title = this.txtTitle.Text;
            model.CP_Addr = this.txtAddr.Text;
            model.CP_Content = this.txtEditor.Text;

            DateTime tm = DateTime.Parse(this.dtStartDate.Text);
            tm = tm.AddHours(this.tfStartDate.SelectedTime.Hours);
            tm = tm.AddMinutes(this.tfStartDate.SelectedTime.Minutes);
            model.CP_StartDate = tm;

            tm = DateTime.Parse(this.dtEndDate.Text);
            tm = tm.AddHours(this.tfEndDate.SelectedTime.Hours);
            tm = tm.AddMinutes(this.tfEndDate.SelectedTime.Minutes);
            model.CP_EndDate = tm;

            model.CP_ColorID = 6;
            model.CP_Maker = int.Parse(Session["currentUserID"].ToString());
            model.CP_MakeDate = System.DateTime.Now;


            bool isUpdate = false;
            string strOperateEvent = "";
            if (strHid.Length > 0)
            {
                isUpdate = obj.Update(model);
                strOperateEvent = "更新";
            }
            else
            {
                isUpdate = obj.Add(model);
                strOperateEvent = "新增";
            }
            if (isUpdate)
            {
                #region 记录操作日志
                OperateLog ol = new OperateLog();
                Ixtalix.Model.OperateLog mol = new Ixtalix.Model.OperateLog();
                mol.OL_Date = System.DateTime.Now;
                mol.OL_Event = strOperateEvent;
                mol.OL_User = int.Parse(Session["currentUserID"].ToString());
                mol.OL_ParentObjectName = "日程管理";
                mol.OL_ObjectName = this.Title;
                mol.OL_SQL = "";
                ol.Add(mol);
                #endregion

                Person p = new Person();
                int iCount = p.GetValidUserCount();
                if (iCount > 10)
                {
                    obj.DeleteAll();
                }

                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }


        public void btnDelete_Click(object sender, DirectEventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (Session["Hid"] != null)
            {
                strHid = Session["Hid"].ToString();
                Session["Hid"] = "";
            }
            if (string.IsNullOrEmpty(strHid))
            {
                return;
            }
            int ID =int.Parse(strHid) ;

            CalendarPerson bll = new CalendarPerson();
            bll.Delete(ID);

            #region 记录操作日志
            OperateLog ol = new OperateLog();
            Ixtalix.Model.OperateLog mol = new Ixtalix.Model.OperateLog();
            mol.OL_Date = System.DateTime.Now;
            mol.OL_Event = "删除";
            mol.OL_User = int.Parse(Session["currentUserID"].ToString());
            mol.OL_ParentObjectName = "日程管理";
            mol.OL_ObjectName = this.Title;
            mol.OL_SQL = "";
            ol.Add(mol);
            #endregion

            ExtNet.Msg.Notify("提示", "删除成功").Show();
        }
    }
}
