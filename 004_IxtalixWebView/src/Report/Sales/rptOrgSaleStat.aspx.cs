/*
 * Builds a ranking of sales totals per customer organization for a chosen year, quarter or month.
 * cbDateType decides which of cbQuarter and cbMonth is visible. RefreshGridData and
 * BtnSearch_Click both turn txtYear plus that choice into start and end date strings. Each then
 * runs a parameterised query that sums COS_Amount per EP_Name inside the range and binds the top
 * 100 rows, largest first, to StoreReport. BtnSaveToExcel reads the grid data posted in the
 * ExcelGridData hidden field, turns it into a DataTable, gives two known columns display captions
 * and streams the table through UtilityExcel.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Xml;
using CKEditor.NET;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

using Ixtalix.Web.Utility;


namespace Ixtalix.Web.View.Report.Sales
{
    /// <summary>
    /// 单位销售统计
    /// </summary>
    public partial class rptOrgSaleStat : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
       {
           // Only the first request defaults the year to the current year, so a year the user
           // typed survives postbacks.
           if (!IsPostBack)
           {
               DateTime now = DateTime.Now;
               this.txtYear.Text = now.Year.ToString();
       
             
          }

          if(IsPostBack)
         {

                // Re-applies combo visibility on postback: "1" (year) hides both, "2" (quarter)
                // shows only cbQuarter, "3" (month) shows only cbMonth; any other value leaves
                // visibility as it was.
                string val = cbDateType.Value.ToString();
               switch (val)
               {
                   case "1":
                       cbQuarter.Hidden = true;
                       cbMonth.Hidden = true;
                       break;

                   case"2":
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
         /// DirectEvent handler that applies the same visibility mapping as Page_Load's postback
         /// branch.
         /// </summary>
         public void SelectMonthQuarter(object sender, DirectEventArgs e)
         {

            string val=cbDateType.Value.ToString();
            switch (val)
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
            // StoreSubmitDataEventArgs parses the grid records submitted in ExcelGridData and
            // exposes them as an XML node that DataSet.ReadXml can load.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(this.ExcelGridData.Value.ToString(), null);
            XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));

            // If the XML yields no table, nothing is exported.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only OrgName and Amount get captions; any other column keeps its name.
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

                // The page title becomes both the sheet name and the .xls file name, with "Export"
                // used when the title is empty.
                string fileName = this.Page.Title;
                if (fileName == "") fileName = "Export";
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");
            }
        }
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            string yearstr = this.txtYear.Text;
            string dateType = this.cbDateType.Value.ToString();
            string quarter = this.cbQuarter.Value.ToString();
            string month = this.cbMonth.Value.ToString();
            string strStartDate="";
            string strEndDate = "";

            // Year mode covers the whole year, for example year Y gives "Y-01-01" to "Y-12-31".
            if (dateType == "1")
            {
                  strStartDate = yearstr + "-" + "01-01";
                  strEndDate = yearstr + "-" + "12-31";
             }

            if (dateType == "2")
            {

                // Quarter bounds are fixed: 1 → Jan–Mar, 2 → Apr–Jun, 3 → Jul–Sep, 4 → Oct–Dec.
                if (quarter == "1")
                {
                    strStartDate = yearstr + "-" + "01-01";
                    strEndDate = yearstr + "-" + "03-31";
                }

                if (quarter == "2")
                {
                    strStartDate = yearstr + "-" + "04-01";
                    strEndDate = yearstr + "-" + "06-30";
                }


                if (quarter == "3")
                {
                    strStartDate = yearstr + "-" + "07-01";
                    strEndDate = yearstr + "-" + "09-30";
                }


                if (quarter == "4")
                {
                    strStartDate = yearstr + "-" + "10-01";
                    strEndDate = yearstr + "-" + "12-31";
                }

             }
            if (dateType == "3")
            {
             
                // The start string uses the raw month value, so month 2 gives "Y-2-01".
                // BtnSearch_Click instead formats both ends with ToShortDateString.
                strStartDate = yearstr + "-" + month + "-01";

                // Last day of the month: for month 2, d1 is the 1st of February, d2 the 1st of
                // March, and d3 the day before that, the 28th or 29th.
                DateTime d1 = new DateTime(int.Parse(yearstr),int.Parse(month), 1);
                DateTime d2 = d1.AddMonths(1);
                DateTime d3 = d2.AddDays(-1);


                // ToShortDateString uses the current culture's short date format, and the result
                // reaches SQL as a string parameter.
                strEndDate = d3.ToShortDateString();


            }
           
            // The WHERE clause joins sales to organizations on COS_Organize = EP_Code. BETWEEN
            // includes both ends, and TOP 100 with ORDER BY Amount desc keeps the hundred largest
            // totals.
            string mySql = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg " +
                            " WHERE COS_Organize=EP_Code " +
                            " AND COS_SaleDate BETWEEN @StartDate AND @EndDate GROUP BY EP_Name ORDER BY Amount desc";

            // The connection string is read from the appSettings key "ConnectionString", not from
            // the connectionStrings section.
            string strConn =ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection conn = new SqlConnection(strConn))
           {
               DataSet ds = new DataSet();
               conn.Open();
               SqlDataAdapter da = new SqlDataAdapter(mySql, conn);
               // Both dates go in as string parameters, so SQL Server converts them when comparing
               // with COS_SaleDate.
               da.SelectCommand.Parameters.AddWithValue("@StartDate", strStartDate);
               da.SelectCommand.Parameters.AddWithValue("@EndDate", strEndDate);
               // Fill creates a table named "ds", which is Tables[0] in the new DataSet.
               da.Fill(ds, "ds");
               this.StoreReport.DataSource = ds.Tables[0];
               this.StoreReport.DataBind();
               conn.Close();
           }
        }

        /// <summary>
        /// Repeats RefreshGridData's range and query, except that in month mode both ends are
        /// formatted with ToShortDateString.
        /// </summary>
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            string yearstr = this.txtYear.Text;
            string dateType = this.cbDateType.Value.ToString();
            string quarter = this.cbQuarter.Value.ToString();
            string month = this.cbMonth.Value.ToString();
            string strStartDate = "";
            string strEndDate = "";

            if (dateType == "1")
            {
                strStartDate = yearstr + "-" + "01-01";
                strEndDate = yearstr + "-" + "12-31";
            }

            if (dateType == "2")
            {

                if (quarter == "1")
                {
                    strStartDate = yearstr + "-" + "01-01";
                    strEndDate = yearstr + "-" + "03-31";
                }

                if (quarter == "2")
                {
                    strStartDate = yearstr + "-" + "04-01";
                    strEndDate = yearstr + "-" + "06-30";
                }


                if (quarter == "3")
                {
                    strStartDate = yearstr + "-" + "07-01";
                    strEndDate = yearstr + "-" + "09-30";
                }


                if (quarter == "4")
                {
                    strStartDate = yearstr + "-" + "10-01";
                    strEndDate = yearstr + "-" + "12-31";

                }

            }


            if (dateType == "3")
            {

                // Same month arithmetic as the refresh handler: month 4 gives the 1st of April
                // through the 30th of April.
                DateTime d1 = new DateTime(int.Parse(yearstr), int.Parse(month), 1);
                DateTime d2 = d1.AddMonths(1);
                DateTime d3 = d2.AddDays(-1);

                strStartDate = d1.ToShortDateString();


                strEndDate = d3.ToShortDateString();


            }


            string mySql = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg " +
                            " WHERE COS_Organize=EP_Code " +
                            " AND COS_SaleDate BETWEEN @StartDate AND @EndDate GROUP BY EP_Name ORDER BY Amount desc";

            string strConn =ConfigurationManager.AppSettings["ConnectionString"];
            using (SqlConnection conn = new SqlConnection(strConn))
           {
               SqlDataAdapter da =new SqlDataAdapter(mySql,conn);
               conn.Open();
               DataSet memberDs = new DataSet();
               da.SelectCommand.Parameters.AddWithValue("@StartDate", strStartDate);
               da.SelectCommand.Parameters.AddWithValue("@EndDate", strEndDate);
               da.Fill(memberDs, "ds");
               this.StoreReport.DataSource = memberDs.Tables[0];
              this.StoreReport.DataBind();
               conn.Close();
           }
        
        }
    }
}
