/*
 * Loads a report for the logged-in user over a chosen year, quarter or month, shows it in a grid
 * and exports it to Excel. The period combos, visibility rules, date-range building and export
 * follow the same pattern as rptDeptTargetReach. Here the data comes from Tasks.GetRptFinishInfo
 * instead of an inline SQL query. RefreshGridData and BtnSearch_Click first require currentUserID,
 * userpwd and role in the session and redirect to the login page otherwise. They then pass the
 * range and the user ID to the business layer and bind its first table to StoreReport.
 */
using System;
using System.Data;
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

namespace Ixtalix.Web.View.Report
{
public class rptTaskFinish : ParentPage
{
    protected System.Web.UI.HtmlControls.HtmlForm MainForm;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Hidden ExcelGridData;
    protected Ext.Net.Store StoreReport;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.BorderLayout BorderLayout1;
    protected Ext.Net.Panel PanelChart;
    protected Ext.Net.Toolbar Toolbar1;
    protected Ext.Net.ToolbarSpacer ToolbarSpacer1;
    protected Ext.Net.NumberField txtYear;
    protected Ext.Net.ToolbarSpacer ToolbarSpacer2;
    /// <summary>
    /// Period type: "1" is the whole year, "2" the quarter in cbQuarter and "3" the month in
    /// cbMonth, as the date switches read it.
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
        // The year is defaulted only on first load, so a typed year survives later postbacks.
        if (!IsPostBack)
        {
            DateTime dtNow = DateTime.Now;
            this.txtYear.Text = dtNow.Year.ToString();

        }
        // After each postback, the quarter or month combo stays shown to match the period type, by
        // the same rules as SelectMonthQuarter.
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
        // other value leaves them unchanged.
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
        // StoreSubmitDataEventArgs turns the JSON in ExcelGridData into XML, and DataSet.ReadXml
        // loads it and infers the table and columns. When no table results, nothing is exported.
        StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(json, null);
        XmlNode xml = eSubmit.Xml;
        DataSet ds = new DataSet();
        ds.ReadXml(new XmlNodeReader(xml));
        if (ds.Tables.Count > 0)
        {
            DataTable dt = ds.Tables[0];
            foreach (DataColumn item in dt.Columns)
            {
                // Only PS_Name, TStatus and num get display captions; other columns keep their
                // names.
                switch (item.ColumnName)
                {
                    case "PS_Name":
                        item.Caption = "姓名";
                        break;
                    case "TStatus":
                        item.Caption = "状态";
                        break;
                    case "num":
                        item.Caption = "数量";
                        break;
                    default: ;
                        break;
                }
            } //把ds导出成dt
            // An empty page title falls back to "Export", so the file becomes Export.xls.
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
        // Response.Redirect with a single argument ends the response. The rest of the handler
        // therefore runs only when all three session values exist, and it reads currentUserID
        // below.
        if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
        { Response.Redirect("/View/Login.aspx"); }
        string year = this.txtYear.Text;
        string dataType = this.cbDateType.Value.ToString();
        string quarter = this.cbQuarter.Value.ToString();
        string month = this.cbMonth.Value.ToString();
        string strStartDate = "";
        string strEndDate = "";
        // Year and quarter cases build yyyy-MM-dd strings from the year text; for example, quarter
        // 2 gives -04-01 to -06-30. An unknown quarter or period type leaves both dates empty.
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
                // The last day of the month is the first of the next month minus one day; for
                // example, month 2 of a leap year ends on day 29. int.Parse and the DateTime
                // constructor throw on non-numeric text or a month outside 1 to 12.
                // ToShortDateString formats both dates by the current culture.
                DateTime StartMonth = new DateTime(int.Parse(year), int.Parse(month), 1);//首先当年的某月第一天
                DateTime allDate = StartMonth.AddMonths(1).AddDays(-1);//下个月第一天再减1天得到当月的最后一天，也可以用DateTime.DaysInMonth(year, month)得到当前月的天数
                strStartDate = StartMonth.ToShortDateString();
                strEndDate = allDate.ToShortDateString();
                break;
            default:; break;
        }
        // The logged-in user's ID from the session goes along with the range, and only the first
        // table returned by GetRptFinishInfo is bound.
        string strPersonID = Session["currentUserID"].ToString();
        Ixtalix.BLL.Tasks bllTasks = new Ixtalix.BLL.Tasks();
        DataSet ds =bllTasks.GetRptFinishInfo(strStartDate, strEndDate, strPersonID);
        this.StoreReport.DataSource = ds.Tables[0];
        this.StoreReport.DataBind();
        }
    /// <summary>
    /// Same session check, date rules and business call as RefreshGridData, so any change must be
    /// made in both.
    /// </summary>
    protected void BtnSearch_Click(object sender, System.EventArgs e)
    {
        if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
        { Response.Redirect("/View/Login.aspx"); }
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
                strStartDate =StartMonth.ToShortDateString();
                strEndDate=allDate.ToShortDateString();
                break;
            default:; break;
        }
        string strPersonID = Session["currentUserID"].ToString();
        Ixtalix.BLL.Tasks bllTasks = new Ixtalix.BLL.Tasks();
        DataSet ds = bllTasks.GetRptFinishInfo(strStartDate, strEndDate, strPersonID);
        this.StoreReport.DataSource = ds.Tables[0];
        this.StoreReport.DataBind();
        }
}
}
