/*
 * Shows a per-person count of days away for the signed-in user's department over a date range, and
 * exports the grid to Excel. Page_Load checks the session, applies the export permission and loads
 * the current calendar month on the first full request. RefreshGridData repeats the same
 * business-layer query with whatever dates the two date fields hold. Both methods read the
 * department from Session["userDeptID"]. BtnSaveToExcel does not query the database; it works from
 * the grid rows the client posts into the ExcelGridData hidden field.
 */
namespace Ixtalix.Web.View.Office.BusinessTrip
{
    using Ext.Net;
    using Ixtalix.BLL;
    using Ixtalix.Web.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public partial class BusinessTripDeptPsnCount : ParentPage
    {
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            // ExcelGridData holds the grid records sent by the client; StoreSubmitDataEventArgs
            // parses them into XML, and ReadXml infers a table from that XML.
            string strValues = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs gs = new StoreSubmitDataEventArgs(strValues, null);
            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(gs.Xml));
            if (ds.Tables.Count > 0)
            {
                DataTable oTable = ds.Tables[0];
                // BTA_Person must be in the posted data, because Columns.Remove throws when the
                // column is absent.
                oTable.Columns.Remove("BTA_Person");
                oTable.AcceptChanges();

                foreach (DataColumn col in oTable.Columns)
                {
                    // Only the two listed columns get captions for the sheet header; any other
                    // column keeps its own name.
                    switch (col.ColumnName)
                    {
                        case "PS_Name":
                            col.Caption = "姓名";
                            break;
                        case "days":
                            col.Caption = "外出天数";
                            break;
                    }
                }             
                //Excel 导出方法
                string fileName = this.Page.Title;
                // An empty page title would leave a blank file name, so "Export" is used instead.
                if (fileName == "")
                {
                    fileName = "Export";
                }

                UtilityExcel.ExportByWeb(oTable, fileName, fileName + ".xls");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (ExtNet.IsAjaxRequest)
            {
                return;
            }
            // The session MenuList maps a menu caption to a string of permission flags. The
            // dictionary indexer throws if this page's caption is not a key.
            Dictionary<string, string> pagelist = (Dictionary<string, string>)Session["MenuList"];
            if (pagelist != null)
            {
                string strval = pagelist["本部人员外出统计"];
                if (!string.IsNullOrEmpty(strval))
                {
                    if (strval[0].Equals('0'))
                    {
                    }
                    if (strval[1].Equals('0'))
                    {
                    }
                    if (strval[2].Equals('0'))
                    {
                    }
                    if (strval[3].Equals('0'))
                    {
                    }
                    if (strval[4].Equals('0'))
                    {
                    }
                    // The string must be at least seven characters, since indexes 0 to 6 are read.
                    // A '0' at index 5 hides the Excel export button.
                    if (strval[5].Equals('0'))
                    {
                        this.BtnToExcel.Visible = false;
                    }
                    if (strval[6].Equals('0'))
                    {
                    }
                }
                // The first load binds data only when MenuList is in the session; otherwise the
                // grid waits for a refresh.
                DateTime MonthFirstDay = DateTime.Now;
                // Moves back to day 1 and keeps the time of day; on the 17th this adds 1 − 17 =
                // −16 days.
                MonthFirstDay = MonthFirstDay.AddDays((double)(1 - Convert.ToInt32(MonthFirstDay.Day)));
                this.dtStartDate.SelectedDate = MonthFirstDay;
                // Gets the last day of the month as the next month's first day minus one day: 1
                // March → 1 April → 31 March.
                this.dtEndDate.SelectedDate = MonthFirstDay.AddMonths(1).AddDays(-1.0);

                // "d" formats with the current culture's short date pattern, which is passed to
                // the query as text.
                string startDate = this.dtStartDate.SelectedDate.ToString("d");
                string endDate = this.dtEndDate.SelectedDate.ToString("d");
                string curDeptId = Session["userDeptID"].ToString();

                Ixtalix.BLL.BusinessTripApply bll = new Ixtalix.BLL.BusinessTripApply();
                DataSet ds = bll.GetBusinessTripDeptPersonCount(startDate, endDate, curDeptId);
                this.StoreReport.DataSource = ds.Tables[0];
                this.StoreReport.DataBind();
            }
        }

        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Uses the dates now in the fields, so a refresh after the user changes them queries
            // the new range.
            string startDate = this.dtStartDate.SelectedDate.ToString("d");
            string endDate = this.dtEndDate.SelectedDate.ToString("d");
            string curDeptId = Session["userDeptID"].ToString();

            Ixtalix.BLL.BusinessTripApply bll = new Ixtalix.BLL.BusinessTripApply();
            DataSet ds = bll.GetBusinessTripDeptPersonCount(startDate, endDate, curDeptId);
            this.StoreReport.DataSource = ds.Tables[0];
            this.StoreReport.DataBind();
        }
    }
}
