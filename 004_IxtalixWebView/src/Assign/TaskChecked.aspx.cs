/*
 * Shows the current user's tasks in a paged grid, exports the grid contents to Excel, and lets a
 * leader open a task and score its completion report. Grid paging calls tb_tasks_DataBind.
 * BtnSaveToExcel turns the posted grid data into a DataTable, replaces codes with readable labels
 * and logs the export. A row double-click or a "Detail" command loads the task and its completion
 * record into ScoreWin and stores the task id in Hid. BtnScore_Click reads that id back to update
 * the completion record, the task status and the linked calendar entry.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Ixtalix.Web.Utility;
using Ext.Net;

using Ixtalix.Model;
using Ixtalix.BLL;
using System.Data.SqlClient;

namespace Ixtalix.Web.View.Assign
{
    public partial class TaskChecked : ParentPage
    {
        /// <summary>
        /// Completion text last shown in the score window; empty when the task has no completion
        /// record.
        /// </summary>
        public string strContent = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The menu permission string is read only on the first, non-Ajax load. Each character
            // is a flag by position, and only a '0' at index 5 has an effect here, hiding the
            // export button. The string needs at least seven characters, and the dictionary
            // indexer throws if the menu key is absent.
            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<String, String> menus = (Dictionary<String, String>)Session["MenuList"];
                if (menus != null)
                {
                    string strTemp = menus["已评分交办任务"];
                    if (!String.IsNullOrEmpty(strTemp))
                    {
                        if (strTemp[0].Equals('0')) { }
                        if (strTemp[1].Equals('0')) { }
                        if (strTemp[2].Equals('0')) { }
                        if (strTemp[3].Equals('0')) { } 
                        if (strTemp[4].Equals('0')) { }
                        if (strTemp[5].Equals('0')) { this.BtnToExcel.Visible = false; }
                        if (strTemp[6].Equals('0')) { }
                    }
                }
            }
        }
        #region 数据源
        protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Paging arrives as an offset and a size, and num is the end position. For example,
            // start 20 and limit 10 ask GetListStatusTaskByPage for rows up to 30, with the fixed
            // argument 2 and the current user id.
            int start = e.Start;
            int limit = e.Limit;
            int num = limit + start;
            string userid = Session["currentUserID"].ToString();
            Ixtalix.BLL.Assign bll = new Ixtalix.BLL.Assign();
            DataSet ds = bll.GetListStatusTaskByPage(start, num, 2, userid);
            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();
        }
        #endregion
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // ExcelGridData carries the grid records posted by the client.
            // StoreSubmitDataEventArgs exposes them as XML, and ReadXml infers a table from it. If
            // no table is inferred, no file is written and no log entry is added.
            string value = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs args = new StoreSubmitDataEventArgs(value, null);
            XmlNode xml = args.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // These columns are dropped so they don't appear in the export; Remove throws if a
                // column is absent from the posted data.
                dt.Columns.Remove("TK_Code");
                dt.Columns.Remove("TK_IsAudit");
                dt.Columns.Remove("TK_WorkTime");
                dt.AcceptChanges();
                string strTemp = "";

                foreach (DataRow dr in dt.Rows)
                {
                    // Dates arrive with a "T" between the date and time parts, and it is swapped
                    // for a space so the sheet shows them space-separated.
                    strTemp = dr["TK_StartDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_StartDate"] = strTemp;

                    strTemp = dr["TK_EndDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_EndDate"] = strTemp;

                    // Only "1" becomes the yes label; any other value, including empty, becomes
                    // the no label.
                    strTemp = dr["TK_IsActivate"].ToString();
                    if (strTemp == "1")
                    {
                        strTemp = "是";
                    }
                    else { strTemp = "否"; }
                    dr["TK_IsActivate"] = strTemp;

                    // Status codes 1 to 5, and below them priority codes 1 to 4, are replaced by
                    // their labels; any other value is written back unchanged.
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

                // Captions are set for the listed columns; any other column keeps the default
                // caption, which is its column name.
                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "TK_Name":
                            dc.Caption = "任务名称";
                            break;
                        case "TK_StartDate":
                            dc.Caption = "开始时间";
                            break;
                        case "TK_EndDate":
                            dc.Caption = "结束时间";
                            break;
                        case "TK_Status":
                            dc.Caption = "任务状态";
                            break;
                        case "TK_IsActivate":
                            dc.Caption = "是否激活";
                            break;
                        case "TK_Priority":
                            dc.Caption = "优先级";
                            break;
                        case "TK_Content":
                            dc.Caption = "任务内容";
                            break;
                    }
                }

                // Falls back to "Export" when the page has no title, so the file is then named
                // "Export.xls".
                string sTitle = this.Page.Title;
                if (sTitle == "") sTitle = "Export";
                UtilityExcel.ExportByWeb(dt, sTitle, sTitle + ".xls");
                //添加日志记录
                Ixtalix.BLL.OperateLog logBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog log = new Ixtalix.Model.OperateLog();
                log.OL_Date = System.DateTime.Now;
                log.OL_Event = "导出";
                log.OL_User = int.Parse(Session["currentUserID"].ToString());
                log.OL_ParentObjectName = "任务中心";
                log.OL_ObjectName = this.Page.Title; ;
                log.OL_SQL = "";
                logBLL.Add(log);
            }
        }
        /// <summary>
        /// 显示评分窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {
            // Fills the score window for the double-clicked row.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The row id comes from the client as the RowViewID1 extra parameter. It is kept in
            // Hid so BtnScore_Click knows which task to score.
            string sID = e.ExtraParams["RowViewID1"].ToString();
            this.Hid.Text = sID;
            if (sID.Length > 0)
            {
                Ixtalix.BLL.Assign bll = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign model = bll.GetModel(int.Parse(sID));

                this.txtName.Text = model.TK_Name;

                this.txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                // TK_DeadLine and TK_WorkTime are read through Value, which throws if either is
                // null, so the task needs both set.
                this.txtDeadline.Text = model.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = model.TK_WorkTime.Value.ToString();

                Ixtalix.BLL.AssignAccomplish bll2 = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish model2 = bll2.GetModelByTask(int.Parse(sID));
                // With a completion record, the actual dates, work time, percent and text come
                // from it, and a null percent shows as 0. Without one, the planned dates and work
                // time are shown in the actual fields and the percent shows 100.
                if (model2 != null)
                {
                    this.txtStartDate2.Value = model2.TA_StartDate.ToShortDateString() + " " + model2.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model2.TA_EndDate.ToShortDateString() + " " + model2.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = model2.TA_WorkTime.Value.ToString();
                    if (model2.TA_Precent != null)
                    {
                        this.txtPercent.Text = model2.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        txtPercent.Text = "0";
                    }
                    strContent = model2.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    this.txtStartDate2.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                    this.txtWorktime2.Value = model.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }
                this.ScoreWin.Show();
            }
        }
        /// <summary>
        /// Saves the leader's assessment for the task held in Hid into that task's completion
        /// record.
        /// </summary>
        protected void BtnScore_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strWorkTime = "";
            string sID = this.Hid.Text; ;
            // Nothing happens unless a task was opened first, since Hid is filled by the
            // double-click or the Detail command.
            if (sID.Length == 0)
            {
                return;
            }

            string userid = Session["currentUserID"].ToString();
            Ixtalix.BLL.AssignAccomplish bll = new Ixtalix.BLL.AssignAccomplish();
            Ixtalix.Model.AssignAccomplish model = new Ixtalix.Model.AssignAccomplish();
            model = bll.GetModelByTask(int.Parse(sID));
            // Scoring needs an existing completion record and a task whose TK_Maker is the current
            // user, checked by counting matching rows. Otherwise a failure notice is shown and
            // nothing is saved.
            if (model == null || new Ixtalix.BLL.Assign().GetRecordCount("TK_Code=" + int.Parse(sID) + " and TK_Maker=" + int.Parse(userid)) == 0)
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                return;
            }
            model.TA_LeaderStatus = 4;
            if (this.NumWorktime.Value != null)
            {
                strWorkTime = NumWorktime.Value.ToString().Trim();
            }
            // An empty work time is saved as 0, and an unset percent field is also saved as 0.
            // Convert.ToDecimal throws on non-numeric text.
            if (string.IsNullOrEmpty(strWorkTime))
            {
                strWorkTime = "0";
            }
            else
            {
                strWorkTime = strWorkTime.Trim();
            }
            model.TA_LeaderWorkTime = Convert.ToDecimal(strWorkTime);
            if (this.NumPercent.Value != null)
            {
                strWorkTime = NumPercent.Value.ToString().Trim();
            }
            else
            {
                strWorkTime = "0";
            }
            model.TA_LeaderPrecent = Convert.ToDecimal(strWorkTime);
            // The first checked quality button gives a value from 1 to 5, and with none checked
            // the quality defaults to 3. The evaluation grade below follows the same rule.
            if (this.rdQuality1.Checked)
            {
                model.TA_LeaderQuality = 1;
            }
            else if (this.rdQuality2.Checked)
            {
                model.TA_LeaderQuality = 2;
            }
            else if (this.rdQuality3.Checked)
            {
                model.TA_LeaderQuality = 3;
            }
            else if (this.rdQuality4.Checked)
            {
                model.TA_LeaderQuality = 4;
            }
            else if (this.rdQuality5.Checked)
            {
                model.TA_LeaderQuality = 5;
            }
            else { model.TA_LeaderQuality = 3; }

            model.TA_LeaderQualityMemo = this.taQuality.Text.Trim();
            if (this.rdEvaGrade1.Checked)
            {
                model.TA_EvaluationGrade = 1;
            }
            else if (this.rdEvaGrade2.Checked)
            {
                model.TA_EvaluationGrade = 2;
            }
            else if (this.rdEvaGrade3.Checked)
            {
                model.TA_EvaluationGrade = 3;
            }
            else if (this.rdEvaGrade4.Checked)
            {
                model.TA_EvaluationGrade = 4;
            }
            else if (this.rdEvaGrade5.Checked)
            {
                model.TA_EvaluationGrade = 5;
            }
            else { model.TA_EvaluationGrade = 3; }
            model.TA_Evaluation = this.taEvaluation.Text.Trim();
            model.TA_Evaluater = int.Parse(userid);
            model.TA_EvaluateDate = System.DateTime.Now;
            bool result = false;
            if (sID.Length > 0)
            {
                result = bll.Update(model);
            }
            else
            {
                int iReult = bll.Add(model);
                result = Convert.ToBoolean(iReult);
                sID = iReult.ToString();
            }
            // On success the task's status is set to 4, and the calendar entry looked up by this
            // task id, if any, gets colour id 1. The notice reflects only the completion record
            // update, not these two.
            if (result)
            {
                Ixtalix.BLL.Assign bll2 = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign model2 = bll2.GetModel(int.Parse(sID));
                model2.TK_Status = 4;
                bll2.Update(model2);

                Ixtalix.BLL.CalendarPerson cpBLL = new Ixtalix.BLL.CalendarPerson();
                Ixtalix.Model.CalendarPerson model3 = cpBLL.GetModelBySrcMainID(int.Parse(sID));
                if (model3 != null) { model3.CP_ColorID = 1; cpBLL.Update(model3); }
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.ScoreWin.Hide();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// Handles grid row commands that arrive with "id" and "command" extra parameters.
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string id = e.ExtraParams["id"];
            string command = e.ExtraParams["command"];
            // Hid is set from the id before the id is checked, so an empty or missing id also
            // replaces any earlier selection.
            this.Hid.Text = id;
            if (id == null ||  id.Length<=0) { return; }
            // Only the "Detail" command is handled. It fills the score window the same way
            // Grid1_DBClick does, with the same need for a deadline and work time on the task.
            if (command == "Detail")
            {
                Ixtalix.BLL.Assign bll = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign model = bll.GetModel(int.Parse(id));
                this.txtName.Text = model.TK_Name;
                this.txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                this.txtDeadline.Text = model.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = model.TK_WorkTime.Value.ToString();
                Ixtalix.BLL.AssignAccomplish bll2 = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish model2 = bll2.GetModelByTask(int.Parse(id));
                if (model2 != null)
                {
                    this.txtStartDate2.Value = model2.TA_StartDate.ToShortDateString() + " " + model2.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model2.TA_EndDate.ToShortDateString() + " " + model2.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = model2.TA_WorkTime.Value.ToString();
                    if (model2.TA_Precent != null)
                    {
                        this.txtPercent.Text = model2.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        txtPercent.Text = "0";
                    }
                    strContent = model2.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    this.txtStartDate2.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                    this.txtWorktime2.Value = model.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }
                this.ScoreWin.Show();
            }
        }
    }
}
