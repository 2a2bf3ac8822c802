/*
 * Drives a grid of bulletin reports with paging, review, Excel export and detail popups. Every
 * handler except the two popup ones first checks that the session holds currentUserID, userpwd and
 * role, and redirects to the login page if any is missing. The store handler turns the grid
 * filters into one WHERE text, which is used for both the total count and the page query. The
 * review handler updates or adds a report and, on success, logs the action and reloads the grid.
 * Export rebuilds a DataSet from grid data the client posts as XML, and the view handlers open
 * MyBulletinView in an iframe.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ixtalix.DBUtility;
using Ext.Net;

namespace Ixtalix.Web.View.Bulletin
{
    public partial class BulletinCenter : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> dictRole = (Dictionary<string, string>)Session["MenuList"];
            }
        }

        /// <summary>
        /// 简报DataBind
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tb_bulletinreport_DataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The page is requested as the range from e.Start to e.Start + e.Limit, so Start 40
            // and Limit 20 pass 40 and 60 to the query. e.Total carries the full filtered count
            // for the pager.
            BulletinReport bReport = new BulletinReport();

            // Filter values posted under the GridFilters prefix become one WHERE fragment. A null
            // result is turned into an empty string, so the count and page queries get the same
            // condition.
            string whereSql = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.tb_bulletinreport_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(whereSql))
                whereSql = "";

            //取得总记录数
            e.Total = bReport.GetRecordCount(whereSql);
            //取得分页加排序数据
            DataSet ds = bReport.GetListDetailEmployeesByPage(whereSql, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());

            //数据返回
            tb_bulletinreport_MainStore.DataSource = ds.Tables[0];
            tb_bulletinreport_MainStore.DataBind();
        }

        /// <summary>
        /// 点击按钮查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnReview_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            BulletinReport myBulletin = new BulletinReport();
            Ixtalix.Model.BulletinReport RealMyBulletin = new Ixtalix.Model.BulletinReport();
            // A non-empty hidden ID loads the existing report, so the review fields are written
            // onto it; otherwise the review fills a fresh model.
            if (HidSelectID.Text.Length > 0)
            {
                RealMyBulletin = myBulletin.GetModel(int.Parse(HidSelectID.Text));

            }
            RealMyBulletin.BR_Evaluation = this.taContent.Text;
            // Each review stores a fixed score of 80 and marks the report audited with the current
            // user and time, whatever was stored before.
            RealMyBulletin.BR_Score = 80;
            RealMyBulletin.BR_Evaluater = int.Parse(Session["currentUserID"].ToString());
            RealMyBulletin.BR_EvaluateDate = System.DateTime.Now;
            RealMyBulletin.BR_IsAudit = 1;
            bool Falg = false;
            string strLog = "";
            int id = 0;
            if (HidSelectID.Text.Length > 0)
            {
                id = Convert.ToInt32(HidSelectID.Text.Trim());
                Falg = myBulletin.Update(RealMyBulletin);
                strLog = "更新";
            }
            else
            {
                id = myBulletin.Add(RealMyBulletin);
                // Add returns the new ID, and Convert.ToBoolean treats any nonzero value as
                // success, so an ID of 0 counts as failure.
                Falg = Convert.ToBoolean(id);
                strLog = "新增";
            }
            // Only a successful save writes the operation log, using the event text 更新 or 新增 from
            // the branch taken. It then closes the review window and reloads the grid.
            if (Falg == true)
            {
                // 用户操作事件
                OperateLog operateLog = new OperateLog();
                Model.OperateLog operate = new Model.OperateLog();
                operate.OL_Date = System.DateTime.Now;
                operate.OL_Event = strLog;
                operate.OL_User = int.Parse(Session["currentUserID"].ToString());
                operate.OL_ParentObjectName = "简报中心";
                operate.OL_ObjectName = this.Page.Title;
                operate.OL_SQL = "";
                operateLog.Add(operate);
                this.ReviewWin.Hide();
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_bulletinreport_Grid.Reload();

            }
            else
            {
                // 抱歉，操作由于未知原因失败了
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }


        /// <summary>
        /// EXCEL的导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // The hidden ExcelGridData field carries the grid rows the client submitted.
            // StoreSubmitDataEventArgs parses that text into XML, which ReadXml loads into a
            // DataSet.
            string strDataSetXml = this.ExcelGridData.Value.ToString();

            // 这段代码拼Dataset, 把xml二进制流转换为dataset
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(strDataSetXml, null);
            XmlNode xmlNode = eSubmit.Xml;
            DataSet dsSource = new DataSet();
            dsSource.ReadXml(new XmlNodeReader(xmlNode));

            // When no table was posted, nothing is exported or logged.
            if (dsSource.Tables.Count > 0)
            {
                //除去不相关的客户端显示列
                DataTable dt = dsSource.Tables[0];
                 // DataColumnCollection.Remove throws ArgumentException for a name that is absent,
                 // so the posted data must contain all eleven of these columns.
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
                string value = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // Dates arrive as ISO-style text with a 'T' between the date and the time.
                    // Replacing every 'T' with a space gives a plain date-time string in the
                    // sheet. Both BR_StartDate and BR_EndDate must exist in every row.
                    value = dr["BR_StartDate"].ToString();
                    value = value.Replace('T', ' ');
                    dr["BR_StartDate"] = value;
                    value = dr["BR_EndDate"].ToString();
                    value = value.Replace('T', ' ');
                    dr["BR_EndDate"] = value;
                }
                foreach (DataColumn col in dt.Columns)
                {
                    // Captions become the Excel column headers. Columns with no case here keep the
                    // default caption, which is the column name.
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
                        default:
                            break;
                    }
                }
                string strTitle = this.Page.Title;
                // An empty page title falls back to Export, which then serves as both the sheet
                // name and the file name Export.xls.
                if (strTitle == "")
                    strTitle = "Export";
                UtilityExcel.ExportByWeb(dt, strTitle, strTitle + ".xls");

                
                // 用户操作事件
                OperateLog operateLog = new OperateLog();
                // The export is logged after ExportByWeb returns, under the same parent object
                // name that reviews use.
                Model.OperateLog operate = new Model.OperateLog();
                operate.OL_Date = System.DateTime.Now;
                operate.OL_Event = "导出";
                operate.OL_User = int.Parse(Session["currentUserID"].ToString());
                operate.OL_ParentObjectName = "简报中心";
                operate.OL_ObjectName = this.Page.Title;
                operate.OL_SQL = "";
                operateLog.Add(operate);
            }
        }
        protected void BtnView_Click(object sender, DirectEventArgs e)
        {
            // The Viewid extra parameter is concatenated into the iframe URL. MyBulletinView reads
            // it back as its id query value and fills its fields from that report.
            PopupWin.Html = "<iframe id='editorframe' width='615' height='500' frameborder='0' scrolling='no' src='MyBulletinView.aspx?id=" + e.ExtraParams["Viewid"].ToString() + "' />";
            this.PopupWin.Show();
        }
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            // Double-clicking a row does the same as BtnView_Click, but takes the report ID from
            // the id extra parameter.
            PopupWin.Html = "<iframe id='editorframe' width='615' height='500' frameborder='0' scrolling='no' src='MyBulletinView.aspx?id=" + e.ExtraParams["id"].ToString() + "' />";
            this.PopupWin.Show();
        }
    }
}
