/*
 * Ranks organisations by summed sales amount for a chosen year, quarter or month, and exports the
 * grid to Excel. The period type in cbDateType decides whether cbQuarter or cbMonth is visible.
 * Page_Load applies this rule on each postback, and SelectMonthQuarter applies it when its event
 * fires. RefreshGridData and BtnSearch_Click each turn the year, period type and quarter or month
 * into a start and end date. Each then runs the same parameterised SQL Server query and binds the
 * result to StoreReport. BtnSaveToExcel works from the grid rows held as JSON in ExcelGridData,
 * not from the database.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;
using System.Xml;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Report.Sales
{
public class rptDeptTargetReach : ParentPage
{
    protected System.Web.UI.HtmlControls.HtmlForm MainForm;
    protected Ext.Net.ResourceManager ResourceManager1;
    /// <summary>
    /// BtnSaveToExcel reads this value as the grid rows in JSON form.
    /// </summary>
    protected Ext.Net.Hidden ExcelGridData;
    /// <summary>
    /// Grid data source; both query handlers replace its DataSource and rebind it.
    /// </summary>
    protected Ext.Net.Store StoreReport;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.BorderLayout BorderLayout1;
    protected Ext.Net.Panel PanelChart;
    protected Ext.Net.Toolbar Toolbar1;
    protected Ext.Net.ToolbarSpacer ToolbarSpacer1;
    /// <summary>
    /// The year text goes as-is into the date strings, and int.Parse reads it in the month case; it
    /// is set to the current year on first load.
    /// </summary>
    protected Ext.Net.NumberField txtYear;
    protected Ext.Net.ToolbarSpacer ToolbarSpacer2;
    /// <summary>
    /// Period type: value "1" selects the whole year, "2" the quarter in cbQuarter and "3" the
    /// month in cbMonth, as the date switches below read it.
    /// </summary>
    protected Ext.Net.ComboBox cbDateType;
    protected Ext.Net.ToolbarSpacer ToolbarSpacer4;
    protected Ext.Net.ComboBox cbQuarter;
    protected Ext.Net.ComboBox cbMonth;
    protected Ext.Net.ToolbarSpacer ToolbarSpacer3;
    protected Ext.Net.Button btnSearch;
    protected Ext.Net.ToolbarFill ToolbarFill1;
    protected Ext.Net.Button BtnToExcel;
    protected Ext.Net.GridPanel GridPanelReport;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The year is defaulted only on the first request, so a year the user typed is not
        // overwritten on later postbacks.
        if (!IsPostBack)
        {
            DateTime dtNow = DateTime.Now;
            this.txtYear.Text = dtNow.Year.ToString();
             
        }
        // After each postback, the combo that matches the selected period type stays shown, by the
        // same rules as SelectMonthQuarter.
        if (IsPostBack)//当是回传时才进行判断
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
                default:;
                    break;
            }
        }
        

    }
    /// <summary>
    /// 控制月份和季度的显示和隐藏
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void SelectMonthQuarter(object sender, DirectEventArgs e)
    {
        // Year hides both combos, quarter shows only cbQuarter and month shows only cbMonth; any
        // other value leaves both as they were.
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
            default:; 
                break;
        }
    }
    /// <summary>
    /// 导出到EXCEL
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void BtnSaveToExcel(object sender, System.EventArgs e)
    {
        string json = ExcelGridData.Value.ToString();
        // StoreSubmitDataEventArgs turns the JSON into an XML node. DataSet.ReadXml then loads it
        // and infers the table and its columns.
        StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(json, null);
        XmlNode xml = eSubmit.Xml;
        DataSet ds = new DataSet();
        ds.ReadXml(new XmlNodeReader(xml));
        // When the XML yields no table, nothing is exported and no file is sent.
        if (ds.Tables.Count > 0)
        {
            DataTable dt = ds.Tables[0];
            foreach (DataColumn item in dt.Columns)
            {
                // Only OrgName and Amount get display captions; other columns keep their names.
                switch (item.ColumnName)
                {
                    case "OrgName":
                        item.Caption = "单位名称";
                        break;
                    case "Amount":
                        item.Caption = "金额";
                        break;
                    default: ;
                        break;
                }
            } //把ds导出成dt
            // The page title is passed as the export name and, with .xls appended, as the file
            // name; an empty title falls back to "Export", giving Export.xls.
            string FileName = this.Page.Title;
            if (FileName == "")
                FileName = "Export";
            UtilityExcel.ExportByWeb(dt, FileName, FileName + ".xls");
        }

    }
    /// <summary>
    /// 刷新Grid数据源
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
    {
        // Builds the same date range and query as BtnSearch_Click, then binds the result to
        // StoreReport.
        string year = this.txtYear.Text;
        string dataType = this.cbDateType.Value.ToString();
        string quarter = this.cbQuarter.Value.ToString();
        string month = this.cbMonth.Value.ToString();
        string strStartDate = "";
        string strEndDate = "";
        // Year and quarter ranges are built as yyyy-MM-dd strings from the year text; for example,
        // quarter 3 runs from -07-01 to -09-30 of that year. An unknown quarter or period type
        // leaves both dates empty.
        switch (dataType)
        {
            case "1":
                strStartDate = year + "-01-01";
                strEndDate = year + "-12-31";
                break;
            case "2":
                if (quarter == "1")
                {
                    strStartDate = year + "-01-01";
                    strEndDate = year + "-03-31";
                }
                else if (quarter == "2")
                {
                    strStartDate = year + "-04-01";
                    strEndDate = year + "-06-30";
                }
                else if (quarter == "3")
                {
                    strStartDate = year + "-07-01";
                    strEndDate = year + "-09-30";
                }
                else if (quarter == "4")
                {
                    strStartDate = year + "-10-01";
                    strEndDate = year + "-12-31";
                }
                break;
            case "3":
                // The first of the month plus one month minus one day gives the last day; for
                // example, month 2 of a leap year ends on day 29. int.Parse and the DateTime
                // constructor throw on non-numeric text or a month outside 1 to 12.
                // ToShortDateString formats both dates by the server's current culture.
                DateTime StartMonth = new DateTime(int.Parse(year), int.Parse(month), 1);//首先当年的某月第一天
                DateTime allDate = StartMonth.AddMonths(1).AddDays(-1);//下个月第一天再减1天得到当月的最后一天，也可以用DateTime.DaysInMonth(year, month)得到当前月的天数
                strStartDate = StartMonth.ToShortDateString();
                strEndDate = allDate.ToShortDateString();
                break;
            default:; break;
        }
        // The query joins sales rows to organisations on COS_Organize = EP_Code and sums
        // COS_Amount per organisation name for sale dates inclusively between the two parameters.
        // It returns the 100 largest totals, highest first. Organisations sharing an EP_Name fall
        // into one row.
        string strSql = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg " +
             " WHERE COS_Organize=EP_Code " +
             " AND COS_SaleDate BETWEEN @StartDate AND @EndDate GROUP BY EP_Name " +
             " ORDER BY Amount desc";
        // The connection string comes from the ConnectionString appSettings key; the using block
        // disposes the connection even if the query throws.
        string connectionString = ConfigurationManager.AppSettings["ConnectionString"];
        using (System.Data.SqlClient.SqlConnection myCon = new System.Data.SqlClient.SqlConnection(connectionString))
        {
            DataSet dset = new DataSet();
            myCon.Open();
            System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter(strSql, myCon);
            // The dates are bound as parameters rather than joined into the SQL text.
            myda.SelectCommand.Parameters.AddWithValue("@StartDate", strStartDate);
            myda.SelectCommand.Parameters.AddWithValue("@EndDate", strEndDate);
            myda.Fill(dset, "ds");
            // Only the first table of the filled DataSet is bound, which holds the query's single
            // result set.
            this.StoreReport.DataSource = dset.Tables[0];
            this.StoreReport.DataBind();
            myCon.Close();
        }
    }
    /// <summary>
    /// Repeats RefreshGridData step for step, so any change to the date rules or the query has to
    /// be made in both.
    /// </summary>
    protected void BtnSearch_Click(object sender, System.EventArgs e)
    {
        string year = this.txtYear.Text;
        string dataType = this.cbDateType.Value.ToString();
        string quarter = this.cbQuarter.Value.ToString();
        string month = this.cbMonth.Value.ToString();
        string strStartDate = "";
        string strEndDate = "";
        switch (dataType)
        {
            case "1":
                strStartDate = year + "-01-01";
                strEndDate = year + "-12-31";
                break;
            case "2":
                if (quarter == "1")
                {
                    strStartDate = year + "-01-01";
                    strEndDate = year + "-03-31";
                }
                else if (quarter == "2")
                {
                    strStartDate = year + "-04-01";
                    strEndDate = year + "-06-30";
                }
                else if (quarter == "3")
                {
                    strStartDate = year + "-07-01";
                    strEndDate = year + "-09-30";
                }
                else if (quarter == "4")
                {
                    strStartDate = year + "-10-01";
                    strEndDate = year + "-12-31";
                }
                break;
            case "3":
                DateTime StartMonth = new DateTime(int.Parse(year), int.Parse(month), 1);//首先当年的某月第一天
                DateTime allDate = StartMonth.AddMonths(1).AddDays(-1);//下个月第一天再减1天得到当月的最后一天，也可以用DateTime.DaysInMonth(year, month)得到当前月的天数
                strStartDate = StartMonth.ToShortDateString();
                strEndDate = allDate.ToShortDateString();
                break;
            default:; break;
        }
        // Same grouped, top-100 query as in RefreshGridData.
        string strSql = "SELECT top 100 EP_Name AS OrgName,SUM(COS_Amount) AS Amount from TB_CustomerOrgSales,TB_CustomerOrg " +
             " WHERE COS_Organize=EP_Code " +
             " AND COS_SaleDate BETWEEN @StartDate AND @EndDate GROUP BY EP_Name " +
             " ORDER BY Amount desc";
        string connectionString = ConfigurationManager.AppSettings["ConnectionString"];
        using (System.Data.SqlClient.SqlConnection myCon = new System.Data.SqlClient.SqlConnection(connectionString))
        {
            DataSet dset = new DataSet();
            System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter();
            myCon.Open();
            myda = new System.Data.SqlClient.SqlDataAdapter(strSql, myCon);
            myda.SelectCommand.Parameters.AddWithValue("@StartDate", strStartDate);
            myda.SelectCommand.Parameters.AddWithValue("@EndDate", strEndDate);
            DataSet ds = new DataSet();
            myda.Fill(ds, "ds");
            this.StoreReport.DataSource = ds.Tables[0];
            this.StoreReport.DataBind();
            myCon.Close();
        }
    }

}
}
