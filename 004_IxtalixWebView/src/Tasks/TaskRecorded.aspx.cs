/*
 * Shows the signed-in user's recorded tasks in a paged grid, exports the grid rows to an Excel
 * file, and lets the user open a task and save a completion record for it. Every handler first
 * checks three session values and sends the user to the login page if any is missing. Opening a
 * task, by double-click or by the "Detail" row command, fills the record window and stores the
 * task ID in the hidden field Hid. BtnRecord_Click later reads that ID back, saves the completion
 * record, and then marks the task and its calendar entry as done.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Ext.Net;
using Ixtalix.Web.Utility;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace Ixtalix.Web.View.Tasks
{
    public partial class TaskRecorded : Ixtalix.Web.ParentPage
    {
        /// <summary>
        /// Holds the content of the completion record loaded by the open-window handlers, or ""
        /// when none exists. A new page instance is created for each request, so the value does not
        /// carry over between requests.
        /// </summary>
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session values must be present. Otherwise the user is redirected to the
            // login page and nothing else in the handler runs.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            // Runs only on a full page load, not on Ext.Net AJAX calls such as store refreshes or
            // direct events, so the button visibility is set once.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                //利用Session["MenuList"]里的值控制每个按钮以及模块的权限
                Dictionary<string, string> moduleList = (Dictionary<string, string>)Session["MenuList"];
                // MenuList maps module names to permission strings. The dictionary must contain
                // this module's key, because the indexer throws when the key is absent.
                if (moduleList != null)
                {
                    string tmpStr = moduleList["已办任务"];
                    if (!String.IsNullOrEmpty(tmpStr))
                    {
                        // Each character of the permission string is a flag, and the string needs
                        // at least seven characters. Only index 5, the export flag, is acted on
                        // here: for a string such as "1111101", index 5 is '0', so the export
                        // button is hidden.
                        char tmpAssignRole, tmpViewRole, tmpAddRole, tmpModifyRole;
                        char tmpDelRole, tmpExportRole, tmpAssignTask;
                        tmpAssignRole = tmpStr[0]; tmpViewRole = tmpStr[1]; tmpAddRole = tmpStr[2]; tmpModifyRole = tmpStr[3];
                        tmpDelRole = tmpStr[4]; tmpExportRole = tmpStr[5]; tmpAssignTask = tmpStr[6];
                        if (tmpExportRole.Equals('0')) { BtnToExcel.Visible = false; }
                    }
                }
            }
        }
        //数据绑定
        protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            string userid = Session["currentUserID"].ToString();
            Ixtalix.BLL.Tasks tkBll = new Ixtalix.BLL.Tasks();
            // The store sends a start offset and a page size, and the method passes a start and an
            // end. For example, Start 20 and Limit 20 become 20 and 40. The third argument is
            // fixed at 1, the same value BtnRecord_Click uses.
            DataSet ds = tkBll.GetAllTaskDetailByPage(e.Start, e.Start + e.Limit, 1, userid);
            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();
         
        }
        /// <summary>
        /// The client posts the grid rows as JSON in the ExcelGridData hidden field.
        /// StoreSubmitDataEventArgs turns that JSON into XML, which is then read into a DataSet.
        /// </summary>
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            string jsonResult = ExcelGridData.Value.ToString();
            Ext.Net.StoreSubmitDataEventArgs e1 = new Ext.Net.StoreSubmitDataEventArgs(jsonResult, null);
            XmlNode xml = e1.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // If the XML yields no table, nothing is exported and no log entry is written.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // These columns must exist in the posted data, because DataColumnCollection.Remove
                // throws for an unknown name.
                dt.Columns.Remove("TK_Code");
                dt.Columns.Remove("TK_IsAudit");
                dt.Columns.Remove("TK_WorkTime");
                dt.AcceptChanges();
                //处理数据
                string tmpValue = "";
                foreach (DataRow dr in dt.Rows)
                { 
                    // Posted dates use a 'T' between date and time, so "yyyy-MM-ddTHH:mm:ss"
                    // becomes "yyyy-MM-dd HH:mm:ss". Every 'T' in the value is replaced.
                    tmpValue=dr["TK_StartDate"].ToString ();
                    tmpValue = tmpValue.Replace("T", " ");
                    dr["TK_StartDate"] = tmpValue;

                    tmpValue = dr["TK_EndDate"].ToString();
                    tmpValue = tmpValue.Replace("T", " ");
                    dr["TK_EndDate"] = tmpValue;

                  // "1" becomes the yes label; any other value, including empty, becomes the no
                  // label.
                  tmpValue=dr["TK_IsActivate"].ToString ();
                  if (tmpValue == "1")
                      tmpValue = "是";
                  else
                      tmpValue = "否";
                  dr["TK_IsActivate"] = tmpValue;

                      // Codes 1 to 5 become display labels. Any other value keeps its raw text,
                      // because tmpValue is written back unchanged. This label set is separate
                      // from the one the record window uses.
                      tmpValue=dr["TK_Status"].ToString ();
                      if (tmpValue == "1")
                          tmpValue = "未开始";
                      else if (tmpValue == "2")
                          tmpValue = "进行中";
                      else if (tmpValue == "3")
                          tmpValue = "已完成";
                      else if (tmpValue == "4")
                          tmpValue = "正在等待其他人";
                      else if(tmpValue=="5")
                          tmpValue = "已推迟";
                      dr["TK_Status"] = tmpValue;

                   // Codes 1 to 4 become priority labels; other values are written back unchanged.
                   tmpValue=dr["TK_Priority"].ToString ();
                   if (tmpValue == "1")
                       tmpValue = "低";
                   else if (tmpValue == "2")
                       tmpValue = "普通";
                   else if (tmpValue == "3")
                       tmpValue = "重要";
                   else if(tmpValue=="4")
                       tmpValue = "紧急";
                   dr["TK_Priority"] = tmpValue;
                }
                // Gives the listed columns display captions. Columns not listed keep the default
                // caption, which is the column name.
                foreach (DataColumn dc in dt.Columns)
                {
                        switch (dc.ColumnName)
                        {
                            case "TK_Name": dc.Caption = "任务名称";
                                break;
                            case "TK_StartDate": dc.Caption = "开始时间";
                                break;
                            case "TK_EndDate": dc.Caption = "结束时间";
                                break;
                            case "TK_Status": dc.Caption = "任务状态";
                                break;
                            case "TK_IsActivate": dc.Caption = "是否激活";
                                break;
                            case "TK_Priority": dc.Caption = "优先级";
                                break;
                            case "TK_Content": dc.Caption = "任务内容";
                                break;
                        }
                }
              

                // The page title names both the sheet and the file. An empty title gives "Export"
                // and "Export.xls".
                string fileName = this.Page.Title;
                if (fileName == "")
                    fileName = "Export";
                UtilityExcel.ExportByWeb(dt , fileName, fileName + ".xls");
                // After the export, an operation log entry is written. Its user ID is parsed from
                // the session value, which must be an integer string.
                Ixtalix.BLL.OperateLog infoLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog tmodel = new Ixtalix.Model.OperateLog();

                tmodel.OL_Date = Convert.ToDateTime(DateTime.Now);
                tmodel.OL_Event = "导出";
                tmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                tmodel.OL_ParentObjectName = "任务中心";
                tmodel.OL_ObjectName = this.Page.Title;
                tmodel.OL_SQL = "";
                infoLog.Add(tmodel);
            }
        }
        /// <summary>
        /// A double-click opens the record window for the row ID sent in RowViewID1. The ID is
        /// stored in Hid first, so an empty ID clears Hid and no window opens. The "Detail" branch
        /// of CommandHandler repeats this body, so any change must be made in both places.
        /// </summary>
        protected void Grid1_DBClick(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            string strID = e.ExtraParams["RowViewID1"].ToString();
            Hid.Text = strID;
            if (strID.Length > 0)
            {
                //任务表对象
                Ixtalix.BLL.Tasks tkBll = new Ixtalix.BLL.Tasks();
                // The task's read-only fields are filled first. Start and end show the short date
                // and short time in the current culture, and a missing deadline or work time shows
                // as empty text.
                Ixtalix.Model.Tasks tkModel = tkBll.GetModel(Int32.Parse(strID));
                this.txtName.Text = tkModel.TK_Name;
                this.txtStartdate.Value = tkModel.TK_StartDate.ToShortDateString() + " " + tkModel.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = tkModel.TK_EndDate.ToShortDateString() + " " + tkModel.TK_EndDate.ToShortTimeString();
                this.txtDeadline.Text = tkModel.TK_DeadLine.HasValue ? tkModel.TK_DeadLine.Value.ToShortDateString() : "";
                this.txtWorkTime.Text = tkModel.TK_WorkTime.HasValue ? tkModel.TK_WorkTime.Value.ToString() : "";

                //任务状态
                string tkStatus = "";
                // Status codes 1 to 6 map to labels. Any other value shows the same label as code
                // 1.
                switch (tkModel.TK_Status)
                {
                    case 1: tkStatus = "新建"; break;
                    case 2: tkStatus = "审核"; break;
                    case 3: tkStatus = "完成"; break;
                    case 4: tkStatus = "评分"; break;
                    case 5: tkStatus = "逾期"; break;
                    case 6: tkStatus = "作废"; break;
                    default: tkStatus = "新建"; break;
                }
                this.txtStatus.Text = tkStatus;
                //根据TaskID判断
                Ixtalix.BLL.TaskAccomplish taBll = new Ixtalix.BLL.TaskAccomplish();
                // An existing completion record for the task takes priority. Without one, the
                // editable fields default to the task's own times and work time, with percent set
                // to 100.
                Ixtalix.Model.TaskAccomplish taModel = taBll.GetModelByTask(Int32.Parse(strID));
                if (taModel != null)
                {
                    //开始时间
                    this.dtStartdate.Value = taModel.TA_StartDate.ToShortDateString();
                    this.tfStartdate.Value = taModel.TA_StartDate.ToShortTimeString();
                    this.dtEnddate.Value = taModel.TA_EndDate.ToShortDateString();
                    this.tfEnddate.Value = taModel.TA_EndDate.ToShortTimeString();
                    this.NumWorktime.Value = taModel.TA_WorkTime;
                    // A null percent shows as "0".
                    if (taModel.TA_Precent != null)
                    {
                        this.NumPercent.Text = taModel.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.NumPercent.Text = "0";
                    }
                    strContent = taModel.TA_Content;
                    this.taContent.Value = strContent;
                }
                else
                {
                    this.dtStartdate.Value = tkModel.TK_StartDate.ToShortDateString();
                    this.tfStartdate.Value = tkModel.TK_StartDate.ToShortTimeString();
                    this.dtEnddate.Value = tkModel.TK_EndDate.ToShortDateString();
                    this.tfEnddate.Value = tkModel.TK_EndDate.ToShortTimeString();
                    this.NumWorktime.Value = tkModel.TK_WorkTime;
                    this.NumPercent.Text = "100";
                    strContent = "";
                    this.taContent.Value = "";
                }
                // The window is shown only after all fields have been filled.
                RecordWin.Show();

            }
        }
        /// <summary>
        /// Saves a completion record for the task whose ID the open handlers left in Hid.
        /// </summary>
        protected void BtnRecord_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            string strTask = Hid.Text ;
            // An empty Hid means no task was opened, so nothing is saved.
            if (strTask.Length == 0) return;
            string strUserID = Session["currentUserID"].ToString();
            // Loads the user's full task list, rows 1 to int.MaxValue, and requires a row with
            // this TK_Code and SrcType=1. Otherwise the handler returns without any message.
            // Int32.Parse makes sure only a number is placed in the filter expression, and it
            // throws if Hid is not numeric.
            if (new Ixtalix.BLL.Tasks().GetAllTaskDetailByPage(1, int.MaxValue, 1, strUserID).Tables[0].Select("TK_Code=" + Int32.Parse(strTask) + " and SrcType=1").Length == 0) return;
            //数据更新
            Ixtalix.BLL.TaskAccomplish taBll = new Ixtalix.BLL.TaskAccomplish();
            Ixtalix.Model.TaskAccomplish taModel = new Ixtalix.Model.TaskAccomplish();
            string strValue = "";
            taModel.TA_Task = Int32.Parse(strTask);
            taModel.TA_Person = Int32.Parse(strUserID);

            //开始时间
            DateTime tmpDateTime = Convert.ToDateTime(dtStartdate.Value.ToString().Trim ());
            tmpDateTime = tmpDateTime.AddHours(tfStartdate.SelectedTime.Hours);
            tmpDateTime = tmpDateTime.AddMinutes(tfStartdate.SelectedTime.Minutes);
            taModel.TA_StartDate = tmpDateTime;
            //结束时间
            tmpDateTime = Convert.ToDateTime(dtEnddate.Value.ToString().Trim());
            tmpDateTime = tmpDateTime.AddHours(tfEnddate.SelectedTime.Hours);
            tmpDateTime = tmpDateTime.AddMinutes(tfEnddate.SelectedTime.Minutes);
            taModel.TA_EndDate = tmpDateTime;
            DateTime nowT = System.DateTime.Now;
            //计算今日为星期几
            int weekNum = Convert.ToInt32(nowT.DayOfWeek);
            //本周开始第一天
            int firstDay = -1 * weekNum + 1;
            //本周结束的一天
            int lastDay = 5 - weekNum;
            // The new completion record is always saved with status 3.
            taModel.TA_Status = 3;
            // A null or blank work time becomes "0". A non-numeric value makes Convert.ToDecimal
            // throw.
            if(this.NumWorktime.Value !=null)
                strValue = this.NumWorktime.Value.ToString().Trim();
            if (String.IsNullOrEmpty(strValue))
                strValue = "0";
            else
                strValue = strValue.Trim();

            taModel.TA_WorkTime = Convert.ToDecimal(strValue);
            // The percent is read from Value here, while the open handlers write Text. A null
            // Value becomes "0".
            if (this.NumPercent.Value != null)
                strValue = this.NumPercent.Value.ToString().Trim();
            else
                strValue = "0";
            taModel.TA_Precent = Convert.ToDecimal(strValue);
            taModel.TA_Content = taContent.Text.Trim();

            bool flag = false;
            int tmpResult = taBll.Add(taModel);
            // Convert.ToBoolean treats any non-zero result from Add as success. For example, 1
            // gives true and 0 gives false.
            flag = Convert.ToBoolean(tmpResult);
            if (flag)
            {
                //还要更改任务表的状态为完成
                Ixtalix.BLL.Tasks tkBll = new Ixtalix.BLL.Tasks();
                // These updates run only after the insert reports success. The task's status is
                // set to 3, then its calendar entry, found by the task ID as source ID, is given
                // color ID 1.
                Ixtalix.Model.Tasks tkModel = tkBll.GetModel(Int32.Parse(strTask));
                tkModel.TK_Status = 3;
                tkBll.Update(tkModel);
                //任务相关更新
                Ixtalix.BLL.CalendarPerson calendarPsn = new Ixtalix.BLL.CalendarPerson();
                Ixtalix.Model.CalendarPerson cpModel = calendarPsn.GetModelBySrcMainID(Int32.Parse(strTask));
                cpModel.CP_ColorID = 1;
                calendarPsn.Update(cpModel);
                // On success the user is notified and the window is hidden. On failure the window
                // stays open so the user can try again.
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                //加载窗口隐藏
                RecordWin.Hide();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// Handles grid row commands that carry "id" and "command". Hid is set before the empty
        /// check, so an empty ID clears it. Only "Detail" does further work; any other command only
        /// updates Hid.
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            string strID = e.ExtraParams["id"];
            string strCmd = e.ExtraParams["command"];
            Hid.Text = strID;
            if (string.IsNullOrEmpty(strID))
            {
                return;
            }
            //更新任务
            if (strCmd == "Detail")
            {
                //任务表对象
                Ixtalix.BLL.Tasks tkBll = new Ixtalix.BLL.Tasks();
                // Same filling logic as Grid1_DBClick: task fields first, then the existing
                // completion record or the task defaults, then the window is shown.
                Ixtalix.Model.Tasks tkModel = tkBll.GetModel(Int32.Parse(strID));
                this.txtName.Text = tkModel.TK_Name;
                this.txtStartdate.Value = tkModel.TK_StartDate.ToShortDateString() + " " + tkModel.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = tkModel.TK_EndDate.ToShortDateString() + " " + tkModel.TK_EndDate.ToShortTimeString();
                this.txtDeadline.Text = tkModel.TK_DeadLine.HasValue ? tkModel.TK_DeadLine.Value.ToShortDateString() : "";
                this.txtWorkTime.Text = tkModel.TK_WorkTime.HasValue ? tkModel.TK_WorkTime.Value.ToString() : "";

                //任务状态
                string tkStatus = "";
                switch (tkModel.TK_Status)
                {
                    case 1: tkStatus = "新建"; break;
                    case 2: tkStatus = "审核"; break;
                    case 3: tkStatus = "完成"; break;
                    case 4: tkStatus = "评分"; break;
                    case 5: tkStatus = "逾期"; break;
                    case 6: tkStatus = "作废"; break;
                    default: tkStatus = "新建"; break;
                }
                this.txtStatus.Text = tkStatus;
                //根据TaskID判断
                Ixtalix.BLL.TaskAccomplish taBll = new Ixtalix.BLL.TaskAccomplish();
                Ixtalix.Model.TaskAccomplish taModel = taBll.GetModelByTask(Int32.Parse(strID));
                if (taModel != null)
                {
                    //开始时间
                    this.dtStartdate.Value = taModel.TA_StartDate.ToShortDateString();
                    this.tfStartdate.Value = taModel.TA_StartDate.ToShortTimeString();
                    this.dtEnddate.Value = taModel.TA_EndDate.ToShortDateString();
                    this.tfEnddate.Value = taModel.TA_EndDate.ToShortTimeString();
                    this.NumWorktime.Value = taModel.TA_WorkTime;
                    if (taModel.TA_Precent != null)
                    {
                        this.NumPercent.Text = taModel.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.NumPercent.Text = "0";
                    }
                    strContent = taModel.TA_Content;
                    this.taContent.Value = strContent;
                }
                else
                {
                    this.dtStartdate.Value = tkModel.TK_StartDate.ToShortDateString();
                    this.tfStartdate.Value = tkModel.TK_StartDate.ToShortTimeString();
                    this.dtEnddate.Value = tkModel.TK_EndDate.ToShortDateString();
                    this.tfEnddate.Value = tkModel.TK_EndDate.ToShortTimeString();
                    this.NumWorktime.Value = tkModel.TK_WorkTime;
                    this.NumPercent.Text = "100";
                    strContent = "";
                    this.taContent.Value = "";
                }
                RecordWin.Show();

            }
          

        }



    }
}
