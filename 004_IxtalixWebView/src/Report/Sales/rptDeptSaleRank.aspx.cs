/*
 * Ranks the 100 organizations with the largest summed sales amounts over a chosen year, quarter or
 * month, and can export the grid to Excel. The period type combo decides whether the quarter or
 * the month combo is shown, both in SelectMonthQuarter and on every postback in Page_Load.
 * RefreshGridData and BtnSearch_Click each turn the year, the period type and the quarter or month
 * into start and end text, then run the same parameterised grouped query and bind the result to
 * StoreReport. BtnSaveToExcel rebuilds the rows from the ExcelGridData hidden field instead of
 * querying again.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using System.Data.SqlClient;
using Ixtalix.Web.Utility;
using System.Xml;
using System.Drawing.Printing;


namespace Ixtalix.Web.View.Report.Sales
{
    public partial class rptDeptSaleRank : ParentPage
    { 

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the year box with the current year; later requests keep
            // what the user typed.
            if (!this.IsPostBack)
            {
                DateTime dt = DateTime.Now;
                txtYear.Text = dt.Year.ToString();
            }
            if (IsPostBack)
            {
                // Type 1 hides both combos, 2 shows only the quarter combo, and 3 shows only the
                // month combo. Any other value leaves visibility unchanged.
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
        /// Runs when the period type changes and applies the same visibility mapping as the
        /// postback branch of Page_Load.
        /// </summary>
        public void SelectMonthQuarter(object sender, DirectEventArgs e)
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
        //导出EXCEL
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            // The hidden field holds the grid data sent up by the client. StoreSubmitDataEventArgs
            // turns it into XML so that DataSet.ReadXml can build a table from it.
            string strData = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eventArgs = new StoreSubmitDataEventArgs(strData, null);
            XmlNode xml = eventArgs.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // If no table was parsed, nothing is exported.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Only the two report columns get display captions; any other column keeps its
                // name.
                foreach (DataColumn dc in dt.Columns)
                {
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

                // The page title names both the sheet and the .xls download, and Export is used
                // when the title is empty.
                string fileName = this.Page.Title;
                if (fileName == "")
                {
                    fileName = "Export";
                }
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");
            }
        }
        //刷新页面数据
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            // The year is not checked here, so in month mode int.Parse below throws for an empty
            // or non-numeric year.
            string year = txtYear.Text;
            string dateType = cbDateType.Value.ToString();
            string quarter = cbQuarter.Value.ToString();
            string month = cbMonth.Value.ToString();
            string startTime = "";
            string endTime = "";
            if (dateType == "1")
            {
                // Year mode spans the whole calendar year, from January 1 to December 31.
                startTime = year + "-01-01";
                endTime = year + "-12-31";
                
            }
            else if (dateType == "2")
            {
                // Quarter n covers months 3n-2 through 3n; for example, quarter 3 runs from July 1
                // to September 30. A quarter outside 1 to 4 leaves both bounds empty.
                if (quarter == "1")
                {
                    startTime = year + "-01-01";
                    endTime = year + "-03-31";
                }
                else if (quarter == "2")
                {
                    startTime = year + "-04-01";
                    endTime = year + "-06-30";
                }
                else if (quarter == "3")
                {
                    startTime = year + "-07-01";
                    endTime = year + "-09-30";
                }
                else if (quarter == "4")
                {
                    startTime = year + "-10-01";
                    endTime = year + "-12-31";
                }
            }
            else if (dateType == "3")
            {
                // The start is written as year-month-01 from the raw text. The end comes from
                // DateTime: the first of the month plus one month minus one day, so month 2 of a
                // leap year ends on the 29th. ToShortDateString formats that end with the current
                // culture's short date pattern.
                startTime = year + "-" + month + "-01";
                DateTime first = new DateTime(int.Parse(year), int.Parse(month), 1);
                DateTime lastDay = first.AddMonths(1).AddDays(-1);
                endTime = lastDay.ToShortDateString();

            }
            // Joins sales rows to organizations by code and keeps sale dates within both bounds,
            // inclusive. It sums amounts per organization name and returns the 100 largest totals,
            // largest first.
            string sqlText = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg  WHERE COS_Organize=EP_Code  AND COS_SaleDate BETWEEN @StartTime AND @EndTime GROUP BY EP_Name ORDER BY Amount desc";            
            string strCon = ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection myConnection = new SqlConnection(strCon))
            {
                DataSet myDataSet = new DataSet();
                myConnection.Open();
                SqlDataAdapter myCommand = new SqlDataAdapter(sqlText, myConnection);
                // The bounds are passed as string parameters, so SQL Server converts them to the
                // sale date column's type.
                myCommand.SelectCommand.Parameters.AddWithValue("@StartTime", startTime);
                myCommand.SelectCommand.Parameters.AddWithValue("@EndTime", endTime);
                myCommand.Fill(myDataSet, "ds");
                // The fill creates a single table named ds, so Tables[0] is that result.
                StoreReport.DataSource = myDataSet.Tables[0];
                StoreReport.DataBind();
                myConnection.Close();
            }
        }
        //搜索      
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            // Uses the same period logic as RefreshGridData, except that in month mode both bounds
            // come from ToShortDateString, so start and end share one format.
            string year = txtYear.Text;
            string dateType = cbDateType.Value.ToString();
            string quarter = cbQuarter.Value.ToString();
            string month = cbMonth.Value.ToString();
            string startTime = "";
            string endTime = "";
            if (dateType == "1")
            {
                startTime = year + "-01-01";
                endTime = year + "-12-31";
                
            }
            else if (dateType == "2")
            {
                if (quarter == "1")
                {
                    startTime = year + "-01-01";
                    endTime = year + "-03-31";
                }
                else if (quarter == "2")
                {
                    startTime = year + "-04-01";
                    endTime = year + "-06-30";
                }
                else if (quarter == "3")
                {
                    startTime = year + "-07-01";
                    endTime = year + "-09-30";
                }
                else if (quarter == "4")
                {
                    startTime = year + "-10-01";
                    endTime = year + "-12-31";
                }
            }
            else if (dateType == "3")
            {
                // Month mode needs a numeric year and month. int.Parse throws otherwise, and the
                // DateTime constructor rejects months outside 1 to 12.
                DateTime first = new DateTime(int.Parse(year), int.Parse(month), 1);
                DateTime lastDay = first.AddMonths(1).AddDays(-1);
                startTime = first.ToShortDateString();
                endTime = lastDay.ToShortDateString();

            }
            string sqlText = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg  WHERE COS_Organize=EP_Code  AND COS_SaleDate BETWEEN @StartTime AND @EndTime GROUP BY EP_Name ORDER BY Amount desc";
            string strCon = ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection myConnection = new SqlConnection(strCon))
            {
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myCommand = new SqlDataAdapter(sqlText, myConnection);
                myCommand.SelectCommand.Parameters.AddWithValue("@StartTime", startTime);
                myCommand.SelectCommand.Parameters.AddWithValue("@EndTime", endTime);
                myConnection.Open();
                myCommand.Fill(myDataSet, "ds");
                StoreReport.DataSource = myDataSet.Tables[0];
                StoreReport.DataBind();
                myConnection.Close();
            }
        }

    }
}
