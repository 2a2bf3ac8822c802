/*
 * Builds a sales total per salesperson for a chosen year, quarter or month and binds it to the
 * StoreReport grid store. The date-type combo decides which of the quarter and month combos are
 * shown, both on each postback in Page_Load and in the SelectMonthQuarter direct event.
 * RefreshGridData and BtnSearch_Click go through the same steps: they turn the toolbar choice into
 * a start and end date, run a grouped SQL query with those dates as parameters, and bind the first
 * result table. BtnSaveToExcel exports the grid rows the client posted into ExcelGridData rather
 * than running a new query.
 */
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.DBUtility;
using Ixtalix.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace Ixtalix.Web.View.Report.Sales
{
    public partial class rptSaleTargetReach : ParentPage
    {
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // The year box is set to the current year on the first request only, so postbacks keep
            // whatever year the user typed.
            if (!IsPostBack)
            {
                DateTime startTime = DateTime.Now;
                string year = startTime.Year.ToString();
                txtYear.Text = year;
            }
            if (IsPostBack)
            {
                // Visibility is applied again on each postback so the quarter and month combos
                // match cbDateType: "1" hides both, "2" shows only the quarter, "3" shows only the
                // month, and any other value leaves them as they are.
                String dateType = cbDateType.Value.ToString();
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
        }
        #endregion

        #region 按月，按季度选择
        /// <summary>
        /// Direct event handler that applies the same cbDateType-to-visibility mapping as Page_Load
        /// as soon as the user picks a date type, without waiting for a full postback.
        /// </summary>
        public void SelectMonthQuarter(object sender, DirectEventArgs e)
        {
            String dateType = cbDateType.Value.ToString();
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

        #region 导出Excel
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            // ExcelGridData carries the grid rows submitted from the client, and
            // StoreSubmitDataEventArgs turns that text into XML so DataSet.ReadXml can rebuild it
            // as a table.
            String data = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs t = new StoreSubmitDataEventArgs(data, null);
            XmlNode xml = t.Xml;

            DataSet excelDS = new DataSet();
            excelDS.ReadXml(new XmlNodeReader(xml));
            // If the posted data yields no table, nothing is exported and this handler writes no
            // response.
            if (excelDS.Tables.Count > 0)
            {
                DataTable reportDT = excelDS.Tables[0];
                //改列名的方法
                foreach (DataColumn dc in reportDT.Columns)
                {
                    // Only Caption changes, so column names still match the query aliases, and
                    // columns not listed keep their default caption, which is their name.
                    switch (dc.ColumnName)
                    {

                        case "SalesName":
                            dc.Caption = "姓名";
                            break;
                        case "Amount":
                            dc.Caption = "金额";
                            break;
                        default:
                            break;
                    }
                }
                // The file name falls back to "Export" when the page has no title, giving
                // Export.xls.
                String excelname = this.Page.Title;
                if (excelname == "")
                {
                    excelname = "Export";
                }
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(reportDT, excelname, excelname + ".xls");
            }
        }
        #endregion

        #region RefreshData
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            //取出日期类型和年月季度
            String year = this.txtYear.Text;
            String dateType = cbDateType.Value.ToString();
            String quarter = cbQuarter.Value.ToString();
            String month = cbMonth.Value.ToString();

            String StartDate = "";
            String EndDate = "";
            // Year and quarter ranges are plain yyyy-MM-dd strings built from the typed year; for
            // example, quarter "3" gives year-07-01 to year-09-30, and a quarter outside 1-4
            // leaves both strings empty.
            if (dateType == "1")//按年
            {
                StartDate = year + "-01-01";
                EndDate = year + "-12-31";
            }
            else if (dateType == "2")//按季度
            {
                if (quarter == "1")
                {
                    StartDate = year + "-01-01";
                    EndDate = year + "-03-31";
                }
                else if (quarter == "2")
                {
                    StartDate = year + "-04-01";
                    EndDate = year + "-06-30";
                }
                else if (quarter == "3")
                {
                    StartDate = year + "-07-01";
                    EndDate = year + "-09-30";
                }
                else if (quarter == "4")
                {
                    StartDate = year + "-10-01";
                    EndDate = year + "-12-31";
                }
            }
            else if (dateType == "3")//按月
            {
                // Month mode parses year and month as integers, and a non-numeric value throws
                // FormatException. The last day is found by moving to the first of the next month
                // and going back one day, so month 2 of a leap year ends on the 29th. These two
                // values use the current culture's short date pattern, not yyyy-MM-dd.
                DateTime month_start = new DateTime(int.Parse(year), int.Parse(month), 1);
                DateTime month_end = month_start.AddMonths(1).AddDays(-1);
                StartDate = month_start.ToShortDateString();
                EndDate = month_end.ToShortDateString();
            }


            // Sales rows are joined to persons by COS_Sales = PS_Code, summed per PS_Name and
            // sorted largest first. BETWEEN includes both end dates, and people who share a name
            // end up in one row.
            string sql = "SELECT PS_Name AS SalesName,SUM(COS_Amount) AS Amount "
                      + "from TB_CustomerOrgSales,TB_Person "
                      + " WHERE COS_Sales=PS_Code "
                      + " AND COS_SaleDate BETWEEN @StartDate AND @EndDate"
                      + " GROUP BY PS_Name ORDER BY Amount desc";

            String connectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                DataSet table = new DataSet();
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                // Both dates are passed as string parameters, so SQL Server converts them when it
                // compares them with COS_SaleDate.
                adapter.SelectCommand.Parameters.AddWithValue("@StartDate", StartDate);
                adapter.SelectCommand.Parameters.AddWithValue("@EndDate", EndDate);
                adapter.Fill(table, "ds");

                // Only the first table, filled under the name "ds", is bound to the store.
                StoreReport.DataSource = table.Tables[0];/*返回查询的数据结果*/
                StoreReport.DataBind();
                conn.Close();
            }
        }
        #endregion

        //搜索
        protected void BtnSearch_Click(Object sender, EventArgs e)
        {
            //取出日期类型和年月季度
            String year = this.txtYear.Text;
            // The search button repeats RefreshGridData's date range, query and binding step for
            // step, so a change to one needs the same change in the other.
            String dateType = cbDateType.Value.ToString();
            String quarter = cbQuarter.Value.ToString();
            String month = cbMonth.Value.ToString();

            String StartDate="";
            String EndDate="";
            if(dateType=="1")//按年
            {
                StartDate=year+"-01-01";
                EndDate=year+"-12-31";
            }
            else if (dateType == "2")//按季度
            {
                if (quarter == "1")
                {
                    StartDate = year + "-01-01";
                    EndDate = year + "-03-31";
                }
                else if (quarter == "2")
                {
                    StartDate = year + "-04-01";
                    EndDate = year + "-06-30";
                }
                else if (quarter == "3")
                {
                    StartDate = year + "-07-01";
                    EndDate = year + "-09-30";
                }
                else if (quarter == "4")
                {
                    StartDate = year + "-10-01";
                    EndDate = year + "-12-31";
                }
            }
            else if(dateType=="3")//按月
            {
                DateTime month_start = new DateTime(int.Parse(year), int.Parse(month), 1);
                DateTime month_end = month_start.AddMonths(1).AddDays(-1);
                StartDate = month_start.ToShortDateString();
                EndDate = month_end.ToShortDateString();
            }
          

            string sql = "SELECT PS_Name AS SalesName,SUM(COS_Amount) AS Amount "
                      + "from TB_CustomerOrgSales,TB_Person "
                      + " WHERE COS_Sales=PS_Code "
                      + " AND COS_SaleDate BETWEEN @StartDate AND @EndDate"
                      + " GROUP BY PS_Name ORDER BY Amount desc";

            String connectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection conn = new SqlConnection(connectionString))
            {

                DataSet ds = new DataSet();
                conn.Open();
                SqlDataAdapter dataadapter = new SqlDataAdapter(sql, conn);
                dataadapter.SelectCommand.Parameters.AddWithValue("@StartDate", StartDate);
                dataadapter.SelectCommand.Parameters.AddWithValue("@EndDate", EndDate);
                dataadapter.Fill(ds, "ds");

                StoreReport.DataSource = ds.Tables[0];/*返回查询的数据结果*/
                StoreReport.DataBind();
                conn.Close();
            }

        }

    }
}
