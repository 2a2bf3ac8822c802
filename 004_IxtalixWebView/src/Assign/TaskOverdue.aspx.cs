/*
 * Serves a page that lists the logged-in user's tasks in a paged grid, exports the grid's rows to
 * an Excel file, and opens one task's details in a popup window. Most handlers first check three
 * session keys and send the user to the login page if any is missing. The grid store calls
 * AssignDataBind for each page it needs. The export takes the rows the client submitted in
 * ExcelGridData, turns them into a DataTable, replaces coded values with Chinese labels, writes
 * the file and then adds an operation-log entry. A row double-click or a "Detail" command fills
 * the popup from the task and, when one exists, its accomplishment record.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using Ext.Net;
using NPOI.HSSF.UserModel;
using Ixtalix.Web.Utility;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.Assign
{
    public partial class TaskOverdue : ParentPage
    {
        /// <summary>
        /// Holds the accomplishment content last put into txtContent, or an empty string when the
        /// task has no accomplishment record. The page object is created per request, so it starts
        /// empty on each request.
        /// </summary>
        public string strContent = "";
        #region  Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Response.Redirect with only a URL ends the current response, so nothing after it
                // runs for a visitor who is not logged in.
                Response.Redirect("/View/Login.aspx");

            }

        }
        #endregion

        #region 任务列表查询
        protected void AssignDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            // The user id is passed as a string to the query, which uses it to choose that user's
            // tasks.
            string myuser = Session["currentUserID"].ToString();

            Ixtalix.BLL.Assign tb = new Ixtalix.BLL.Assign();
            DataSet ds = null;

            // The total row count comes from querying the widest possible range and counting the
            // rows. The same status argument 3 and user are used in both calls, so the total
            // matches the pages.
            e.Total = tb.GetListStatusTaskByPage(0, int.MaxValue, 3, myuser).Tables[0].Rows.Count;
            // The second argument is an end position, not a count: with Start 20 and Limit 10 the
            // call gets 20 and 30.
            ds = tb.GetListStatusTaskByPage(e.Start, e.Start + e.Limit, 3, myuser);

            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();
        }
        #endregion

        #region 窗口 BtnSaveToExcel_Click(导出Grid的数据到Excel)
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }
            // ExcelGridData carries the grid records serialized on the client.
            // StoreSubmitDataEventArgs converts them to XML, and ReadXml infers a table from that
            // XML.
            string data = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs se = new StoreSubmitDataEventArgs(data, null);
            XmlNode xml = se.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // When the submitted data yields no table, no file is written and no log entry is
            // added.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                //没用的字段删除
                dt.Columns.Remove("TK_Code");

                // DataColumnCollection.Remove throws ArgumentException for a column that does not
                // exist, so the submitted records must include TK_Code, TK_IsAudit and
                // TK_WorkTime.
                dt.Columns.Remove("TK_IsAudit");
                dt.Columns.Remove("TK_WorkTime");
         
                // Commits the column removals so the rows start the formatting loop in an
                // unchanged state.
                dt.AcceptChanges();

                string strTmp = "";
                //对需要改变格式的数据格式化
                foreach (DataRow dr in dt.Rows)
                {
                    // Serialized date values separate date and time with a 'T'. Every 'T' in the
                    // text is replaced with a space, so the sheet shows the date and time
                    // separated by a space.
                    strTmp = dr["TK_StartDate"].ToString();
                    strTmp = strTmp.Replace("T", " ");
                    dr["TK_StartDate"] = strTmp;

                    strTmp = dr["TK_EndDate"].ToString();
                    strTmp = strTmp.Replace("T", " ");
                    dr["TK_EndDate"] = strTmp;

                    strTmp = dr["TK_IsActivate"].ToString();
                    // Only the exact text "1" becomes 是; anything else, including an empty value,
                    // becomes 否.
                    if (strTmp == "1") strTmp = "是"; else strTmp = "否";
                    dr["TK_IsActivate"] = strTmp;

                    strTmp = dr["TK_Status"].ToString();
                    // Status codes 1 to 5 become labels; any other value is written to the sheet
                    // as its raw text.
                    if (strTmp == "1")
                        strTmp = "未开始";
                    else if (strTmp == "2")
                        strTmp = "进行中";
                    else if (strTmp == "3")
                        strTmp = "已完成";
                    else if (strTmp == "4")
                        strTmp = "正在等待其他人";
                    else if (strTmp == "5")
                        strTmp = "已推迟";


                    dr["TK_Status"] = strTmp;
                    strTmp = dr["TK_Priority"].ToString();
                    // Priority codes 1 to 4 become labels; other values keep their raw text.
                    if (strTmp == "1")
                        strTmp = "低";
                    else if (strTmp == "2")
                        strTmp = "普通";
                    else if (strTmp == "3")
                        strTmp = "重要";
                    else if (strTmp == "4")
                        strTmp = "紧急";


                    dr["TK_Priority"] = strTmp;
                }


                // Sets a Chinese caption on each known column. Columns not named in the switch
                // keep their default caption, which equals the column name.
                foreach (DataColumn col in dt.Columns)
                {
                    switch (col.ColumnName)
                    {
                        case "TK_Name":
                            col.Caption = "任务名称";
                            break;
                        case "TK_StartDate":
                            col.Caption = "开始时间";
                            break;
                        case "TK_EndDate":
                            col.Caption = "结束时间";
                            break;
                        case "TK_Status":
                            col.Caption = "任务状态";
                            break;
                        case "TK_IsActivate":
                            col.Caption = "是否激活";
                            break;
                        case "TK_Priority":
                            col.Caption = "优先级";
                            break;
                        case "TK_Content":
                            col.Caption = "任务内容";
                            break;
                    }
                }


                string titile = this.Page.Title;
                // An empty page title falls back to "Export", which gives a file named Export.xls.
                // The same text is also passed as the second argument.
                if (titile == "") { titile = "Export"; }
                UtilityExcel.ExportByWeb(dt, titile, titile + ".xls");
                //添加系统日志
                Ixtalix.BLL.OperateLog ol = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog olmodle = new Ixtalix.Model.OperateLog();
                olmodle.OL_Date = DateTime.Now;
                olmodle.OL_Event = "导出";
                // int.Parse throws if the session id is not numeric. The session check at the top
                // only guards against missing keys.
                olmodle.OL_User = int.Parse(Session["currentUserID"].ToString());
                olmodle.OL_ParentObjectName = "任务中心";
                olmodle.OL_ObjectName = this.Page.Title;
                // No SQL text is recorded for an export.
                olmodle.OL_SQL = "";
                ol.Add(olmodle);

            }
        }
        #endregion

        #region CommandHandler

        /// <summary>
        /// Runs on a row double-click and fills the popup with the clicked task. Hid receives the
        /// id before any check, so it changes even when the popup does not open. The method returns
        /// without showing anything when the id is empty or when the current user is not the task's
        /// TK_Maker. Nothing here checks the session, so int.Parse on the session id is what fails
        /// when the id is missing.
        /// </summary>
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {

            string id = e.ExtraParams["RowViewID1"].ToString();
            this.Hid.Text = id;
            if (id.Length > 0)
            {
                Ixtalix.BLL.Assign tb = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign tbmodle = tb.GetModel(int.Parse(id));
                if (tbmodle.TK_Maker != int.Parse(Session["currentUserID"].ToString()))
                {
                    return;
                }
                this.txtName.Text = tbmodle.TK_Name;
                // The date and time strings use the server culture's short date and short time
                // formats.
                this.txtStartdate.Value = tbmodle.TK_StartDate.ToShortDateString() + " " + tbmodle.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = tbmodle.TK_EndDate.ToShortDateString() + " " + tbmodle.TK_EndDate.ToShortTimeString();
                // Reading .Value requires TK_DeadLine and TK_WorkTime to be set on the task; a
                // null value throws InvalidOperationException.
                this.txtDeadline.Text = tbmodle.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = tbmodle.TK_WorkTime.Value.ToString();



                Ixtalix.BLL.AssignAccomplish tbAs = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish tbasmodle = tbAs.GetModelByTask(int.Parse(id));
                // With an accomplishment record, the second set of fields shows its dates, work
                // time and content, and a missing percentage is shown as 0.
                if (tbasmodle != null)
                {
                    this.txtStartDate2.Value = tbasmodle.TA_StartDate.ToShortDateString() + " " + tbasmodle.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = tbasmodle.TA_EndDate.ToShortDateString() + " " + tbasmodle.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = tbasmodle.TA_WorkTime.Value.ToString();
                    if (tbasmodle.TA_Precent != null)
                    {
                        this.txtPercent.Text = tbasmodle.TA_Precent.Value.ToString();

                    }
                    else { this.txtPercent.Text = "0"; }
                    strContent = tbasmodle.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {

                    // Without an accomplishment record, the task's own start date, end date and
                    // work time fill the second set of fields, the percentage is set to "100" and
                    // the content is cleared.
                    this.txtStartDate2.Value = tbmodle.TK_StartDate.ToShortDateString() + " " + tbmodle.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = tbmodle.TK_EndDate.ToShortDateString() + " " + tbmodle.TK_EndDate.ToShortTimeString();
                    this.txtWorktime2.Value = tbmodle.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }


                // The popup opens only after all fields are filled.
                this.PopWin.Show();
            }


        }




        /// <summary>
        /// Repeats Grid1_DBClick's loading logic for the "Detail" command, taking the id from the
        /// "id" parameter. A change to the popup fields must be made in both methods. For any other
        /// command, this method only sets Hid.
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }
            string id = e.ExtraParams["id"];
            string command = e.ExtraParams["command"];


            this.Hid.Text = id;
            // A null or empty id stops here, but Hid has already been set to it.
            if (string.IsNullOrEmpty(id)) { return; }
            if (command == "Detail")
            {
                Ixtalix.BLL.Assign tb = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign tbmodle = tb.GetModel(int.Parse(id));
                // A task made by another user returns without opening the popup, as in the
                // double-click handler.
                if (tbmodle.TK_Maker != int.Parse(Session["currentUserID"].ToString()))
                {
                    return;
                }
                this.txtName.Text = tbmodle.TK_Name;
                this.txtStartdate.Value = tbmodle.TK_StartDate.ToShortDateString() + " " + tbmodle.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = tbmodle.TK_EndDate.ToShortDateString() + " " + tbmodle.TK_EndDate.ToShortTimeString();
                this.txtDeadline.Text = tbmodle.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = tbmodle.TK_WorkTime.Value.ToString();



                Ixtalix.BLL.AssignAccomplish tbAs = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish tbasmodle = tbAs.GetModelByTask(int.Parse(id));
                if (tbasmodle != null)
                {
                    this.txtStartDate2.Value = tbasmodle.TA_StartDate.ToShortDateString() + " " + tbasmodle.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = tbasmodle.TA_EndDate.ToShortDateString() + " " + tbasmodle.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = tbasmodle.TA_WorkTime.Value.ToString();
                    if (tbasmodle.TA_Precent != null)
                    {
                        this.txtPercent.Text = tbasmodle.TA_Precent.Value.ToString();

                    }
                    else { this.txtPercent.Text = "0"; }
                    // The content is stored in strContent as well as in txtContent.
                    strContent = tbasmodle.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {

                    this.txtStartDate2.Value = tbmodle.TK_StartDate.ToShortDateString() + " " + tbmodle.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = tbmodle.TK_EndDate.ToShortDateString() + " " + tbmodle.TK_EndDate.ToShortTimeString();
                    this.txtWorktime2.Value = tbmodle.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }


                // Shows the popup filled by this command.
                this.PopWin.Show();
            }



        }


        #endregion
    }
}
