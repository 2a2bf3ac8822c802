/*
 * Ranks salespeople by total sales amount over a year, a quarter or a month of the year typed into
 * txtYear. cbDateType picks the period kind: "1" for the whole year, "2" for the quarter in
 * cbQuarter, "3" for the month in cbMonth. Page_Load on postbacks and SelectMonthQuarter keep the
 * quarter and month combos visible to match. RefreshGridData and BtnSearch_Click each compute the
 * same start and end dates and run one query that sums COS_Amount per person, highest first, into
 * StoreReport. BtnSaveToExcel exports the rows the grid posts back.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace Ixtalix.Web.View.Report.Sales
{
    public partial class rptSaleRank : ParentPage
    {
        #region 页面初始化函数
        protected void Page_Load(object sender, EventArgs e)
        {
            // The year is filled with the current year only on the first request, so later
            // postbacks keep the user's entry.
            if (!IsPostBack)
            {
                DateTime now = DateTime.Now;
                txtYear.Text = now.Year.ToString();
            }
            // On every postback the combo visibility is set again from the date type. Any value
            // other than "1", "2" or "3" leaves visibility as it was.
            if (IsPostBack)
            {
                string dateType=cbDateType.Value.ToString();
                switch (dateType)
                { 
                    case "1":
                        cbQuarter.Hidden = true;
                        cbMonth.Hidden = true;
                        break;
                    case "2":
                        cbQuarter.Hidden = false;
                        cbMonth.Hidden = true ;
                        break;
                    case "3":
                        cbQuarter.Hidden = true;
                        cbMonth.Hidden = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Direct event for the date-type combo. It runs the same visibility switch as Page_Load as
        /// soon as the type changes.
        /// </summary>
        public void SelectMonthQuarter(object sender, Ext.Net.DirectEventArgs e)
        {
            string dateType = cbDateType.Value.ToString();
            switch (dateType)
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
                default:
                    break;
            }

        }
        #endregion

        #region 输出到Excel
        /// <summary>
        /// Unlike the other exports, this one removes no columns; only SalesName and Amount get
        /// captions.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string gridData = ExcelGridData.Value.ToString();
            Ext.Net.StoreSubmitDataEventArgs args = new Ext.Net.StoreSubmitDataEventArgs(gridData, null);
            System.Xml.XmlNode xml = args.Xml;
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(new System.Xml.XmlNodeReader(xml));
            if (dataSet.Tables.Count > 0)
            {
                DataTable data = dataSet.Tables[0];
                foreach (DataColumn item in data.Columns)
                {
                    string columnName = item.ColumnName;
                    switch (columnName)
                    {
                        case "SalesName":
                            item.Caption = "姓名";
                            break;
                        case "Amount":
                            item.Caption = "金额";
                            break;
                        default:
                            break;
                    }
                }
                string fileName = this.Page.Title;
                if (fileName == "")
                    fileName = "Export";
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(data, fileName, fileName + ".xls");
            }
        }
        #endregion

        #region 刷新Grid数据
        protected void RefreshGridData(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {           
            // yearStart and yearEnd end up holding the range for whichever period type is chosen.
            // The quarter and month variables are only intermediates.
            string year = txtYear.Text;
            string dateType = cbDateType.Value.ToString();
            string quarter = cbQuarter.Value.ToString();
            string month = cbMonth.Value.ToString();


            string yearStart = "";
            string yearEnd = "";
            string quarterStart;
            string quarterEnd;
            string monthStart;
            string monthEnd;
            if (dateType == "1")
            {
                // Type 1 spans 01-01 to 12-31 of the entered year, written as year-MM-dd text.
                yearStart = year + "-01-01";
                yearEnd = year + "-12-31";
            }
            else if (dateType == "2")
            {
                // Quarter bounds are fixed: 1 covers January to March, 2 April to June, 3 July to
                // September and 4 October to December.
                if (quarter == "1")
                {
                    quarterStart = year + "-01-01";
                    quarterEnd = year + "-03-31";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
                else if (quarter == "2")
                {
                    quarterStart = year + "-04-01";
                    quarterEnd = year + "-06-30";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
                else if (quarter == "3")
                {
                    quarterStart = year + "-07-01";
                    quarterEnd = year + "-09-30";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
                else if (quarter == "4")
                {

                    quarterStart = year + "-10-01";
                    quarterEnd = year + "-12-31";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
            }
            else if (dateType == "3")
            { 
                // The last day of the month is the first of the next month minus one day. February
                // therefore ends on the 28th or 29th as the year requires, and December rolls into
                // January of the next year before stepping back. These bounds use the server
                // culture's short-date pattern, not the year-MM-dd text of the other types.
                DateTime d1 = new DateTime(int.Parse(year), int.Parse(month), 1);
                DateTime d2 = d1.AddMonths(1);
                DateTime d3 = d2.AddDays(-1);
                monthStart = d1.ToShortDateString();
                monthEnd = d3.ToShortDateString();
                yearStart = monthStart;
                yearEnd = monthEnd;
            }

            // Joins sales rows to persons on COS_Sales = PS_Code and groups by PS_Name, so people
            // who share a name are summed into one row. Ordering by Amount descending produces the
            // ranking.
            string strSql = "SELECT PS_Name AS SalesName,SUM(COS_Amount) AS Amount from " +
                             " TB_CustomerOrgSales,TB_Person  WHERE COS_Sales=PS_Code  AND COS_SaleDate BETWEEN @StartDate AND @EndDate"+
                             " GROUP BY PS_Name "+
                             " ORDER BY Amount desc";
            string strCon =ConfigurationManager.AppSettings["ConnectionString"];
            SqlConnection myCon = new SqlConnection(strCon);
            // The using block disposes the connection even if Fill throws.
            using (myCon)
            {
                DataSet myDs = new DataSet();
                myCon.Open();
                SqlDataAdapter myDa = new SqlDataAdapter(strSql, myCon);
                // The bounds are bound as string parameters, so SQL Server converts them when
                // comparing with COS_SaleDate. BETWEEN includes both ends.
                myDa.SelectCommand.Parameters.AddWithValue("@StartDate", yearStart);
                myDa.SelectCommand.Parameters.AddWithValue("@EndDate", yearEnd);
                myDa.Fill(myDs, "ds");
                StoreReport.DataSource = myDs.Tables[0];
                StoreReport.DataBind();
                myCon.Close();
            }


        }
        #endregion

        /// <summary>
        /// Repeats RefreshGridData's range calculation and query and binds the full result. The two
        /// methods must be changed together to stay consistent.
        /// </summary>
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            string year = txtYear.Text;
            string dateType = cbDateType.Value.ToString();
            string quarter = cbQuarter.Value.ToString();
            string month = cbMonth.Value.ToString();


            string yearStart = "";
            string yearEnd = "";
            string quarterStart;
            string quarterEnd;
            string monthStart;
            string monthEnd;
            if (dateType == "1")
            {
                yearStart = year + "-01-01";
                yearEnd = year + "-12-31";
            }
            else if (dateType == "2")
            {
                if (quarter == "1")
                {
                    quarterStart = year + "-01-01";
                    quarterEnd = year + "-03-31";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
                else if (quarter == "2")
                {
                    quarterStart = year + "-04-01";
                    quarterEnd = year + "-06-30";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
                else if (quarter == "3")
                {
                    quarterStart = year + "-07-01";
                    quarterEnd = year + "-09-30";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
                else if (quarter == "4")
                {

                    quarterStart = year + "-10-01";
                    quarterEnd = year + "-12-31";
                    yearStart = quarterStart;
                    yearEnd = quarterEnd;
                }
            }
            else if (dateType == "3")
            {
                DateTime d1 = new DateTime(int.Parse(year), int.Parse(month), 1);
                DateTime d2 = d1.AddMonths(1);
                DateTime d3 = d2.AddDays(-1);
                monthStart = d1.ToShortDateString();
                monthEnd = d3.ToShortDateString();
                yearStart = monthStart;
                yearEnd = monthEnd;
            }

            string strSql = "SELECT PS_Name AS SalesName,SUM(COS_Amount) AS Amount from " +
                             " TB_CustomerOrgSales,TB_Person  WHERE COS_Sales=PS_Code  AND COS_SaleDate BETWEEN @StartDate AND @EndDate" +
                             " GROUP BY PS_Name " +
                             " ORDER BY Amount desc";
            string strCon = ConfigurationManager.AppSettings["ConnectionString"];
            SqlConnection myCon = new SqlConnection(strCon);
            using (myCon)
            {
                DataSet myDs2 = new DataSet();
                myCon.Open();
                SqlDataAdapter myDa = new SqlDataAdapter(strSql, myCon);
                myDa.SelectCommand.Parameters.AddWithValue("@StartDate", yearStart);
                myDa.SelectCommand.Parameters.AddWithValue("@EndDate", yearEnd);
                myDa.Fill(myDs2, "ds");
                StoreReport.DataSource = myDs2.Tables[0];
                StoreReport.DataBind();
                myCon.Close();
            }
        }

    }
}
