/*
 * Shows the signed-in user's attendance sign-ins in a paged grid, covering all of their records
 * until a month is queried, and exports the grid rows to Excel. BtnFind_Click builds a month where
 * clause. It stores that clause in ViewState and also stores the month as "yyyy-M" text in the
 * hidden HVal field. The store refresh handler uses grid filters first, then the saved month, and
 * otherwise falls back to all records for the user. BtnSaveToExcel reads the grid rows the client
 * posted in ExcelGridData, drops two columns, labels the rest and sends an .xls file.
 */
using System;
using System.Data;
using System.Globalization;
using Ext.Net;
using System.Xml;
using Ixtalix.Model;
using Ixtalix.BLL;
using System.Collections.Generic;
using Ixtalix.DBUtility;
using System.Data.SqlClient;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using System.Web.UI.HtmlControls;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Office.DailyAttend
{
    public partial class MyDailyAttendance : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!X.IsAjaxRequest)       //第一次加载页面
            {
                Dictionary<string, string> MenuList = (Dictionary<string, string>)Session["MenuList"];
                if (MenuList != null)
                {
                    // The query window's year and month default to the current ones, but only when
                    // the session holds a menu list.
                    numQryYear.Value = DateTime.Now.Year.ToString();
                    numQryMonth.Value = DateTime.Now.Month.ToString();
                }
            }
        }

        /// <summary>
        /// Chooses the where clause in this order: grid filters, then the ViewState clause, then a
        /// clause rebuilt from HVal. When HVal parses, its clause replaces the ViewState value. The
        /// HVal text is a year, a dash and an unpadded month such as 3, which gives a clause for
        /// March of that year.
        /// </summary>
        protected void DailyAttendance_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.DailyAttendance tb = new Ixtalix.BLL.DailyAttendance();
            string filter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[DailyAttendance_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(filter)) { filter = ""; }

            if (string.IsNullOrEmpty(filter))
            {
                if (ViewState["FilterValue"]!=null) { filter = ViewState["FilterValue"].ToString();};
                if (!string.IsNullOrEmpty(HVal.Text))
                {
                    DateTime monthStart;
                    if (DateTime.TryParseExact(HVal.Text, "yyyy-M", CultureInfo.InvariantCulture, DateTimeStyles.None, out monthStart))
                    {
                        filter = BuildMonthFilter(Session["currentUserID"].ToString(), monthStart);
                    }
                }
            }

            // With no clause, the count is restricted to PS_Code equal to the current user. The
            // page query below receives the possibly empty clause together with the user id.
            e.Total = tb.GetRecordCount2(string.IsNullOrEmpty(filter) ? "PS_Code=" + int.Parse(Session["currentUserID"].ToString()) : filter);
            int iStart = e.Start;
            int iEnd = e.Start + e.Limit;
            // Clamps the requested range to the total. With total 45, start 40 and limit 20, the
            // end becomes 45. With total 30 and start 40, the range resets to rows 0 to 20, a
            // fixed 20 whatever the limit is.
            if (e.Total < e.Start + e.Limit)
            {
                if (e.Total > e.Start)
                {
                    iEnd = e.Total;
                }
                else
                {
                    iStart = 0;
                    iEnd = 20;
                }
            }

            DataSet ds = tb.GetListByPage2(filter, "", iStart, iEnd, Session["currentUserID"].ToString());
            DailyAttendance_MainStore.DataSource = ds.Tables[0];
            DailyAttendance_MainStore.DataBind();
        }

        protected void BtnFind_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string perId = Session["currentUserID"].ToString(); 
            string qryYear = numQryYear.Text;
            string qryMonth = numQryMonth.Text;
            // An empty month defaults to 1, which is January.
            if (string.IsNullOrEmpty(qryMonth))
            {
                qryMonth = "1";
            }
            string me = qryYear+"-"+qryMonth+"-01";
            // DateTime.Parse reads the year-month-01 text with the server's current culture.
            DateTime monthStart = DateTime.Parse(me);

            String filter = "";

            filter = BuildMonthFilter(perId, monthStart);
            this.ViewState["FilterValue"] = filter;
            HVal.Text = monthStart.ToString("yyyy-M", CultureInfo.InvariantCulture);
            DailyAttend_Win.Hide();
            DailyAttendance_Grid.Reload();
        }

        /// <summary>
        /// Builds a half-open range from the first of the month up to the first of the next month.
        /// AddMonths rolls month 12 over to month 1 of the next year. Dates are written unpadded,
        /// and parsing the person id first puts only a number into the clause.
        /// </summary>
        private static string BuildMonthFilter(string perId, DateTime monthStart)
        {
            int personId = int.Parse(perId);
            DateTime next = monthStart.AddMonths(1);
            string me = monthStart.Year.ToString() + "-" + monthStart.Month.ToString() + "-01";
            string me2 = next.Year.ToString() + "-" + next.Month.ToString() + "-01";
            return "PS_Code=" + personId.ToString() + " and DA_SignInTime >= '" + me + "' and DA_SignInTime<'" + me2 + "'";
        }
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string data = (ExcelGridData.Value).ToString();
            // The records posted from the grid are turned into XML through
            // StoreSubmitDataEventArgs and then read into a DataSet.
            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(data, null);
            XmlNode xml = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));

            if (ds.Tables.Count > 0)
            {
                DataTable saveData = ds.Tables[0];
                // Columns.Remove throws when a named column is not present in the posted data.
                saveData.Columns.Remove("DA_Code");
                saveData.Columns.Remove("DA_AttendPerson");

                saveData.AcceptChanges();
                string str = "";
                foreach (DataRow dr in saveData.Rows)
                {
                    str = dr["DA_SignInTime"].ToString();
                    // The posted sign-in times separate date and time with a 'T', which is
                    // replaced by a space for the sheet.
                    str = str.Replace("T", " ");
                    dr["DA_SignInTime"] = str;
                }

                // Only these four columns get captions; any other column keeps its name.
                foreach (DataColumn dc in saveData.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "PS_Name":
                            dc.Caption = "签到人";
                            break;
                        case "DA_SignInTime":
                            dc.Caption = "签到时间";
                            break;
                        case "DA_SignInIP":
                            dc.Caption = "签到IP";
                            break;
                        case "DA_BDAddress":
                            dc.Caption = "签到地点";
                            break;
                   }
                }
                string strCaption = this.Page.Title;
                // An empty page title gives the sheet name "Export" and the file name
                // "Export.xls".
                if (strCaption == "") { strCaption = "Export"; }
                UtilityExcel.ExportByWeb(saveData, strCaption, strCaption + ".xls");
            }
        }
    }
}
