/*
 * Reports, for a chosen span of months, the per-person counts returned by
 * BulletinReportMonth.GetBulletinFinish for the logged-in user, and lets the grid be exported to
 * Excel. Page_Load sets both year and month pickers to the current month on the first, non-Ajax
 * request. RefreshGridData turns the pickers into a first-of-month start date and a last-of-month
 * end date, then binds the first returned table to StoreReport. BtnSaveToExcel rebuilds a table
 * from the grid content posted into ExcelGridData, gives the known columns Chinese captions and
 * sends it as an .xls file.
 */
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace Ixtalix.Web.View.Report
{
  public class rptBulletinSubmitMonth : ParentPage
  {
    protected ResourcePlaceHolder ResourcePlaceHolder1;
    protected ResourcePlaceHolder ResourcePlaceHolder2;
    protected HtmlForm MainForm;
    protected ResourceManager ResourceManager1;
    protected Hidden ExcelGridData;
    protected Store StoreReport;
    protected Viewport Viewport1;
    protected BorderLayout BorderLayout1;
    protected Panel PanelChart;
    protected Toolbar Toolbar1;
    protected ToolbarSpacer ToolbarSpacer1;
    protected NumberField numStartYear;
    protected ComboBox cbStartMonth;
    protected NumberField numEndYear;
    protected ComboBox cbEndMonth;
    protected ToolbarSpacer ToolbarSpacer3;
    protected Button btnSearch;
    protected ToolbarFill ToolbarFill1;
    protected Button BtnToExcel;
    protected GridPanel GridPanelReport;

    protected void Page_Load(object sender, EventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      if (ExtNet.IsAjaxRequest)
        return;
      Dictionary<string, string> menuList = (Dictionary<string, string>) this.Session["MenuList"];
      // Without a menu list in session the pickers are left unset, so the first grid refresh has
      // no year or month to build dates from.
      if (menuList == null)
        return;
      DateTime now = DateTime.Now;
      ((Field) this.numStartYear).Value = (object) now.Year;
      // SelectedIndex is zero-based while DateTime.Month runs 1 to 12, so March (3) selects item
      // 2; the combo must list the twelve months in order.
      this.cbStartMonth.SelectedIndex = now.Month - 1;
      ((Field) this.numEndYear).Value = (object) now.Year;
      this.cbEndMonth.SelectedIndex = now.Month - 1;
    }

    protected void BtnSaveToExcel(object sender, EventArgs e)
    {
      // ExcelGridData holds the grid content submitted by the client; StoreSubmitDataEventArgs
      // turns it into XML so DataSet.ReadXml can build a table from it.
      StoreSubmitDataEventArgs submitDataEventArgs = new StoreSubmitDataEventArgs(this.ExcelGridData.Value.ToString(), (XmlNode) null);
      XmlNode xml = submitDataEventArgs.Xml;
      DataSet dataSet = new DataSet();
      dataSet.ReadXml((XmlReader) new XmlNodeReader(xml));
      // When the posted content yields no table, the export stops without writing any response.
      if (dataSet.Tables.Count <= 0)
        return;
      DataTable table = dataSet.Tables[0];
      foreach (DataColumn column in table.Columns)
      {
        switch (column.ColumnName)
        {
          case "MonthSubmitNum":
            column.Caption = "未提交(月报)";
            break;
          case "MonthSubmitedNum":
            column.Caption = "已提交(月报)";
            break;
          case "PS_Name":
            column.Caption = "姓名";
            break;
        }
      }
      // The page title names both the sheet and the file; an empty title gives Export.xls.
      string str = this.Page.Title;
      if (str == "")
        str = "Export";
      UtilityExcel.ExportByWeb(table, str, str + ".xls");
    }

    protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      // Builds text such as 2024-3-01 from the year field text and the month combo's value;
      // DateTime.Parse in the line below must accept this form for the end date.
      string str1 = this.numStartYear.Text + "-" + ((Field) this.cbStartMonth).Value.ToString() + "-01";
      string str2 = this.numEndYear.Text + "-" + ((Field) this.cbEndMonth).Value.ToString() + "-01";
      // The end date is the last day of the end month: 2024-2-01 plus one month is 2024-03-01,
      // minus one day is 2024-02-29. ToString("d") uses the server culture's short date pattern,
      // while the start date stays in the built year-month-day text.
      string strEndDate = DateTime.Parse(str2).AddMonths(1).AddDays(-1.0).ToString("d");
      string str3 = this.Session["currentUserID"].ToString();
      DataSet bulletinFinish = new BulletinReportMonth().GetBulletinFinish(str1, strEndDate, str3);
      // Only the first table of the returned set is bound to the store.
      this.StoreReport.DataSource = (object) bulletinFinish.Tables[0];
      this.StoreReport.DataBind();
    }
  }
}
