/*
 * Server side of a weekly report editor built on Ext.Net. On the first, non-Ajax load it checks
 * the session, reads the optional id, ed and dt query values, fills the problem and suggestion
 * boxes, and sets a Monday-to-Sunday date range. Store refresh handlers fill the next-week plan
 * grid, the this-week record grid and a paged task list. A direct method rebuilds a person picker
 * on demand. Saving checks that the week is unique and that the user owns the report, writes the
 * header row, replaces both child tables from JSON held in hidden fields, and logs the action.
 */
using Ext.Net;
using System;
using System.Data;
using System.Web;
using System.Xml;

namespace Ixtalix.Web.View.Bulletin
{
    public class MyBulletinWeekEdit : ParentPage
    {
        /// <summary>
        /// Server-control references whose names match the control IDs in the page markup; Ext.Net
        /// fills them before the handlers below run.
        /// </summary>
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidDelData;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Hidden HidpChild;
        protected global::Ext.Net.Hidden HidrChild;
        /// <summary>
        /// On save, these two hidden fields hold the plan grid and record grid rows as a JSON
        /// array, which BtnSave_Click parses into a DataSet.
        /// </summary>
        protected global::Ext.Net.Hidden brwpGridData;
        protected global::Ext.Net.Hidden brwrGridData;
        protected global::Ext.Net.Hidden HidpPrincipal;
        protected global::Ext.Net.Hidden HidrPrincipal;
        protected global::Ext.Net.Hidden HidIsFinished;
        protected global::Ext.Net.Hidden HidType;
        protected global::Ext.Net.Hidden HidUsr;
        protected global::Ext.Net.Hidden HidName;
        protected global::Ext.Net.Store brwpStore;
        protected global::Ext.Net.Store brwrStore;
        protected global::Ext.Net.Store PopupPersonStore;
        protected global::Ext.Net.Store StorePrincipalCombo;
        protected global::Ext.Net.Store StoreTask;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.FormPanel SelectWinForm12;
        protected global::Ext.Net.TableLayout TableLayout6;
        protected global::Ext.Net.Panel Panel18;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel14;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.Button btnImpByTask;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.GridPanel brwrGrid;
        protected global::Ext.Net.DateField dtbrwrGridDate;
        protected global::Ext.Net.TextField txtbrwrGridDesc;
        protected global::Ext.Net.Checkbox chkbrwrGridIsFinish;
        protected global::Ext.Net.TextField txtbrwrGridFollow;
        protected global::Ext.Net.RowSelectionModel brwrSM;
        protected global::Ext.Net.GridPanel brwpGrid;
        protected global::Ext.Net.TextField txtbrwpGridDesc;
        protected global::Ext.Net.RowSelectionModel brwpSM;
        protected global::Ext.Net.FormPanel brwForm;
        protected global::Ext.Net.Panel bottomPanel1;
        protected global::Ext.Net.TextField txtProblem;
        protected global::Ext.Net.Panel bottomPanel2;
        protected global::Ext.Net.TextField txtSuggest;
        protected global::Ext.Net.Button btnSave;
        protected global::Ext.Net.Button btnBack;
        protected global::Ext.Net.Window SelectWin;
        protected global::Ext.Net.FormPanel SelectWinForm;
        protected global::Ext.Net.TableLayout TableLayout5;
        protected global::Ext.Net.Panel Panel7;
        protected global::Ext.Net.TextField txtQueryName;
        protected global::Ext.Net.Button Button9;
        protected global::Ext.Net.Button Button10;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.GridPanel GridSelectWin;
        protected global::Ext.Net.Button Button11;
        protected global::Ext.Net.Button Button12;
        protected global::Ext.Net.Window winFromTask;
        protected global::Ext.Net.GridPanel gridTask;
        protected global::Ext.Net.CheckboxSelectionModel chkSelectModel;
        protected global::Ext.Net.Button btnRec;
        protected global::Ext.Net.Button btnPlan;
        protected global::Ext.Net.Button Button4;

        /// <summary>
        /// Holds the last child-table query result; both grid bind handlers overwrite it.
        /// </summary>
        private DataSet ds;

        /// <summary>
        /// The report id as text, or empty when creating a new report. A new page instance is made
        /// for each request, so every handler reads Request["id"] again instead of relying on this
        /// value.
        /// </summary>
        public string strHid = "";
        public string strContent = "";

