/*
 * Lists one person's sign-in records for one month, with server-side paging and Excel export. On
 * the first full load it builds a tree of the people returned for the current user and selects
 * that user. Clicking a tree node, or the query button, runs QueryData. QueryData builds a where
 * clause from the person code and the year/month fields, saves it in ViewState, in session and in
 * the HVal hidden field, and reloads the grid. The reload calls DailyAttendance_DataBind, which
 * chooses a filter and fetches one page. The export rebuilds a table from the grid rows posted by
 * the client.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.BLL;
using Ext.Net;
using Ixtalix.Web.Utility;
using Ext.Net.Utilities;
using System.Collections.Generic;
using System.Xml;

namespace Ixtalix.Web.View.Office.DailyAttend
{
    public class DailyAttendanceByPsn : ParentPage
    {
   
        public static string strSelectUser = "1";

        #region 控件声明

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Hidden HVal;
        protected Ext.Net.Hidden HidSelPsn;
        protected Ext.Net.Store DailyAttendance_MainStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.TreePanel EmployeeTree;
        protected Ext.Net.Toolbar Toolbar1;
        protected Ext.Net.NumberField nfYear;
        protected Ext.Net.NumberField nfMonth;
        protected Ext.Net.Button btnToolQuery;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.GridPanel DailyAttendance_Grid;
        protected Ext.Net.GridFilters DailyAttendance_Filter;
        protected Ext.Net.PagingToolbar PagingToolBar;
      #endregion

        /// <summary>
        /// Holds the tree rows between Page_Load and BuildEmployeeTree; it is only filled on the
        /// first full load, so it is null on every other request.
        /// </summary>
        DataSet ds;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                // The year and month fields default to the current year and month only when the
                // session holds a MenuList.
                Dictionary<string, string> list = (Dictionary<string, string>)Session["MenuList"];
                if (list != null)
                {
                    this.nfYear.Value = DateTime.Now.Year.ToString();
                    this.nfMonth.Value = DateTime.Now.Month.ToString();
                }
                Ext.Net.TreeNode root;
       
                if (!IsPostBack)
                {
                    if (Session["currentUserID"] == null)
                    {
                        Ext.Net.ExtNet.Msg.Alert("提示！", "登陆时间超时，请重新登陆！").Show();
                        Response.Redirect("../Login.aspx");
                    }

                    // 只能看到自己的和下属的考勤情况

                    Person p = new Person();
                    ds = p.GetDeptEmployeeTreeList(Session["currentUserID"].ToString());
                    root = new Ext.Net.TreeNode("下属人员列表");
                    this.EmployeeTree.Root.Add(root);
                    // The client handler copies the node id, such as "PSN15", into Hid and calls
                    // the SearchEvent direct method with it.
                    EmployeeTree.Listeners.Click.Handler = "Hid.value=node.id;Ext.net.DirectMethods.SearchEvent(node.id);";
                    BuildEmployeeTree(root, "0");
                    EmployeeTree.ExpandAll();

                    strSelectUser = Session["currentUserID"].ToString();
                    // Tree node ids are "PSN" plus PS_Code, so this selects the current user's
                    // node when the returned list contains that user.
                    this.EmployeeTree.SelectNode("PSN" + Session["currentUserID"].ToString());
                }
                
            }
               
        }
        /// <summary>
        /// Adds every row of ds as a direct child of tdParent, with id "PSN"+PS_Code, text PS_Name
        /// and a user icon. Any exception, such as ds being null or a column being missing, is
        /// caught, and the tree keeps the nodes added so far.
        /// </summary>
        private void BuildEmployeeTree(Ext.Net.TreeNode tdParent, string parentId)
        {
            string strID = "";
            string strName = "";

            try
            {

                Ext.Net.TreeNode node;
                DataView dv = new DataView();
                dv.Table = ds.Tables[0];

                foreach (DataRowView drv in dv)
                {
                    strID = "PSN" + drv["PS_Code"].ToString();
                    strName = drv["PS_Name"].ToString();

                    node = new Ext.Net.TreeNode(strID, strName, Icon.User);
                    tdParent.Nodes.Add(node);
                }

            }
            catch { }

        }

        /// <summary>
        /// Called from the tree click handler; "PSN15" is reduced to "15", kept in Hid and used by
        /// QueryData.
        /// </summary>
        [DirectMethod]
        public void SearchEvent(string strNodeID)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            strNodeID = strNodeID.Replace("PSN", "");
            this.Hid.Text = strNodeID;
            this.QueryData();
        }

        /// <summary>
        /// Refresh handler for the grid store. A where clause built from the grid's column filters
        /// takes precedence. When there is none, the clause saved in ViewState is used, and HVal
        /// replaces it when HVal equals the copy QueryData put in session. The count and the page
        /// are both read with the current user's id.
        /// </summary>
        protected void DailyAttendance_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            string user = Session["currentUserID"].ToString();
            Ixtalix.BLL.DailyAttendance bll = new Ixtalix.BLL.DailyAttendance();
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[DailyAttendance_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = "";
            }
            if (string.IsNullOrEmpty(strWhere))
            {
                if (this.ViewState["FilterValue"] != null)
                {
                    strWhere = this.ViewState["FilterValue"].ToString();
                }
                if (!string.IsNullOrEmpty(this.HVal.Text) && this.HVal.Text == (Session["DailyAttendanceByPsn_Filter"] as string))
                {                    // 如果选一个个人，就只显示这个人的信息
                    strWhere = this.HVal.Text;
                }
            }
   
            e.Total = bll.GetRecordCount3(strWhere, user);

            // The value called limit is an end position, not a page size. With Total 45, Start 40,
            // Limit 20 it becomes 45. With Total 30 and Start 40 the start is past the end, so the
            // first 20 rows are requested. With Total 100, Start 20, Limit 20 it stays 40.
            int start = e.Start;
            int limit = e.Start + e.Limit;
            if (e.Total < (e.Start + e.Limit))
            {
                if (e.Total > e.Start)
                    limit = e.Total;
                else
                {
                    start = 0;
                    limit = 20;
                }
            }

            DataSet ds = bll.GetListByPage3(strWhere,"", start, limit,user);
            this.DailyAttendance_MainStore.DataSource = ds.Tables[0];
            this.DailyAttendance_MainStore.DataBind();
        }

        //选择查询日期后的事件


        protected void BtnSelectDate_Click(object sender, DirectEventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }

            this.QueryData();
        }
        /// <summary>
        /// 根据查询日期重查确记录库
        /// </summary>
        protected void QueryData()
        {
            string strYear = ""; string strMonth = "";
            if (nfYear.Value == null)
            {
                strYear = DateTime.Now.Year.ToString();
            }
            else
            {

                strYear = this.nfYear.Value.ToString();
            }
            if (nfMonth.Value == null)
            {
                strMonth = DateTime.Now.Month.ToString();
            }
            else
            {

                strMonth = this.nfMonth.Value.ToString(); ;
            }
            string strWhere = "";
            string strSelect = Hid.Text;
            if (string.IsNullOrEmpty(strSelect))
            {
                strSelect = Session["currentUserID"].ToString();
            }
            strSelect = strSelect.Replace("PSN", "");
            int psCode;
            int.TryParse(strSelect, out psCode);
            // The month end is the first of the next month minus one day, so month 2 gives the
            // 28th or 29th. It is printed as a culture-formatted short date with 23:59:59
            // appended, so the inclusive between covers the whole last day.
            string strStartDate = strYear + "-" + strMonth + "-" + "01";
            DateTime d1 = DateTime.Parse(strStartDate);
            DateTime d2 = d1.AddMonths(1);
            DateTime d3 = d2.AddDays(-1);
            string strEndDate = d3.ToShortDateString() + " 23:59:59";

            strWhere = "PS_Code=" + psCode + " and  DA_SignInTime between '" + strStartDate + "' and '" + strEndDate + "'";


          

            // The same clause is kept in three places because DailyAttendance_DataBind reads
            // ViewState and accepts HVal only when it matches the session copy.
            this.ViewState["FilterValue"] = strWhere;
            Session["DailyAttendanceByPsn_Filter"] = strWhere;
            this.HVal.Text = strWhere;
            // Reloading the grid refreshes its store, which runs DailyAttendance_DataBind.
            this.DailyAttendance_Grid.Reload();
        }

        #region 导出到Excel实现
        /// <summary>
        /// The client posts the grid's rows as text in ExcelGridData. StoreSubmitDataEventArgs
        /// turns that text into XML, and ReadXml turns the XML into tables. Nothing is exported
        /// when no table results.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            //读取客户端ExcelGridData隐藏域提交的数据
            string strGridData = this.ExcelGridData.Value.ToString();

            StoreSubmitDataEventArgs e1 = new StoreSubmitDataEventArgs(strGridData, null);
            XmlNode xml = e1.Xml;          //将获取的数据封装成XML

            //Load从XML文档到DataSet
            DataSet DS = new DataSet();
            DS.ReadXml(new XmlNodeReader(xml));

            if (DS.Tables.Count > 0)
            {
                DataTable dsExport = DS.Tables[0];
                // Both columns must exist in the posted data; DataColumnCollection.Remove throws
                // if either is absent.
                dsExport.Columns.Remove("DA_Code");
                dsExport.Columns.Remove("DA_AttendPerson");
               

                dsExport.AcceptChanges();
                string strTime = "";

                foreach (DataRow dr in dsExport.Rows)
                {
                    strTime = dr["DA_SignInTime"].ToString();
                    // The 'T' between date and time is replaced with a space for the spreadsheet.
                    strTime = strTime.Replace("T", " ");
                    dr["DA_SignInTime"] = strTime;
                   
                }

                // Only these four columns get display captions; the others keep their column
                // names.
                foreach (System.Data.DataColumn col in dsExport.Columns)
                {

                    switch (col.ColumnName)
                    {
                        case "PS_Name":
                            col.Caption = "签到人";
                            break;
                        case "DA_SignInTime":
                            col.Caption = "签到时间";
                            break;
                        case "DA_SignInIP":
                            col.Caption = "签到IP";
                            break;
                        case "DA_BDAddress":
                            col.Caption = "签到地点";
                            break;
                       
                    }
                }

                //Export导出
                string title = this.Page.Title;
                // An empty page title gives the sheet title "Export" and the file name
                // "Export.xls".
                if (title == "")
                {
                    title = "Export";

                }
                UtilityExcel.ExportByWeb(dsExport, title, title + ".xls");


            }

        }
        #endregion







    }//ASP.net

}//namespace
