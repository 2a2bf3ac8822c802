/*
 * Lists login-history records in a paged grid, with a search window and Excel export. Page_Load
 * checks the session, hides the export button when the permission flag forbids it and fills the
 * date fields with the current time. BtnFind_Click builds a SQL filter from the user name and
 * login-time range. It stores that filter in ViewState and as "user|from|to" in the HVal hidden
 * field, then reloads the grid. The reload runs tb_loginhistory_DataBind, which picks a filter,
 * counts the matching rows and fetches one page. BtnSaveToExcel exports the rows the client posts
 * back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Ext.Net;
using Ixtalix.Model;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Safe
{
    public partial class LoginHistory : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断用户是否登录
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!ExtNet.IsAjaxRequest)
            {
                //功能权限测试
                Dictionary<string, string> pagelist = (Dictionary<string, string>)Session["MenuList"];
                if (pagelist != null)
                {
                    // The MenuList dictionary must contain this caption, and its value must have
                    // at least seven characters. Only the flag at index 5 has an effect: a '0'
                    // there hides the export button.
                    string strval = pagelist["登录历史"];
                    if (!string.IsNullOrEmpty(strval))
                    {
                        if (strval[0].Equals('0'))
                        {//新建
                             
                        }
                        if (strval[1].Equals('0'))
                        {//修改
                             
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
                        if (strval[5].Equals('0'))
                        {
                            this.BtnToExcel.Visible = false;;
                        }
                        if (strval[6].Equals('0'))
                        {//删除
                        }
                    }
                    // Fills all four date fields with the current time on the first full request
                    // only. Ajax requests skip this, so they keep whatever the user chose.
                    this.Dtlh_logintime.Value =DateTime.Now.ToString();
                    this.Dtlh_endLogintime.Value = DateTime.Now.ToString();
                    this.Dtlh_exittime.Value =DateTime.Now.ToString();
                    this.Dtlh_endExittime.Value =DateTime.Now.ToString();
                }
            }
        }

        #region======================== 公用方法 ================================
        #region 带分页参数的数据列表
        //发送GridStore数据源刷新信号 
        protected void tb_loginhistory_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.LoginHistory myBll = new Ixtalix.BLL.LoginHistory();

            // Filters set in the grid's column filter menus come first. The search-window filter
            // is used only when those produce nothing.
            string TextFilter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.tb_loginhistory_Filter.ParamPrefix]);
            // Turns a null result into "" so the empty check below and the record count both get a
            // string.
            if (string.IsNullOrEmpty(TextFilter))
            {
                TextFilter = "";
            }
            //从ViewState读取条件
            if (string.IsNullOrEmpty(TextFilter))
            {
                if (this.ViewState["FilterValue"] != null)
                {
                    TextFilter = this.ViewState["FilterValue"].ToString();
                }
                //从隐藏字段读取条件
                if (!string.IsNullOrEmpty(this.HVal.Text))
                {
                    string hiddenFilter = ParseLoginFilter(this.HVal.Text);
                    if (hiddenFilter != null)
                    {
                        TextFilter = hiddenFilter;
                    }
                }
            }

            //记录总数在PageSize之前读取
            e.Total = myBll.GetRecordCount2(TextFilter);

            //计算分页
            int start, rows;
            // The page is passed as a start index and an end index, not as a count. With Start 40
            // and Limit 20, rows is 60.
            start = e.Start;
            rows = e.Start + e.Limit;

            // If the total is 45 and the page asks for 40 to 60, the end is cut to 45. If the
            // total is 30, no rows exist from 40, so the first 20 rows are fetched.
            if (e.Total < (e.Start + e.Limit))
            {
                if (e.Total > e.Start)
                {
                    rows = e.Total;
                }
                else
                {
                    start = 0;
                    rows = 20;
                }
            }
            //读出数据给GridStore
            DataSet ds = myBll.GetModelListByPage2(TextFilter, "", start, rows);
            this.tb_loginhistory_MainStore.DataSource = ds.Tables[0];
            this.tb_loginhistory_MainStore.DataBind();
        }

        //根据用户名和登录时间范围生成条件
        private static string BuildLoginFilter(string userName, string loginFrom, string loginTo)
        {
            // Single quotes in the user name are doubled, so a'b becomes a''b inside the SQL
            // literal. The name is matched anywhere in PS_Name. The two times are inserted exactly
            // as given.
            return "PS_Name like '%" + (userName ?? "").Replace("'", "''") + "%' and LH_LoginTime between '" + loginFrom + "' and '" + loginTo + "'";
        }

        //从隐藏字段的值（用户名|开始时间|结束时间）生成条件
        private static string ParseLoginFilter(string value)
        {
            // Splits on the last two '|' characters, so a user name that contains '|' still
            // parses.
            int last = value.LastIndexOf('|');
            // Checking last > 0 keeps the second search from starting before index 0 when the only
            // '|' is the first character.
            int prev = last > 0 ? value.LastIndexOf('|', last - 1) : -1;
            // Returns null when there are fewer than two separators. Either date failing to parse
            // also returns null, and the caller then keeps its current filter.
            if (prev < 0)
            {
                return null;
            }
            DateTime from, to;
            if (!DateTime.TryParse(value.Substring(prev + 1, last - prev - 1), out from)
                || !DateTime.TryParse(value.Substring(last + 1), out to))
            {
                return null;
            }
            // Writes both dates back as the short date plus 24-hour time, the same form
            // BtnFind_Click produces.
            return BuildLoginFilter(value.Substring(0, prev),
                from.ToShortDateString() + from.ToString(" HH:mm:ss"),
                to.ToShortDateString() + to.ToString(" HH:mm:ss"));
        }
        #endregion

        #region 查询条件窗口
        protected void BtnFind_Click(object sender, DirectEventArgs e)
        {

            string st1 = this.TxtNumlh_user.Text ?? "";
            string st2 = "";
            string st3 = ""; 
            string st6 = "";
            string st7 = "";
            string st8 = "";
            if (this.Dtlh_logintime.SelectedDate != null)
            {
                st6= this.Dtlh_logintime.SelectedDate.ToShortDateString();
                // The login range starts at midnight of the first chosen day and ends at 23:59:59
                // of the last.
                st2 = st6 + " 00:00:00";
            }
            // An empty date field gives DateTime.MinValue. That value is replaced only when the
            // short date pattern prints it as "0001-01-01": an open start becomes 1900-01-01, and
            // an open end becomes the end of today.
            if (st2 == "0001-01-01 00:00:00")
            {
                st2 = "1900-01-01 00:00:00";
            }
            if (this.Dtlh_endLogintime.SelectedDate != null)
            {
                st6 = this.Dtlh_endLogintime.SelectedDate.ToShortDateString();
                st3 = st6 + " 23:59:59";
            }
            if (st3 == "0001-01-01 23:59:59")
            {
                st3 = DateTime.Now.ToShortDateString() + " 23:59:59";
            }

            if (this.Dtlh_exittime.SelectedDate != null)
            {
                st6 = this.Dtlh_exittime.SelectedDate.ToShortDateString();
                st7 = st6;
            }
            if (st7 == "0001-01-01")
            {
                st7 = "1900-01-01 00:00:00";
            }
            if (this.Dtlh_endExittime.SelectedDate != null)
            {
                st6 = this.Dtlh_endExittime.SelectedDate.ToShortDateString();
                st8 = st6;
            }
            if (st8 == "0001-01-01")
            {
                st8 = DateTime.Now.ToShortDateString();
            }
            string strWhere = "";
            // The filter covers the user name and the login-time range.
            strWhere = BuildLoginFilter(st1, st2, st3);
           

            //保存条件
            this.ViewState["FilterValue"] = strWhere;
            //保存到HIDDEN
            this.HVal.Text = st1 + "|" + st2 + "|" + st3;
            //隐藏窗口
            this.tb_loginhistory_Win.Hide();
            //刷新Grid
            this.tb_loginhistory_Grid.Reload();

        }
        #endregion

        #region 保存EXCEL
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string strValues = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(strValues, null);
            System.Xml.XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(xml));


            if (ds.Tables.Count > 0)
            {
                DataTable oTable = ds.Tables[0];
                // LH_Code must be in the posted data, because Columns.Remove throws when it is
                // missing.
                oTable.Columns.Remove("LH_Code");
                oTable.AcceptChanges();

                string strValue = "";
                //数据处理
                foreach (DataRow orow in oTable.Rows)
                {
                    strValue = orow["LH_LoginTime"].ToString();
                    // XML date values use a 'T' between date and time. Replacing it with a space
                    // shows LH_LoginTime as "date time" in the sheet. Other date columns are left
                    // as they are.
                    strValue = strValue.Replace("T", " ");
                    orow["LH_LoginTime"] = strValue;
                }

                //列标题要处理
                foreach (DataColumn col in oTable.Columns)
                {
                    // Columns without a case here keep their field names as headers.
                    switch (col.ColumnName)
                    {
                        case "PS_Name":
                            col.Caption = "用户";
                            break;
                        case "LH_LoginTime":
                            col.Caption = "登录时间";
                            break;
                        case "LH_ExitTime":
                            col.Caption = "退出时间";
                            break;
                        case "US_IPAddress":
                            col.Caption = "IP地址";
                            break;
                        case "US_MAC":
                            col.Caption = "优先级";
                            break;
                        case "US_ComputerName":
                            col.Caption = "机器名";
                            break;
                    }
                }


                //Excel 导出方法
                string fileName = this.Page.Title;
                // An empty title would leave a blank file name, so "Export" is used instead.
                if (fileName == "")
                {
                    fileName = "Export";
                }

                Utility.UtilityExcel.ExportByWeb(oTable, fileName, fileName + ".xls");
            }
        }
        #endregion

        #endregion
    }
}
