/*
 * Shows the current user's attendance sign-ins in a paged grid, narrowed either by the grid's
 * column filters or by one day chosen on the date picker. BtnSelectDate_Click builds a one-day
 * DA_SignInTime range, stores it in ViewState, Session and the hidden HVal field, and reloads the
 * grid. DailyAttendance_DataBind falls back to that stored range whenever no column filter is set.
 * BtnSaveToExcel exports the grid rows posted by the client as a spreadsheet.
 */
using System;
using System.Xml;
using System.Data;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Collections.Generic;
using Ext.Net;
using System.Web;

namespace Ixtalix.Web.View.Office.DailyAttend
{
    public partial class DailyAttendanceByDay : ParentPage
    {
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        
            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> MenuList = (Dictionary<string, string>)Session["MenuList"];
            }
        }
        #endregion
        #region 绑定表格
        /// <summary>
        /// Column filters take precedence: the stored day range is used only when the grid sends
        /// none, so the two are never combined.
        /// </summary>
        protected void DailyAttendance_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            string personCode = Session["currentUserID"].ToString();
            Ixtalix.BLL.DailyAttendance bll = new Ixtalix.BLL.DailyAttendance();
            string filter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[DailyAttendance_Filter.ParamPrefix]);

            if (string.IsNullOrEmpty(filter))
            {
                filter = "";
            }
            if (string.IsNullOrEmpty(filter))
            {
                // ViewState is read first. HVal then overrides it only when it equals the copy
                // kept in Session, so only filter text the server itself produced is accepted.
                if (this.ViewState["FilterValue"] != null)
                {
                    filter = this.ViewState["FilterValue"].ToString();
                }
                if (!string.IsNullOrEmpty(HVal.Text) && HVal.Text == (Session["DailyAttendanceByDay_Filter"] as string))
                {
                    filter = HVal.Text;
                }
            }
            
            e.Total = bll.GetRecordCount3(filter,personCode);
            int start = e.Start;
            int limit = e.Start + e.Limit;
            // Paging is clamped to the record count. With 45 rows, start 40 and limit 20, the end
            // index becomes 45. With 30 rows and start 40, the page lies past the end, so the
            // query falls back to the first 20 rows.
            if (e.Total < e.Start + e.Limit)
            {
                if (e.Total > e.Start)
                {
                    limit = e.Total;
                }
                else
                {
                    start = 0;
                    limit = 20;
                }
            }
            DataSet ds = bll.GetListByPage3(filter, "", start, limit,personCode);
            DailyAttendance_MainStore.DataSource = ds.Tables[0];
            DailyAttendance_MainStore.DataBind();
        }
        protected void BtnSelectDate_Click(object sender, DirectEventArgs e)
        {

            #region 权限控制
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            #endregion

            DateTime selDate = daDatePicker.SelectedDate;
            string filter = "";
            // Month and day are not zero-padded, giving text such as year-3-5 00:00:00. The range
            // runs from midnight to 23:59:59 of the chosen day.
            string startTime = selDate.Year + "-" + selDate.Month + "-" + selDate.Day + " 00:00:00";
            string endTime = selDate.Year + "-" + selDate.Month + "-" + selDate.Day + " 23:59:59";
            filter = " DA_SignInTime between '" + startTime + "' and '" + endTime + "'";
            this.ViewState["FilterValue"] = filter;
            // The same text goes to all three places because DailyAttendance_DataBind accepts HVal
            // only when it matches the Session copy.
            Session["DailyAttendanceByDay_Filter"] = filter;
            HVal.Text =  filter;
            DailyAttendance_Grid.Reload();

        }
        #endregion
        #region 导出到Excel
        /// <summary>
        /// Works like the other posted-rows exports. The two listed columns are dropped and must
        /// exist, since Remove throws otherwise. The sign-in time loses its ISO T separator, and
        /// four columns get captions.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string gridData = ExcelGridData.Value.ToString();

            Ext.Net.StoreSubmitDataEventArgs args = new StoreSubmitDataEventArgs(gridData, null);
            System.Xml.XmlNode xml = args.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                DataTable data = ds.Tables[0];
                data.Columns.Remove("DA_Code");
                data.Columns.Remove("DA_AttendPerson");
                data.AcceptChanges();
                string dateTime = "";
                foreach (DataRow row in data.Rows)
                {
                    dateTime = row["DA_SignInTime"].ToString();
                    dateTime=dateTime.Replace("T"," ");
                    row["DA_SignInTime"] = dateTime; 
                }
                foreach (DataColumn item in data.Columns)
                {
                    string columnName = item.ColumnName;
                    switch (columnName)
                    {
                        case "PS_Name":
                            item.Caption = "签到人";
                            break;
                        case "DA_SignInTime":
                            item.Caption = "签到时间";
                            break;
                        case "DA_SignInIP":
                            item.Caption = "签到IP";
                            break;
                        case "DA_BDAddress":
                            item.Caption = "签到地点";
                            break;
                        default:
                            break;
                    }
                }
                string fileName = this.Page.Title;
                if (fileName == "")
                    fileName = "Export";
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(data, fileName, fileName + ".xls");
            }
        }
        #endregion

    }
}
