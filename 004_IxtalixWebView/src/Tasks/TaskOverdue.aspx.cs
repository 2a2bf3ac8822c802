/*
 * Serves a grid of the signed-in user's tasks, exports the grid rows to an Excel file with Chinese
 * captions and labels, and shows a popup with one task's planned and actual figures. Most handlers
 * first check three session keys and send the browser to the login page if any is missing; the
 * double-click handler does not. The grid refresh pages through the Tasks business layer with
 * filter value 3 for the session user. The export turns JSON posted in ExcelGridData into XML and
 * then a DataSet, rewrites codes as labels, and writes an operation-log entry. The double-click
 * and Detail command handlers fill the same popup fields, so a change to one should be made in the
 * other too.
 */
using System;
using System.Data;

using Ixtalix.Model;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ext.Net;
using System.Xml;

namespace Ixtalix.Web.View.Tasks
{
    public partial class TaskOverdue : Ixtalix.Web.ParentPage
    {
        /// <summary>
        /// Holds the accomplishment content loaded by the latest popup handler, or empty when the
        /// task has no accomplishment record. A new page instance serves each request, so it starts
        /// empty every time.
        /// </summary>
        public string strContent = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with only a URL ends the response in classic ASP.NET, so nothing
            // after it runs for a user with no session.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strUserId = Session["currentUserID"].ToString();
            Ixtalix.BLL.Tasks bllTasks = new Ixtalix.BLL.Tasks();
            DataSet ds = null;
            // Total is found by fetching the whole range from 0 to int.MaxValue and counting its
            // rows, so each refresh queries the data twice. The second call takes start and end
            // bounds rather than a count: Start 20 with Limit 10 passes 20 and 30.
            e.Total = bllTasks.GetAllTaskDetailByPage(0, int.MaxValue, 3, strUserId).Tables[0].Rows.Count;
            ds = bllTasks.GetAllTaskDetailByPage(e.Start, e.Start + e.Limit,3, strUserId);
            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();
        }

