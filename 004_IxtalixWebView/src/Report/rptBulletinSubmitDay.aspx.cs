/*
 * Shows per-person counts of submitted and unsubmitted daily bulletins between two chosen dates.
 * On a non-AJAX load, when the session holds a MenuList dictionary, the date pickers default to a
 * Monday-to-Sunday span from the previous week. RefreshGridData formats both dates with "d" and
 * passes them with the session user to BulletinReportDay.GetBulletinFinish, binding the result to
 * StoreReport. BtnSaveToExcel exports the posted grid data with captions for three columns.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using System.Data;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

using Ixtalix.Web.Utility;
namespace Ixtalix.Web.View.Report
{
    /// <summary>
    /// 简报提交情况
    /// </summary>
    public partial class rptBulletinSubmitDay : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Defaults are set only on full page loads, so an AJAX refresh does not reset dates
            // the user picked.
            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> MenuPowerDic = (Dictionary<string, string>)Session["MenuList"];
                // Without a MenuList dictionary in the session, the date pickers are left unset.
                if (MenuPowerDic != null)
                {
                                DateTime now = DateTime.Now;
                                // ToString("d") on DayOfWeek gives its number (Sunday 0 … Saturday
                                // 6). On a Wednesday (3) the offset is 1 − 3 − 7 = −9, which is
                                // the Monday of the previous Sunday-to-Saturday week despite the
                                // variable name; the end date six days later is the Sunday after
                                // that Monday.
                                DateTime LastSunday = now.AddDays(1 - Convert.ToInt32(now.DayOfWeek.ToString("d")) - 7);
                                this.dtStartDate.SelectedDate = LastSunday;
                                this.dtEndDate.SelectedDate = LastSunday.AddDays(6);
                }
            }
           
        }
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(this.ExcelGridData.Value.ToString(), null);
            XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));

            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only the name and the two daily counts get captions.
                    switch (dc.ColumnName)
                    {
                        case "PS_Name":
                         dc.Caption = "姓名";
                          break;
                        case "DaySubmitedNum":
                         dc.Caption = "已提交(日报)";
                          break;
                        case "DaySubmitNum":
                         dc.Caption = "未提交(日报)";
                         break;
                    }
                }

                string fileName = this.Page.Title;
                if (fileName == "") fileName = "Export";
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");
            }
        }
        protected void RefreshGridData(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            {
                // The "d" format gives the culture's short date, and this string is what the BLL
                // receives.
                string StrStartDate = this.dtStartDate.SelectedDate.ToString("d");
                string StrEndDate = this.dtEndDate.SelectedDate.ToString("d");
              

                String currentUserID = Session["currentUserID"].ToString();
                Ixtalix.BLL.BulletinReportDay bllBullSummary = new Ixtalix.BLL.BulletinReportDay();
                DataSet sds = bllBullSummary.GetBulletinFinish(StrStartDate, StrEndDate, currentUserID);
                this.StoreReport.DataSource = sds.Tables[0];
                this.StoreReport.DataBind();
            }
        }
    }
}
