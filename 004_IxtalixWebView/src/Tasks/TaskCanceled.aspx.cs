/*
 * Code-behind for a web page that shows the current user's tasks of category 4 in a paged grid,
 * exports the grid's rows to an Excel file, and opens a read-only detail popup for one task. Every
 * handler first checks three session keys and redirects to the login page if any is missing. The
 * grid store pulls its rows through tb_tasks_DataBind. The export works only on the JSON the
 * client posts back, not on a fresh query. Both Grid1_DBClick and CommandHandler fill the same
 * popup fields from the task and its accomplishment record.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;
using Ixtalix.DBUtility;
using System.Xml;
using System.Collections.Generic;



namespace Ixtalix.Web.View.Tasks
{
    public partial class TaskCanceled : Ixtalix.Web.ParentPage
    {
        /// <summary>
        /// Set by the detail handlers to the accomplishment content, or to empty when there is
        /// none, at the same time as txtContent.
        /// </summary>
        public string strContent = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The same three-key session check opens every handler. Response.Redirect with a
            // single argument ends the response, so the code below it never runs without a
            // session.
            if (Session["currentUserID"] == null || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }
        /// <summary>
        /// 查询工作任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The session check above ensures currentUserID is present when this line runs.
            string userID = Session["currentUserID"].ToString();
            string tabStripID = this.HidTabStripID.Text;
            // With no tab strip ID the method returns before setting e.Total or binding, so the
            // store gets no rows.
            if (string.IsNullOrEmpty(tabStripID))
            {
                return;
            }

            Ixtalix.BLL.Tasks bll = new Ixtalix.BLL.Tasks();
            //过滤条件
            string strFilter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_tasks_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(strFilter))
            {
                strFilter = "";
            }
            DataSet ds = null;

            // The total is found by fetching every row from 0 to int.MaxValue and counting them.
            // The page itself is fetched on the next line, so each refresh makes two queries.
            e.Total = bll.GetAllTaskDetailByPage(0, int.MaxValue, 4, userID).Tables[0].Rows.Count;
            // The second argument is the end position (start plus limit), not a count. For
            // example, Start 20 and Limit 20 ask for the range 20 to 40.
            ds = bll.GetAllTaskDetailByPage(e.Start, e.Start + e.Limit, 4, userID);//作废

            this.MainStoreMyTasks.DataSource = ds.Tables[0];
            this.MainStoreMyTasks.DataBind();
        }


        /// <summary>
        /// Excel导出所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // ExcelGridData holds the grid rows posted from the client. StoreSubmitDataEventArgs
            // converts that text to XML, and ReadXml loads it into a DataSet, so the export
            // contains exactly what the client sent.
            string data = this.ExcelGridData.Value.ToString();
            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(data, null);
            XmlNode xml = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
           
            // When the posted data yields no table, nothing is exported and nothing is logged.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                //列
                dt.Columns.Remove("TK_Code");
                // DataColumnCollection.Remove throws ArgumentException if a column is absent, so
                // the posted rows must include TK_Code, TK_IsAudit and TK_WorkTime.
                dt.Columns.Remove("TK_IsAudit");


                dt.Columns.Remove("TK_WorkTime");

                // AcceptChanges commits the column removals before the rows are rewritten below.
                dt.AcceptChanges();
                string strValue = "";
                //行数据处理
                foreach (DataRow dr in dt.Rows)
                {
                    strValue = dr["TK_StartDate"].ToString();
                    // Replace changes every 'T' in the value to a space. This turns the date/time
                    // separator of serialized dates into a space.
                    strValue = strValue.Replace("T", " ");
                    dr["TK_StartDate"] = strValue;
                    strValue = dr["TK_EndDate"].ToString();
                    strValue = strValue.Replace("T", " ");
                    dr["TK_EndDate"] = strValue;
                    strValue = dr["TK_IsActivate"].ToString();
                    // Only the exact string "1" counts as active. Any other value, including
                    // empty, is written as the inactive label.
                    if (strValue == "1")
                    {
                        strValue = "是";
                    }
                    else
                    {
                        strValue = "否";
                    }
                    dr["TK_IsActivate"] = strValue;
                    // Status codes 1 to 5 become labels. Any other value is written back
                    // unchanged, because strValue still holds the original text.
                    strValue = dr["TK_Status"].ToString();
                    if (strValue == "1")
                    {
                        strValue = "未开始";
                    }
                    else if (strValue == "2")
                    {
                        strValue = "进行中";
                    }
                    else if (strValue == "3")
                    {
                        strValue = "已完成";
                    }
                    else if (strValue == "4")
                    {
                        strValue = "正在等待其他人";
                    }
                    else if (strValue == "5")
                    {
                        strValue = "已推迟";
                    }
                    dr["TK_Status"] = strValue;
                    // Priority codes 1 to 4 become labels, and any other value passes through
                    // unchanged, as with status.
                    strValue = dr["TK_Priority"].ToString();
                    if (strValue == "1")
                    {
                        strValue = "低";
                    }
                    else if (strValue == "2")
                    {
                        strValue = "普通";
                    }
                    else if (strValue == "3")
                    {
                        strValue = "重要";
                    }
                    else if (strValue == "4")
                    {
                        strValue = "紧急";
                    }

                    dr["TK_Priority"] = strValue;
                }
                //列Cation处理
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only captions change here, so the column names stay the same. Columns not
                    // listed keep their default caption.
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
                //导出
                string strFileName = this.Page.Title;
                // The page title becomes both the sheet/title argument and the file name. An empty
                // title gives "Export" and "Export.xls".
                if (strFileName == "") { strFileName = "Export"; }
                UtilityExcel.ExportByWeb(dt, strFileName, strFileName + ".xls");
                //记日志
                Ixtalix.BLL.OperateLog logBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logModel = new Ixtalix.Model.OperateLog();
                logModel.OL_Date = DateTime.Now;
                logModel.OL_Event = "导出";
                // int.Parse throws if the session user ID is not a whole number. The export has
                // already been sent when this runs.
                logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logModel.OL_ParentObjectName = "任务中心";
                logModel.OL_ObjectName = this.Page.Title;
                // The log entry for an export stores an empty SQL field.
                logModel.OL_SQL = "";
                logBll.Add(logModel);
            }
        }

        /// <summary>
        /// 双击查看详细内容或者点击查看按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // RowViewID1 is written to the hidden field Hid before it is checked, so Hid holds it
            // even when no popup opens.
            string strID = e.ExtraParams["RowViewID1"].ToString();
            this.Hid.Text = strID;
            // The task is shown only if it appears in the user's own category-4 list with
            // SrcType=1. int.Parse runs before the text is joined into the Select filter, so a
            // non-numeric ID throws FormatException. For example, "15" gives the filter
            // "TK_Code=15 and SrcType=1". The list is fetched again in full for this check.
            if (strID.Length > 0 && new Ixtalix.BLL.Tasks().GetAllTaskDetailByPage(1, int.MaxValue, 4, Session["currentUserID"].ToString()).Tables[0].Select("TK_Code=" + int.Parse(strID) + " and SrcType=1").Length > 0)
            {
                Ixtalix.BLL.Tasks bll = new Ixtalix.BLL.Tasks();
                Ixtalix.Model.Tasks model = bll.GetModel(int.Parse(strID));
                txtName.Text = model.TK_Name;
                // Dates are shown as the short date and short time joined by a space, formatted
                // with the server's current culture.
                txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                txtDeadline.Text = model.TK_DeadLine.HasValue ? model.TK_DeadLine.Value.ToShortDateString() : "";
                txtWorkTime.Text = model.TK_WorkTime.HasValue ? model.TK_WorkTime.Value.ToString() : "";
                string strStatus = "";
                // Codes 1 to 6 map to labels. Any other code falls to default and shows the same
                // label as code 1.
                switch (model.TK_Status)
                {
                    case 1:
                        strStatus = "新建";
                        break;
                    case 2:
                        strStatus = "审核";
                        break;
                    case 3:
                        strStatus = "完成";
                        break;
                    case 4:
                        strStatus = "评分";
                        break;
                    case 5:
                        strStatus = "逾期";
                        break;
                    case 6:
                        strStatus = "作废";
                        break;
                    default:
                        strStatus = "新建";
                        break;
                }
                txtStatus.Text = strStatus;
                //完成情况
                Ixtalix.BLL.TaskAccomplish acBll = new Ixtalix.BLL.TaskAccomplish();
                // When the task has an accomplishment record, the second group of fields shows
                // that record. Otherwise it shows the task's own values.
                Ixtalix.Model.TaskAccomplish acModel = acBll.GetModelByTask(int.Parse(strID));
                if (acModel != null)
                {
                    this.txtStartDate2.Value = acModel.TA_StartDate.ToShortDateString() + " " + acModel.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = acModel.TA_EndDate.ToShortDateString() + " " + acModel.TA_EndDate.ToShortTimeString();
                    // TA_WorkTime is read through .Value, so a record found here must carry a work
                    // time. TA_Precent, by contrast, is null-checked and shows "0" when null.
                    this.txtWorktime2.Text = acModel.TA_WorkTime.Value.ToString();
                    if (acModel.TA_Precent != null)
                    {
                        this.txtPercent.Text = acModel.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.txtPercent.Text = "0";
                    }
                    //内容
                    strContent = acModel.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    this.txtStartDate2.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                    // This branch assigns the nullable TK_WorkTime to Value directly, while the
                    // branch above sets Text from a string.
                    this.txtWorktime2.Value = model.TK_WorkTime;
                    // With no accomplishment record, the percent shows 100 and the content is
                    // empty.
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }

                // The popup opens only after every field has been filled. If the list check fails,
                // nothing is shown.
                this.PopWin.Show();
            }
        }

        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null
                || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The grid command supplies the row ID and the command name. Only the "Detail" command
            // opens the popup.
            string strID = e.ExtraParams["id"];
            string strAction = e.ExtraParams["command"];
            this.Hid.Text = strID;
            // An empty ID returns after Hid has already been cleared to that empty value.
            if (string.IsNullOrEmpty(strID))
            {
                return;
            }
            // The "Detail" command uses the same SrcType=1 membership check as the double-click
            // handler. The fields below are filled the same way, so a change to one handler likely
            // needs the same change in the other.
            if (strAction == "Detail" && new Ixtalix.BLL.Tasks().GetAllTaskDetailByPage(1, int.MaxValue, 4, Session["currentUserID"].ToString()).Tables[0].Select("TK_Code=" + int.Parse(strID) + " and SrcType=1").Length > 0)
            {
                Ixtalix.BLL.Tasks bll = new Ixtalix.BLL.Tasks();
                Ixtalix.Model.Tasks model = bll.GetModel(int.Parse(strID));
                txtName.Text = model.TK_Name;
                txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                txtDeadline.Text = model.TK_DeadLine.HasValue ? model.TK_DeadLine.Value.ToShortDateString() : "";
                txtWorkTime.Text = model.TK_WorkTime.HasValue ? model.TK_WorkTime.Value.ToString() : "";
                string strStatus = "";
                switch (model.TK_Status)
                {
                    case 1:
                        strStatus = "新建";
                        break;
                    case 2:
                        strStatus = "审核";
                        break;
                    case 3:
                        strStatus = "完成";
                        break;
                    case 4:
                        strStatus = "评分";
                        break;
                    case 5:
                        strStatus = "逾期";
                        break;
                    case 6:
                        strStatus = "作废";
                        break;
                    default:
                        strStatus = "新建";
                        break;
                }
                txtStatus.Text = strStatus;
                //完成情况
                Ixtalix.BLL.TaskAccomplish acBll = new Ixtalix.BLL.TaskAccomplish();
                Ixtalix.Model.TaskAccomplish acModel = acBll.GetModelByTask(int.Parse(strID));
                if (acModel != null)
                {
                    this.txtStartDate2.Value = acModel.TA_StartDate.ToShortDateString() + " " + acModel.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = acModel.TA_EndDate.ToShortDateString() + " " + acModel.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = acModel.TA_WorkTime.Value.ToString();
                    if (acModel.TA_Precent != null)
                    {
                        this.txtPercent.Text = acModel.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.txtPercent.Text = "0";
                    }

                    //内容
                    strContent = acModel.TA_Content;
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
                // The same popup as the double-click path opens. Other command names, or IDs not
                // in the list, leave it closed.
                this.PopWin.Show();
            }
        }
      
       
    }
}
