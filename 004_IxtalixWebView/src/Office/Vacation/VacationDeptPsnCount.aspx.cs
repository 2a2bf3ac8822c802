/*
 * Shows how much leave each person in the logged-in user's department took over a date range, and
 * exports that table to Excel. Page_Load and RefreshGridData both require the session keys
 * currentUserID, userpwd and role, and read userDeptID to query the business layer and bind
 * StoreReport. On a full page load the range defaults to the current month, and MenuList decides
 * whether the export button shows. BtnSaveToExcel rebuilds a table from the grid JSON posted in
 * ExcelGridData and sends it as an .xls file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixtalix.Web.Utility;
using System.Collections.Generic;
using System.Xml;
using System.Data.SqlClient;
using Ext.Net;
namespace Ixtalix.Web.View.Office.Vacation
{
    public partial class VacationDeptPsnCount : ParentPage
    {

        #region 页面装载，数据绑定
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sends a visitor without a complete login session to the login page; the return stops
            // any further setup.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            // Runs only on full page loads, so Ext.Net Ajax events do not reset the dates the user
            // picked.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                //利用Session["MenuList"]里的值控制每个按钮以及模块的权限
                Dictionary<string, string> moduleList = (Dictionary<string, string>)Session["MenuList"];

                if (moduleList != null)
                {
                    // Each character of this permission string is a flag for one right; only
                    // position 5 (export) is used, and '0' hides the export button.
                    string tmpStr = moduleList["本部人员请假统计"];
                    if (!String.IsNullOrEmpty(tmpStr))
                    {

                        char tmpAssignRole, tmpViewRole, tmpAddRole, tmpModifyRole;
                        char tmpDelRole, tmpExportRole, tmpAssignTask;

                        tmpAssignRole = tmpStr[0]; tmpViewRole = tmpStr[1]; tmpAddRole = tmpStr[2]; tmpModifyRole = tmpStr[3];
                        tmpDelRole = tmpStr[4]; tmpExportRole = tmpStr[5]; tmpAssignTask = tmpStr[6];
                        if (tmpExportRole.Equals('0')) { BtnToExcel.Visible = false; }

                    }

                    DateTime tmpDate = System.DateTime.Now;
                    // Subtracting (day - 1) days gives the first of the month, keeping the time of
                    // day, e.g. 17 March + (1 - 17) days = 1 March.
                    DateTime tempYear = tmpDate.AddDays(1 - Convert.ToInt32(tmpDate.Day));

                    this.dtStartDate.SelectedDate = tempYear;
                    // From 1 March, adding one month gives 1 April and subtracting a day gives 31
                    // March.
                    this.dtEndDate.SelectedDate = tempYear.AddMonths(1).AddDays(-1);


                    {
                        
                        string strStartTime, strEndTime, strUserDeptID;
                        // The "d" format produces a short date string in the current culture, and
                        // that string is what the business layer receives.
                        strStartTime = this.dtStartDate.SelectedDate.ToString("d");
                        strEndTime = this.dtEndDate.SelectedDate.ToString("d");
                        strUserDeptID = Session["userDeptID"].ToString();
                        Ixtalix.BLL.VacationApplyInfo vaBLL = new Ixtalix.BLL.VacationApplyInfo();
                        DataSet ds = vaBLL.GetVacationDeptPersonCount(strStartTime, strEndTime, strUserDeptID);
                        StoreReport.DataSource = ds.Tables[0];
                        StoreReport.DataBind();
                    }
                }
            }

        }
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            string jsonResult = ExcelGridData.Value.ToString();
            // Ext.Net turns the grid's JSON into XML so that a DataSet can read it; the
            // table-count check skips the export when nothing was parsed.
            Ext.Net.StoreSubmitDataEventArgs e1 = new Ext.Net.StoreSubmitDataEventArgs(jsonResult, null);
            XmlNode xml = e1.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];

                // Removes this column so it does not appear in the spreadsheet.
                dt.Columns.Remove("VAI_Person");
                dt.AcceptChanges();

                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        // Only these two columns get display captions; the others keep their own
                        // names.
                        case "PS_Name": dc.Caption = "姓名";
                            break;

                        case "days": dc.Caption = "请假天数";
                            break;
                    }
                }

                string fileName = this.Page.Title;
                // Falls back to "Export" when the page has no title.
                if (fileName == "")
                    fileName = "Export";
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");
            }
        }
        /// <summary>
        /// Store refresh handler that reruns the same department query with the dates now in the
        /// pickers.
        /// </summary>
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }

            string strStartTime, strEndTime, strUserDeptID;
            strStartTime = this.dtStartDate.SelectedDate.ToString("d");
            strEndTime = this.dtEndDate.SelectedDate.ToString("d");
            strUserDeptID = Session["userDeptID"].ToString();
            Ixtalix.BLL.VacationApplyInfo vaBLL = new Ixtalix.BLL.VacationApplyInfo();
            DataSet ds = vaBLL.GetVacationDeptPersonCount(strStartTime, strEndTime, strUserDeptID);
            StoreReport.DataSource = ds.Tables[0];
            StoreReport.DataBind();
        }
        #endregion
    }
}
