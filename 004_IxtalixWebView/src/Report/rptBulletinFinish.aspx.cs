/*
 * Reports per person how many daily, weekly and monthly bulletins were submitted or not within a
 * year or month. QueryData turns txtYear and cbDateType into a date range: the whole year for
 * types "1" and "2", the chosen month for "3". It then fetches rows from
 * BulletinReportMonth.GetBulletinFinish for the session user and binds them to StoreReport;
 * RefreshGridData is the caller. Page_Load seeds the year and toggles cbMonth, and BtnSaveToExcel
 * exports the grid data posted in ExcelGridData with readable captions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Report
{
    /// <summary>
    /// 简报完成情况统计
    /// </summary>
    public partial class rptBulletinFinish : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The year defaults to the current year only on the first request.
            if (!IsPostBack)
            {
                DateTime now = DateTime.Now;
                this.txtYear.Text = now.Year.ToString();
            }
            if (IsPostBack)
             {
                    // On postback cbMonth is shown only for type "3"; types "1" and "2" both hide
                    // it because both query the full year.
                    string val = cbDateType.Value.ToString();
                    switch (val)
                    {
                        case "1":
                            cbMonth.Hidden = true;
                            
                            break;

                        case "2":
                            
                            cbMonth.Hidden = true;

                            break;

                        case "3":

                            cbMonth.Hidden = false;
                            break;
                    }


          }
        }

        public void SelectMonthQuarter(object sender, DirectEventArgs e)
        {

            string val = cbDateType.Value.ToString();

        }
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(this.ExcelGridData.Value.ToString(), null);
            XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));

            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Seven known columns get display captions; unknown columns keep their names.
                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "PS_Name":
                            dc.Caption = "姓名";
                            break;
                        case "DaySubmitedNum":
                            dc.Caption = "已提交(日报)";
                            break;
                        case "DaySubmitNum":
                            dc.Caption = "未提交(日报)";
                            break;
                        case "WeekSubmitedNum":
                            dc.Caption = "已提交(周报)";
                            break;
                        case "WeekSubmitNum":
                            dc.Caption = "未提交(周报)";
                            break;

                        case "MonthSubmitedNum":
                            dc.Caption = "已提交(月报)";
                            break;
                        case "MonthSubmitNum":
                            dc.Caption = "未提交(月报)";
                            break;
                    }
                }

                // The page title names the export, falling back to "Export" when the title is
                // empty.
                string fileName = this.Page.Title;
                if (fileName == "") fileName = "Export";
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");
            }
        }
        private void QueryData()
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            {
                //按年、按季度取全年，按月取所选月份
                string StrBeginDate = this.txtYear.Text + "-01-01";
                // Both defaults are plain "yyyy-01-01" and "yyyy-12-31" strings built from the
                // year text.
                string StrEndtDate = this.txtYear.Text + "-12-31";
                if (cbDateType.Value.ToString() == "3")
                {
                    // Month mode: for month 2 the range runs from the 1st to the last day of
                    // February, both formatted by the current culture.
                    DateTime StartMonth = new DateTime(int.Parse(this.txtYear.Text), int.Parse(cbMonth.Value.ToString()), 1);
                    StrBeginDate = StartMonth.ToShortDateString();
                    StrEndtDate = StartMonth.AddMonths(1).AddDays(-1).ToShortDateString();
                }
                
                // The session user id is passed with the range to the BLL query.
                String currentUserID = Session["currentUserID"].ToString();
               
                Ixtalix.BLL.BulletinReportMonth bllBullSummary = new Ixtalix.BLL.BulletinReportMonth();
                DataSet sds = bllBullSummary.GetBulletinFinish(StrBeginDate,StrEndtDate, currentUserID);
                this.StoreReport.DataSource = sds.Tables[0];
                this.StoreReport.DataBind();
            }
        }

        /// <summary>
        /// The store refresh delegates to QueryData, which also repeats the session check.
        /// </summary>
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            QueryData();
        }

        protected void BtnSearch_Click(object sender, EventArgs e)
        {
        }
    }
}
