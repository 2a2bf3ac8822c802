/*
 * Runs the page that lists the current user's waiting tasks and lets the user accept, record
 * completion of, reorder, void, delete or export them. Each task comes from one of two sources,
 * marked by a SrcType of 1 or 2. Page_Load applies the menu permission string, and
 * tb_tasks_DataBind pages the grid from the BLL Tasks query that IsWaitingTask also reuses as a
 * membership check. Row commands go through CommandHandler, which either redirects, accepts the
 * task, or shows a confirm box whose buttons call the DeleteSelectedTask, CancelSelectedTask or
 * DoNothing direct methods. Recording completion takes two calls in order: FinishTask stores the
 * task id in Hid and fills the RecordWin form, then BtnRecord_Click reads Hid and HidSrcType back
 * to write an accomplishment row and mark the task and its calendar entry finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Tasks
{
    /// <summary>
    /// Code-behind for the waiting-task page; the protected control fields below are bound to the
    /// markup controls of the same id, and the handlers share state through the hidden fields Hid
    /// and HidSrcType rather than through instance fields, since each request creates a new page
    /// object.
    /// </summary>
    public class TaskWaitingRecord : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Carries the grid records as JSON from the client for BtnSaveToExcel, which turns it back
        /// into a DataTable before exporting.
        /// </summary>
        protected Ext.Net.Hidden ExcelGridData;
        /// <summary>
        /// Holds the code of the task being recorded; FinishTask writes it and BtnRecord_Click
        /// reads it, and an empty value makes BtnRecord_Click return without doing anything.
        /// </summary>
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Hidden HidTabStripID;
        /// <summary>
        /// Holds the source type of the task in the record window: "1" selects the
        /// Tasks/TaskAccomplish tables, "2" selects Assign/AssignAccomplish. FinishTask and
        /// BtnRecord_Click only read it, so it must be set before either runs, and an empty value
        /// makes both return early.
        /// </summary>
        protected Ext.Net.Hidden HidSrcType;
        /// <summary>
        /// Store behind MyTasksGrid; tb_tasks_DataBind fills it one page at a time.
        /// </summary>
        protected Ext.Net.Store MainStoreMyTasks;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.FitLayout FitLayout1;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.Toolbar Toolbar2;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.ToolTip ToolTip1;
        /// <summary>
        /// Grid of waiting tasks; its selection drives BtnDel_Click, and every action that changes
        /// tasks calls Reload on it so the store is refilled through tb_tasks_DataBind.
        /// </summary>
        protected Ext.Net.GridPanel MyTasksGrid;
        protected Ext.Net.GridFilters tb_tasks_Filter;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        /// <summary>
        /// Completion form window that FinishTask fills and shows and that BtnRecord_Click hides
        /// after a successful save.
        /// </summary>
        protected Ext.Net.Window RecordWin;
        protected Ext.Net.FormPanel fpEdit;
        protected Ext.Net.TableLayout tl0;
        protected Ext.Net.Panel Panel14;
        protected Ext.Net.TextField txtName;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.TextField txtStartdate;
        protected Ext.Net.Panel Panel16;
        protected Ext.Net.TextField txtEnddate;
        protected Ext.Net.Panel Panel8;
        protected Ext.Net.TextField txtDeadline;
        protected Ext.Net.Panel Panel17;
        protected Ext.Net.TableLayout TableLayout2;
        protected Ext.Net.Panel Panel9;
        protected Ext.Net.TextField txtWorkTime;
        protected Ext.Net.Panel Panel10;
        protected Ext.Net.Label Label1;
        protected Ext.Net.Panel PanelType;
        protected Ext.Net.TextField txtStatus;
        protected Ext.Net.Panel Panel11;
        protected Ext.Net.Panel Panel12;
        protected Ext.Net.TableLayout TableLayout3;
        protected Ext.Net.Panel Panel15;
        protected Ext.Net.DateField dtStartdate;
        protected Ext.Net.Panel Panel18;
        protected Ext.Net.TimeField tfStartdate;
        protected Ext.Net.Panel Panel20;
        protected Ext.Net.TableLayout TableLayout4;
        protected Ext.Net.Panel Panel21;
        protected Ext.Net.DateField dtEnddate;
        protected Ext.Net.Panel Panel22;
        protected Ext.Net.TimeField tfEnddate;
        protected Ext.Net.Panel Panel24;
        protected Ext.Net.TableLayout TableLayout5;
        protected Ext.Net.Panel Panel25;
        protected Ext.Net.NumberField NumWorktime;
        protected Ext.Net.Panel Panel26;
        protected Ext.Net.Label Label2;
        protected Ext.Net.Panel PanelPrt;
        protected Ext.Net.TableLayout TableLayout6;
        protected Ext.Net.Panel Panel23;
        protected Ext.Net.NumberField NumPercent;
        protected Ext.Net.Panel Panel28;
        protected Ext.Net.Label Label3;
        protected Ext.Net.Panel Panel13;
        protected Ext.Net.TextArea taContent;
        protected Ext.Net.Button BtnRecord;
        protected Ext.Net.Button Button12;

        /// <summary>
        /// Last accomplishment content loaded by FinishTask, or empty when none exists; it is also
        /// written to taContent in the same step.
        /// </summary>
        public string strContent = "";
        /// <summary>
        /// Checks the login session, then on a full page load (not an Ext.Net ajax call) reads the
        /// permission flags for the waiting-task menu entry.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present; a missing one sends the browser to the login
            // page.
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Permissions are applied only on the first full render, because ajax requests do not
            // re-render the toolbar.
            if (!Ext.Net.X.IsAjaxRequest)
            {
                // MenuList maps a menu caption to a string of '0'/'1' flags; if the session has no
                // list, every button keeps its markup visibility.
                Dictionary<string, String> lstMenu = (Dictionary<string, String>)Session["MenuList"];
                if (null != lstMenu)
                {
                    // The dictionary must contain this caption, and a non-empty flag string needs
                    // at least seven characters, since indexes 0 to 6 are read below.
                    string strPerm = lstMenu["待办任务"];
                    if (!string.IsNullOrEmpty(strPerm))
                    {
                        char cInsert = strPerm[0];
                        if ('0' == cInsert)
                        {
                        }
                        char cDelete = strPerm[1];
                        if ('0' == cDelete)
                        {
                        }
                        char cUpdate = strPerm[2];
                        if ('0' == cUpdate)
                        {
                        }
                        char cSelect = strPerm[3];
                        if ('0' == cSelect)
                        {
                        }
                        char cShare = strPerm[4];
                        if ('0' == cShare)
                        {
                        }
                        // Of the seven flags read here, only this sixth one changes the page: with
                        // "1111101" the export button stays visible, and with "1111100"... with a
                        // '0' at index 5, such as "1111101" read at that position, BtnToExcel is
                        // hidden.
                        char cToExcel = strPerm[5];
                        if ('0' == cToExcel)
                        {
                            BtnToExcel.Visible = false;
                        }
                        char cRef = strPerm[6];
                        if ('0' == cRef)
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Store refresh handler: fetches one page of the user's waiting tasks and binds it to
        /// MainStoreMyTasks.
        /// </summary>
        protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
            }
            string userID = Session["currentUserID"].ToString();
            Ixtalix.BLL.Tasks task = new Ixtalix.BLL.Tasks();
            // The paging toolbar supplies Start and Limit, and the query receives a start and an
            // end position. For example, Start 20 and Limit 20 request positions 20 to 40.
            // IsWaitingTask calls the same method with the range 1 to int.MaxValue to get the
            // whole list.
            DataSet ds = task.GetAllTaskDetailByPage(e.Start, e.Start + e.Limit, 0, userID);
            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();
        }
        /// <summary>
        /// Exports the grid records posted in ExcelGridData to an .xls download named after the
        /// page title, with codes turned into labels and localized captions, and then writes an
        /// operation log entry.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
            }
            string json = ExcelGridData.Value.ToString();
            // Ext.Net converts the submitted JSON records into an XML node, which DataSet.ReadXml
            // then turns into a table whose columns come from the record fields.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(json, null);
            XmlNode xml = eSubmit.Xml;

            DataSet dsTaskData = new DataSet();
            dsTaskData.ReadXml(new XmlNodeReader(xml));

            // If the posted JSON produced no table, nothing is exported and no log entry is
            // written.
            if (dsTaskData.Tables.Count > 0)
            {
                DataTable dtTaskData = dsTaskData.Tables[0];
                // DataColumnCollection.Remove throws when a column is absent, so the posted
                // records must contain TK_Code, TK_IsAudit and TK_WorkTime; these columns are left
                // out of the sheet.
                dtTaskData.Columns.Remove("TK_Code"); //移去ID列
                dtTaskData.Columns.Remove("TK_IsAudit");
                dtTaskData.Columns.Remove("TK_WorkTime");
                dtTaskData.AcceptChanges();
                string strTemp = "";
                foreach (DataRow dr in dtTaskData.Rows)
                {
                    // JSON dates arrive in the form yyyy-MM-ddTHH:mm:ss. Replacing every "T" with
                    // a space gives yyyy-MM-dd HH:mm:ss, which reads as a normal timestamp in the
                    // sheet.
                    strTemp = dr["TK_StartDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_StartDate"] = strTemp;

                    strTemp = dr["TK_EndDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_EndDate"] = strTemp;

                    // Only the exact text "1" becomes yes; "0", an empty value or anything else
                    // becomes no.
                    strTemp = dr["TK_IsActivate"].ToString();
                    if ("1" == strTemp)
                    {
                        strTemp = "是";
                    }
                    else
                    {
                        strTemp = "否";
                    }
                    dr["TK_IsActivate"] = strTemp;

                    // Status codes 1 to 5 become text labels; any other value, including an empty
                    // one, is written back unchanged.
                    strTemp = dr["TK_Status"].ToString();
                    if ("1" == strTemp)
                    {
                        strTemp = "未开始";
                    }
                    else if ("2" == strTemp)
                    {
                        strTemp = "进行中";
                    }
                    else if ("3" == strTemp)
                    {
                        strTemp = "已完成";
                    }
                    else if ("4" == strTemp)
                    {
                        strTemp = "正在等待其他人";
                    }
                    else if ("5" == strTemp)
                    {
                        strTemp = "已推迟";
                    }
                    dr["TK_Status"] = strTemp;

                    // Priority codes 1 to 4 become low, normal, important and urgent; any other
                    // value is kept as it is.
                    strTemp = dr["TK_Priority"].ToString();
                    if ("1" == strTemp)
                    {
                        strTemp = "低";
                    }
                    else if ("2" == strTemp)
                    {
                        strTemp = "普通";
                    }
                    else if ("3" == strTemp)
                    {
                        strTemp = "重要";
                    }
                    else if ("4" == strTemp)
                    {
                        strTemp = "紧急";
                    }
                    dr["TK_Priority"] = strTemp;
                }

                // The captions set here become the column headers in the sheet; columns not named
                // in the switch keep their column name as caption.
                foreach (DataColumn clm in dtTaskData.Columns)
                {
                    switch (clm.ColumnName)
                    {
                        case "TK_Name":
                            {
                                clm.Caption = "任务名称";
                                break;
                            }
                        case "TK_StartDate":
                            {
                                clm.Caption = "开始时间";
                                break;
                            }
                        case "TK_EndDate":
                            {
                                clm.Caption = "结束时间";
                                break;
                            }
                        case "TK_Status":
                            {
                                clm.Caption = "任务状态";
                                break;
                            }
                        case "TK_IsActivate":
                            {
                                clm.Caption = "是否激活";
                                break;
                            }
                        case "TK_Priority":
                            {
                                clm.Caption = "优先级";
                                break;
                            }
                        case "TK_Content":
                            {
                                clm.Caption = "任务内容";
                                break;
                            }
                    }
                }

                {
                    string strSheetTitle = this.Page.Title;
                    // A page without a title falls back to "Export", so the sheet and the file get
                    // a name, such as Export.xls.
                    if (string.Empty == strSheetTitle)
                    {
                        strSheetTitle = "Export";
                    }
                    string strFileName = strSheetTitle + ".xls";
                    UtilityExcel.ExportByWeb(dtTaskData, strSheetTitle, strFileName);
                    {
                        // The log entry is written after ExportByWeb returns, so an export that
                        // throws leaves no entry.
                        Ixtalix.BLL.OperateLog olBll = new Ixtalix.BLL.OperateLog();
                        Ixtalix.Model.OperateLog olModel = new Ixtalix.Model.OperateLog();
                        olModel.OL_Date = DateTime.Now;
                        olModel.OL_Event = "导出";
                        olModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                        olModel.OL_ParentObjectName = "任务中心";
                        olModel.OL_ObjectName = this.Page.Title;
                        olModel.OL_SQL = "";

                        olBll.Add(olModel);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every selected grid row as a task. For each row it first removes the rows that
        /// depend on the task: its persons, attachments and accomplishment records. The task itself
        /// is deleted last.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.Tasks tasks = new Ixtalix.BLL.Tasks();
            Ixtalix.BLL.TaskPerson TaskPerson = new Ixtalix.BLL.TaskPerson();
            Ixtalix.BLL.TaskAttachment typeFile = new Ixtalix.BLL.TaskAttachment();
            Ixtalix.BLL.TaskAccomplish TaskAccomplish = new Ixtalix.BLL.TaskAccomplish();
            Ixtalix.BLL.CalendarPerson calPerson = new Ixtalix.BLL.CalendarPerson();
            // RecordID of each selected row is the task code, and int.Parse requires it to be
            // numeric. With no rows selected the loop is skipped and only the reload runs.
            RowSelectionModel sm = MyTasksGrid.SelectionModel.Primary as RowSelectionModel;
            int nTask = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                nTask = int.Parse(row.RecordID);

                TaskPerson.DeleteTaskPerson(nTask);
                typeFile.DeleteByTask(nTask);
                TaskAccomplish.DeleteByTask(nTask);

                // Calendar entries and the log entry are handled only when the task row was
                // actually deleted. The dependent rows above are already gone in either case.
                if (tasks.Delete(nTask))
                {
                    calPerson.DeleteBySrcMainID(nTask);
                    Ixtalix.BLL.OperateLog olBll = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog olModel = new Ixtalix.Model.OperateLog();
                    olModel.OL_Date = DateTime.Now;
                    olModel.OL_Event = "删除";
                    olModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                    olModel.OL_ParentObjectName = "任务中心";
                    olModel.OL_ObjectName = this.Page.Title;
                    olModel.OL_SQL = "";

                    olBll.Add(olModel);
                    // One notification is shown per selected row, so deleting three tasks shows
                    // three success messages.
                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的任务</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            //刷新Grid
            MyTasksGrid.Reload();
        }

        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            // Ajax handler that navigates the browser to the create page with bRet=3. Both this
            // handler and Grid1_DBClick pick the page mode through the bRet query value.
            Ext.Net.X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=3';");
        }
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {
            // The row id is taken from the RowViewID1 extra parameter sent by the client
            // double-click listener and placed into the redirect URL with bRet=1.
            Ext.Net.X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=1&id=" + e.ExtraParams["RowViewID1"].ToString() + "';");
        }

        /// <summary>
        /// Saves the RecordWin form as a completion record for the task in Hid, using HidSrcType to
        /// pick the tables. On success it marks the task finished and colors its calendar entry as
        /// finished.
        /// </summary>
        protected void BtnRecord_Click(object sender, DirectEventArgs e)
        {
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strTaskCode = Hid.Text;
            if (strTaskCode.Length == 0)
            {
                return;
            }
            string strUserID = Session["currentUserID"].ToString();
            string strSrcType = HidSrcType.Text;
            if (string.IsNullOrEmpty(strSrcType))
            {
                return;
            }
            // Re-checks that the task is still in this user's waiting list for this source type;
            // if not, it returns silently and the grid is not reloaded.
            if (!IsWaitingTask(int.Parse(strTaskCode), int.Parse(strSrcType)))
            {
                return;
            }
            if ("1" == strSrcType)
            {
                Ixtalix.BLL.TaskAccomplish taskacc = new Ixtalix.BLL.TaskAccomplish();
                Ixtalix.Model.TaskAccomplish accmodel = new Ixtalix.Model.TaskAccomplish();
                string strTemp = "";
                accmodel.TA_Task = int.Parse(strTaskCode);
                accmodel.TA_Person = int.Parse(strUserID);
                // The date field gives midnight of the chosen day, and the hours and minutes of
                // the time field are added to it. For example, a date at 00:00 plus a time of
                // 14:30 gives 14:30 on that day. Seconds are not taken from the time field.
                DateTime dtTime = Convert.ToDateTime(dtStartdate.Value.ToString().Trim());
                dtTime = dtTime.AddHours(tfStartdate.SelectedTime.Hours);
                dtTime = dtTime.AddMinutes(tfStartdate.SelectedTime.Minutes);
                accmodel.TA_StartDate = dtTime;

                dtTime = Convert.ToDateTime(dtEnddate.Value.ToString().Trim());
                dtTime = dtTime.AddHours(tfEnddate.SelectedTime.Hours);
                dtTime = dtTime.AddMinutes(tfEnddate.SelectedTime.Minutes);
                accmodel.TA_EndDate = dtTime;

                accmodel.TA_Status = (int)TaskStatus.TASK_FINISH;
                // An unset or blank worktime is stored as 0; otherwise the trimmed number text is
                // converted to decimal.
                if (null != NumWorktime.Value)
                {
                    strTemp = NumWorktime.Value.ToString().Trim();
                }
                if (string.IsNullOrEmpty(strTemp))
                {
                    strTemp = "0";
                }
                else
                {
                    strTemp = strTemp.Trim();
                }
                accmodel.TA_WorkTime = Convert.ToDecimal(strTemp);
                // An unset percentage is stored as 0. The same strTemp variable is reused, so the
                // value must be set in both branches.
                if (null != NumPercent.Value)
                {
                    strTemp = NumPercent.Value.ToString().Trim();
                }
                else
                {
                    strTemp = "0";
                }
                accmodel.TA_Precent = Convert.ToDecimal(strTemp);
                accmodel.TA_Content = taContent.Text.Trim();
                bool bRet = false;
                int Result = taskacc.Add(accmodel);
                // Add returns an int, and Convert.ToBoolean treats any non-zero value as success
                // and 0 as failure.
                bRet = Convert.ToBoolean(Result);
                if (bRet)
                {
                    Ixtalix.BLL.Tasks TaskBLL = new Ixtalix.BLL.Tasks();
                    // The task status is changed only after the accomplishment row has been added,
                    // so a failed insert leaves the task status untouched.
                    Ixtalix.Model.Tasks TaskModel = TaskBLL.GetModel(int.Parse(strTaskCode));
                    TaskModel.TK_Status = (int)TaskStatus.TASK_FINISH;
                    TaskBLL.Update(TaskModel);

                    Ixtalix.BLL.CalendarPerson CalBLL = new Ixtalix.BLL.CalendarPerson();
                    Ixtalix.Model.CalendarPerson CalModel = CalBLL.GetModelBySrcMainID(int.Parse(strTaskCode));
                    // A task with no calendar entry, for example one that was never accepted, is
                    // still finished; only the color update is skipped.
                    if (null != CalModel)
                    {
                        CalModel.CP_ColorID = (int)ScheduleColor.COLOR_FINISHED;
                        CalBLL.Update(CalModel);
                    }

                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                    RecordWin.Hide();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                }
            }
            else if ("2" == strSrcType)
            {
                Ixtalix.BLL.AssignAccomplish assignAcc = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish accmodel = new Ixtalix.Model.AssignAccomplish();
                string strTemp = "";
                accmodel.TA_Task = int.Parse(strTaskCode);
                accmodel.TA_Person = int.Parse(strUserID);
                DateTime dtTime = Convert.ToDateTime(dtStartdate.Value.ToString().Trim());
                dtTime = dtTime.AddHours(tfStartdate.SelectedTime.Hours);
                dtTime = dtTime.AddMinutes(tfStartdate.SelectedTime.Minutes);
                accmodel.TA_StartDate = dtTime;

                dtTime = Convert.ToDateTime(dtEnddate.Value.ToString().Trim());
                dtTime = dtTime.AddHours(tfEnddate.SelectedTime.Hours);
                dtTime = dtTime.AddMinutes(tfEnddate.SelectedTime.Minutes);
                accmodel.TA_EndDate = dtTime;

                accmodel.TA_Status = (int)TaskStatus.TASK_FINISH;
                if (null != NumWorktime.Value)
                {
                    strTemp = NumWorktime.Value.ToString().Trim();
                }
                if (string.IsNullOrEmpty(strTemp))
                {
                    strTemp = "0";
                }
                else
                {
                    strTemp = strTemp.Trim();
                }
                accmodel.TA_WorkTime = Convert.ToDecimal(strTemp);
                if (null != NumPercent.Value)
                {
                    strTemp = NumPercent.Value.ToString().Trim();
                }
                else
                {
                    strTemp = "0";
                }
                accmodel.TA_Precent = Convert.ToDecimal(strTemp);
                accmodel.TA_Content = taContent.Text.Trim();
                bool bRet = false;
                int Result = assignAcc.Add(accmodel);
                bRet = Convert.ToBoolean(Result);
                if (bRet)
                {
                    Ixtalix.BLL.Assign assignBLL = new Ixtalix.BLL.Assign();
                    Ixtalix.Model.Assign assignModel = assignBLL.GetModel(int.Parse(strTaskCode));
                    assignModel.TK_Status = (int)TaskStatus.TASK_FINISH;
                    assignBLL.Update(assignModel);

                    Ixtalix.BLL.CalendarPerson calBLL = new Ixtalix.BLL.CalendarPerson();
                    // The calendar entry is looked up by the assignment's code, which AcceptTask
                    // stored as CP_SrcMainID when the task was accepted.
                    Ixtalix.Model.CalendarPerson calModel = calBLL.GetModelBySrcMainID(int.Parse(strTaskCode));
                    calModel.CP_ColorID = (int)ScheduleColor.COLOR_FINISHED;
                    calBLL.Update(calModel);

                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                    RecordWin.Hide();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                }
            }
            // Runs on every path that gets past the early returns, whether the save succeeded or
            // failed, so the grid shows the current statuses.
            MyTasksGrid.Reload();
        }

        /// <summary>
        /// Deletes one task in the same order as BtnDel_Click: dependents first, then the task,
        /// then its calendar entries and a log entry. DeleteSelectedTask calls it after its
        /// permission check.
        /// </summary>
        public void DeleteCurrTask(int nTask)
        {
            Ixtalix.BLL.Tasks tasks = new Ixtalix.BLL.Tasks();

            Ixtalix.BLL.TaskPerson TaskPerson = new Ixtalix.BLL.TaskPerson();
            Ixtalix.BLL.TaskAttachment typeFile = new Ixtalix.BLL.TaskAttachment();
            Ixtalix.BLL.TaskAccomplish TaskAccomplish = new Ixtalix.BLL.TaskAccomplish();
            Ixtalix.BLL.CalendarPerson calPerson = new Ixtalix.BLL.CalendarPerson();

            int nTmp = nTask;

            TaskPerson.DeleteTaskPerson(nTmp);
            typeFile.DeleteByTask(nTmp);
            TaskAccomplish.DeleteByTask(nTmp);

            if (tasks.Delete(nTmp))
            {
                calPerson.DeleteBySrcMainID(nTmp);
                Ixtalix.BLL.OperateLog olBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog olModel = new Ixtalix.Model.OperateLog();
                olModel.OL_Date = DateTime.Now;
                olModel.OL_Event = "删除";
                olModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                olModel.OL_ParentObjectName = "任务中心";
                olModel.OL_ObjectName = this.Page.Title;
                olModel.OL_SQL = "";

                olBll.Add(olModel);
                //刷新Grid
                MyTasksGrid.Reload();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的任务</font>").Show();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除任务失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// Voids a task by setting status TASK_STOP on the task and on its accomplishment record,
        /// if one exists, and recolors the calendar entry as unfinished. No rows are deleted.
        /// </summary>
        public void CancelTask(int nTask)
        {
            Ixtalix.BLL.Tasks tasks = new Ixtalix.BLL.Tasks();
            Ixtalix.BLL.CalendarPerson calPerson = new Ixtalix.BLL.CalendarPerson();
            Ixtalix.BLL.TaskAccomplish TaskAccomplish = new Ixtalix.BLL.TaskAccomplish();
            Ixtalix.Model.Tasks tmpTask = new Ixtalix.Model.Tasks();
            Ixtalix.Model.CalendarPerson calmodel = new Ixtalix.Model.CalendarPerson();
            Ixtalix.Model.TaskAccomplish TaskAccomplishmodel = new Ixtalix.Model.TaskAccomplish();

            // The task row is loaded by code and updated, so the code must refer to an existing
            // task; the calendar and accomplishment steps are skipped when their record is
            // missing.
            tmpTask = tasks.GetModel(nTask);
            tmpTask.TK_Status = (int)TaskStatus.TASK_STOP;
            tasks.Update(tmpTask);

            calmodel = calPerson.GetModelBySrcMainID(nTask);
            if (null != calmodel)
            {
                calmodel.CP_ColorID = (int)ScheduleColor.COLOR_UNFINISH;
                calPerson.Update(calmodel);
            }

            //当任务为作废时，将任务的完成信息内表中该任务的状态设置为   作废
            TaskAccomplishmodel = TaskAccomplish.GetModelByTask(nTask);
            if (null != TaskAccomplishmodel)
            {
                TaskAccomplishmodel.TA_Status = (int)TaskStatus.TASK_STOP;
                TaskAccomplish.Update(TaskAccomplishmodel);
            }

            Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功作废选中的任务</font>").Show();
            //刷新Grid
            MyTasksGrid.Reload();
        }
        /// <summary>
        /// Handles a grid row command. The client sends the task code, the command name and the
        /// source type as extra parameters.
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            string strTask = e.ExtraParams["id"];
            string strCommand = e.ExtraParams["command"];
            string strSrcType = e.ExtraParams["srcType"];
            if ("PageGo" == strCommand)
            {
                // PageGo opens the create page with bRet=1 and PageEdit with bRet=2, each for the
                // given task id.
                Ext.Net.X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=1&id=" + strTask + "';");
            }
            else if ("PageEdit" == strCommand)
            {
                Ext.Net.X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=2&id=" + strTask + "';");
            }
            else if ("Accept" == strCommand)
            {
                // Only srcType "1" goes to AcceptOwnTask; any other value, including a missing
                // one, is treated as an assigned task.
                if ("1" == strSrcType)
                {
                    AcceptOwnTask(int.Parse(strTask));
                }
                else
                {
                    AcceptTask(int.Parse(strTask));
                }
            }
            else if ("Stop" == strCommand)
            {
                // The confirm box runs no server code itself. Its Yes button calls the
                // CancelSelectedTask direct method with the task code written into the script, and
                // its No button calls DoNothing, so a second request does the actual work.
                X.Msg.Confirm("确认", "您确认作废本任务吗?", new MessageBoxButtonsConfig
                {
                    Yes = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.CancelSelectedTask(" + strTask + ")",
                        Text = "是"
                    },
                    No = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DoNothing()",
                        Text = "否"
                    }
                }).Show();
            }
            else if ("PageDelete" == strCommand)
            {
                // Same pattern as Stop, but Yes calls DeleteSelectedTask. The task code is put
                // into the script as a bare number argument.
                X.Msg.Confirm("提示", "您确认删除本任务吗?", new MessageBoxButtonsConfig
                {
                    Yes = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DeleteSelectedTask(" + strTask + ")",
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


        //接受任务
        [DirectMethod]
        public void AcceptTask(int nTask)
        {
            // Accepts an assigned task (source type 2) only if it is still in the user's waiting
            // list; otherwise it returns without a message.
            if (!IsWaitingTask(nTask, 2))
            {
                return;
            }
            Ixtalix.BLL.Assign as_bll = new Ixtalix.BLL.Assign();
            Ixtalix.BLL.AssignAccomplish aa_bll = new Ixtalix.BLL.AssignAccomplish();
            Ixtalix.Model.AssignAccomplish aa_model = new Ixtalix.Model.AssignAccomplish();
            Ixtalix.Model.Assign as_model = as_bll.GetModel(nTask);

            //更改任务的状态
            as_model.TK_Status = (int)TaskStatus.TASK_ACCEPTED;
            as_bll.Update(as_model);

            //添加任务到个人日程表
            Ixtalix.BLL.CalendarPerson cp_bll = new Ixtalix.BLL.CalendarPerson();
            Ixtalix.Model.CalendarPerson cp_model = new Ixtalix.Model.CalendarPerson();
            int nPrior = as_model.TK_Priority;
            // CP_SrcMainID links the calendar entry to this assignment; BtnRecord_Click later
            // finds the entry by the same id.
            cp_model.CP_SrcMainID = nTask;
            cp_model.CP_Title = as_model.TK_Name;
            cp_model.CP_Content = as_model.TK_Content;
            cp_model.CP_StartDate = as_model.TK_TStartDate;
            cp_model.CP_EndDate = as_model.TK_EndDate;
            // The calendar color follows the priority: low is white, normal is blue, important is
            // yellow and urgent is red. Any other priority value falls back to blue.
            switch (nPrior)
            {
                case (int)TaskPrority.TASK_LOW:
                    {
                        cp_model.CP_ColorID = (int)ScheduleColor.COLOR_WHITE;
                        break;
                    }
                case (int)TaskPrority.TASK_NORMAL:
                    {
                        cp_model.CP_ColorID = (int)ScheduleColor.COLOR_BLUE;
                        break;
                    }
                case (int)TaskPrority.TASK_IMPORT:
                    {
                        cp_model.CP_ColorID = (int)ScheduleColor.COLOR_YELLOW;
                        break;
                    }
                case (int)TaskPrority.TASK_URGENT:
                    {
                        cp_model.CP_ColorID = (int)ScheduleColor.COLOR_RED;
                        break;
                    }
                default:
                    {
                        cp_model.CP_ColorID = ((int)ScheduleColor.COLOR_BLUE);
                        break;
                    }
            }
            string strUserID = Session["currentUserID"].ToString();
            cp_model.CP_Maker = int.Parse(strUserID);
            cp_model.CP_MakeDate = System.DateTime.Now;

            cp_bll.Add(cp_model);

            //更新接受状态
            aa_model = aa_bll.GetModelByTask(nTask);

            if (null != aa_model)
            {
                aa_model.TA_Status = (int)TaskStatus.TASK_ACCEPTED;
                aa_bll.Update(aa_model);
            }

            //刷新DataGrid
            MyTasksGrid.Reload();
            Ext.Net.X.Msg.Notify("成功", "<font color='green'>您已成功接受当前任务！</font>").Show();
        }

        //接受任务(TB_Tasks 中的任务)
        public void AcceptOwnTask(int nTask)
        {
            if (!IsWaitingTask(nTask, 1))
            {
                return;
            }
            Ixtalix.BLL.Tasks tasks = new Ixtalix.BLL.Tasks();
            Ixtalix.Model.Tasks model = tasks.GetModel(nTask);
            model.TK_Status = (int)TaskStatus.TASK_ACCEPTED;
            tasks.Update(model);

            Ixtalix.BLL.CalendarPerson cp_bll = new Ixtalix.BLL.CalendarPerson();
            Ixtalix.Model.CalendarPerson cp_model = new Ixtalix.Model.CalendarPerson();
            cp_model.CP_SrcMainID = nTask;
            cp_model.CP_Title = model.TK_Name;
            cp_model.CP_Content = model.TK_Content;
            cp_model.CP_StartDate = model.TK_StartDate;
            cp_model.CP_EndDate = model.TK_EndDate;
            cp_model.CP_ColorID = (int)ScheduleColor.COLOR_BLUE;
            cp_model.CP_Maker = int.Parse(Session["currentUserID"].ToString());
            cp_model.CP_MakeDate = System.DateTime.Now;
            cp_bll.Add(cp_model);

            MyTasksGrid.Reload();
            Ext.Net.X.Msg.Notify("成功", "<font color='green'>您已成功接受当前任务！</font>").Show();
        }

        //任务是否在当前用户的待办列表中
        private bool IsWaitingTask(int nTask, int nSrcType)
        {
            // Loads the user's whole waiting list (range 1 to int.MaxValue, the same query as the
            // grid) and filters it with DataTable.Select. For example, task 7 of type 2 gives the
            // filter "TK_Code=7 and SrcType=2". Any match means the task is waiting.
            return new Ixtalix.BLL.Tasks().GetAllTaskDetailByPage(1, int.MaxValue, 0, Session["currentUserID"].ToString()).Tables[0].Select("TK_Code=" + nTask + " and SrcType=" + nSrcType).Length > 0;
        }

        //更改任务排序
        [DirectMethod]
        public void SortTask(int nTask, int nDirect)
        {
            // Only source type 1 tasks can be reordered; for anything else the method returns
            // without a message.
            if (!IsWaitingTask(nTask, 1))
            {
                return;
            }
            Ixtalix.BLL.Tasks tasks = new Ixtalix.BLL.Tasks();
            Ixtalix.Model.Tasks tmpTask = tasks.GetModel(nTask);

            //上移
            if (1 == nDirect)
            {
                tmpTask.TK_TempOrder = tmpTask.TK_TempOrder - 1;
            }
            //下移
            else if (2 == nDirect)
            {
                tmpTask.TK_TempOrder = tmpTask.TK_TempOrder + 1;
            }
            tasks.Update(tmpTask);
        }

        //删除选中项
        [DirectMethod]
        public void DeleteSelectedTask(int nTask)
        {
            // Proceeds only if the current user is in the task's person list (TP_Person).
            // Otherwise it returns without feedback, and the grid is not reloaded.
            if (new Ixtalix.BLL.TaskPerson().GetPersonListByTask(nTask).Tables[0].Select("TP_Person=" + int.Parse(Session["currentUserID"].ToString())).Length == 0)
            {
                return;
            }
            DeleteCurrTask(nTask);
        }

        //作废选中项
        [DirectMethod]
        public void CancelSelectedTask(int nTask)
        {
            // Same person-list check as DeleteSelectedTask, then it voids the task through
            // CancelTask.
            if (new Ixtalix.BLL.TaskPerson().GetPersonListByTask(nTask).Tables[0].Select("TP_Person=" + int.Parse(Session["currentUserID"].ToString())).Length == 0)
            {
                return;
            }
            CancelTask(nTask);
        }

        /// <summary>
        /// Prepares the completion window for a task. It stores the task code in Hid and reads the
        /// source type from HidSrcType, which must already be set, then fills the read-only details
        /// and the editable fields before showing RecordWin.
        /// </summary>
        [DirectMethod]
        public void FinishTask(int nTask)
        {
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
            }
            //如果Type='2'是"指定任务"，type='1'的"自建任务”
            Hid.Text = nTask.ToString();
            string strType = HidSrcType.Text;
            if (string.IsNullOrEmpty(strType))
            {
                return;
            }
            if ("1" == strType)
            {
                Ixtalix.BLL.Tasks taskBll = new Ixtalix.BLL.Tasks();
                Ixtalix.Model.Tasks taskmodel = taskBll.GetModel(nTask);
                txtName.Text = taskmodel.TK_Name;
                txtStartdate.Value = taskmodel.TK_StartDate.ToShortDateString() + " " + taskmodel.TK_StartDate.ToShortTimeString();
                txtEnddate.Value = taskmodel.TK_EndDate.ToShortDateString() + " " + taskmodel.TK_EndDate.ToShortTimeString();
                // TK_DeadLine and TK_WorkTime are nullable and .Value is read directly, so the
                // task must have both a deadline and a worktime.
                txtDeadline.Text = taskmodel.TK_DeadLine.Value.ToShortDateString();
                txtWorkTime.Text = taskmodel.TK_WorkTime.Value.ToString();
                string strTemp = "";
                // The status code becomes a label for the read-only field; a status not listed,
                // including 1, shows as new.
                switch (taskmodel.TK_Status)
                {
                    case 1:
                        strTemp = "新建";
                        break;
                    case (int)TaskStatus.TASK_VERIFY:
                        strTemp = "审核";
                        break;
                    case (int)TaskStatus.TASK_FINISH:
                        strTemp = "完成";
                        break;
                    case (int)TaskStatus.TASK_MARKED:
                        strTemp = "评分";
                        break;
                    case (int)TaskStatus.TASK_TIMEOUT:
                        strTemp = "逾期";
                        break;
                    case (int)TaskStatus.TASK_STOP:
                        strTemp = "作废";
                        break;
                    default:
                        strTemp = "新建";
                        break;
                }
                txtStatus.Text = strTemp;
                Ixtalix.BLL.TaskAccomplish taskacc = new Ixtalix.BLL.TaskAccomplish();
                Ixtalix.Model.TaskAccomplish accmodel = taskacc.GetModelByTask(nTask);
                // An existing accomplishment record pre-fills the form with the values saved
                // before; otherwise the task's own dates and worktime are used, with 100 percent
                // and empty content as defaults.
                if (null != accmodel)
                {
                    // The date and time parts are split back into the separate date and time
                    // fields that BtnRecord_Click later recombines.
                    dtStartdate.Value = accmodel.TA_StartDate.ToShortDateString();
                    tfStartdate.Value = accmodel.TA_StartDate.ToShortTimeString();
                    dtEnddate.Value = accmodel.TA_EndDate.ToShortDateString();
                    tfEnddate.Value = accmodel.TA_EndDate.ToShortTimeString();
                    NumWorktime.Value = accmodel.TA_WorkTime;
                    if (null != accmodel.TA_Precent)
                    {
                        NumPercent.Text = accmodel.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        NumPercent.Text = "0";
                    }
                    strContent = accmodel.TA_Content;
                    taContent.Value = strContent;
                }
                else
                {
                    dtStartdate.Value = taskmodel.TK_StartDate.ToShortDateString();
                    tfStartdate.Value = taskmodel.TK_StartDate.ToShortTimeString();
                    dtEnddate.Value = taskmodel.TK_EndDate.ToShortDateString();
                    tfEnddate.Value = taskmodel.TK_EndDate.ToShortTimeString();
                    NumWorktime.Value = taskmodel.TK_WorkTime;
                    NumPercent.Text = "100";
                    strContent = "";
                    taContent.Value = "";
                }
            }
            else if ("2" == strType)
            {
                // Source type 2 reads the assignment and its AssignAccomplish record instead. It
                // also has a label for the accepted status, which AcceptTask sets.
                Ixtalix.BLL.Assign taskBLL = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign taskmodel = taskBLL.GetModel(nTask);
                txtName.Text = taskmodel.TK_Name;
                txtStartdate.Value = taskmodel.TK_StartDate.ToShortDateString() + " " + taskmodel.TK_StartDate.ToShortTimeString();
                txtEnddate.Value = taskmodel.TK_EndDate.ToShortDateString() + " " + taskmodel.TK_EndDate.ToShortTimeString();
                txtDeadline.Text = taskmodel.TK_DeadLine.Value.ToShortDateString();
                txtWorkTime.Text = taskmodel.TK_WorkTime.Value.ToString();
                string strTemp = "";
                switch (taskmodel.TK_Status)
                {
                    case (int)TaskStatus.TASK_NEW:
                        strTemp = "新建";
                        break;
                    case (int)TaskStatus.TASK_ACCEPTED:
                        strTemp = "已接受";
                        break;
                    case (int)TaskStatus.TASK_VERIFY:
                        strTemp = "审核";
                        break;
                    case (int)TaskStatus.TASK_FINISH:
                        strTemp = "完成";
                        break;
                    case (int)TaskStatus.TASK_MARKED:
                        strTemp = "评分";
                        break;
                    case (int)TaskStatus.TASK_TIMEOUT:
                        strTemp = "逾期";
                        break;
                    case (int)TaskStatus.TASK_STOP:
                        strTemp = "作废";
                        break;
                    default:
                        strTemp = "新建";
                        break;
                }
                txtStatus.Text = strTemp;
                Ixtalix.BLL.AssignAccomplish assignAcc = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish accmodel = assignAcc.GetModelByTask(nTask);
                if (null != accmodel)
                {
                    dtStartdate.Value = accmodel.TA_StartDate.ToShortDateString();
                    tfStartdate.Value = accmodel.TA_StartDate.ToShortTimeString();
                    dtEnddate.Value = accmodel.TA_EndDate.ToShortDateString();
                    tfEnddate.Value = accmodel.TA_EndDate.ToShortTimeString();
                    NumWorktime.Value = accmodel.TA_WorkTime;
                    if (null != accmodel.TA_Precent)
                    {
                        NumPercent.Text = accmodel.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        NumPercent.Text = "0";
                    }
                    strContent = accmodel.TA_Content;
                    taContent.Value = strContent;
                }
                else
                {
                    dtStartdate.Value = taskmodel.TK_StartDate.ToShortDateString();
                    tfStartdate.Value = taskmodel.TK_StartDate.ToShortTimeString();
                    dtEnddate.Value = taskmodel.TK_EndDate.ToShortDateString();
                    tfEnddate.Value = taskmodel.TK_EndDate.ToShortTimeString();
                    NumWorktime.Value = taskmodel.TK_WorkTime;
                    NumPercent.Text = "100";
                    strContent = "";
                    taContent.Value = "";
                }
            }
            //打开窗口
            RecordWin.Show();
        }
        /// <summary>
        /// Target of the No button in the confirm boxes built by CommandHandler, so that button's
        /// handler calls an existing direct method that does nothing on the server.
        /// </summary>
        [DirectMethod]
        public void DoNothing()
        {

        }
    }
}
