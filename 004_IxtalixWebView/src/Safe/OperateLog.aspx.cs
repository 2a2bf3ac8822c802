/*
 * Shows the operation log in a paged Ext.Net grid, filters it by user name and a date range, and
 * exports the grid's rows to an Excel file. Page_Load sends sessions without the login values to
 * the login page and, on the first full load, hides the export button when the sixth character of
 * the user's permission string for this page is '0'. BtnFind_Click builds an extra SQL condition,
 * keeps it in both the session and the HVal hidden field, and reloads the grid.
 * tb_operatelog_DataBind then adds that condition to the grid's own filters, counts the matching
 * rows and loads one page. BtnSaveToExcel works from grid data posted as XML in ExcelGridData.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.Web;
using System.Collections.Generic;
using System.Xml;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;
namespace Ixtalix.Web.View.Safe
{
    public partial class OperateLog : ParentPage
    {
        /// <summary>
        /// 该方法实现表单从页面不刷新的情况下就加载内容；并且判断用户是否允许访问当前页面    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))  //当用户未登陆时
            {
                // Redirect with one argument ends the response, so a request missing any of the
                // three session values never reaches the permission checks below.
                Response.Redirect("/View/Login.aspx");//页面跳转至登陆页面
            }
            // Permissions are applied only on the full first load; Ajax calls such as store
            // refreshes and direct events skip this block.
            if (!Ext.Net.ExtNet.IsAjaxRequest)       //如果为false表示页面第一次加载
            {
                Dictionary<string, string> menuList = (Dictionary<string, string>)Session["MenuList"];
                if (menuList != null)            //如果用户有菜单访问权限
                {
                    // The dictionary indexer throws if the menu list has no entry under this
                    // page's key, so every logged-in user's list is expected to hold one.
                    string pickList = menuList["操作日志"];
                    if (!string.IsNullOrEmpty(pickList))      //如果用户在当前页面的权限不为空
                    {
                        // The permission string must hold at least seven characters, since
                        // positions 0 through 6 are read; a shorter string throws an index error.
                        char pick1 = pickList[0];       //给权限赋值
                        pick1.Equals('0');              //如果第一个字符为0
                        char pick2 = pickList[1];
                        pick2.Equals('0');
                        char pick3 = pickList[2];
                        pick3.Equals('0');
                        char pick4 = pickList[3];
                        pick4.Equals('0');
                        char pick5 = pickList[4];
                        pick5.Equals('0');
                        char pick6 = pickList[5];       //pick6权限为导出Excel表格的
                        // Only a '0' in the sixth position changes the page by hiding the export
                        // button; any other character leaves it visible.
                        if (pick6.Equals('0'))
                        {
                            BtnToExcel.Visible = false;    //让“导出Excel的”按钮不显示
                        }
                        char pick7 = pickList[6];
                        pick7.Equals('0');
                    }
                }
            }
        }

        /// <summary>
        /// 该方法为数据源查询方法,就是根据QueryStore中传过来的参数。执行相应的查找方法；并把得到的
        ///结果显示在tb_operatelog_Grid上。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tb_operatelog_DataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.OperateLog BLL = new Ixtalix.BLL.OperateLog();//调用该方法的BLL层类  

            // UtilityFilter.ToWhere turns the grid filter parameters sent under the filter
            // plugin's prefix into a SQL condition; an empty result means no column filters are
            // set.
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_operatelog_Filter.ParamPrefix]); //查询筛选的字符串
            if (string.IsNullOrEmpty(strWhere)) strWhere = "";
            // The find condition from HVal is used only when it equals the copy BtnFind_Click kept
            // in the session, so any other hidden-field value is ignored; the two parts are joined
            // with and.
            if (!string.IsNullOrEmpty(HVal.Text) && HVal.Text == (Session["OperateLog_Filter"] as string))
            {
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere += " and ";
                }
                strWhere += HVal.Text;
            }
            // The total drives the paging toolbar and uses the same condition as the page query,
            // so the page count matches the rows that can be shown.
            e.Total = BLL.GetRecordCount(strWhere);//得到合计条数--为查询作准备

           

            DataSet ds = new DataSet();

            // Rows are fetched by range: with Start 40 and Limit 20 the arguments are 40 and 60,
            // which is the third page of twenty.
            ds = BLL.GetModelListByPage(strWhere, "", e.Start, e.Start + e.Limit); //找到指定terms中传过来的条件，把记录得到
            // Clearing HVal means the find condition serves this load, and BtnFind_Click has to
            // set it again for it to take effect.
            HVal.Text = "";
            tb_operatelog_MainStore.DataSource = ds.Tables[0];
            tb_operatelog_MainStore.DataBind();   //把ds中结果显示在tb_operatelog_MainStore上
        }

        /// <summary>
        /// 单击查找按钮后，把查询条件传到Query中。按执行按钮后，到tb_operatelog_DataBind方法中执行，把结果显示。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnFind_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            string strName = txtUser.Text;             //姓名       
            string strDateStart;           //时间查询范围-开始时间
            string strDateEnd;             //时间查询范围-结束时间
            string strVal;                 //查询条件

            // An unselected date picker gives DateTime.MinValue, which prints as 0001-01-01 under
            // a yyyy-MM-dd short-date format; it is then replaced by an early lower bound, so no
            // start date means no lower limit.
            strDateStart = dtStartDate.SelectedDate.ToShortDateString();                                           //开始时间的具体日期 
            if (string.IsNullOrEmpty(strDateStart) || strDateStart == "0001-01-01")   //如果开始时间为空
            {
                strDateStart = "1900-01-01";                                       //默认为从1900-01-01开始
            }

            strDateEnd = dtEndDate.SelectedDate.ToShortDateString();                                           //结束时间的具体日期
            // When no end date is chosen, the range falls back to today, so the search stops at
            // the end of the current day.
            if (string.IsNullOrEmpty(strDateEnd) || strDateEnd == "0001-01-01")       //如果结束时间为空
            {               
                strDateEnd = System.DateTime.Today.ToShortDateString();                                             //默认为系统当前时间
            }

            strVal = "";
            // Single quotes in the name are doubled so the name stays inside its SQL string
            // literal. The end date gets 23:59:59 so that records made during the last selected
            // day fall inside the between range.
            strVal = "PS_Name like '%" + (strName ?? "").Replace("'", "''") + "%'" + " and OL_Date between " + "'" + strDateStart + "'" +  //查询姓名一样，且操作时间位于两日期之间的记录
                " and " + "'" + strDateEnd + " 23:59:59'";
            // Both copies are needed, because tb_operatelog_DataBind applies the condition only
            // when the hidden field and the session value match.
            Session["OperateLog_Filter"] = strVal;
            HVal.Text = strVal;                       //把查询条件传到隐藏字段中去
            tb_operatelog_Win.Hide();                  //隐藏查询窗口
            // Reloading the grid refreshes its store, which runs tb_operatelog_DataBind with the
            // new condition.
            tb_operatelog_Grid.Reload();                    //重新执行tb_operatelog_DataBind方法，即查询
        }

        /// <summary>
        /// 导出Excel文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string strXml;
            // ExcelGridData holds, as XML, the grid rows the client posted before this handler
            // runs.
            strXml = ExcelGridData.Value.ToString();  //取得表格提交的数据

            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(strXml, null);//处理表单提交数据集里面的XML数据
            XmlNode xmlm = eSubmit.Xml;                        //把表单提交传过来的XML数据集给提取出来  
            DataSet ds0 = new DataSet();                    //创建数据集

            // ReadXml infers the tables from the XML; the count check skips the export when no
            // table results.
            ds0.ReadXml(new XmlNodeReader(xmlm));               //把表单中提交的XML集读取出来，放到DataSet中
            if (ds0.Tables.Count > 0)                     //如果数据集中含有表
            {
                DataTable dt = ds0.Tables[0];               //取第一个表赋值于dt
                // Remove throws if the posted data has no OL_Code column, so the grid has to
                // submit that column.
                dt.Columns.Remove("OL_Code");                //删除OL_Code列（删除不显示的列）
                dt.AcceptChanges();                          //提交已经做的更改操作删除列操作

                string strTime = "";                            //时间变量
                foreach (DataRow dr in dt.Rows)               //遍历数据行
                {
                    strTime = dr["OL_Date"].ToString();         //把时间列的值给strTime变量
                    // Dates arrive in ISO form with a T between date and time; swapping it for a
                    // space gives plain date-time text in the sheet.
                    strTime = strTime.Replace('T', ' ');        //把“T”变成空格
                    dr["OL_Date"] = strTime;                      //把时间列的值变成时间变量的值
                }
                // Captions become the sheet headings; any column not listed keeps its column name
                // as its caption.
                foreach (DataColumn dc in dt.Columns)           //循环数据模型中的列
                {
                    switch (dc.ColumnName)                      //列的名称
                    {
                        case "OL_Date":
                            dc.Caption = "记录时间";        //修改表头名称
                            break;
                        case "PS_Name":
                            dc.Caption = "用户名称";
                            break;
                        case "OL_ObjectName":
                            dc.Caption = "操作页面";
                            break;
                        case "OL_ParentObjectName":
                            dc.Caption = "所属模块";
                            break;
                        case "OL_Event":
                            dc.Caption = "操作事件";
                            break;
                    }
                }

                // The page title names both the sheet and the file, and Export is used when the
                // title is empty.
                string sFileName = this.Page.Title;     //文件名为页面标题

                if (sFileName == "") sFileName = "Export";

                UtilityExcel.ExportByWeb(dt, sFileName, sFileName + ".xls");  //调用ExportByWeb方法。导出表格
            }
        }
    }
}
