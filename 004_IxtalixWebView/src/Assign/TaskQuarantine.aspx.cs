/*
 * Code-behind for a task grid page: the store fills the grid one page at a time, and the Excel
 * export rebuilds the table from grid data the client posts back, turns its codes into display
 * text and records an operate-log entry. A double-click or a "Score" row command loads one task
 * and its accomplishment record into ScoreWin and stores the task id in Hid. BtnScore_Click then
 * reads Hid, so one of those loaders must run first. It saves the leader's review on the
 * accomplishment record and updates the task and the linked calendar entry. Every handler except
 * CommandHandler first checks the three session keys and redirects to the login page if any is
 * missing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Assign
{
    public partial class TaskQuarantine : ParentPage
    {
        /// <summary>
        /// Holds the accomplishment content most recently loaded into ScoreWin during this request;
        /// set to empty when the task has no accomplishment record.
        /// </summary>
        public string strContent = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page needs all three session keys: user id, password and role. If any one is
            // missing, the request goes to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null ||
               Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }

        #region 列表数据
        protected void tb_tasks_DataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null ||
                Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The current user's id is used as the filter, so the grid lists only that user's rows
            // as the data layer selects them.
            string uid = Session["currentUserID"].ToString();
            Ixtalix.BLL.Assign bll = new BLL.Assign();
            //根据Start和Limit提取数据
            DataSet ds = bll.GetListStatusTaskByPage(
                e.Start, e.Start + e.Limit, 1,uid);
            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();
        }
        #endregion

        #region GridExportToExcel 导出任务列表
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null ||
                Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //Get submitted grid data
            string _gridDataResults = ExcelGridData.Value.ToString();

            // StoreSubmitDataEventArgs turns the submitted data into an XmlNode, and ReadXml loads
            // that node into a DataSet.
            Ext.Net.StoreSubmitDataEventArgs _data = new Ext.Net.StoreSubmitDataEventArgs(_gridDataResults, null);
            System.Xml.XmlNode _xmlValues = _data.Xml;

            System.Data.DataSet _dataSet = new System.Data.DataSet();
            _dataSet.ReadXml(new System.Xml.XmlNodeReader(_xmlValues));
            // An empty submission yields no table, so nothing is exported or logged.
            if (_dataSet.Tables.Count > 0)
            {
                DataTable dt = _dataSet.Tables[0];
                // These three columns are dropped from the export. DataColumnCollection.Remove
                // throws ArgumentException if a named column is absent, so the posted data must
                // include all three.
                dt.Columns.Remove("TK_Code");
                dt.Columns.Remove("TK_IsAudit");
                dt.Columns.Remove("TK_WorkTime");
                dt.AcceptChanges();
                string sn = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // The date columns arrive in ISO form with a "T" between date and time.
                    // Replacing it with a space gives a plain "date time" string in the sheet.
                    sn = dr["TK_StartDate"].ToString();
                    sn = sn.Replace("T", " ");
                    dr["TK_StartDate"] = sn;

                    sn = dr["TK_EndDate"].ToString();
                    sn = sn.Replace("T", " ");
                    dr["TK_EndDate"] = sn;

                    // Only "1" gets the first label. Any other value, including empty, gets the
                    // second.
                    sn = dr["TK_IsActivate"].ToString();
                    if (sn == "1")
                    {
                        sn = "是";
                    }
                    else
                    {
                        sn = "否";
                    }
                    dr["TK_IsActivate"] = sn;

                    // Status codes 1 to 5 are replaced by labels. Any other value is written back
                    // unchanged, because sn still holds the original text.
                    sn = dr["TK_Status"].ToString();
                    if (sn == "1")
                    {
                        sn = "未开始";
                    }
                    else if (sn == "2")
                    {
                        sn = "进行中";
                    }
                    else if (sn == "3")
                    {
                        sn = "已完成";
                    }
                    else if (sn == "4")
                    {
                        sn = "正在等待其他人";
                    }
                    else if (sn == "5")
                    {
                        sn = "已推迟";
                    }
                    dr["TK_Status"] = sn;

                    // Priority codes 1 to 4 are mapped the same way; unmatched values pass through
                    // as they are.
                    sn = dr["TK_Priority"].ToString();
                    if (sn == "1")
                    {
                        sn = "低";
                    } 
                    else if (sn == "2")
                    {
                        sn = "普通";
                    }
                    else if (sn == "3")
                    {
                        sn = "重要";
                    }
                    else if (sn == "4")
                    {
                        sn = "紧急";
                    }
                    dr["TK_Priority"] = sn;
                }

                // Captions are set only for the listed columns. The rest keep the default caption,
                // which in ADO.NET is the column name.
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

                // An empty page title falls back to "Export", so the sheet is named "Export" and
                // the file "Export.xls".
                string title = this.Page.Title;
                if (title == "")
                {
                    title = "Export";
                }
                Utility.UtilityExcel.ExportByWeb(dt, title, title + ".xls");
                {
                    // After ExportByWeb returns, an operate-log row records the export event, the
                    // current user, the parent object name and the page title. The raw Page.Title
                    // is logged, not the fallback title.
                    Ixtalix.BLL.OperateLog bllLog = new BLL.OperateLog();
                    {
                        Ixtalix.Model.OperateLog modelLog = new Model.OperateLog();
                        modelLog.OL_Date = DateTime.Now;
                        modelLog.OL_Event = "导出";
                        // int.Parse needs the session user id to be numeric. A non-numeric value
                        // throws FormatException.
                        modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                        modelLog.OL_ParentObjectName = "任务中心";
                        modelLog.OL_ObjectName = this.Page.Title;
                        modelLog.OL_SQL = "";
                        bllLog.Add(modelLog);
                    }
                }
            }
        }
        #endregion
        protected void Grid1_DBClick(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null ||
                Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The row id comes from the client's extra parameter "RowViewID1". It is stored in Hid
            // even when empty so that BtnScore_Click can read it later, but the form is filled
            // only when the id is non-empty.
            string id = e.ExtraParams["RowViewID1"].ToString();
            this.Hid.Text = id;
            if (id.Length > 0)
            {
                Ixtalix.BLL.Assign bllTask = new BLL.Assign();
                Ixtalix.Model.Assign modelTask = bllTask.GetModel(int.Parse(id));
                this.txtName.Text = modelTask.TK_Name;
                // Dates are shown as short date plus short time in the server's current culture,
                // so the format changes with culture settings.
                this.txtStartdate.Value = (modelTask.TK_StartDate).ToShortDateString() + " " + (modelTask.TK_StartDate).ToShortTimeString();
                this.txtEnddate.Value = (modelTask.TK_EndDate).ToShortDateString() + " " + (modelTask.TK_EndDate).ToShortTimeString();
                // TK_DeadLine and TK_WorkTime are read through .Value. A task with either one null
                // throws InvalidOperationException here.
                this.txtDeadline.Text = modelTask.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = modelTask.TK_WorkTime.Value.ToString();

                Ixtalix.BLL.AssignAccomplish bllFinish = new BLL.AssignAccomplish();
                // When an accomplishment record exists, its actual dates, work time, percent and
                // content fill the second set of fields. A null TA_Precent is shown as 0.
                Ixtalix.Model.AssignAccomplish modelFinish = bllFinish.GetModelByTask(int.Parse(id));
                if (modelFinish != null)
                {
                    this.txtStartDate2.Value = (modelFinish.TA_StartDate).ToShortDateString() + " " + (modelFinish.TA_StartDate).ToShortTimeString();
                    this.txtEnddate2.Value = (modelFinish.TA_EndDate).ToShortDateString() + " " + (modelFinish.TA_EndDate).ToShortTimeString();
                    this.txtWorktime2.Text = modelFinish.TA_WorkTime.Value.ToString();
                    if (modelFinish.TA_Precent != null)
                    {
                        this.txtPercent.Text = modelFinish.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.txtPercent.Text = "0";
                    }
                    strContent = modelFinish.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    // With no accomplishment record, the actual fields fall back to the task's
                    // planned dates and work time, and percent defaults to 100.
                    this.txtStartDate2.Value = (modelTask.TK_StartDate).ToShortDateString() + " " + (modelTask.TK_StartDate).ToShortTimeString();
                    this.txtEnddate2.Value = (modelTask.TK_EndDate).ToShortDateString() + " " + (modelTask.TK_EndDate).ToShortTimeString();
                    this.txtWorktime2.Value = modelTask.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }
                this.ScoreWin.Show();
            }
        }
        /// <summary>
        /// Handles row commands from the grid. Hid is set before the empty check, so an empty id
        /// still overwrites any earlier value. Only the "Score" command does more work, and the
        /// session check happens only on that path.
        /// </summary>
        protected void CommandHandler(object sender, Ext.Net.DirectEventArgs e)
        {
            string id = e.ExtraParams["id"];
            string command = e.ExtraParams["command"];
            Hid.Text = id;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            // This branch fills ScoreWin the same way Grid1_DBClick does, so any change to the
            // form layout has to be made in both places.
            if (command == "Score")
            {
                if (Session["currentUserID"] == null || Session["userpwd"] == null ||
                    Session["role"] == null)
                {
                    Response.Redirect("/View/Login.aspx");
                }
                Ixtalix.BLL.Assign bllTask = new BLL.Assign();
                Ixtalix.Model.Assign modelTask = bllTask.GetModel(int.Parse(id));
                this.txtName.Text = modelTask.TK_Name;
                this.txtStartdate.Value = (modelTask.TK_StartDate).ToShortDateString() + " " + (modelTask.TK_StartDate).ToShortTimeString();
                this.txtEnddate.Value = (modelTask.TK_EndDate).ToShortDateString() + " " + (modelTask.TK_EndDate).ToShortTimeString();
                this.txtDeadline.Text = modelTask.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = modelTask.TK_WorkTime.Value.ToString();

                Ixtalix.BLL.AssignAccomplish bllFinish = new BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish modelFinish = bllFinish.GetModelByTask(int.Parse(id));
                if (modelFinish != null)
                {
                    this.txtStartDate2.Value = (modelFinish.TA_StartDate).ToShortDateString() + " " + (modelFinish.TA_StartDate).ToShortTimeString();
                    this.txtEnddate2.Value = (modelFinish.TA_EndDate).ToShortDateString() + " " + (modelFinish.TA_EndDate).ToShortTimeString();
                    this.txtWorktime2.Text = modelFinish.TA_WorkTime.Value.ToString();
                    if (modelFinish.TA_Precent != null)
                    {
                        this.txtPercent.Text = modelFinish.TA_Precent.Value.ToString();
                    } 
                    else
                    {
                        this.txtPercent.Text = "0";
                    }
                    strContent = modelFinish.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    this.txtStartDate2.Value = (modelTask.TK_StartDate).ToShortDateString() + " " + (modelTask.TK_StartDate).ToShortTimeString();
                    this.txtEnddate2.Value = (modelTask.TK_EndDate).ToShortDateString() + " " + (modelTask.TK_EndDate).ToShortTimeString();
                    this.txtWorktime2.Value = modelTask.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }
                this.ScoreWin.Show();
            }
        }
        #region 
        // BtnScore_Click
        protected void BtnScore_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null ||
                Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strVal = "";
            // Hid holds the id stored by Grid1_DBClick or CommandHandler. If it is empty, no task
            // was selected and nothing is saved.
            string id = Hid.Text;
            if (id.Length == 0)
            {
                return;
            }
            string strPerson = Session["currentUserID"].ToString();
            Ixtalix.BLL.AssignAccomplish bll = new BLL.AssignAccomplish();
            Ixtalix.Model.AssignAccomplish model = new Model.AssignAccomplish();
            model = bll.GetModelByTask(int.Parse(id));
            // Saving goes ahead only if the task already has an accomplishment record and the task
            // counts as one where TK_Maker is the current user. Otherwise the failure notice is
            // shown and nothing is written.
            if (model == null || new Ixtalix.BLL.Assign().GetRecordCount("TK_Code=" + int.Parse(id) + " and TK_Maker=" + int.Parse(strPerson)) == 0)
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                return;
            }
            // Leader status is set to 4 on every successful review save.
            model.TA_LeaderStatus = 4;
            //考核工时
            if (this.NumWorktime.Value != null)
            {
                strVal = this.NumWorktime.Value.ToString().Trim();
            }
            // A blank work-time entry is stored as 0. Convert.ToDecimal parses with the current
            // culture, so the decimal separator follows server settings.
            if (string.IsNullOrEmpty(strVal))
            {
                strVal = "0";
            }
            else
            {
                strVal = strVal.Trim();
            }
            model.TA_LeaderWorkTime = Convert.ToDecimal(strVal);
            //考核进度
            if (this.NumPercent.Value != null)
            {
                strVal = this.NumPercent.Value.ToString().Trim();
            }
            else
            {
                strVal = "0";
            }
            model.TA_LeaderPrecent = Convert.ToDecimal(strVal);
            //主管员工完成质量
            if (this.rdQuality1.Checked == true)
            {
                model.TA_LeaderQuality = 1;
            }
            else if (this.rdQuality2.Checked == true)
            {
                model.TA_LeaderQuality = 2;
            }
            else if (this.rdQuality3.Checked == true)
            {
                model.TA_LeaderQuality = 3;
            }
            else if (this.rdQuality4.Checked == true)
            {
                model.TA_LeaderQuality = 4;
            }
            else if (this.rdQuality5.Checked == true)
            {
                model.TA_LeaderQuality = 5;
            }
            else
            {
                model.TA_LeaderQuality = 3;
            }
            //主管备注
            model.TA_LeaderQualityMemo = this.taQuality.Text.Trim();
            //评价等级
            if (this.rdEvaGrade1.Checked == true)
            {
                model.TA_EvaluationGrade = 1;
            }
            else if (this.rdEvaGrade2.Checked == true)
            {
                model.TA_EvaluationGrade = 2;
            }
            else if (this.rdEvaGrade3.Checked == true)
            {
                model.TA_EvaluationGrade = 3;
            }
            else if (this.rdEvaGrade4.Checked == true)
            {
                model.TA_EvaluationGrade = 4;
            }
            else if (this.rdEvaGrade5.Checked == true)
            {
                model.TA_EvaluationGrade = 5;
            }
            else
            {
                model.TA_EvaluationGrade = 3;
            }
            //主管评价
            model.TA_Evaluation = this.taEvaluation.Text.Trim();
            //评价人
            model.TA_Evaluater = int.Parse(strPerson);
            //评价时间
            model.TA_EvaluateDate = DateTime.Now;
            // The empty-id case has already returned above, so an id is always present here and
            // the existing record is updated.
            bool blnVal = false;
            if (id.Length > 0)
            {
                blnVal = bll.Update(model);
            }
            else
            {
                int val = bll.Add(model);
                blnVal = System.Convert.ToBoolean(val);
                id = val.ToString();
            }
            // On a successful update, the task itself is set to status 4. The export shows that
            // code with its fourth status label.
            if (blnVal == true)
            {
                Ixtalix.BLL.Assign bllTask = new BLL.Assign();
                Ixtalix.Model.Assign modelTask = bllTask.GetModel(int.Parse(id));
                modelTask.TK_Status = 4;
                bllTask.Update(modelTask);

                Ixtalix.BLL.CalendarPerson bllSche = new BLL.CalendarPerson();
                // The calendar entry linked to this task id is recoloured to colour id 1. A task
                // with no linked entry is skipped.
                Ixtalix.Model.CalendarPerson modelSche = bllSche.GetModelBySrcMainID(int.Parse(id));
                if (modelSche != null) { modelSche.CP_ColorID = 1; bllSche.Update(modelSche); }

                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                // The review window closes only on success. On failure it stays open with its
                // values so the user can try again.
                this.ScoreWin.Hide();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion
    }
}
