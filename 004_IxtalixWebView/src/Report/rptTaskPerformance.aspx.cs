/*
 * Despite the page name, it runs the same customer-organisation sales ranking as the organisation
 * report: summed sales per organisation for a chosen year, quarter or month, bound to an Ext.Net
 * store, with an Excel export. The date-type combo controls whether the quarter or month combo is
 * shown. That choice is applied by the SelectMonthQuarter direct event and again in Page_Load on
 * postbacks. RefreshGridData and BtnSearch_Click each derive a TimeFrom/TimeTo pair from the
 * toolbar and run the same top-100 grouped query with those values as parameters. BtnSaveToExcel
 * reads only the grid data posted in ExcelGridData.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using Ext.Net;
using System.Xml;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Report
{
    public partial class rptTaskPerformance : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {            
            // The year box starts at the server's current year on the first request only.
            if (!IsPostBack)
            {
                DateTime nowtime = DateTime.Now;
                txtYear.Text = nowtime.Year.ToString();
            }
            // Postbacks apply the combo visibility again with the same mapping as
            // SelectMonthQuarter. A value outside 1, 2 and 3 changes nothing.
            if (IsPostBack)
            {
                // ToString on a null cbDateType value throws NullReferenceException, so the combo
                // needs a value whenever the page posts back.
                string selValue = this.cbDateType.Value.ToString();
                switch (selValue)
                {
                    case "1":
                        this.cbQuarter.Hidden = true;
                        this.cbMonth.Hidden = true;
                        break;
                    case "2":
                        this.cbQuarter.Hidden = false;
                        this.cbMonth.Hidden = true;
                        break;
                    case "3":
                        this.cbQuarter.Hidden = true;
                        this.cbMonth.Hidden = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Type 1 hides the quarter and month combos, 2 shows only the quarter combo and 3 shows
        /// only the month combo.
        /// </summary>
        public void SelectMonthQuarter(object sender, DirectEventArgs e)
        {
            string selValue = this.cbDateType.Value.ToString();
            switch (selValue)
            {
                case "1":
                    this.cbQuarter.Hidden = true;
                    this.cbMonth.Hidden = true;
                    break;
                case "2":
                    this.cbQuarter.Hidden = false;
                    this.cbMonth.Hidden = true;
                    break;
                case "3":
                    this.cbQuarter.Hidden = true;
                    this.cbMonth.Hidden = false;
                    break;
            }  
        }
        /// <summary>
        /// Builds the Excel file from the client-posted ExcelGridData, not from the database, so
        /// the file matches the grid's posted rows.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string result = this.ExcelGridData.Value.ToString();
            // Ext.Net converts the posted store data to XML, and ReadXml infers the DataSet schema
            // from it.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(result, null);
            XmlNode xml = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // With no inferred table nothing is exported and no file is returned.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                foreach (DataColumn dc in dt.Columns)
                {
                    // Captions are set only for OrgName and Amount; other columns keep their
                    // column name as caption.
                    switch (dc.ColumnName)
                    {
                        case "OrgName":
                            dc.Caption = "单位名称";
                            break;
                        case "Amount":
                            dc.Caption = "金额";
                            break;					
                    }
                }
                // An empty page title becomes Export, so the download is named Export.xls.
                string downLoadName = this.Page.Title;
                if (downLoadName == "")
                {
                    downLoadName = "Export";
                }
                UtilityExcel.ExportByWeb(dt, downLoadName, downLoadName + ".xls");
            }
        } 
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            string yearValue = this.txtYear.Text;
            string selValue = this.cbDateType.Value.ToString();
            string quarterValue = this.cbQuarter.Value.ToString();
            string monthValue = this.cbMonth.Value.ToString();
            string TimeFrom = "";//开始时间
            string TimeTo = "";//结束时间
            // Example: year 2023 with type 2 and quarter 1 gives 2023-01-01 to 2023-03-31. An
            // unmatched type or quarter keeps both bounds as empty strings.
            switch (selValue)
            {
                case "1":
                    TimeFrom = yearValue + "-" + "01" + "-" + "01";
                    TimeTo = yearValue + "-" + "12" + "-" + "31";
                    break;
                case "2":
                    switch (quarterValue)
                    {
                        case "1":
                            TimeFrom = yearValue + "-" + "01" + "-" + "01";
                            TimeTo = yearValue + "-" + "03" + "-" + "31";
                            break;
                        case "2":
                            TimeFrom = yearValue + "-" + "04" + "-" + "01";
                            TimeTo = yearValue + "-" + "06" + "-" + "30";
                            break;
                        case "3":
                            TimeFrom = yearValue + "-" + "07" + "-" + "01";
                            TimeTo = yearValue + "-" + "09" + "-" + "30";
                            break;
                        case "4":
                            TimeFrom = yearValue + "-" + "10" + "-" + "01";
                            TimeTo = yearValue + "-" + "12" + "-" + "31";
                            break;
                    }
                    break;
                case "3":
                    // The lower bound is joined from strings, but the upper bound below uses
                    // ToShortDateString and therefore the server's culture format.
                    TimeFrom = yearValue + "-" + monthValue + "-" + "01";
                    // For 2023 and month 4: the first of May minus one day is 2023-04-30, so month
                    // lengths and leap years need no table. Year and month must parse as integers.
                    DateTime dt = new DateTime(int.Parse(yearValue), int.Parse(monthValue), 1);//获取当月第一天
                    DateTime time = dt.AddMonths(1);
                    DateTime result = time.AddDays(-1);
                    TimeTo = result.ToShortDateString();
                    break;
            }
            // Sums amounts per organisation name over sales joined on organisation code, within an
            // inclusive BETWEEN range, and returns at most 100 rows with the largest totals first.
            string sql = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg  WHERE COS_Organize=EP_Code " +
                         " AND COS_SaleDate BETWEEN @TimeFrom AND @TimeTo" +
                         " GROUP BY EP_Name ORDER BY Amount desc";
            string connStr = ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                DataSet ds = new DataSet();
                conn.Open();
                SqlDataAdapter myConnection = new SqlDataAdapter(sql, conn);
                // The bounds are bound as string parameters and are not joined into the SQL text.
                myConnection.SelectCommand.Parameters.AddWithValue("@TimeFrom", TimeFrom);
                myConnection.SelectCommand.Parameters.AddWithValue("@TimeTo", TimeTo);
                // The connection opened above stays open through Fill, and the using block
                // disposes it even if Fill throws.
                myConnection.Fill(ds, "ds");
                StoreReport.DataSource = ds.Tables[0];
                StoreReport.DataBind();
                conn.Close();
            }
        }
        /// <summary>
        /// Same range logic and query as RefreshGridData; both must change together to keep search
        /// and refresh results equal.
        /// </summary>
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            string yearValue = this.txtYear.Text;
            string selValue = this.cbDateType.Value.ToString();
            string quarterValue = this.cbQuarter.Value.ToString();
            string monthValue = this.cbMonth.Value.ToString();
            string TimeFrom = "";//开始时间
            string TimeTo = "";//结束时间
            switch (selValue)
            {
                case "1":
                    TimeFrom = yearValue + "-" + "01" + "-" + "01";
                    TimeTo = yearValue + "-" + "12" + "-" + "31";
                    break;
                case "2":
                    switch (quarterValue)
                    {
                        case "1":
                            TimeFrom = yearValue + "-" + "01" + "-" + "01";
                            TimeTo = yearValue + "-" + "03" + "-" + "31";
                            break;
                        case "2":
                            TimeFrom = yearValue + "-" + "04" + "-" + "01";
                            TimeTo = yearValue + "-" + "06" + "-" + "30";
                            break;
                        case "3":
                            TimeFrom = yearValue + "-" + "07" + "-" + "01";
                            TimeTo = yearValue + "-" + "09" + "-" + "30";
                            break;
                        case "4":
                            TimeFrom = yearValue + "-" + "10" + "-" + "01";
                            TimeTo = yearValue + "-" + "12" + "-" + "31";
                            break;
                    }
                    break;
                case "3":
                    // Both month bounds come from ToShortDateString here, so each follows the
                    // server culture's short date format.
                    DateTime dt1 = new DateTime(int.Parse(yearValue), int.Parse(monthValue), 1);//获取当月第一天
                    DateTime time1 = dt1.AddMonths(1);
                    DateTime result1 = time1.AddDays(-1);
                    TimeFrom = dt1.ToShortDateString();
                    TimeTo = result1.ToShortDateString();
                    break;
            }
            string sql = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg  WHERE COS_Organize=EP_Code " +
                         " AND COS_SaleDate BETWEEN @TimeFrom AND @TimeTo" +
                         " GROUP BY EP_Name ORDER BY Amount desc";
            string connStr = ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                DataSet data = new DataSet();
                conn.Open();
                SqlDataAdapter myConnection = new SqlDataAdapter(sql, conn);
                myConnection.SelectCommand.Parameters.AddWithValue("@TimeFrom", TimeFrom);
                myConnection.SelectCommand.Parameters.AddWithValue("@TimeTo", TimeTo);
                myConnection.Fill(data, "ds");
                StoreReport.DataSource = data.Tables[0];
                StoreReport.DataBind();
                conn.Close();
            }
        }
    }
}