        /// <summary>
        /// 本页中任何按钮保存到Excel,不包括某个字段
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The value is the grid's rows as JSON; StoreSubmitDataEventArgs exposes them as XML,
            // and ReadXml infers a table from that XML.
            string jsonList = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(jsonList, null);
            XmlNode xmlData = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xmlData));

            // An empty submission may yield no inferred table, in which case nothing is exported
            // or logged.
            if (ds.Tables.Count > 0)
            {

                DataTable dt = ds.Tables[0];
                // DataColumnCollection.Remove throws if the column is absent, so the posted rows
                // must include these three fields.
                dt.Columns.Remove("TK_Code");
                dt.Columns.Remove("TK_IsAudit");
                dt.Columns.Remove("TK_WorkTime");
                dt.AcceptChanges();
                
                
                //做数据处理

                string strTemp = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // The posted dates use the "yyyy-MM-ddTHH:mm:ss" form; replacing the T gives a
                    // date and time separated by a space.
                    strTemp = dr["TK_StartDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_StartDate"] = strTemp;
                    
                    strTemp = dr["TK_EndDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_EndDate"] = strTemp;


                    // Only the value "1" becomes the yes label; any other value, including empty,
                    // becomes the no label.
                    strTemp = dr["TK_IsActivate"].ToString();
                    if (strTemp == "1")
                    {
                        strTemp = "是";
                    }
                    else
                    {
                        strTemp = "否";
                    }
                    dr["TK_IsActivate"] = strTemp;

                    // Status codes 1 to 5 map to labels; any other value is written back
                    // unchanged.
                    strTemp = dr["TK_Status"].ToString();
                    if (strTemp == "1")
                    {
                        strTemp = "未开始";
                    }
                    else if (strTemp == "2")
                    {
                        strTemp = "进行中";
                    }
                    else if (strTemp == "3")
                    {
                        strTemp = "已完成";
                    }
                    else if (strTemp == "4")
                    {
                        strTemp = "正在等待其他人";
                    }
                    else if (strTemp == "5")
                    {
                        strTemp = "已推迟";
                    }
                    dr["TK_Status"] = strTemp;

                    // Priority codes 1 to 4 map to labels; other values stay as they were.
                    strTemp = dr["TK_Priority"].ToString();
                    if (strTemp == "1")
                    {
                        strTemp = "低";
                    }
                    else if (strTemp == "2")
                    {
                        strTemp = "普通";
                    }
                    else if (strTemp == "3")
                    {
                        strTemp = "重要";
                    }
                    else if (strTemp == "4")
                    {
                        strTemp = "紧急";
                    }
                    dr["TK_Priority"] = strTemp;
                }

                //改字段名
                foreach (DataColumn cl in dt.Columns)
                {
                    // Only Caption changes; ColumnName stays, and columns not listed keep their
                    // default caption, which is their name.
                    switch (cl.ColumnName)
                    {
                        case "TK_Name":
                            cl.Caption = "任务名称";
                            break;
                        case "TK_StartDate":
                            cl.Caption = "开始时间";
                            break;
                        case "TK_EndDate":
                            cl.Caption = "结束时间";
                            break;
                        case "TK_Status":
                            cl.Caption = "任务状态";
                            break;
                        case "TK_IsActivate":
                            cl.Caption = "是否激活";
                            break;
                        case "TK_Priority":
                            cl.Caption = "优先级";
                            break;
                        case "TK_Content":
                            cl.Caption = "任务内容";
                            break;
                    }
                }

                // The page title names both the sheet and the file; an empty title gives "Export"
                // and "Export.xls".
                string strTableName = Page.Title;
                if (strTableName == "")
                {
                    strTableName = "Export";
                }
                UtilityExcel.ExportByWeb(dt, strTableName, strTableName + ".xls");

                BLL.OperateLog bllLog = new BLL.OperateLog();
                Model.OperateLog modelLog = new Ixtalix.Model.OperateLog();
                modelLog.OL_Date = DateTime.Now;
                modelLog.OL_Event = "导出";
                // int.Parse throws if the session user id is not numeric.
                modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                modelLog.OL_ParentObjectName = "任务中心";
                modelLog.OL_ObjectName = this.Page.Title;
                modelLog.OL_SQL = "";
                bllLog.Add(modelLog);
            }
        }

        /// <summary>
        /// 双击编辑记录
        /// </summary>
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {
            // Hid gets the id even when it is empty, which clears any id kept from an earlier row.
            string id = e.ExtraParams["RowViewID1"].ToString();
            Hid.Text = id;

            if (id.Length > 0)
            {
                BLL.Tasks bll = new BLL.Tasks();
                Model.Tasks model = bll.GetModel(int.Parse(id));
                this.txtName.Text = model.TK_Name;

                // Date and time are joined with a space in the current culture's short formats.
                this.txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                // TK_DeadLine and TK_WorkTime are read through .Value, which throws on a null
                // nullable, so both must be set on the task.
                this.txtDeadline.Text = model.TK_DeadLine.Value.ToShortDateString();
                txtWorkTime.Text = model.TK_WorkTime.Value.ToString() ;
                
                //实际情况数据
                BLL.TaskAccomplish bllAccmp = new BLL.TaskAccomplish();
                Model.TaskAccomplish modelAccmp = bllAccmp.GetModelByTask(int.Parse(id));
                // With an accomplishment record, the second set of fields shows its actual dates,
                // work time, percent and content.
                if (modelAccmp != null)
                {
                    this.txtStartDate2.Value = modelAccmp.TA_StartDate.ToShortDateString() + " " + modelAccmp.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = modelAccmp.TA_EndDate.ToShortDateString() + " " + modelAccmp.TA_EndDate.ToShortTimeString();
                    // TA_WorkTime is read through .Value, so the record must carry a work time.
                    this.txtWorktime2.Text = modelAccmp.TA_WorkTime.Value.ToString();
                    // A null percent is shown as 0.
                    if (modelAccmp.TA_Precent == null)
                    {
                        txtPercent.Text = "0";
                    }
                    else
                    {
                        this.txtPercent.Text = modelAccmp.TA_Precent.Value.ToString();
                    }
                    strContent = modelAccmp.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    // Without an accomplishment record, the actual fields repeat the planned dates
                    // and work time and the percent is shown as 100.
                    this.txtStartDate2.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                    // The nullable work time is assigned to Value rather than Text, unlike the
                    // branch above.
                    this.txtWorktime2.Value = model.TK_WorkTime;
                    txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = ""; //无数据
                }

                // The popup is shown only for a non-empty id; an empty id leaves it closed.
                PopWin.Show();
            }
        }

        /// <summary>
        /// ColumnCommand
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Both values arrive as extra parameters of the column command; either may be null if
            // the client does not send it.
            string id = e.ExtraParams["id"];
            string command = e.ExtraParams["command"];

            // Hid is set before the empty check, so an empty id still clears it.
            Hid.Text = id;

            // string.IsNullOrEmpty covers both a missing and a blank id, and either ends the
            // handler.
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            // Only the "Detail" command does anything; any other command just sets Hid and
            // returns.
            if (command == "Detail")
            {
                BLL.Tasks bll = new BLL.Tasks();
                Model.Tasks model = bll.GetModel(int.Parse(id));
                this.txtName.Text = model.TK_Name;

                this.txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                // As in the double-click handler, TK_DeadLine and TK_WorkTime must be set, since
                // .Value on a null nullable throws.
                this.txtDeadline.Text = model.TK_DeadLine.Value.ToShortDateString();
                txtWorkTime.Text = model.TK_WorkTime.Value.ToString();

                //实际情况数据
                BLL.TaskAccomplish bllAccmp = new BLL.TaskAccomplish();
                Model.TaskAccomplish modelAccmp = bllAccmp.GetModelByTask(int.Parse(id));
                if (modelAccmp != null)
                {
                    this.txtStartDate2.Value = modelAccmp.TA_StartDate.ToShortDateString() + " " + modelAccmp.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = modelAccmp.TA_EndDate.ToShortDateString() + " " + modelAccmp.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = modelAccmp.TA_WorkTime.Value.ToString();
                    // A null percent is shown as 0, matching the double-click handler.
                    if (modelAccmp.TA_Precent == null)
                    {
                        txtPercent.Text = "0";
                    }
                    else
                    {
                        this.txtPercent.Text = modelAccmp.TA_Precent.Value.ToString();
                    }
                    strContent = modelAccmp.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    // With no accomplishment record the actual fields fall back to the planned
                    // values and 100 percent.
                    this.txtStartDate2.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                    this.txtWorktime2.Value = model.TK_WorkTime;
                    txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }
                
                // The popup opens after every field is filled, so it never shows values left from
                // a previous task.
                PopWin.Show();


            }
        }
    }
}
