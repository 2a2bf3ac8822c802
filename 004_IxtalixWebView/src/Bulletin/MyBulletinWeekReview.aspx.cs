/*
 * Lists weekly bulletin reports for a chosen week, records a review against one report, and
 * exports the grid rows to Excel. The two date fields are the state that ties the handlers
 * together: Page_Load presets them to the previous Monday-to-Sunday week, the previous and next
 * buttons move them by whole weeks, and bbrwDataBind reads them to build the date part of the
 * query. BtnReview_Click adds a review record, marks the report as reviewed, writes an operation
 * log entry and reloads the grid, which runs bbrwDataBind again. Each server handler except the
 * date ones first checks three session keys and sends the user to the login page if any is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using System.Data;
using Ixtalix.Model;
using Ixtalix.BLL;//引入逻辑处理层
using Ixtalix.Web.Utility;//引入公用方法

namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinWeekReview : Ixtalix.Web.ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //身份验证，用户是否已经登录
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Response.Redirect with only a URL ends the response, so nothing below runs for a
                // request without all three session keys.
                Response.Redirect("/View/Login.aspx");
            }

            // Store refreshes and DirectEvents come back as Ajax requests, so skipping them here
            // keeps the dates the user picked from being reset to the default week.
            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> dicMenuList = (Dictionary<string, string>)Session["MenuList"];
                if (dicMenuList != null)
                {
                    // The dictionary indexer throws KeyNotFoundException if the menu list has no
                    // entry for this key.
                    string strMenuList = dicMenuList["下属周报批阅"];
                    if (!string.IsNullOrEmpty(strMenuList))
                    {
                        char c;
                        c = strMenuList[0];
                        c = strMenuList[1];
                        c = strMenuList[2];
                        c = strMenuList[3];
                        c = strMenuList[4];
                        c = strMenuList[5];
                        c = strMenuList[6];
                    }
                    DateTime SelDate = DateTime.Now;
                    // ((int)DayOfWeek + 6) % 7 + 1 numbers Monday as 1 through Sunday as 7, so 1
                    // minus that steps back to this week's Monday and -7 one more week; for a
                    // Wednesday, (3+6)%7+1 = 3, 1-3-7 = -9 days, the Monday of last week.
                    DateTime dtStart = SelDate.AddDays(1 - (((int)SelDate.DayOfWeek + 6) % 7 + 1) - 7);
                    this.dtStartDate.SelectedDate = dtStart;
                    // Adding six days to that Monday gives the Sunday that closes the same week.
                    this.dtEndDate.SelectedDate = dtStart.AddDays(6);//之前
                }
            }
        }
        /// <summary>
        /// Builds the query from the grid's column filters plus the date range, then fills the
        /// store with one page of rows.
        /// </summary>
        protected void bbrwDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The "d" format uses the server culture's short date pattern, so the text placed in
            // the query follows that culture.
            string dtBegin = this.dtStartDate.SelectedDate.ToString("d");
            string dtEnd = this.dtEndDate.SelectedDate.ToString("d");
            string strCurrentUser = Session["currentUserID"].ToString();
            Ixtalix.BLL.BulletinReportWeek bll = new Ixtalix.BLL.BulletinReportWeek();
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.bbrwFilter.ParamPrefix]);
            // BETWEEN includes both ends, so reports starting on the first or last day of the
            // range are listed.
            if (string.IsNullOrEmpty(strWhere)) { strWhere = " BRW_StartDate between '" + dtBegin + "' and '" + dtEnd + "'"; }
            else { strWhere += " and BRW_StartDate between '" + dtBegin + "' and '" + dtEnd + "'"; }
            // The total uses the same filter so the paging toolbar can show the page count.
            e.Total = bll.GetRecordCount(strWhere);

            // The page bounds are passed as start and start plus limit; with Start 20 and Limit 20
            // the call gets 20 and 40.
            DataSet ds = bll.GetListDetailEmployeesByPage(strWhere, "", e.Start, e.Start + e.Limit, strCurrentUser);
            this.bbrwStore.DataSource = ds.Tables[0];
            this.bbrwStore.DataBind();
        }
        protected void btnQryPrev_Click(object sender, DirectEventArgs e)
        {
            DateTime dtSel = this.dtStartDate.SelectedDate;
            // Same Monday arithmetic as on load, but applied to the selected start date, so the
            // range becomes the week before the one that contains it; from a Monday the offset is
            // 0, then -7.
            DateTime dtStart = dtSel.AddDays(1 - (((int)dtSel.DayOfWeek + 6) % 7 + 1) - 7);
            this.dtStartDate.SelectedDate = dtStart;
            this.dtEndDate.SelectedDate = dtStart.AddDays(6);//之前
        }
        protected void btnQryNext_Click(object sender, DirectEventArgs e)
        {
            DateTime dtSel = this.dtStartDate.SelectedDate;
            // This goes back to the Monday of the selected week only, and the +7 and +13 below
            // turn it into the next week's Monday and Sunday.
            DateTime dtStart = dtSel.AddDays(1 - (((int)dtSel.DayOfWeek + 6) % 7 + 1));
            this.dtStartDate.SelectedDate = dtStart.AddDays(7);
            this.dtEndDate.SelectedDate = dtStart.AddDays(13);//之后
        }
        protected void ChangeEndDate(object sender, DirectEventArgs e) {
            // Puts the end date seven days after the start date each time this event fires.
            this.dtEndDate.SelectedDate = dtStartDate.SelectedDate.AddDays(7);
         }
        /// <summary>
        /// Saves the text from the review window as a review of the report whose id is in Hid.
        /// </summary>
        protected void BtnReview_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //增加批阅记录
            Ixtalix.BLL.BulletinReportReview bllReview = new Ixtalix.BLL.BulletinReportReview();
            Ixtalix.Model.BulletinReportReview modelReview = new Ixtalix.Model.BulletinReportReview();
            // Int32.Parse throws if Hid is empty or not a number, so a report must be chosen
            // before this handler runs.
            modelReview.BRR_Bulletin = Int32.Parse(Hid.Text);
            modelReview.BRR_ScoreInfo = taContent.Text;
            modelReview.BRR_IsScore = 1;//是否评分
            modelReview.BRR_Scorer = Int32.Parse(Session["currentUserID"].ToString());
            modelReview.BRR_ScoreDate = DateTime.Now;
            modelReview.BRR_ScoreStatus = 1;//1表示周报批阅
            modelReview.BRR_ScorePrecent = 100;

            bool flag = false;
            string strEvent = "";
            int majorkey = 0;
            majorkey = bllReview.Add(modelReview);
            // Convert.ToBoolean turns any non-zero id into true, so an Add that returns 0 takes
            // the failure branch.
            flag = Convert.ToBoolean(majorkey);
            strEvent = "新增";
            if (flag)
            {
                //更新 BulletinReportWeek                
                Ixtalix.BLL.BulletinReportWeek bll = new Ixtalix.BLL.BulletinReportWeek();
                Ixtalix.Model.BulletinReportWeek model = new Ixtalix.Model.BulletinReportWeek();
                // The status change only runs when HidSel has text, and the report it loads is the
                // one named by Hid.
                if (HidSel.Text.Length > 0)
                {
                    model = bll.GetModel(Int32.Parse(Hid.Text));
                    model.BRW_BulletinStatus = 5;//已批阅
                    model.BRW_FinishedStatus = 5;//已批阅 
                    bll.Update(model);
                }
                // The log entry is written only after the review was added.
                Ixtalix.BLL.OperateLog ologBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog ologmodel = new Ixtalix.Model.OperateLog();
                ologmodel.OL_Date = System.DateTime.Now;
                ologmodel.OL_Event = strEvent;
                ologmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                ologmodel.OL_ParentObjectName = "简报中心";
                ologmodel.OL_ObjectName = this.Page.Title;
                ologmodel.OL_SQL = "";
                ologBll.Add(ologmodel);

                this.ReviewWin.Hide();
                X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                // Reloading the grid runs bbrwDataBind again, so the new status appears.
                this.bbrwGrid.Reload();
            }
            else
            {
                X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// 保存为Excel文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //接收从浏览器传过来的字符            
            string data = this.ExcelGridData.Value.ToString();
            // ExcelGridData carries the grid rows posted by the browser; StoreSubmitDataEventArgs
            // exposes them as XML, which ReadXml loads into a DataSet.
            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(data, null);
            //获取 XML Data --> DataSet
            System.Xml.XmlNode xmldata = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(xmldata));
            // If the posted data yields no table, nothing is exported and no log entry is written.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException for a missing column, so
                // the posted rows must include every one of these fields.
                dt.Columns.Remove("BR_Code");
                dt.Columns.Remove("BR_Type");
                dt.Columns.Remove("BR_Maker");
                dt.Columns.Remove("BR_MakeDate");
                dt.Columns.Remove("BR_IsAudit");
                dt.Columns.Remove("BR_Evaluation");
                dt.Columns.Remove("BR_AssessPrecent");
                dt.Columns.Remove("BR_Score");
                dt.Columns.Remove("BR_Evaluater");
                dt.Columns.Remove("BR_EvaluateDate");
                dt.Columns.Remove("BR_Status");
                dt.AcceptChanges();
                string strDate = "";
                foreach (DataRow dr in dt.Rows){                    
                    strDate = dr["BR_StartDate"].ToString();
                    // Swapping the "T" separator for a space turns a value like
                    // "yyyy-MM-ddTHH:mm:ss" into "yyyy-MM-dd HH:mm:ss" in the sheet.
                    strDate = strDate.Replace("T", " ");
                    dr["BR_StartDate"] = strDate;

                    strDate = dr["BR_EndDate"].ToString();
                    strDate = strDate.Replace("T", " ");
                    dr["BR_EndDate"] = strDate;                    
                }

                // Columns not matched below keep their default caption, which is the column name.
                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "PS_Name":
                            dc.Caption = "姓名";
                            break;
                        case "BR_Name":
                            dc.Caption = "简报标题";
                            break;
                        case "TypeName":
                            dc.Caption = "类型";
                            break;
                        case "BR_StartDate":
                            dc.Caption = "开始时间";
                            break;
                        case "BR_EndDate":
                            dc.Caption = "结束时间";
                            break;
                        case "BR_EstPrecent":
                            dc.Caption = "估计完成率";
                            break;
                        case "BR_AuditPrecent":
                            dc.Caption = "实际完成率";
                            break;
                        case "BR_Summarize":
                            dc.Caption = "目标概述";
                            break;
                        default:
                            break;
                    }
                }

                string fileName = this.Page.Title;
                // An empty page title would give a file named only ".xls", so "Export" is used
                // instead.
                if (fileName == "") { fileName = "Export"; }
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");

                //记录日志            
                Ixtalix.BLL.OperateLog ologBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog ologmodel = new Ixtalix.Model.OperateLog();
                ologmodel.OL_Date = System.DateTime.Now;
                ologmodel.OL_Event = "导出";
                ologmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                ologmodel.OL_ParentObjectName = "简报中心";
                ologmodel.OL_ObjectName = this.Page.Title;
                ologmodel.OL_SQL = "";
                ologBll.Add(ologmodel);
            }
        }
        protected void BtnView_Click(object sender, DirectEventArgs e)
        {
        }
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        { }
    }
}
