/*
 * Backs an Ext.Net task page with several handlers. A store handler fills the grid with one page
 * of the current user's tasks, but only once the hidden tab-strip id has a value. An export
 * handler turns the grid's submitted rows into a captioned Excel download and records it in the
 * operate log. Two handlers open a popup with one task's planned and actual details, storing the
 * selected id in the hidden Hid field. Every handler first checks the same three session keys and
 * redirects to the login page if any is missing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

using Ext.Net;
using Ixtalix.Web;
namespace Ixtalix.Web.View.Assign
{
    public partial class TaskCanceled : ParentPage
    {
        /// <summary>
        /// 打印全局变量
        /// </summary>
        public string strContent = "";
        /// <summary>
        /// 加载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with only a URL ends the response, so the rest of a handler does
            // not run after a failed check.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }

        /// <summary>
        /// 下载数据集数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AssignDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // This dereference relies on the redirect above stopping the request when the key is
            // null.
            string userid = Session["currentUserID"].ToString();
            string tabStripId = this.HidTabStripID.Text;

            // An empty hidden tab-strip id leaves the store unbound, so the grid stays empty until
            // the client sets it.
            if (string.IsNullOrEmpty(tabStripId))
            {
                return;
            }

            Ixtalix.BLL.Assign bll = new Ixtalix.BLL.Assign();

            //Get the filters
            string conStr = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.tb_tasks_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(conStr))
            {
                conStr = "";
            }
            DataSet ds = null;
           
            // The total is the row count of a fetch over 0 to int.MaxValue with the fixed argument
            // 4 and the user id. The page is then fetched from e.Start to e.Start + e.Limit, e.g.
            // Start 40, Limit 20 asks for 40 to 60.
            e.Total = bll.GetListAllByPage(0, int.MaxValue, 4, userid).Tables[0].Rows.Count;
            ds = bll.GetListAllByPage(e.Start, e.Start + e.Limit, 4, userid);
            this.MainStoreMyTasks.DataSource = ds.Tables[0];
            this.MainStoreMyTasks.DataBind();
        }

        /// <summary>
        /// 导出到Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The client posts the grid's rows in the hidden ExcelGridData field.
            // StoreSubmitDataEventArgs converts them to XML, which ReadXml loads into a DataSet.
            string gridData = this.ExcelGridData.Value.ToString();

            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(gridData, null);
            XmlNode xml = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // When the XML yields no table, nothing is exported and no log entry is written.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];                
                // Drops the code, audit and work-time columns. DataColumnCollection.Remove throws
                // ArgumentException if a named column is absent.
                dt.Columns.Remove("TK_Code");
                dt.Columns.Remove("TK_IsAudit");
                dt.Columns.Remove("TK_WorkTime");
                dt.AcceptChanges();
                string strTemp = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // Dates arrive with a T between the date and the time, and replacing it gives
                    // a space-separated value. Replace changes every T in the text.
                    strTemp = dr["TK_StartDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_StartDate"] = strTemp;

                    strTemp =dr["TK_EndDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["TK_EndDate"] = strTemp;

                    // Only the text 1 counts as activated; any other value, empty included, gets
                    // the other label.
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

                    // Status codes 1 to 6 become text labels; any other value stays as its raw
                    // code.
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
                    else if (strTemp == "6")
                    {
                        strTemp = "作废";
                    }
                    dr["TK_Status"] = strTemp;

                    // Priority codes 1 to 4 become text labels; other values are kept unchanged.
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

                // Sets captions for seven known columns; any other column keeps its default
                // caption, which is the column name.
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

                // The page title names both the sheet and the file, e.g. a title of Tasks gives
                // Tasks.xls. An empty title falls back to Export.
                string strTableName = Page.Title;
                if (strTableName == "")
                {
                    strTableName = "Export";
                }

                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(dt, strTableName, strTableName + ".xls");

                //写入操作日志
                {
                    // The entry is written after ExportByWeb returns. It records the current time,
                    // the session user id parsed as an int, and the page title as the object name.
                    Ixtalix.BLL.OperateLog operateLogBLL = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog operateLogModel = new Ixtalix.Model.OperateLog();
                    operateLogModel.OL_Date = DateTime.Now;
                    operateLogModel.OL_Event = "导出";
                    operateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    operateLogModel.OL_ParentObjectName = "任务中心";
                    operateLogModel.OL_ObjectName = Page.Title;
                    operateLogModel.OL_SQL = "";
                    operateLogBLL.Add(operateLogModel);
                }
            }
        }        

        /// <summary>
        /// Grid双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Grid1_DBClick(Object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The client sends the row id as RowViewID1. It is stored in Hid before the length
            // check, so an empty id leaves Hid empty and opens no popup.
            string idStr = e.ExtraParams["RowViewID1"].ToString();

            this.Hid.Text = idStr;
            if (idStr.Length > 0)
            {
                Ixtalix.BLL.Assign bll = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign model = bll.GetModel(int.Parse(idStr));
                this.txtName.Text = model.TK_Name;
                // Start and end show the short date and short time joined by a space, formatted in
                // the current culture.
                this.txtStartdate.Value =  model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                // Deadline and work time are read through .Value, so the task must have both set.
                this.txtDeadline.Text = model.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = model.TK_WorkTime.Value.ToString();
                string strTemp = "";
                // Status 1 to 6 map to labels; any other value shows the same label as 1.
                switch (model.TK_Status)
                {
                    case 1:
                        strTemp = "新建";
                        break;
                    case 2:
                        strTemp = "审核";
                        break;
                    case 3:
                        strTemp = "完成";
                        break;
                    case 4:
                        strTemp = "评分";
                        break;
                    case 5:
                        strTemp = "逾期";
                        break;
                    case 6:
                        strTemp = "作废";
                        break;
                    default:
                        strTemp = "新建";
                        break;
                }
                this.txtStatus.Text = strTemp;

                Ixtalix.BLL.AssignAccomplish bllAC = new Ixtalix.BLL.AssignAccomplish();
                // If a completion record exists, it supplies the actual dates, work time, percent
                // and content.
                Ixtalix.Model.AssignAccomplish modelAC = bllAC.GetModelByTask(int.Parse(idStr));
                if (modelAC != null)
                {
                    this.txtStartDate2.Value =  modelAC.TA_StartDate.ToShortDateString() + " " + modelAC.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = modelAC.TA_EndDate.ToShortDateString() + " " + modelAC.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = modelAC.TA_WorkTime.Value.ToString();
                    // A missing percent is shown as 0.
                    if (modelAC.TA_Precent != null)
                    {
                      this.txtPercent.Text = modelAC.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.txtPercent.Text = "0";
                    }
                    strContent = modelAC.TA_Content;
                    this.txtContent.Value = strContent;
                }
                else
                {
                    // With no completion record, the actual fields repeat the planned dates and
                    // work time, and the percent shows 100.
                    this.txtStartDate2.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                    this.txtWorktime2.Value = model.TK_WorkTime;
                    this.txtPercent.Text = "100";
                    strContent = "";
                    this.txtContent.Value = "";
                }

                this.PopWin.Show();
            }
        }

        /// <summary>
        /// command点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CommandHandler(Object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Both values come from the client event's extra parameters.
            string idStr = e.ExtraParams["id"];
            string commandStr = e.ExtraParams["command"];

            this.Hid.Text = idStr;

            // Hid is set before this check, so an empty id leaves it empty and opens no popup.
            if (string.IsNullOrEmpty(idStr))
            {
                return;
            }

            // Only the Detail command fills the popup; any other command only updates Hid.
            if (commandStr == "Detail")
            {
                // Fills the popup the same way as Grid1_DBClick: first the planned task fields and
                // status label, then the completion fields or their planned-value fallback.
                Ixtalix.BLL.Assign bll = new Ixtalix.BLL.Assign();
                Ixtalix.Model.Assign model = bll.GetModel(int.Parse(idStr));
                this.txtName.Text = model.TK_Name;
                this.txtStartdate.Value = model.TK_StartDate.ToShortDateString() + " " + model.TK_StartDate.ToShortTimeString();
                this.txtEnddate.Value = model.TK_EndDate.ToShortDateString() + " " + model.TK_EndDate.ToShortTimeString();
                this.txtDeadline.Text = model.TK_DeadLine.Value.ToShortDateString();
                this.txtWorkTime.Text = model.TK_WorkTime.Value.ToString();
                string strTemp="";
                switch (model.TK_Status)
                {
                    case 1:
                        strTemp = "新建";
                        break;
                    case 2:
                        strTemp = "审核";
                        break;
                    case 3:
                        strTemp = "完成";
                        break;
                    case 4:
                        strTemp = "评分";
                        break;
                    case 5:
                        strTemp = "逾期";
                        break;
                    case 6:
                        strTemp = "作废";
                        break;
                    default:
                        strTemp = "新建";
                        break;
                }
                this.txtStatus.Text = strTemp;

                Ixtalix.BLL.AssignAccomplish bllAC = new Ixtalix.BLL.AssignAccomplish();
                Ixtalix.Model.AssignAccomplish modelAC = bllAC.GetModelByTask(int.Parse(idStr));
                // The same rules as the double-click handler apply: a missing percent shows 0, and
                // a missing completion record shows 100 with empty content.
                if (modelAC != null)
                {
                    this.txtStartDate2.Value =  modelAC.TA_StartDate.ToShortDateString() + " " + modelAC.TA_StartDate.ToShortTimeString();
                    this.txtEnddate2.Value = modelAC.TA_EndDate.ToShortDateString() + " " + modelAC.TA_EndDate.ToShortTimeString();
                    this.txtWorktime2.Text = modelAC.TA_WorkTime.Value.ToString();
                    if (modelAC.TA_Precent != null)
                    {
                        this.txtPercent.Text = modelAC.TA_Precent.Value.ToString();
                    }
                    else
                    {
                        this.txtPercent.Text = "0";
                    }
                    strContent = modelAC.TA_Content;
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

                this.PopWin.Show();
            }
        }
    }
}
