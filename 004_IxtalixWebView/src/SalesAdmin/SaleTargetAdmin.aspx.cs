/*
 * Serves an Ext.Net admin page that lists, adds, edits, deletes and exports customer sales target
 * records. Page_Load hides toolbar buttons according to a per-menu permission string held in
 * session. The delete and save handlers repeat the session check and call HasRight before touching
 * data. The grid store pages through the BLL CustomerOrgTarget class, and saves and deletes write
 * an OperateLog row on success and then reload the grid. Three Build*Set methods share one popup
 * grid, GridSelectWin, swapping its columns and store between persons, customer organisations and
 * products, while QueryPopupWinInfo refilters whichever store HidType selects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Web.Configuration;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.DBUtility;

using Ext.Net;


namespace Ixtalix.Web.View.SalesAdmin
{
    public partial class SaleTargetAdmin : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present, or the user is treated as logged out; the
            // same test opens every button handler below.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            else
            {
                // The button visibility is set only on the first full page load, because Ext.Net
                // AJAX requests reuse the controls already rendered in the browser.
                if (!X.IsAjaxRequest)
                {
                    //权限
                    System.Collections.Generic.Dictionary<string, string> menuFuncList = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                    if (menuFuncList != null)
                    {
                        // The dictionary indexer throws KeyNotFoundException if the session menu
                        // list has no entry for this page's menu key, so the key must match the
                        // one stored at login.
                        string funcList = menuFuncList["销量指标"];
                        // Each character of the permission string is one flag, and '0' means
                        // denied. Position 1 controls add, 2 update, 3 delete and 5 export. The
                        // string needs at least seven characters, because funcList[6] is read and
                        // a shorter string throws IndexOutOfRangeException.
                        if (!string.IsNullOrEmpty(funcList))
                        {
                            char isView = funcList[0]; isView.Equals('0');
                            char isAdd = funcList[1]; if (isAdd.Equals('0')) { BtnAdd.Visible = false; }
                            char isUpdate = funcList[2]; if (isUpdate.Equals('0')) { BtnSave.Visible = false; }
                            char isDelete = funcList[3]; if (isDelete.Equals('0')) { BtnDel.Visible = false; }
                            char isImport = funcList[4]; isImport.Equals('0');
                            char isExport = funcList[5]; if (isExport.Equals('0')) { BtnToExcel.Visible = false; }
                            char isPrint = funcList[6]; isPrint.Equals('0');
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ext.Net calls this when the main store needs a page of data. e.Start and e.Limit come
        /// from the grid's paging toolbar.
        /// </summary>
        protected void tb_customerorgtarget_DataBind(object sender, StoreRefreshDataEventArgs e) //Store 从后台请求数据
        {
            Ixtalix.BLL.CustomerOrgTarget dal = new Ixtalix.BLL.CustomerOrgTarget();

            // The filter string is always empty here, so the count and the page cover every target
            // record.
            string strWhere = "";

            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = "";
            }

            // Setting e.Total from the full record count lets the pager show the right number of
            // pages, even though only one page of rows is bound.
            e.Total = dal.GetRecordCount(strWhere);
            // The page is requested by start and end position. For example, Start 20 with Limit 10
            // passes 20 and 30.
            DataSet ds = dal.GetRelationListByPage(strWhere, "", e.Start, e.Start + e.Limit);
            tb_customerorgtarget_MainStore.DataSource = ds.Tables[0];
            tb_customerorgtarget_MainStore.DataBind();
        }

        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Index 3 is the same position Page_Load reads for the delete flag, so the server
            // check mirrors the hidden button.
            if (!HasRight("销量指标", 3))
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>您没有此操作权限！</font>").Show();
                return;
            }
            //删除记录
            Ixtalix.BLL.CustomerOrgTarget dal = new Ixtalix.BLL.CustomerOrgTarget();
            // The selection model is the one the grid posts back with the DirectEvent, so
            // SelectedRows holds the record IDs the user ticked.
            RowSelectionModel sm = this.tb_customerorgtarget_Grid.SelectionModel.Primary as RowSelectionModel;

            int nTmpID = 0;

            // Each selected row is deleted on its own, so a failure on one row does not stop the
            // rest. One notification and one log entry are produced per row.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID is the store's record id. int.Parse throws if it is not numeric.
                nTmpID = int.Parse(row.RecordID);
                if (dal.Delete(nTmpID))
                {
                    //记录操作日志
                    Ixtalix.BLL.OperateLog logDal = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog logModel = new Ixtalix.Model.OperateLog();
                    logModel.OL_Date = System.DateTime.Now;
                    logModel.OL_Event = "删除";
                    // The session user ID is stored as text and is parsed back to the integer user
                    // key for the log.
                    logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    logModel.OL_ParentObjectName = "客户销售";
                    logModel.OL_ObjectName = this.Page.Title;
                    logModel.OL_SQL = "";
                    logDal.Add(logModel);

                    //成功提示
                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }

            }
            // Reloading runs tb_customerorgtarget_DataBind again, so the grid drops the deleted
            // rows and the total count is refreshed.
            this.tb_customerorgtarget_Grid.Reload();
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Saving always needs the update right (index 2). A new record, where Hid is empty,
            // also needs the add right (index 1). For example, a user with add but not update is
            // refused even for a new record.
            if (!HasRight("销量指标", 2) || (this.Hid.Text.Length == 0 && !HasRight("销量指标", 1)))
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>您没有此操作权限！</font>").Show();
                return;
            }

            Ixtalix.BLL.CustomerOrgTarget dal = new Ixtalix.BLL.CustomerOrgTarget();
            Ixtalix.Model.CustomerOrgTarget myModel = new Ixtalix.Model.CustomerOrgTarget();

            // A non-empty Hid holds the primary key of the record being edited. Loading the
            // existing model keeps any fields the form does not set.
            if (this.Hid.Text.Length > 0)
            {
                //修改
                myModel = dal.GetModel(int.Parse(this.Hid.Text));
            }

            // The product, organisation and salesperson IDs are read from hidden fields. int.Parse
            // throws FormatException if any of them is empty or not numeric, so a save cannot go
            // through without all three values.
            myModel.COT_ProdNo = int.Parse(HidProduct.Text.Trim());
            myModel.COT_Organize = int.Parse(HidOrg.Text.Trim());
            // Quantity, price and amount are each taken from their own field. None is recalculated
            // from the others here.
            myModel.COT_TargetQuan = Convert.ToDecimal(Numcot_targetquan.Text.Trim());
            myModel.COT_Price = Convert.ToDecimal(Numcot_price.Text.Trim());
            myModel.COT_Amount = Convert.ToDecimal(Numcot_amount.Text.Trim());
            // Convert.ToDateTime parses with the server's current culture, so the date field's
            // text format must match it.
            myModel.COT_TargetDate = Convert.ToDateTime(DtTargetdate.Text.Trim());
            myModel.COT_Sales = int.Parse(HidSales.Text.Trim());

            // The current user and time are stamped as maker on both insert and update, so an edit
            // overwrites the original maker.
            myModel.COT_Maker = int.Parse(Session["currentUserID"].ToString());
            myModel.COT_MakeDate = System.DateTime.Now;

            bool isSuccessful = false;
            string recordOperateLog = "";
            if (this.Hid.Text.Length > 0)
            {
                //修改
                isSuccessful = dal.Update(myModel);
                recordOperateLog = "更新";
            }
            else
            {
                //增加
                isSuccessful = Convert.ToBoolean(dal.Add(myModel));
                recordOperateLog = "新增";
            }

            // The log entry, closing the window and reloading the grid all happen only after a
            // successful insert or update. On failure the window stays open with the user's input.
            if (isSuccessful)
            {
                //记录操作日志
                Ixtalix.BLL.OperateLog logDal = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logModel = new Ixtalix.Model.OperateLog();
                logModel.OL_Date = System.DateTime.Now;
                logModel.OL_Event = recordOperateLog;
                logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logModel.OL_ParentObjectName = "客户销售";
                logModel.OL_ObjectName = this.Page.Title;
                logModel.OL_SQL = "";
                logDal.Add(logModel);

                this.tb_customerorgtarget_Win.Hide();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_customerorgtarget_Grid.Reload();//刷新Grid
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // ExcelGridData carries the grid's rows as JSON, posted from the client when export is
            // requested.
            string strJsonData = this.ExcelGridData.Value.ToString();

            // StoreSubmitDataEventArgs turns the submitted JSON into XML, which DataSet.ReadXml
            // can then load.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(strJsonData, null);

            XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            // ReadXml infers the table and its columns from the XML. Every value is read as a
            // string, which is why the date column can be rewritten as text below.
            ds.ReadXml(new XmlNodeReader(xml));

            // If no rows were submitted, no table may be inferred. The export and the log entry
            // are then skipped.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];

                // These ID columns are removed so that only readable fields reach the spreadsheet.
                // Columns.Remove throws ArgumentException if a column is absent from the submitted
                // data.
                dt.Columns.Remove("COT_Code");
                dt.Columns.Remove("COT_ProdNo");
                dt.Columns.Remove("COT_Organize");
                dt.Columns.Remove("COT_Sales");

                dt.AcceptChanges();

                string cottime = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // The dates arrive in ISO form, such as yyyy-MM-ddTHH:mm:ss. Replacing the T
                    // gives yyyy-MM-dd HH:mm:ss for the sheet.
                    cottime = dr["COT_TargetDate"].ToString();
                    cottime = cottime.Replace("T", " ");
                    dr["COT_TargetDate"] = cottime;
                }

                // Captions are given in Chinese for the known columns. Any other column keeps its
                // default caption, which is its column name.
                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "PI_Name":
                            dc.Caption = "商品名称";
                            break;
                        case "EP_Name":
                            dc.Caption = "客户单位";
                            break;
                        case "COT_TargetQuan":
                            dc.Caption = "数量";
                            break;
                        case "COT_Price":
                            dc.Caption = "单价";
                            break;
                        case "COT_Amount":
                            dc.Caption = "金额";
                            break;
                        case "COT_TargetDate":
                            dc.Caption = "指标日期";
                            break;
                        case "PS_Name":
                            dc.Caption = "业务员";
                            break;
                    }
                }

                // The page title is used both as the sheet name and as the base of the file name.
                // The fallback "Export" covers a page with no title.
                string strFileName = this.Page.Title;
                //导出数据
                if (strFileName == "")
                {
                    strFileName = "Export";
                }

                // The export is written to the HTTP response before the log row is added.
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(dt, strFileName, strFileName + ".xls");
                // 记录操作日志--导出
                Ixtalix.BLL.OperateLog logDal = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logModel = new Ixtalix.Model.OperateLog();
                logModel.OL_Date = DateTime.Now;
                logModel.OL_Event = "导出";
                logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logModel.OL_ParentObjectName = "客户销售";
                logModel.OL_ObjectName = this.Page.Title;
                logModel.OL_SQL = "";
                logDal.Add(logModel);
            }
        }

        #region 弹出窗体

        /// <summary>
        /// 计算客户销售指标弹出窗口中业务员窗体中的数据
        /// </summary>
        /// <param name="strCondition">条件式</param>
        [DirectMethod]
        public void BuildSalesSet(String strCondition)
        {
            #region 清空字段

            // On an AJAX call the grid already has the columns of the previous popup, so they are
            // cleared first. Removing index 0 once per original column always empties the list;
            // removing index i would skip every other column.
            if (X.IsAjaxRequest)
            {
                int intColumnCount = GridSelectWin.ColumnModel.Columns.Count;
                for (int i = 0; i < intColumnCount; i++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            #endregion 清空字段

            #region 动态生成表格的列

            // The person columns are bound to fields returned by GetPersonDetailList. The
            // DataIndex values must match those field names exactly.
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_Name", Header = "姓名" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "DE_DeptName", Header = "所属部门" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_SexName", Header = "性别" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_EmployeeNo", Header = "工号" });

            #endregion 动态生成表格的列

            #region gridpanel数据绑定

            Ixtalix.BLL.Person saleManDAL = new Ixtalix.BLL.Person();
            // An empty search gives an empty filter and lists everyone. Otherwise single quotes
            // are doubled for the SQL literal: for example, a'b becomes PS_Name like '%a''b%'.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = saleManDAL.GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
            // Render sends the updated grid definition to the client as part of this request.
            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                Ext.Net.ColumnModel columnModel = this.GridSelectWin.ColumnModel;
                // On AJAX calls, Reconfigure points the client grid at the person store with the
                // new columns. Without it, the browser would keep the previous store and layout.
                this.GridSelectWin.Reconfigure("PopupPersonStore", columnModel);
            }

            #endregion gridpanel数据绑定
        }

        /// <summary>
        /// 加载往来单位弹出表格
        /// </summary>
        /// <param name="strCondition"></param>
        [DirectMethod]
        public void BuildOrgSet(String strCondition)
        {
            #region 清空字段

            if (X.IsAjaxRequest)
            {
                int intColumnCount = GridSelectWin.ColumnModel.Columns.Count;
                for (int i = 0; i < intColumnCount; i++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            #endregion 清空字段

            #region 动态生成表格的列

            // The customer organisation columns replace the person or product columns in the same
            // shared grid.
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_Name", Header = "名称" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_ShortName", Header = "简称" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_UserNo", Header = "手工编号" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_Address", Header = "地址" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_Memo", Header = "备注" });

            #endregion 动态生成表格的列

            #region gridpanel数据绑定

            Ixtalix.BLL.CustomerOrg dal = new Ixtalix.BLL.CustomerOrg();
            // The organisation name filter is built the same way as in BuildSalesSet, with an
            // empty condition listing every organisation.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "EP_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = dal.GetList(strCondition);
            PopupOrgStore.DataSource = ds.Tables[0];
            PopupOrgStore.DataBind();
            // Render and Reconfigure switch the shared grid to PopupOrgStore, the same way
            // BuildSalesSet switches it to the person store.
            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                Ext.Net.ColumnModel columnModel = this.GridSelectWin.ColumnModel;
                this.GridSelectWin.Reconfigure("PopupOrgStore", columnModel);
            }

            #endregion gridpanel数据绑定
        }

        /// <summary>
        /// 加载商品弹出表格
        /// </summary>
        /// <param name="strCondition"></param>
        [DirectMethod]
        public void BuildProductSet(String strCondition)
        {
            #region 清空字段

            if (X.IsAjaxRequest)
            {
                int intColumnCount = GridSelectWin.ColumnModel.Columns.Count;
                for (int i = 0; i < intColumnCount; i++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            #endregion 清空字段

            #region 动态生成表格的列

            // The product columns read fields from ProdInfo.GetList, so renaming a column there
            // breaks this binding.
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Name", Header = "名称" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Abbr", Header = "别名" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Model", Header = "型号" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Factory", Header = "生产企业" });

            #endregion 动态生成表格的列

            #region gridpanel数据绑定

            Ixtalix.BLL.ProdInfo dal = new Ixtalix.BLL.ProdInfo();
            // The product name filter doubles single quotes and, when empty, lists every product,
            // like the other popups.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PI_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = dal.GetList(strCondition);
            PopupProductStore.DataSource = ds.Tables[0];
            PopupProductStore.DataBind();
            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                Ext.Net.ColumnModel columnModel = this.GridSelectWin.ColumnModel;
                this.GridSelectWin.Reconfigure("PopupProductStore", columnModel);
            }

            #endregion gridpanel数据绑定
        }

        /// <summary>
        /// 弹出框按条件查找
        /// </summary>
        /// <param name="strCondition"></param>
        [DirectMethod]
        public void QueryPopupWinInfo(String strCondition)
        {
            DataSet ds;
            // HidType selects which store to refresh: "1" for persons, "2" for organisations, "3"
            // for products. Any other value does nothing. The grid's columns are left as they are.
            switch (HidType.Text)
            {
                case "1":
                    // A null search text becomes empty, giving like '%%'. That matches every row
                    // whose name is not null, unlike the Build*Set methods, which pass an empty
                    // filter instead.
                    strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                    Ixtalix.BLL.Person saleManDAL = new Ixtalix.BLL.Person();
                    ds = saleManDAL.GetPersonDetailList(strCondition);
                    PopupPersonStore.DataSource = ds.Tables[0];
                    PopupPersonStore.DataBind();
                    break;

                case "2":
                    strCondition = "EP_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                    Ixtalix.BLL.CustomerOrg orgDal = new Ixtalix.BLL.CustomerOrg();
                    ds = orgDal.GetList(strCondition);
                    PopupOrgStore.DataSource = ds.Tables[0];
                    PopupOrgStore.DataBind();
                    break;

                case "3":
                    strCondition = "PI_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                    Ixtalix.BLL.ProdInfo prodInfoDal = new Ixtalix.BLL.ProdInfo();
                    ds = prodInfoDal.GetList(strCondition);
                    PopupProductStore.DataSource = ds.Tables[0];
                    PopupProductStore.DataBind();
                    break;

                default:
                    break;
            }
        }

        #endregion 弹出窗体
    }
}
