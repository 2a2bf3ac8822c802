/*
 * Code-behind for a sales-quantity admin page: a paged grid of customer sales records with add,
 * update, delete and Excel export, plus one shared pop-up grid for picking a salesperson, customer
 * unit or product. Each request is first checked against the session. On a full page load, a
 * permission string taken from the session hides the buttons the user may not use. On the server,
 * each action checks again with HasRight before it changes data. The three Build*Set methods
 * rebuild the columns of GridSelectWin and point it at their own store. QueryPopupWinInfo then
 * filters whichever store the HidType value selects.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace Ixtalix.Web.View.SalesAdmin
{
    public partial class SaleQuanAdmin : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every handler starts with this same test. All three session values must be present,
            // otherwise the browser is sent to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }


            // Button visibility only needs to be set on the full page request. Ajax direct events
            // reuse the page that was already rendered.
            if (!X.IsAjaxRequest)
            {

                #region 权限处理
                // MenuList maps a menu caption to a string of '0'/'1' flags, one character per
                // operation.
                System.Collections.Generic.Dictionary<string, string> dict = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                if (dict != null)
                {
                    // The indexer needs the key to be present in the dictionary. The string must
                    // hold at least seven characters, because indexes 0 to 6 are read below.
                    string temp = dict["销量管理"];
                    if (!string.IsNullOrEmpty(temp))
                    {
                        char c1 = (temp)[0];
                        c1.Equals('0');

                        char c2 = (temp)[1];
                        // A '0' at index 1 hides Add, at index 2 Save, at index 3 Delete and at
                        // index 5 Excel export. HasRight in the handlers is called with these same
                        // index numbers.
                        if (c2.Equals('0'))
                        {
                            this.BtnAdd.Visible = false;
                        }

                        char c3 = (temp)[2];
                        if (c3.Equals('0'))
                        {
                            this.BtnSave.Visible = false;
                        }

                        char c4 = (temp)[3];
                        if (c4.Equals('0'))
                        {
                            this.BtnDel.Visible = false;
                        }

                        char c5 = (temp)[4];
                        c5.Equals('0');

                        char c6 = (temp)[5];
                        if (c6.Equals('0'))
                        {
                            this.BtnToExcel.Visible = false;
                        }

                        char c7 = (temp)[6];
                        c7.Equals('0');

                    }
                }

                #endregion
            }
        }

        #region 加载数据

        /// <summary>
        /// 带分页的显示 客户销售信息
        /// </summary>
        protected void tb_customerorgsales_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            // Fills the main grid one page at a time. The store supplies Start and Limit, and the
            // handler fills in Total and the rows.
            Ixtalix.BLL.CustomerOrgSales tRealE = new Ixtalix.BLL.CustomerOrgSales();

            string where = "";


            // The filter is always empty here, so the count and the page cover every record.
            if (string.IsNullOrEmpty(where))
            {
                where = "";
            }

            // Total is the full record count, not the page size. The grid's pager needs it to work
            // out the number of pages.
            e.Total = tRealE.GetRecordCount(where);
            // The page is passed as a start and an end offset. For example, Start 20 with Limit 20
            // sends 20 and 40.
            DataSet ds = tRealE.GetRelationListByPage(where, "", e.Start, e.Start + e.Limit);
            this.tb_customerorgsales_MainStore.DataSource = ds.Tables[0];
            this.tb_customerorgsales_MainStore.DataBind();

        }


        #endregion

        #region 按钮事件

        /// <summary>
        /// [事件]BtnDel_Click(删除记录)
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Hiding the button at load does not stop a direct event. This server-side check uses
            // the delete position, 3.
            if (!HasRight("销量管理", 3))
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>您没有此操作权限！</font>").Show();
                return;
            }

            Ixtalix.BLL.CustomerOrgSales tRealE = new Ixtalix.BLL.CustomerOrgSales();
            // RecordID is the store's record id for each selected row, which is why it is parsed
            // as an int key.
            Ext.Net.RowSelectionModel sm = this.tb_customerorgsales_Grid.SelectionModel.Primary as Ext.Net.RowSelectionModel;
            int tmp = 0;

            // Each selected row is deleted on its own. A failure on one row shows a notice and the
            // loop carries on with the rest, so one click can show several notices.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                tmp = int.Parse(row.RecordID);
                if (tRealE.Delete(tmp))
                {
                    #region 日志
                    // An operation-log entry is written only after a delete succeeds. It records
                    // the acting user, the time and the page title.
                    Ixtalix.BLL.OperateLog log = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog logmodel = new Ixtalix.Model.OperateLog();
                    logmodel.OL_Date = DateTime.Now;
                    logmodel.OL_Event = "删除";
                    logmodel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    logmodel.OL_ParentObjectName = "客户销售";
                    logmodel.OL_ObjectName = this.Page.Title;
                    logmodel.OL_SQL = "";
                    log.Add(logmodel);
                    #endregion
                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }

            }

            // Reloading the grid after the loop shows the rows that remain, whatever the result
            // for each row.
            this.tb_customerorgsales_Grid.Reload();

        }

        /// <summary>
        /// [事件]BtnSave_Click(更新记录)
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Saving always needs the save position, 2. When Hid is empty the save is a new
            // record, so the add position, 1, is needed as well.
            if (!HasRight("销量管理", 2) || (this.Hid.Text.Length == 0 && !HasRight("销量管理", 1)))
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>您没有此操作权限！</font>").Show();
                return;
            }

            Ixtalix.BLL.CustomerOrgSales tRealE = new Ixtalix.BLL.CustomerOrgSales();
            Ixtalix.Model.CustomerOrgSales m = new Ixtalix.Model.CustomerOrgSales();
            // Hid holds the id of the record being edited. When it is set, the stored model is
            // loaded first, so fields this form does not set keep their stored values.
            if (this.Hid.Text.Length > 0)
            {
                m = tRealE.GetModel(int.Parse(this.Hid.Text));
            }


            // Product, customer unit and salesperson come from hidden fields filled by the pop-up
            // picker. int.Parse throws if a pick was never made and the field is empty.
            m.COS_ProdNo = int.Parse(this.HidProduct.Text.Trim());
            m.COS_Organize = int.Parse(this.HidOrg.Text.Trim());
            m.COS_SaleQuan = Convert.ToDecimal(this.Numcos_salequan.Text.Trim());
            m.COS_Price = Convert.ToDecimal(this.Numcos_price.Text.Trim());
            m.COS_Amount = Convert.ToDecimal(this.Numcos_amount.Text.Trim());
            m.COS_SaleDate = Convert.ToDateTime(this.dtSaledate.Text.Trim());
            m.COS_Sales = int.Parse(this.HidSales.Text.Trim());

            // The maker and make date are overwritten on every save, updates included, with the
            // current user and time.
            m.COS_Maker = int.Parse(Session["currentUserID"].ToString());
            m.COS_MakeDate = DateTime.Now;

            bool result = false;
            string eventString = "";
            if (this.Hid.Text.Length > 0)
            {
                result = tRealE.Update(m);
                eventString = "更新";
            }
            else
            {
                // If Add returns a number, Convert.ToBoolean turns any nonzero value into success.
                // For example, 15 gives true and 0 gives false.
                result = Convert.ToBoolean(tRealE.Add(m));
                eventString = "新增";
            }
            if (result)
            {
                #region 日志
                Ixtalix.BLL.OperateLog log = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog logmodel = new Ixtalix.Model.OperateLog();
                logmodel.OL_Date = DateTime.Now;
                logmodel.OL_Event = eventString;
                logmodel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logmodel.OL_ParentObjectName = "客户销售";
                logmodel.OL_ObjectName = this.Page.Title;
                logmodel.OL_SQL = "";
                log.Add(logmodel);
                # endregion

                // The edit window closes and the grid reloads only on success. On failure the
                // window stays open so the user can retry.
                this.tb_customerorgsales_Win.Hide();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();

                this.tb_customerorgsales_Grid.Reload();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }

        /// <summary>
        /// [事件]Excel导出方法
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            // The client posts the grid's current rows in this hidden field.
            // StoreSubmitDataEventArgs turns them into XML, which ReadXml then loads into a
            // DataSet.
            string gridData = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(gridData, null);
            XmlNode xml = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                DataTable dTable = ds.Tables[0];

                // Id columns are dropped so that only readable columns reach the spreadsheet.
                // Columns.Remove throws if any of these columns is missing from the posted data.
                dTable.Columns.Remove("COS_Code");
                dTable.Columns.Remove("COS_ProdNo");
                dTable.Columns.Remove("COS_Organize");
                dTable.Columns.Remove("COS_Sales");
                dTable.AcceptChanges();

                string strTemp = "";
                foreach (DataRow dr in dTable.Rows)
                {
                    // Dates arrive in the yyyy-MM-ddTHH:mm:ss form. Replacing the T with a space
                    // gives yyyy-MM-dd HH:mm:ss in the sheet.
                    strTemp = dr["COS_SaleDate"].ToString();
                    strTemp = strTemp.Replace("T", " ");
                    dr["COS_SaleDate"] = strTemp;
                }

                // Captions are used as the spreadsheet headings. Any column not listed here keeps
                // its column name as its caption.
                foreach (DataColumn dcolumn in dTable.Columns)
                {
                    switch (dcolumn.ColumnName)
                    {
                        case "PI_Name":
                            dcolumn.Caption = "商品名称";
                            break;
                        case "EP_Name":
                            dcolumn.Caption = "客户单位";
                            break;
                        case "COS_SaleQuan":
                            dcolumn.Caption = "数量";
                            break;
                        case "COS_Price":
                            dcolumn.Caption = "单价";
                            break;
                        case "COS_Amount":
                            dcolumn.Caption = "金额";
                            break;
                        case "COS_SaleDate":
                            dcolumn.Caption = "销售日期";
                            break;
                        case "PS_Name":
                            dcolumn.Caption = "业务员";
                            break;
                    }
                }


                // The page title names both the sheet and the file, with "Export" used when the
                // title is empty.
                string filename = this.Page.Title;
                if (filename == "")
                {
                    filename = "Export";
                }

                Utility.UtilityExcel.ExportByWeb(dTable, filename, filename + ".xls");
            }
        }

        #endregion

        #region 加载右侧小窗口数据方法

        /// <summary>
        /// [方法]绑定 销售人员子窗体数据
        /// </summary>
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            #region 绑定右侧表格

            // GridSelectWin is shared by all three pickers. On an Ajax call its old columns are
            // cleared before the new ones are added. Removing index 0 as many times as there were
            // columns empties the list.
            if (X.IsAjaxRequest)
            {
                int cnt = GridSelectWin.ColumnModel.Columns.Count;
                for (int j = 0; j < cnt; j++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_Name", Header = "姓名" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "DE_DeptName", Header = "所属部门" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_SexName", Header = "性别" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_EmployeeNo", Header = "工号" });

            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();

            // An empty search gives an empty condition. Otherwise single quotes are doubled so the
            // text stays inside the SQL string literal, for example a'b becomes a''b.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = bll.GetPersonDetailList(strCondition);


            this.PopupPersonStore.DataSource = ds.Tables[0];

            this.PopupPersonStore.DataBind();

            // Render re-emits the grid. Reconfigure then swaps the client grid to this store and
            // the new column model.
            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                ColumnModel mod = this.GridSelectWin.ColumnModel;
                GridSelectWin.Reconfigure("PopupPersonStore", mod);
            }
            #endregion
        }

        /// <summary>
        /// [方法]绑定 客户单位窗体数据
        /// </summary>
        [DirectMethod]
        public void BuildOrgSet(string strCondition)
        {
            #region 绑定右侧表格

            // Same column reset as for the salesperson picker, here before the customer-unit
            // columns are added.
            if (X.IsAjaxRequest)
            {
                int cnt = GridSelectWin.ColumnModel.Columns.Count;
                for (int j = 0; j < cnt; j++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_Name", Header = "名称" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_ShortName", Header = "简称" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_UserNo", Header = "手工编号" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_Address", Header = "地址" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "EP_Memo", Header = "备注" });

            Ixtalix.BLL.CustomerOrg bll = new Ixtalix.BLL.CustomerOrg();

            // Matches customer units whose name contains the search text, with quotes doubled as
            // in BuildSalesSet.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "EP_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = bll.GetList(strCondition);


            this.PopupOrgStore.DataSource = ds.Tables[0];

            this.PopupOrgStore.DataBind();

            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                ColumnModel mod = this.GridSelectWin.ColumnModel;
                GridSelectWin.Reconfigure("PopupOrgStore", mod);
            }
            #endregion
        }

        /// <summary>
        /// [方法]绑定 药品子窗体数据
        /// </summary>
        [DirectMethod]
        public void BuildProductSet(string strCondition)
        {
            #region 绑定右侧表格

            // Same column reset, here before the product columns are added.
            if (X.IsAjaxRequest)
            {
                int cnt = GridSelectWin.ColumnModel.Columns.Count;
                for (int j = 0; j < cnt; j++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Name", Header = "名称" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Abbr", Header = "别名" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Model", Header = "型号" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PI_Factory", Header = "生产企业" });

            Ixtalix.BLL.ProdInfo bll = new Ixtalix.BLL.ProdInfo();

            // Matches products whose name contains the search text, with quotes doubled as in
            // BuildSalesSet.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PI_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = bll.GetList(strCondition);

            this.PopupProductStore.DataSource = ds.Tables[0];
            this.PopupProductStore.DataBind();

            // Reconfigure binds the shared grid to PopupProductStore only on an Ajax call, as in
            // the other two pickers.
            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                ColumnModel mod = this.GridSelectWin.ColumnModel;
                GridSelectWin.Reconfigure("PopupProductStore", mod);
            }
            #endregion
        }

        /// <summary>
        /// [方法]根据弹出窗口的弹出类型查询数据
        /// </summary>
        /// <param name="strCondition"></param>
        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            DataSet ds;

            // HidType records which picker is open: "1" salesperson, "2" customer unit, "3"
            // product. Any other value leaves every store unchanged.
            switch (this.HidType.Text)
            {
                case "1":
                    #region 检查
                    // Unlike the Build methods, an empty or null search still builds a LIKE
                    // condition, '%%'. That matches every name that is not null.
                    strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";

                    Ixtalix.BLL.Person bllPer = new Ixtalix.BLL.Person();

                    ds = bllPer.GetPersonDetailList(strCondition);

                    this.PopupPersonStore.DataSource = ds.Tables[0];
                    this.PopupPersonStore.DataBind();

                    #endregion
                    break;
                case "2":
                    #region 客户单位
                    // The customer-unit search only rebinds PopupOrgStore. The columns set by
                    // BuildOrgSet stay in place.
                    strCondition = "EP_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                    Ixtalix.BLL.CustomerOrg bllOrg = new Ixtalix.BLL.CustomerOrg();
                    ds = bllOrg.GetList(strCondition);

                    this.PopupOrgStore.DataSource = ds.Tables[0];
                    this.PopupOrgStore.DataBind();
                    #endregion
                    break;
                case "3":
                    #region 药品
                    // The product search only rebinds PopupProductStore, which BuildProductSet has
                    // already attached to the grid.
                    strCondition = "PI_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                    Ixtalix.BLL.ProdInfo bllProd = new Ixtalix.BLL.ProdInfo();
                    ds = bllProd.GetList(strCondition);

                    this.PopupProductStore.DataSource = ds.Tables[0];
                    this.PopupProductStore.DataBind();
                    #endregion
                    break;
            }
        }

        #endregion
    }
}