        /// <summary>
        /// Each handler starts with the same session check; Response.Redirect with only a URL ends
        /// the response, so the rest of the handler does not run for a missing login.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Ajax callbacks skip this block so the values the user has edited in the controls are
            // not overwritten.
            if (!ExtNet.IsAjaxRequest)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                    Hid.Text = strHid;
                }
                Ixtalix.BLL.BulletinReportWeek brule = new Ixtalix.BLL.BulletinReportWeek();
                Ixtalix.Model.BulletinReportWeek reportWeek = new Ixtalix.Model.BulletinReportWeek();
                if (strHid.Length > 0)
                {
                    // ed equal to "0" opens an existing report read-only by hiding the save
                    // button; any other value, or none, leaves it visible.
                    if (Request["ed"] != null)
                    {
                        string ed = Request["ed"].ToString();
                        if (ed == "0")
                        {
                            btnSave.Visible = false;
                        }
                    }
                    // int.Parse throws if the id is not numeric.
                    reportWeek = brule.GetModel(int.Parse(strHid));
                    txtProblem.Text = reportWeek.BRW_Problem;
                    txtSuggest.Text = reportWeek.BRW_Suggest;
                }

                // Default range is the current week. ((int)DayOfWeek + 6) % 7 + 1 maps Monday to 1
                // and Sunday to 7. On a Wednesday (3) this gives 9 % 7 + 1 = 3, so AddDays(1 - 3)
                // steps back two days. On a Sunday (0) it gives 7, so AddDays(-6) reaches the
                // previous Monday. The time of day from Now is kept.
                DateTime now = DateTime.Now;
                DateTime monday = now.AddDays(1 - (((int)now.DayOfWeek + 6) % 7 + 1));//本周周一
                DateTime sunday = monday.AddDays(6);//本周周日
                this.dtStartDate.SelectedDate = monday;
                this.dtEndDate.SelectedDate = sunday;

                // A dt value replaces the default range with dt through dt + 6 days; it is not
                // snapped to a Monday here, and DateTime.Parse throws on text it cannot read.
                if (Request["dt"] != null)
                {
                    string dt = Request["dt"].ToString();
                    DateTime dtTime = DateTime.Parse(dt);
                    this.dtStartDate.SelectedDate = dtTime;
                    this.dtEndDate.SelectedDate = dtTime.AddDays(6);

                }

