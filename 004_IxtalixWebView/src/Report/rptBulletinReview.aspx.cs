/*
 * Builds a sales ranking report page. The user picks a year and a period type: whole year, quarter
 * or month. The page turns that choice into a date range, sums sales per organization in the
 * database and binds the top 100 to the report store. Page_Load and SelectMonthQuarter show the
 * quarter and month pickers only for their own period type. Both search handlers run the same
 * query, and BtnSaveToExcel turns the grid data posted back by the client into an Excel download.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Ext.Net;
using System.Xml;

namespace Ixtalix.Web.View.Report
{
    public partial class rptBulletinReview : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first request, the year box defaults to the server's current year; later
            // requests keep what the user typed.
            if (!IsPostBack)
            {
                DateTime currentTime = System.DateTime.Now;
                txtYear.Text = currentTime.Year.ToString();
            }

            // Postbacks rebuild the controls, so picker visibility is applied again from the
            // current period type: 1 hides both pickers, 2 shows the quarter and 3 shows the
            // month.
            if (IsPostBack)
            {
                switch (cbDateType.Value.ToString())
                {
                    case "1":
                        cbQuarter.Hidden = true;
                        cbMonth.Hidden = true;
                        break;
                    case "2":
                        cbQuarter.Hidden = false;
                        cbMonth.Hidden = true;
                        break;
                    case "3":
                        cbQuarter.Hidden = true;
                        cbMonth.Hidden = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Direct event handler that applies the same visibility mapping as Page_Load as soon as
        /// the period type changes, so the matching picker appears at once; keep both switches in
        /// step.
        /// </summary>
        public void SelectMonthQuarter(object sender, Ext.Net.DirectEventArgs e)
        {
            switch (cbDateType.Value.ToString())
            {
                case "1":
                    cbQuarter.Hidden = true;
                    cbMonth.Hidden = true;
                    break;
                case "2":
                    cbQuarter.Hidden = false;
                    cbMonth.Hidden = true;
                    break;
                case "3":
                    cbQuarter.Hidden = true;
                    cbMonth.Hidden = false;
                    break;
            }
        }

        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            
            // ExcelGridData carries the grid records serialized by the client, and
            // StoreSubmitDataEventArgs turns that text into XML that DataSet.ReadXml loads,
            // inferring the tables from it.
            string value = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(value, null);
            XmlNode xml = eSubmit.Xml;
            
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // If the XML yields no table, nothing is exported and no file is sent.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                
                // The two query columns, OrgName and Amount, get Chinese display captions for the
                // spreadsheet; any other column keeps its own name.
                foreach (DataColumn c in dt.Columns)
                {
                    switch (c.ColumnName)
                    {
                        case "OrgName":
                          c.Caption = "单位名称";
                          break;
                        case "Amount":
                          c.Caption = "金额";
                          break;
                    }
                }
                string title = Page.Title;
                // An empty page title falls back to Export, so the download is named Export.xls.
                if (title == "")
                    title = "Export";
                Utility.UtilityExcel.ExportByWeb(dt, title, title + ".xls");
            }
        }

        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            // Reads the same four filter values as BtnSearch_Click; the period type decides
            // whether quarter, month or neither is used.
            string strYear = txtYear.Text;//年
            string strDateType = cbDateType.Value.ToString();//统计类型
            string strQuarter = cbQuarter.Value.ToString();//季度
            string strMonth = cbMonth.Value.ToString();//月份

            string strDateFrom = "";
            string strDateTo = "";

            if (strDateType == "1")
            {
                strDateFrom = strYear + "-01-01";
                strDateTo = strYear + "-12-31";
            }
            else if (strDateType == "2")
            {
                // Type 2 maps quarters 1 to 4 onto their three-month spans; any other quarter
                // value, or any unknown period type, leaves both bounds at their initial values.
                if (strQuarter == "1")
                {
                    strDateFrom = strYear + "-01-01";
                    strDateTo = strYear + "-03-31";
                }
                else if (strQuarter == "2")
                {
                    strDateFrom = strYear + "-04-01";
                    strDateTo = strYear + "-06-30";
                }
                else if (strQuarter == "3")
                {
                    strDateFrom = strYear + "-07-01";
                    strDateTo = strYear + "-09-30";
                }
                else if (strQuarter == "4")
                {
                    strDateFrom = strYear + "-10-01";
                    strDateTo = strYear + "-12-31";
                }
            }
            else if (strDateType == "3")
            {
                // Type 3 parses year and month, so non-numeric text or a month outside 1 to 12
                // throws here. The last day is the first of the next month minus one day: month 4
                // gives day 1 of month 5, minus one day, which is day 30 of month 4.
                DateTime dtFromDate = new DateTime(int.Parse(strYear), int.Parse(strMonth), 1);
                DateTime dtToDate = dtFromDate.AddMonths(1).AddDays(-1);

                // These bounds use the current culture's short date format, not the fixed
                // year-month-day text that types 1 and 2 build.
                strDateFrom = dtFromDate.ToShortDateString();
                strDateTo = dtToDate.ToShortDateString();
            }

            // BETWEEN includes both bounds, and the dates go in as parameters rather than being
            // spliced into the SQL text.
            string strCondition = "COS_SaleDate BETWEEN @DateFrom AND @DateTo";

            // Joins sales rows to organizations on the organization code, totals each
            // organization's amount and keeps the 100 largest totals, highest first.
            string sqlReport = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg " +
                               " WHERE COS_Organize=EP_Code " +
                               " AND " + strCondition + " GROUP BY EP_Name ORDER BY Amount desc";

            string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlReport, conn);
                da.SelectCommand.Parameters.AddWithValue("@DateFrom", strDateFrom);
                da.SelectCommand.Parameters.AddWithValue("@DateTo", strDateTo);
                da.Fill(ds, "ds");

                // The filled table is bound to StoreReport for display.
                StoreReport.DataSource = ds.Tables[0];
                StoreReport.DataBind();

                conn.Close();
            }
        }
        /*
         * 按照月份进行查询
         * */
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            // Repeats RefreshGridData step for step, so any change to the date ranges or the query
            // must be made in both handlers.
            string strYear = txtYear.Text;//年
            string strDateType = cbDateType.Value.ToString();//统计类型
            string strQuarter = cbQuarter.Value.ToString();//季度
            string strMonth = cbMonth.Value.ToString();//月份

            string strDateFrom = "";
            string strDateTo = "";

            if (strDateType =="1")
            {
                strDateFrom = strYear+"-01-01";
                strDateTo = strYear+"-12-31";
            }
            else if (strDateType == "2")
            {               
                if (strQuarter == "1")
                {
                    strDateFrom = strYear+"-01-01";
                    strDateTo = strYear+"-03-31";
                }
                else if (strQuarter == "2")
                {
                   strDateFrom = strYear+"-04-01";
                   strDateTo = strYear+"-06-30";
                }
                else if (strQuarter == "3")
                {
                    strDateFrom = strYear+"-07-01";
                    strDateTo = strYear+"-09-30";
                }
                else if (strQuarter == "4")
                {
                    strDateFrom = strYear+"-10-01";
                    strDateTo = strYear+"-12-31";
                }
            }
            else if (strDateType == "3")
            {
                DateTime dtFromDate = new DateTime(int.Parse(strYear), int.Parse(strMonth), 1);
                DateTime dtToDate = dtFromDate.AddMonths(1).AddDays(-1);

                strDateFrom = dtFromDate.ToShortDateString();
                strDateTo = dtToDate.ToShortDateString();
            }

            string strCondition = "COS_SaleDate BETWEEN @DateFrom AND @DateTo";

            string sqlReport = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg " +
                               " WHERE COS_Organize=EP_Code " +
                               " AND " + strCondition + " GROUP BY EP_Name ORDER BY Amount desc";
            
            
          string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlReport, conn);
                da.SelectCommand.Parameters.AddWithValue("@DateFrom", strDateFrom);
                da.SelectCommand.Parameters.AddWithValue("@DateTo", strDateTo);
                da.Fill(ds, "ds");

                StoreReport.DataSource = ds.Tables[0];
                StoreReport.DataBind();

                conn.Close();
            }
        }
    }
}
