/*
 * Shows, for a chosen date range, a summary of weekly report submissions fetched through the
 * BulletinReportWeek business class and bound to StoreReport. Page_Load and RefreshGridData both
 * send users who lack any of the three session keys to the login page. On the first non-Ajax load,
 * a permission string stored per menu in the session decides whether the Excel button shows, and
 * the date fields default to a Monday-to-Sunday week. BtnSaveToExcel exports the grid rows posted
 * in ExcelGridData with Chinese column captions.
 */
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.DBUtility;
using Ixtalix.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace Ixtalix.Web.View.Report
{
    public partial class rptBulletinSubmitWeek : ParentPage
    {
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断用户信息确定登录信息
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Ajax requests skip this block, so permission and default-date setup run on full page
            // loads only.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                //获取session值
                Dictionary<string, string> powerlist = (Dictionary<string, string>)Session["MenuList"];
                if (powerlist != null)
                {
                    // The dictionary indexer throws KeyNotFoundException if this menu key is
                    // absent. Each character of the string is a flag for one button, and only the
                    // sixth (index 5) has an effect here: '0' hides the Excel button.
                    string buttonlist = powerlist["周报提交情况统计"];
                    if (!string.IsNullOrEmpty(buttonlist))
                    {
                        if (buttonlist[0] == '0')
                        {
                        }
                        if (buttonlist[1] == '0')
                        {
                        }
                        if (buttonlist[2] == '0')
                        {
                        }
                        if (buttonlist[3] == '0')
                        {
                        }
                        if (buttonlist[4] == '0')
                        {
                        }
                        if (buttonlist[5] == '0')
                        {
                            BtnToExcel.Visible = false;
                        }
                        if (buttonlist[6] == '0')
                        {
                        }
                    }

                    DateTime d1 = DateTime.Now;
                    // DayOfWeek formatted with "d" is its number, from Sunday 0 to Saturday 6, so
                    // the offset is 1 - day - 7. On a Wednesday it is -9, landing on last week's
                    // Monday; on a Sunday it is -6, giving the Monday of the week ending that day.
                    // The end date is six days later, and both dates keep the current time of day.
                    // Defaults are set only when MenuList exists.
                    DateTime d2 = d1.AddDays(1 - Convert.ToInt32(d1.DayOfWeek.ToString("d")) - 7);
                    dtStartDate.SelectedDate = d2;
                    dtEndDate.SelectedDate = d2.AddDays(6);
                }

            }
        }
        #endregion

        #region 导出Excel
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            String data = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs t = new StoreSubmitDataEventArgs(data, null);
            XmlNode xml = t.Xml;

            DataSet excelDS = new DataSet();
            excelDS.ReadXml(new XmlNodeReader(xml));
            if (excelDS.Tables.Count > 0)
            {
                DataTable reportDT = excelDS.Tables[0];
                //改列名的方法
                foreach (DataColumn dc in reportDT.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        // Captions are matched by the field names the grid posts, and unlisted
                        // columns keep their names.
                        case "PS_Name":
                            dc.Caption = "姓名";
                            break;
                        case "WeekSubmitedNum":
                            dc.Caption = "已提交(周报)";
                            break;
                        case "WeekSubmitNum":
                            dc.Caption = "未提交(周报)";
                            break;
                        
                        
                        default:
                            break;
                    }
                }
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
            
            //判断用户信息确定登录信息
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //日志查询主表
            string startDate;
            string endDate;
            string strUset_ID;
            DateTime selectedD = this.dtStartDate.SelectedDate;
            // Both dates use the current culture's short date pattern before they go to the
            // business layer together with the logged-in user's ID.
            startDate = selectedD.ToString("d");
            endDate = dtEndDate.SelectedDate.ToString("d");            

            strUset_ID = Session["currentUserID"].ToString();
            Ixtalix.BLL.BulletinReportWeek bll = new Ixtalix.BLL.BulletinReportWeek();
            // Only the first table of the returned set is bound to the store.
            DataSet ds = bll.GetBulletinFinish(startDate, endDate, strUset_ID);

            //数据绑定
            StoreReport.DataSource = ds.Tables[0];
            StoreReport.DataBind();

        }
        #endregion

    }
}
