/*
 * Lets a user review daily bulletins within a week-long date window and record feedback on them.
 * Page_Load seeds the two date fields with the previous Monday-to-Sunday week, and the
 * previous/next buttons shift that window. Every grid refresh (bbrdDataBind) or query click reads
 * the fields back into a BRD_BulletinDate range clause for the paged business-layer query.
 * BtnReview_Click creates or updates a review keyed by the hidden fields Hid and HidSel, marks the
 * bulletin finished and writes an operation log. BtnSaveToExcel turns grid rows posted by the
 * client into a spreadsheet download.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Xml;
using System.Data;

namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinDayReview : ParentPage
    {
        #region 页面初始化
        /// <summary>
        /// Every handler repeats this session check. Response.Redirect with one argument ends the
        /// response, so nothing below it runs for a request missing any of the three session
        /// values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The date fields are seeded only on a full page load, so Ajax direct events from the
            // toolbar keep whatever dates the user picked.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> MenuList = (Dictionary<string, string>)Session["MenuList"];

                if (MenuList != null)
                {
                    DateTime dt = DateTime.Now;
                    // DayOfWeek formatted with "d" is its number, Sunday 0 through Saturday 6, so
                    // the offset 1 - day - 7 lands on Monday of the previous week. A Wednesday (3)
                    // gives 1 - 3 - 7 = -9 days. A Sunday gives -6, the Monday of the week that
                    // Sunday closes, because Sunday counts as day 0.
                    DateTime startDate= dt.AddDays(1 - Convert.ToInt32(dt.DayOfWeek.ToString("d")) - 7);
                    dtStartDate.SelectedDate = startDate;
                    // The end is six days after the start, which is the Sunday of that week.
                    dtEndDate.SelectedDate = startDate.AddDays(6);
                    
                }
            }
        }
        #endregion

        #region 绑定表格数据
        /// <summary>
        /// Store refresh handler used for paging and reloads. The grid's column filters from the
        /// request become a WHERE fragment, and the date range is always ANDed onto it, so the grid
        /// only shows rows inside the two date fields.
        /// </summary>
        protected void bbrdDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Dates are rendered with the short-date pattern of the server's current culture and
            // spliced into the SQL text as quoted literals, so the database must read that format
            // as a date.
            string start = dtStartDate.SelectedDate.ToString("d");
            string end = dtEndDate.SelectedDate.ToString("d");
            string currUser = Session["currentUserID"].ToString();
            Ixtalix.BLL.BulletinReportDay bll = new Ixtalix.BLL.BulletinReportDay();
            string filter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[bbrdFilter.ParamPrefix]);
            if (string.IsNullOrEmpty(filter))
            {
                filter = " BRD_BulletinDate between '" + start + "' and '" + end + "'";
            }
            else
            {
                filter = filter + " and BRD_BulletinDate between '" + start + "' and '" + end + "'";
            }
            // The total drives the paging toolbar's page count.
            e.Total = bll.GetRecordCount(filter);
            // The fourth argument is an end index, not a page size. With 25 rows per page, the
            // second page asks for rows 25 to 50. The current user id is passed along with the
            // filter.
            DataSet ds = bll.GetListDetailEmployeesByPage(filter, "", e.Start, e.Start + e.Limit, currUser);
            bbrdStore.DataSource = ds.Tables[0];
            bbrdStore.DataBind();
        }
        /// <summary>
        /// Sets the end seven days after the start, one day more than the six used by Page_Load and
        /// the week buttons.
        /// </summary>
        protected void ChangeEndDate(object sender, Ext.Net.DirectEventArgs e)
        {
            dtEndDate.SelectedDate = dtStartDate.SelectedDate.AddDays(7);
        }
        /// <summary>
        /// Moves the window to the week before the one holding the current start date, using the
        /// same Monday arithmetic as Page_Load. A start on Monday (1) gives 1 - 1 - 7 = -7, which
        /// is the previous Monday, and the end is that week's Sunday. This handler and the
        /// next-week handler change only the fields and do not rebind the store themselves.
        /// </summary>
        protected void btnQryPrev_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            DateTime dt = dtStartDate.SelectedDate;
            DateTime startDate = dt.AddDays(1 - Convert.ToInt32(dt.DayOfWeek.ToString("d")) - 7);
            dtStartDate.SelectedDate = startDate;
            dtEndDate.SelectedDate = startDate.AddDays(6);
        }

        /// <summary>
        /// First finds Monday of the start date's own week (offset 1 - day, which is 0 for a
        /// Monday), then places the window one week later: start plus 7 and end plus 13. A Sunday
        /// start has offset +1, so the new window begins eight days after that Sunday.
        /// </summary>
        protected void btnQryNext_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            DateTime dt = dtStartDate.SelectedDate;
            DateTime startDate = dt.AddDays(1 - Convert.ToInt32(dt.DayOfWeek.ToString("d")));
            dtStartDate.SelectedDate = startDate.AddDays(7);
            dtEndDate.SelectedDate = startDate.AddDays(13);
        }
        #endregion
        #region 按时间查询数据
        /// <summary>
        /// Rebinds using only the date range, ignoring any grid column filters. It always loads the
        /// first page, with end index 25.
        /// </summary>
        protected void btnQuery_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string start = dtStartDate.SelectedDate.ToString("d");
            string end = dtEndDate.SelectedDate.ToString("d");
            string currUser = Session["currentUserID"].ToString();
            Ixtalix.BLL.BulletinReportDay bll = new Ixtalix.BLL.BulletinReportDay();
            string filter = " BRD_BulletinDate between '" + start + "' and '" + end + "'";
            DataSet ds = bll.GetListDetailEmployeesByPage(filter, "", 0, 25, currUser);
            bbrdStore.DataSource = ds.Tables[0];
            bbrdStore.DataBind();

        }
        #endregion
        #region 添加反馈内容
        /// <summary>
        /// Saves the text in taContent as feedback on the bulletin whose id is in Hid. A non-empty
        /// HidSel holds an existing review id and switches the save from insert to update. The same
        /// test is made twice: once to load the record and once to choose between Update and Add.
        /// </summary>
        protected void BtnReview_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            #region 权限控制
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            #endregion

            Ixtalix.BLL.BulletinReportReview ddBll = new Ixtalix.BLL.BulletinReportReview();
            Ixtalix.Model.BulletinReportReview model = new Ixtalix.Model.BulletinReportReview();
            if (HidSel.Text.Length > 0)
            {
                model = ddBll.GetModel(int.Parse(HidSel.Text));
            }
            // Whether new or loaded, the review is stamped as scored by the current user now, with
            // fixed status 3 and 100 percent.
            model.BRR_Bulletin = int.Parse(Hid.Text);
            model.BRR_ScoreInfo = taContent.Text;
            model.BRR_IsScore = 1;
            model.BRR_Scorer = int.Parse(Session["currentUserID"].ToString());
            model.BRR_ScoreDate = DateTime.Now;
            model.BRR_ScoreStatus = 3;
            model.BRR_ScorePrecent = 100;
            bool bResult = false;
            string strType = "";
            int LastID = 0;
            if (HidSel.Text.Length > 0)
            {
                LastID = Convert.ToInt32(HidSel.Text.Trim());
                bResult = ddBll.Update(model);
                strType = "更新";
            }
            else
            {
                LastID = ddBll.Add(model);
                // Add returns the new id. Convert.ToBoolean treats any non-zero id as success and
                // 0 as failure.
                bResult = Convert.ToBoolean(LastID);
                strType = "新增";
            }
            if (bResult)
            {

                Ixtalix.BLL.BulletinReportDay sicBll = new Ixtalix.BLL.BulletinReportDay();
                Ixtalix.Model.BulletinReportDay sic = new Ixtalix.Model.BulletinReportDay();
                // After a successful save, the bulletin itself is reloaded and flagged with status
                // and finished values of 1.
                if (Hid.Text.Length > 0)
                {
                    sic = sicBll.GetModel(int.Parse(Hid.Text));
                    sic.BRD_BulletinStatus = 1;
                    sic.BRD_FinishedStatus = 1;
                    sicBll.Update(sic);
                }
                
                #region 记录操作日志
                Ixtalix.BLL.OperateLog log = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog omodel = new Ixtalix.Model.OperateLog();
                omodel.OL_Date = System.DateTime.Now;
                // The log event is the insert or update label chosen above, recorded under a fixed
                // parent object name and the page title.
                omodel.OL_Event = strType;
                omodel.OL_User = Convert.ToInt32(Session["currentUserID"].ToString());
                omodel.OL_ParentObjectName = "简报中心";
                omodel.OL_ObjectName =this.Page.Title;
                omodel.OL_SQL = "";
                log.Add(omodel);
                #endregion
                ReviewWin.Hide();
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                // Reloading the grid asks its store for fresh rows, so the reviewed bulletin shows
                // its new state.
                bbrdGrid.Reload();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion


        #region 导出到Excel

        /// <summary>
        /// ExcelGridData carries the grid rows serialized by the client. StoreSubmitDataEventArgs
        /// turns them into XML, and DataSet.ReadXml infers a table from that XML. Nothing is
        /// exported or logged when no table results.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {

            #region 权限控制
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            #endregion

            string gridData = ExcelGridData.Value.ToString();

            Ext.Net.StoreSubmitDataEventArgs args = new Ext.Net.StoreSubmitDataEventArgs(gridData, null);
            System.Xml.XmlNode xml = args.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                DataTable data = ds.Tables[0];
                // DataColumnCollection.Remove throws when a name is missing, so every column
                // listed here must be present in the posted rows. Renaming a grid field means
                // changing this list.
                data.Columns.Remove("BR_Code");
                data.Columns.Remove("BR_Type");
                data.Columns.Remove("BR_Maker");
                data.Columns.Remove("BR_MakeDate");
                data.Columns.Remove("BR_IsAudit");
                data.Columns.Remove("BR_Evaluation");
                data.Columns.Remove("BR_AssessPrecent");
                data.Columns.Remove("BR_Score");
                data.Columns.Remove("BR_Evaluater");
                data.Columns.Remove("BR_EvaluateDate");
                data.Columns.Remove("BR_Status");
                data.AcceptChanges();

                string dateTime = "";
                foreach (DataRow row in data.Rows)
                {
                    // Posted dates use ISO form with a T between date and time; replacing the T
                    // with a space gives a plain date-time string in the sheet.
                    dateTime = row["BR_StartDate"].ToString();
                    dateTime = dateTime.Replace("T", " ");
                    row["BR_StartDate"] = dateTime;
                    dateTime = row["BR_EndDate"].ToString();
                    dateTime = dateTime.Replace("T", " ");
                    row["BR_EndDate"] = dateTime; 
                }

                // Captions label the exported columns. Columns not named here keep the default
                // caption, which is the column name.
                foreach (DataColumn item in data.Columns)
                {
                    switch (item.ColumnName)
                    {
                        case "PS_Name":
                            item.Caption = "姓名";
                            break;
                        case "BR_Name":
                            item.Caption = "简报标题";
                            break;
                        case "TypeName":
                            item.Caption = "类型";
                            break;
                        case "BR_StartDate":
                            item.Caption = "开始时间";
                            break;
                        case "BR_EndDate":
                            item.Caption = "结束时间";
                            break;
                        case "BR_EstPrecent":
                            item.Caption = "估计完成率";
                            break;
                        case "BR_AuditPrecent":
                            item.Caption = "实际完成率";
                            break;
                        case "BR_Summarize":
                            item.Caption = "目标概述";
                            break;

                        default:
                            break;
                    }
                }
                // An empty page title falls back to Export, which is used both as the title
                // argument and in the .xls file name.
                string fileName = this.Page.Title;
                if (fileName == "")
                    fileName = "Export";
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(data, fileName, fileName + ".xls");

                Ixtalix.BLL.OperateLog log = new Ixtalix.BLL.OperateLog();
                #region 操作日志
                Ixtalix.Model.OperateLog model = new Ixtalix.Model.OperateLog();
                model.OL_Date = System.DateTime.Now;
                model.OL_Event = "导出";
                model.OL_User = int.Parse(Session["currentUserID"].ToString());
                model.OL_ParentObjectName = "简报中心";
                model.OL_ObjectName = this.Page.Title;
                model.OL_SQL = "";
                log.Add(model);
                #endregion

            }
        }
        #endregion


        protected void BtnView_Click(object sender, Ext.Net.DirectEventArgs e)
        {
        }
        protected void Grid_DBClick(object sender, Ext.Net.DirectEventArgs e)
        {
        }
    }
}
