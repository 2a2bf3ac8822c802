/*
 * Lists monthly bulletin reports for a month-aligned date range, lets the current user score one,
 * and exports the grid rows to Excel. Page_Load sets the range to the previous calendar month, and
 * the previous, next and change handlers keep the end date at the last day of the start date's
 * month. bbrmDataBind adds that range to the grid filter's where clause before it pages the store.
 * BtnReview_Click adds or updates a review, marks the month report in Hid as finished, logs the
 * action and reloads the grid. BtnSaveToExcel turns the rows posted in ExcelGridData into an .xls
 * and logs the export.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using System.Xml;
using System.Collections.Generic;

namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinMonthReview : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so code after a failed
            // session check does not run.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            { Response.Redirect("/View/Login.aspx"); }
            if (!(Ext.Net.X.IsAjaxRequest))
            {
                // Defaults are set only when the session holds a menu list; otherwise the date
                // fields are left as they are.
                Dictionary<string, string> userList = (Dictionary<string, string>)Session["MenuList"];
                if (userList != null)
                {
                    DateTime now = System.DateTime.Now;
                    // Day 15 of a month gives AddDays(-14), the 1st of this month; AddMonths(-1)
                    // then gives the 1st of the previous month. The end date is that date plus one
                    // month minus one day, the last day of the previous month.
                    DateTime dt = now.AddDays(1 - now.Day).AddMonths(-1);
                    dtStartDate.SelectedDate = dt;
                    dtEndDate.SelectedDate = dt.AddMonths(1).AddDays(-1);
                }
            }
        }
        #region"绑定数据"
        protected void bbrmDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            { Response.Redirect("/View/Login.aspx"); }
            // The current culture's short date pattern sets the text that goes into the BETWEEN
            // comparison.
            string strStartDate = dtStartDate.SelectedDate.ToString("d");
            string strEndDate = dtEndDate.SelectedDate.ToString("d");

            string currentUser = Session["currentUserID"].ToString();//获取当前用户id
            Ixtalix.BLL.BulletinReportMonth bll = new Ixtalix.BLL.BulletinReportMonth();
            string sqlWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[bbrmFilter.ParamPrefix]);

            // With no grid filter the date range is the whole clause; otherwise it is joined to
            // the filter with "and".
            if (String.IsNullOrEmpty(sqlWhere))
            {
                sqlWhere = " BRM_StartDate between '" + strStartDate + "' and '" + strEndDate + "'";
            }
            else
            {
                sqlWhere += " and BRM_StartDate between '" + strStartDate + "' and '" + strEndDate + "'";
            }

            // The count sets the paging toolbar total. The page query gets e.Start and e.Start +
            // e.Limit as row bounds, so a second page of 20 gives 20 and 40.
            e.Total = bll.GetRecordCount(sqlWhere);
            DataSet ds = bll.GetListDetailEmployeesByPage(sqlWhere, "", e.Start, e.Start + e.Limit, currentUser);
            bbrmStore.DataSource = ds.Tables[0];
            bbrmStore.DataBind();

        }
        #endregion
        #region 查询
        protected void btnQryPrev_Click(object sender, DirectEventArgs e)
        {
            DateTime dt = dtStartDate.SelectedDate;
            // Snapping to the 1st before moving a month keeps the range whole. A start of the 17th
            // still steps to the 1st of the previous month, and the end becomes that month's last
            // day.
            DateTime dt2 = dt.AddDays(1 - dt.Day).AddMonths(-1);
            dtStartDate.SelectedDate = dt2;
            dtEndDate.SelectedDate = dt2.AddMonths(1).AddDays(-1);
        }
        protected void btnQryNext_Click(object sender, DirectEventArgs e)
        {
            DateTime dt = dtStartDate.SelectedDate;
            DateTime dt2 = dt.AddDays(1 - dt.Day).AddMonths(1);
            dtStartDate.SelectedDate = dt2;
            dtEndDate.SelectedDate = dt2.AddMonths(1).AddDays(-1);
        }
        protected void ChangeEndDate(object sender, DirectEventArgs e)
        {
            // The start date is kept as chosen, even when it is not the 1st. Only the end moves,
            // to the last day of the start date's month.
            dtEndDate.SelectedDate = dtStartDate.SelectedDate.AddDays(1 - dtStartDate.SelectedDate.Day).AddMonths(1).AddDays(-1);
        }
        #endregion
        #region
        /// <summary>
        /// 评阅按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnReview_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            { Response.Redirect("/View/Login.aspx"); }
            Ixtalix.BLL.BulletinReportReview bll = new Ixtalix.BLL.BulletinReportReview();
            Ixtalix.Model.BulletinReportReview myModel = new Ixtalix.Model.BulletinReportReview();

            // A non-empty HidSel holds the id of an existing review. Loading it first lets the
            // update keep the fields that this handler does not set.
            if (HidSel.Text.Length > 0) //修改
            {
                myModel = bll.GetModel(Int32.Parse(HidSel.Text));
            }

            // Hid holds the id of the month report being reviewed and is parsed again below to
            // mark that report.
            myModel.BRR_Bulletin = Int32.Parse(Hid.Text);
            myModel.BRR_ScoreInfo = taContent.Text;
            // Every saved review gets these fixed scoring values, whatever text was entered.
            myModel.BRR_IsScore = 1;
            myModel.BRR_Scorer = Int32.Parse(Session["currentUserID"].ToString());
            myModel.BRR_ScoreDate = System.DateTime.Now;
            myModel.BRR_ScoreStatus = 2;
            myModel.BRR_ScorePrecent = 100;
            bool bSuccess = false;
            string strType = "";
            int newId = 0;
            if (HidSel.Text.Length > 0) //修改
            {
                newId = System.Convert.ToInt32(HidSel.Text.Trim());
                bSuccess = bll.Update(myModel);
                strType = "更新";
            }
            else
            {
                newId = bll.Add(myModel);
                // Convert.ToBoolean is true for any non-zero int, so an Add that returns 0 counts
                // as a failure.
                bSuccess = System.Convert.ToBoolean(newId);
                strType = "新增";
            }

            if (bSuccess)
            {
                Ixtalix.BLL.BulletinReportMonth bulletinMonthBLL = new Ixtalix.BLL.BulletinReportMonth();
                Ixtalix.Model.BulletinReportMonth bulletinMonthMod = new Ixtalix.Model.BulletinReportMonth();
                if (Hid.Text.Length > 0) //更新简报状态
                {
                    bulletinMonthMod = bulletinMonthBLL.GetModel(Int32.Parse(Hid.Text));
                    // Both status fields of the reviewed report are set to 1 once the review is
                    // saved.
                    bulletinMonthMod.BRM_BulletinStatus = 1;
                    bulletinMonthMod.BRM_FinishedStatus = 1;
                    bulletinMonthBLL.Update(bulletinMonthMod);
                }

                Ixtalix.BLL.OperateLog logBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logMod = new Ixtalix.Model.OperateLog();
                logMod.OL_Date = System.DateTime.Now;
                // The log records which branch ran, update (更新) or add (新增), with the page title
                // as the object name.
                logMod.OL_Event = strType;
                logMod.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                logMod.OL_ParentObjectName = "简报中心";
                logMod.OL_ObjectName = this.Page.Title;
                logMod.OL_SQL = "";
                logBLL.Add(logMod);
                ReviewWin.Hide();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                // The grid reloads so that the changed report status shows.
                bbrmGrid.Reload();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }
        #endregion
        #region 导出excel
        protected void BtnSaveToExcel(object sender, EventArgs e)
        { //测试输出数据
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            { Response.Redirect("/View/Login.aspx"); }
            string gridXml = ExcelGridData.Value.ToString();
            // Wrapping the posted grid value exposes it as an XmlNode, which DataSet.ReadXml then
            // reads into inferred tables.
            Ext.Net.StoreSubmitDataEventArgs eSave = new Ext.Net.StoreSubmitDataEventArgs(gridXml, null);//解析volue内容
            XmlNode xmldata = eSave.Xml;
            DataSet resultDs = new DataSet();
            resultDs.ReadXml(new XmlNodeReader(xmldata));//把输出的数据添加到DataSet里面
            // If the posted data yields no table, nothing is exported and no export is logged.
            if (resultDs.Tables.Count > 0)
            {
                DataTable tableTemp = resultDs.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException for a missing column, so
                // every row set posted here must contain all of these fields.
                tableTemp.Columns.Remove("BR_Code");
                tableTemp.Columns.Remove("BR_Type");
                tableTemp.Columns.Remove("BR_Maker");
                tableTemp.Columns.Remove("BR_MakeDate");
                tableTemp.Columns.Remove("BR_IsAudit");
                tableTemp.Columns.Remove("BR_Evaluation");
                tableTemp.Columns.Remove("BR_AssessPrecent");
                tableTemp.Columns.Remove("BR_Score");
                tableTemp.Columns.Remove("BR_Evaluater");
                tableTemp.Columns.Remove("BR_EvaluateDate");
                tableTemp.Columns.Remove("BR_Status");
                tableTemp.AcceptChanges();

                string strDate = "";
                foreach (DataRow myDataRow in tableTemp.Rows)
                {
                    // ReadXml without a schema reads values as strings, and XML date-times put a
                    // "T" between date and time. Replacing it turns "yyyy-MM-ddTHH:mm:ss" into
                    // "yyyy-MM-dd HH:mm:ss".
                    strDate = myDataRow["BR_StartDate"].ToString();
                    strDate = strDate.Replace("T", " ");
                    myDataRow["BR_StartDate"] = strDate;

                    strDate = myDataRow["BR_EndDate"].ToString();
                    strDate = strDate.Replace("T", " ");
                    myDataRow["BR_EndDate"] = strDate;
                }
                // Only the listed columns get captions; any other remaining column keeps a caption
                // equal to its name.
                foreach (DataColumn col in tableTemp.Columns) //循环修改列名
                {
                    switch (col.ColumnName)
                    {
                        case "PS_Name":
                            col.Caption = "姓名";
                            break;
                        case "BR_Name":
                            col.Caption = "简报标题";
                            break;
                        case "TypeName":
                            col.Caption = "类型";
                            break;
                        case "BR_StartDate":
                            col.Caption = "开始时间";
                            break;
                        case "BR_EndDate":
                            col.Caption = "结束时间";
                            break;
                        case "BR_EstPrecent":
                            col.Caption = "估计完成率";
                            break;
                        case "BR_AuditPrecent":
                            col.Caption = "实际完成率";
                            break;
                        case "BR_Summarize":
                            col.Caption = "目标概述";
                            break;
                    }
                }
                string strFileName = this.Page.Title;
                // An untitled page exports as "Export.xls".
                if (strFileName == "") { strFileName = "Export"; }
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(tableTemp, strFileName, strFileName + ".xls");
                //记录导出信息
                {
                    Ixtalix.BLL.OperateLog operateLogBLL = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog operateLogModel = new Ixtalix.Model.OperateLog();
                    operateLogModel.OL_Date = System.DateTime.Now;
                    operateLogModel.OL_Event = "导出";
                    operateLogModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                    operateLogModel.OL_ParentObjectName = "简报中心";
                    operateLogModel.OL_ObjectName = this.Page.Title;
                    operateLogModel.OL_SQL = "";
                    operateLogBLL.Add(operateLogModel);//添加数据
                }

            }
        }
        #region 浏览按钮事件
        /// <summary>
        /// 浏览按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnView_Click(object sender, DirectEventArgs e)
        {
        }
        #endregion
        #endregion
        #region 双击事件
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
        }
        #endregion
    }
}