                HidUsr.Text = Session["currentUserID"].ToString();
                HidName.Text = Session["usertruename"].ToString();
            }
        }

        /// <summary>
        /// Refresh handler for the next-week plan grid: loads the plan rows that belong to the
        /// report id in strHid.
        /// </summary>
        protected void brwpDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                Hid.Text = strHid;
            }
            Ixtalix.BLL.BulletinReportWeekPlan brulePlan = new Ixtalix.BLL.BulletinReportWeekPlan();
            ds = brulePlan.GetListDetail(strHid);
            DataTable dt = ds.Tables[0];
            // When the report has no plan rows, one placeholder row is added (code 0, main 0,
            // today, weekday 1) so the editable grid starts with a row. AcceptChanges marks it
            // Unchanged instead of Added.
            if (dt.Rows.Count == 0)
            {
                DataRow dr = null;
                dr = dt.NewRow();
                dr["BRWP_Code"] = 0;
                dr["BRWP_Main"] = 0;
                dr["BRWP_Date"] = DateTime.Now.ToShortDateString();
                dr["BRWP_Weekday"] = 1;
                dr["BRWP_Order"] = 0;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
            this.brwpStore.DataSource = dt;
            this.brwpStore.DataBind();
        }

        /// <summary>
        /// Refresh handler for the this-week record grid; it follows the same pattern as
        /// brwpDataBind, and its placeholder row also sets principal to 0 and finished to false.
        /// </summary>
        protected void brwrDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                Hid.Text = strHid;
            }
            Ixtalix.BLL.BulletinReportWeekRec brulePlan = new Ixtalix.BLL.BulletinReportWeekRec();
            ds = brulePlan.GetListDetail(strHid);
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0)
            {
                DataRow dr = null;
                dr = dt.NewRow();
                dr["BRWR_Code"] = 0;
                dr["BRWR_Main"] = 0;
                dr["BRWR_Date"] = DateTime.Now.ToShortDateString();
                dr["BRWR_Weekday"] = 1;
                dr["BRWR_Principal"] = 0;
                dr["BRWR_IsFinished"] = false;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
            this.brwrStore.DataSource = dt;
            this.brwrStore.DataBind();
        }

        /// <summary>
        /// Direct event on the start date: keeps the end date six days after whatever start date
        /// was picked, without moving the start to a Monday.
        /// </summary>
        protected void ChangeEndDate(object sender, DirectEventArgs e)
        {
            this.dtEndDate.SelectedDate = this.dtStartDate.SelectedDate.AddDays(6);
        }

        /// <summary>
        /// Callable from client script to fill the person picker, filtered by a name fragment.
        /// </summary>
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            // On Ajax calls the grid already has columns from an earlier call, so all of them are
            // removed first. Removing index 0 iCount times empties the list as it shrinks; without
            // this step every call would append another four columns.
            if (ExtNet.IsAjaxRequest)
            {
                int iCount = GridSelectWin.ColumnModel.Columns.Count;
                for (int i = 0; i < iCount; i++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            GridSelectWin.ColumnModel.Columns.Add(new Column { DataIndex = "PS_Name", Header = "姓名" });
            GridSelectWin.ColumnModel.Columns.Add(new Column { DataIndex = "DE_DeptName", Header = "所属部门" });
            GridSelectWin.ColumnModel.Columns.Add(new Column { DataIndex = "PS_SexName", Header = "性别" });
            GridSelectWin.ColumnModel.Columns.Add(new Column { DataIndex = "PS_EmployeeNo", Header = "工号" });

            Ixtalix.BLL.Person b = new Ixtalix.BLL.Person();
            // Null or empty input means no filter. Otherwise a LIKE condition is built with single
            // quotes doubled, so O'Neil becomes PS_Name like '%O''Neil%'.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = b.GetPersonDetailList(strCondition);

            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();

            this.GridSelectWin.Render();
            // Reconfigure sends the rebuilt column model and the store ID to the client grid,
            // which an Ajax call needs because the grid is already rendered there.
            if (ExtNet.IsAjaxRequest)
            {
                ColumnModel colModel = GridSelectWin.ColumnModel;
                GridSelectWin.Reconfigure("PopupPersonStore", colModel);
            }
        }

        /// <summary>
        /// Saves the header row, then deletes and re-inserts both child tables, then writes an
        /// operation log entry. Any early return sets Success to false, and the client receives
        /// ErrorMessage.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                Hid.Text = strHid;
            }
            // Whatever date is picked, it is moved back to the Monday of its week with the same
            // formula as Page_Load. For example, a Friday start gives (5 + 6) % 7 + 1 = 5 and
            // AddDays(-4). The report is always stored as Monday through Sunday.
            DateTime dtStart = this.dtStartDate.SelectedDate;
            DateTime monday = dtStart.AddDays(1 - (((int)dtStart.DayOfWeek + 6) % 7 + 1));//本周周一
            DateTime sunday = monday.AddDays(6);//本周周日

            Ixtalix.BLL.BulletinReportWeek brule = new Ixtalix.BLL.BulletinReportWeek();
            // ExistByWeek is asked whether the current user already has a report starting on that
            // Monday; the three branches below decide whether that blocks the save.
            bool isExist = brule.ExistByWeek(int.Parse(Session["currentUserID"].ToString()), monday);
            if (Request["id"] != null)
            {
                if (Request["dt"] != null)
                {
                    string dtStr = Request["dt"].ToString();
                    DateTime dtTime = DateTime.Parse(dtStr);
                    // When editing, a clash only matters if the week was moved away from the
                    // original dt. The comparison is exact, so the time parts must also match. The
                    // message carries the clashing Monday as a short date.
                    if (monday.CompareTo(dtTime) != 0)
                    {
                        if (isExist)
                        {
                            e.ErrorMessage = monday.ToString("d");
                            e.Success = false;
                            return;
                        }

                    }
                }
                else
                {
                    // An id without a dt is rejected with an empty message.
                    e.ErrorMessage = "";
                    e.Success = false;
                    return;
                }
            }
            else
            {
                // A new report is rejected when its week already exists, again returning the
                // Monday as the message.
                if (isExist)
                {
                    e.ErrorMessage = monday.ToString("d");
                    e.Success = false;
                    return;
                }
            }


            //创建周报
            Ixtalix.Model.BulletinReportWeek reportWeek = new Ixtalix.Model.BulletinReportWeek();

            if (strHid.Length > 0)
            {
                reportWeek = brule.GetModel(int.Parse(strHid));
                // Only the report's own person may overwrite it; otherwise the save fails with an
                // empty message.
                if (reportWeek.BRW_Person != int.Parse(Session["currentUserID"].ToString()))
                {
                    e.ErrorMessage = "";
                    e.Success = false;
                    return;
                }
            }
            reportWeek.BRW_Problem = txtProblem.Text;
            reportWeek.BRW_Suggest = txtSuggest.Text;
            reportWeek.BRW_Person = int.Parse(Session["currentUserID"].ToString());
            reportWeek.BRW_StartDate = monday;
            reportWeek.BRW_EndDate = sunday;
            // Every save resets both status fields to 0 and stamps fill and submit time with now,
            // including saves of existing reports.
            reportWeek.BRW_FinishedStatus = 0;
            reportWeek.BRW_BulletinStatus = 0;
            reportWeek.BRW_FillDate = DateTime.Now;
            reportWeek.BRW_Filler = int.Parse(Session["currentUserID"].ToString());
            reportWeek.BRW_SubmitDate = DateTime.Now;

            //主题表事物
            bool result = false;
            string strActionType = "";
            int intHid = 0;//周报主表的主键
            if (strHid.Length > 0)
            {
                intHid = Convert.ToInt32(strHid.Trim());
                result = brule.Update(reportWeek);
                strActionType = "更新";
            }
            else
            {
                // Add returns the new key; Convert.ToBoolean treats 0 as failure and any other
                // value as success, and the key becomes BRWP_Main/BRWR_Main for the child rows.
                intHid = brule.Add(reportWeek);
                result = Convert.ToBoolean(intHid);
                strActionType = "新增";
            }

            //如果成功则先删除旧数据，再保存新数据
            if (result)
            {
                Ixtalix.BLL.BulletinReportWeekPlan brulePlan = new Ixtalix.BLL.BulletinReportWeekPlan();
                Ixtalix.Model.BulletinReportWeekPlan reportWeekPlan = new Ixtalix.Model.BulletinReportWeekPlan();

                Ixtalix.BLL.BulletinReportWeekRec bruleRec = new Ixtalix.BLL.BulletinReportWeekRec();
                Ixtalix.Model.BulletinReportWeekRec reportWeekRec = new Ixtalix.Model.BulletinReportWeekRec();


                // Old child rows are removed only for an existing report. If a grid is then
                // submitted empty, that report ends up with no rows of that kind.
                if (strHid.Length > 0)
                {
                    brulePlan.DeleteByID(int.Parse(strHid));
                    bruleRec.DeleteByID(int.Parse(strHid));
                }

                //2 保存子表，子表1：下周工作计划
                String materialInfii = "";
                StoreSubmitDataEventArgs ss = null;
                XmlNode xnn = null;
                materialInfii = this.brwpGridData.Value.ToString();
                // An empty string or "[]" means the grid sent no rows. Otherwise
                // StoreSubmitDataEventArgs turns the JSON into XML, and ReadXml infers a table
                // with one row per grid record.
                if (materialInfii != "" && materialInfii != "[]")
                {
                    ss = new StoreSubmitDataEventArgs(materialInfii, null);
                    xnn = ss.Xml;
                    DataSet dss = new DataSet();
                    dss.ReadXml(new XmlNodeReader(xnn));
                    for (int j = 0; j < dss.Tables[0].Rows.Count; j++)
                    {

                        // The same model object is filled again for each row before Add. Any field
                        // not set in the loop carries over from the previous row.
                        reportWeekPlan.BRWP_Main = intHid;
                        reportWeekPlan.BRWP_Date = Convert.ToDateTime(dss.Tables[0].Rows[j]["BRWP_Date"].ToString());
                        DateTime worDate = reportWeekPlan.BRWP_Date;
                        DayOfWeek weekDate = worDate.DayOfWeek;
                        // Weekday is recomputed from the row's date rather than read from the
                        // grid, Monday 1 through Sunday 7, matching the formula used for the week
                        // start.
                        switch (weekDate)
                        {
                            case DayOfWeek.Monday:
                                reportWeekPlan.BRWP_Weekday = 1;
                                break;
                            case DayOfWeek.Tuesday:
                                reportWeekPlan.BRWP_Weekday = 2;
                                break;
                            case DayOfWeek.Wednesday:
                                reportWeekPlan.BRWP_Weekday = 3;
                                break;
                            case DayOfWeek.Thursday:
                                reportWeekPlan.BRWP_Weekday = 4;
                                break;
                            case DayOfWeek.Friday:
                                reportWeekPlan.BRWP_Weekday = 5;
                                break;
                            case DayOfWeek.Saturday:
                                reportWeekPlan.BRWP_Weekday = 6;
                                break;
                            case DayOfWeek.Sunday:
                                reportWeekPlan.BRWP_Weekday = 7;
                                break;
                        }
                        // Order is always stored as 0, so the submitted row order is not kept in
                        // this field.
                        reportWeekPlan.BRWP_Order = 0;
                        reportWeekPlan.BRWP_TaskInfo = dss.Tables[0].Rows[j]["BRWP_TaskInfo"].ToString();
                        brulePlan.Add(reportWeekPlan);
                    }
                }
                xnn = null;
                //子表2：本周工作记录及问题总结
                materialInfii = this.brwrGridData.Value.ToString();
                if (materialInfii != "" && materialInfii != "[]")
                {
                    ss = new StoreSubmitDataEventArgs(materialInfii, null);
                    xnn = ss.Xml;
                    DataSet dss = new DataSet();
                    dss.ReadXml(new XmlNodeReader(xnn));
                    for (int j = 0; j < dss.Tables[0].Rows.Count; j++)
                    {
                        reportWeekRec.BRWR_Main = intHid;
                        reportWeekRec.BRWR_Date = Convert.ToDateTime(dss.Tables[0].Rows[j]["BRWR_Date"].ToString());
                        DayOfWeek testDay = reportWeekRec.BRWR_Date.DayOfWeek;
                        switch (testDay)
                        {
                            case DayOfWeek.Monday:
                                reportWeekRec.BRWR_Weekday = 1;
                                break;
                            case DayOfWeek.Tuesday:
                                reportWeekRec.BRWR_Weekday = 2;
                                break;
                            case DayOfWeek.Wednesday:
                                reportWeekRec.BRWR_Weekday = 3;
                                break;
                            case DayOfWeek.Thursday:
                                reportWeekRec.BRWR_Weekday = 4;
                                break;
                            case DayOfWeek.Friday:
                                reportWeekRec.BRWR_Weekday = 5;
                                break;
                            case DayOfWeek.Saturday:
                                reportWeekRec.BRWR_Weekday = 6;
                                break;
                            case DayOfWeek.Sunday:
                                reportWeekRec.BRWR_Weekday = 7;
                                break;
                        }
                        reportWeekRec.BRWR_Order = 0;
                        reportWeekRec.BRWR_TaskInfo = dss.Tables[0].Rows[j]["BRWR_TaskInfo"].ToString();

                        // The checkbox value arrives as text; Convert.ToBoolean accepts "true" or
                        // "false" in any letter case and throws a FormatException for other text,
                        // including an empty string. The result is stored as 1 or 0.
                        if (Convert.ToBoolean(dss.Tables[0].Rows[j]["BRWR_IsFinished"].ToString()))
                        {
                            reportWeekRec.BRWR_IsFinished = 1;
                        }
                        else
                        {
                            reportWeekRec.BRWR_IsFinished = 0;
                        }
                        reportWeekRec.BRWR_Performance = dss.Tables[0].Rows[j]["BRWR_Performance"].ToString();
                        reportWeekRec.BRWR_LeftProblem = dss.Tables[0].Rows[j]["BRWR_LeftProblem"].ToString();
                        reportWeekRec.BRWR_FollowInfo = dss.Tables[0].Rows[j]["BRWR_FollowInfo"].ToString();
                        bruleRec.Add(reportWeekRec);
                    }
                }
                //记录日志
                Ixtalix.BLL.OperateLog b = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logM = new Ixtalix.Model.OperateLog();
                logM.OL_Date = DateTime.Now;
                logM.OL_Event = strActionType;
                logM.OL_User = int.Parse(Session["currentUserID"].ToString());
                logM.OL_ParentObjectName = "简报中心";
                logM.OL_ObjectName = "周报管理";
                logM.OL_SQL = "";
                b.Add(logM);
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                // Reached only when Update returns false or Add returns 0; child tables and the
                // log are not touched.
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }

        /// <summary>
        /// Refresh handler for the task picker, limited to the current user's tasks. It passes
        /// start and start + limit, so start 20 with limit 10 requests 20 and 30.
        /// </summary>
        protected void taskDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strUserID = Session["currentUserID"].ToString();
            Ixtalix.BLL.Tasks b = new Ixtalix.BLL.Tasks();
            DataSet ds = b.GetAllTaskDetailByPage(e.Start, e.Start + e.Limit, 0, strUserID);
            this.StoreTask.DataSource = ds.Tables[0];
            this.StoreTask.DataBind();
        }
    }

    /// <summary>
    /// Minimal page with one form whose load handler does nothing; it shares only the namespace
    /// with the week editor above.
    /// </summary>
    public class MyBulletinQuarter : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
