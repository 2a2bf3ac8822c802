/*
 * Code-behind for a page listing the signed-in user's weekly reports in an Ext.Net grid. Each
 * request first checks the login session, and the first full load hides the add button according
 * to the user's rights string. The grid store's refresh pulls a filtered, paged data set scoped to
 * the current user. Double-clicks and row commands send the browser to the edit page with an edit
 * flag. Deletion goes through a client confirm box whose buttons call back into the two direct
 * methods at the end.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Web;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ixtalix.DBUtility;
using Ext.Net;


namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinWeek : ParentPage
    {
        #region "页面加载及按钮事件"

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any of the three login session values missing sends the user back to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Rights are applied only on the first full page load, not on later Ext.Net Ajax
            // calls.
            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> dictRole = (Dictionary<string, string>)Session["MenuList"];
                if (dictRole != null)
                {
                    // Each character of the rights string for this menu is a flag. Position 0 is
                    // view and position 1 is add, and a '0' in either position hides the add
                    // button.
                    string strRole = dictRole["周报管理"];
                    if (!string.IsNullOrEmpty(strRole))
                    {
                        // 查看权限
                        if (strRole[0].Equals('0'))
                        {
                            this.BtnAdd.Visible = false;
                        }

                        // 添加权限
                        if (strRole[1].Equals('0'))
                        {
                            this.BtnAdd.Visible = false;
                        }
                    }

                }
            }
        }


        /// <summary>
        /// 客户端 Grid DataBind
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void brwDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The same filter feeds both the total count, which drives the pager, and the page
            // query. The page query gets a start and end row, for example Start 20 and Limit 20
            // give 20 and 40.
            BulletinReportWeek bReport = new BulletinReportWeek();

            // The store's filter parameter is turned into a where clause, and a null result
            // becomes an empty string.
            string whereSql = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.brwFilter.ParamPrefix]);
            if (string.IsNullOrEmpty(whereSql))
                whereSql = "";

            //取得总记录数
            e.Total = bReport.GetRecordCount(whereSql);
            //取得分页加排序数据
            DataSet ds = bReport.GetListDetailByPage(whereSql, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());

            //数据返回
            brwStore.DataSource = ds.Tables[0];
            brwStore.DataBind();
        }

        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            Response.Redirect("MyBulletinWeekEdit.aspx");
        }

        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {

            string strEdFlag = "1";
            // An empty date leaves the flag at "1", so the report opens editable.
            string Date = e.ExtraParams["dt"].ToString();
            if (!string.IsNullOrEmpty(Date))
            {
                // This finds this week's Monday. For Sunday, DayOfWeek is 0, so (0+6)%7+1 = 7 and
                // the offset is -6. For Wednesday it is 3, giving an offset of -2.
                DateTime dtStart = DateTime.Today.AddDays(1 - (((int)DateTime.Today.DayOfWeek + 6) % 7 + 1)); //求本周一的日期
                DateTime dtMonday = dtStart.AddDays(-7);  //求上周一的日期

                // Reports dated before last Monday open read-only.
                if (DateTime.Compare(dtMonday, DateTime.Parse(Date)) > 0)
                {
                    strEdFlag = "0";
                }
                else if (DateTime.Compare(DateTime.Parse(Date), dtMonday) == 0)
                {
                    // A report dated exactly last Monday becomes read-only once the user has a
                    // report for this week's Monday.
                    BulletinReportWeek bReportWeek = new BulletinReportWeek();
                    bool blnExist = bReportWeek.ExistByWeek(int.Parse(Session["currentUserID"].ToString()), dtStart);
                    if (blnExist)
                    {
                        strEdFlag = "0";
                    }
                }
            }

            // The id, the date and the computed ed flag are passed to the edit page.
            Response.Redirect("MyBulletinWeekEdit.aspx?id=" + e.ExtraParams["id"].ToString() + "&dt=" + e.ExtraParams["dt"].ToString() + "&ed=" + strEdFlag);
        }

        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            string strID = e.ExtraParams["id"].ToString();
            string strCmd = e.ExtraParams["command"].ToString();
            string strDt = e.ExtraParams["Editdt"].ToString();
            string strStatus = e.ExtraParams["srcStatus"].ToString();

            // "PageGo" opens the edit page read-only (ed=0) and "PageEdit" opens it editable
            // (ed=1), both through client script.
            if (strCmd == "PageGo")
            {
                ExtNet.AddScript("window.location.href = 'MyBulletinWeekEdit.aspx?id=" + strID + "&dt=" + strDt + "&ed=0';");
            }
            else if (strCmd == "PageEdit")
            {
                ExtNet.AddScript("window.location.href = 'MyBulletinWeekEdit.aspx?id=" + strID + "&dt=" + strDt + "&ed=1';");
            }
            else if (strCmd == "PageDelete")
            {
                // The Yes button calls DeleteSelectedBulletin with the row id, and the No button
                // calls DoNothing.
                ExtNet.Msg.Confirm("提示", "您确认删除本任务吗?", new MessageBoxButtonsConfig
                {
                    Yes = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DeleteSelectedBulletin(" + strID + ")" ,
                        Text = "是"
                    },
                    No = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DoNothing()",
                        Text = "否"
                    }
                }).Show();
            }


        }

        [DirectMethod]
        public void DeleteSelectedBulletin(int nBulletin)
        {
            BulletinReportWeek bulletin = new BulletinReportWeek();

            // Because of the && short-circuit, Delete runs only when a row with this code belongs
            // to the current user. Otherwise K is false.
            bool K = bulletin.GetRecordCount("BRW_Code=" + nBulletin + " and BRW_Person=" + int.Parse(Session["currentUserID"].ToString())) > 0 && bulletin.Delete(nBulletin);
            if (K == true)
            {

                // 用户操作事件
                OperateLog operateLog = new OperateLog();
                // A successful delete writes an operation log entry with the user, the time and
                // the page title.
                Model.OperateLog operate = new Model.OperateLog();
                operate.OL_Date = System.DateTime.Now;
                operate.OL_Event = "删除";
                operate.OL_User = int.Parse(Session["currentUserID"].ToString());
                operate.OL_ParentObjectName = "周报管理";
                operate.OL_ObjectName = this.Page.Title;
                operate.OL_SQL = "";
                operateLog.Add(operate);

                // 恭喜您，操作成功！
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的周报</font>").Show();

                // Reloading refreshes the grid through its store so the deleted row disappears.
                this.brwGrid.Reload();
            }
            else
            {
                // 抱歉，操作由于未知原因失败了
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='green'>删除周报失败，请您重试！</font>").Show();
            }

        }

        /// <summary>
        /// This is an empty server target for the confirm box's No button.
        /// </summary>
        [DirectMethod]
        public void DoNothing()
        {
        }

      
        #endregion
    }
}
