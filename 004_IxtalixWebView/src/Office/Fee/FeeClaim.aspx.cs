/*
 * Runs a page that lists, adds, edits, deletes and exports expense claims (captions read as
 * claimant, fee type, spending start and end dates, amount, reason) through Ixtalix.BLL.FeeClaim.
 * Page_Load turns away users without the three session values and hides toolbar buttons from a
 * positional permission string. The store refresh handler pages the main grid.
 * StoreFeeType_DataBind fills the fee type combo, which BtnSave_Click later reads along with the
 * claimant id in HidSales and the record id in Hid. A popup person grid is filled by BuildSalesSet
 * or QueryPopupWinInfo, and BtnSaveToExcel turns the grid JSON in ExcelGridData into a spreadsheet
 * download.
 */
using System;
using System.Data;
using System.Web.UI;
using Ext.Net;
using System.Data.SqlClient;
using Ixtalix.Web.Utility;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Ixtalix.Web;
namespace Ixtalix.Web.View.Office.Fee
{
    public class FeeClaim : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Receives the grid rows as JSON from the client; BtnSaveToExcel converts its Value into
        /// the table that gets exported.
        /// </summary>
        protected Ext.Net.Hidden ExcelGridData;
        /// <summary>
        /// Person id of the claimant, chosen in the picker; BtnSave_Click parses it with int.Parse,
        /// so it must hold a number when saving.
        /// </summary>
        protected Ext.Net.Hidden HidSales;
        protected Ext.Net.Store tb_feeclaim_MainStore;
        protected Ext.Net.Store PopupPersonStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.GridPanel tb_feeclaim_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnEdit;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Window tb_feeclaim_Win;
        /// <summary>
        /// Id of the claim being edited; non-empty text makes BtnSave_Click load and update that
        /// record, empty text makes it add a new one.
        /// </summary>
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.FormPanel tb_feeclaim_MainForm;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel11;
        protected Ext.Net.TextField Txtfc_Person;
        protected Ext.Net.Button btnSelSale;
        protected Ext.Net.Panel Panel2;
        /// <summary>
        /// Its selected value is parsed as the fee type id on save, so an item must be selected;
        /// StoreFeeType_DataBind selects the first one.
        /// </summary>
        protected Ext.Net.ComboBox CbFeeType;
        protected Ext.Net.Store StoreFeeType;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.DateField dtStartDate;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.DateField dtEndDate;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.NumberField NumAmount;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField TxtFC_Cause;
        protected Ext.Net.Button BtnSave;
        protected Ext.Net.Button BtnCancel;
        protected Ext.Net.Window SelectWin;
        protected Ext.Net.FormPanel SelectWinForm;
        protected Ext.Net.TableLayout TableLayout5;
        protected Ext.Net.Panel Panel16;
        protected Ext.Net.TextField txtQueryName;
        protected Ext.Net.Button Button7;
        protected Ext.Net.Button Button8;
        protected Ext.Net.Panel Panel17;
        protected Ext.Net.GridPanel GridSelectWin;
        protected Ext.Net.Button Button5;
        protected Ext.Net.Button Button6;

        #region 加载数据信息

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every request, Ajax direct events included, is redirected to login unless all three
            // session values are set; return ends the handler after the redirect.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            // Permission-based visibility is applied only on a full page load, not on Ajax
            // requests.
            if (!X.IsAjaxRequest)
            {
                //权限检查
                System.Collections.Generic.Dictionary<string, string> strAuth = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                if (strAuth != null)
                {
                    // The lookup throws if the menu dictionary lacks this page's entry. Each
                    // position is a flag, with '0' meaning off; the checks read positions 0 to 6,
                    // so a non-empty string needs at least seven characters. For instance
                    // "1111101" hides only the export button.
                    string Auth = strAuth["我的报销单"];   //权限字符串
                    if (!string.IsNullOrEmpty(Auth))
                    {
                        if (Auth[0].Equals('0'))    //新增
                        {
                            BtnAdd.Visible = false;
                        }
                        // Positions 0 and 1 both control the add button; a '0' in either hides it.
                        if (Auth[1].Equals('0'))    //新增
                        {
                            BtnAdd.Visible = false;
                        }
                        // Besides the toolbar Edit button, the Save button inside the edit window
                        // is hidden too.
                        if (Auth[2].Equals('0'))    //修改
                        {
                            BtnEdit.Visible = false;

                            BtnSave.Visible = false;
                        }
                        if (Auth[3].Equals('0'))    //删除
                        {
                            BtnDel.Visible = false;
                        }
                        // Positions 4 and 6 are read but have no effect on any control here.
                        if (Auth[4].Equals('0'))    //打印
                        {

                        }
                        if (Auth[5].Equals('0'))    //导出
                        {
                            BtnToExcel.Visible = false;
                        }
                        if (Auth[6].Equals('0'))    //审核
                        {

                        }
                    }
                }
            }
        }
        #endregion
        #region 获取列表数据信息
        /// <summary>
        /// Sets the pager total from the record count and binds one page of claims to the main
        /// store.
        /// </summary>
        protected void tb_feeclaim_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.FeeClaim users = new Ixtalix.BLL.FeeClaim();
            // The condition stays empty, so both queries receive "" as their filter.
            string _where = "";
            if (string.IsNullOrEmpty(_where))
            {
                _where = "";
            }
            e.Total = users.GetRecordCount(_where);
            // The fourth argument is an end position, not a size: Start 40 and Limit 20 pass 40
            // and 60.
            DataSet ds = users.GetModelListByPage(_where, "", e.Start, e.Start + e.Limit);
            tb_feeclaim_MainStore.DataSource = ds.Tables[0];
            tb_feeclaim_MainStore.DataBind();
        }

        #endregion
        #region 删除
        /// <summary>
        /// Deletes each selected claim separately with one notification per row, then reloads the
        /// grid once; an empty selection just reloads.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.FeeClaim BLL = new Ixtalix.BLL.FeeClaim();
            RowSelectionModel sm = tb_feeclaim_Grid.SelectionModel.Primary as RowSelectionModel;
            int intID = 0;
            foreach (Ext.Net.SelectedRow row in sm.SelectedRows)
            {
                // A RecordID that is not an integer throws here and stops the loop; claims deleted
                // before it stay deleted.
                intID = int.Parse(row.RecordID);
                if (BLL.Delete(intID) == true)
                {
                    Ext.Net.Notification.Show(new NotificationConfig()
                    {
                        Title = "成功",
                        Html = "<font color='green'>已经成功删除选中的记录</font>"
                    });

                }
                else
                {
                    Ext.Net.Notification.Show(new NotificationConfig()
                    {
                        Title = "失败",
                        Html = "<font color='green'>删除记录失败，请您重试！</font>"
                    });
                }

            }
            tb_feeclaim_Grid.Reload();

        }

        #endregion
        # region 保存按钮
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            // Repeats the Page_Load session check before the session user id is parsed below.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            Ixtalix.BLL.FeeClaim BLL = new Ixtalix.BLL.FeeClaim();
            Ixtalix.Model.FeeClaim Model = new Ixtalix.Model.FeeClaim();

            // For an edit the stored claim is loaded, so properties not assigned below keep their
            // stored values.
            if (Hid.Text.Length > 0)
            {
                Model = BLL.GetModel(int.Parse((this.Hid.Text.Trim())));
            }
            //开始赋值
            Model.FC_Date=System.DateTime.Now;
            // FC_Date is set to the current time on every save, edits included. The claimant comes
            // from HidSales rather than the text box; an empty hidden id, date or amount throws
            // before anything is saved.
            Model.FC_Person=int.Parse(HidSales.Text.Trim());
            Model.FC_PayStartDate=Convert.ToDateTime(dtStartDate.Text.Trim());
            Model.FC_PayEndDate=Convert.ToDateTime(dtEndDate.Text.Trim());
            Model.FC_Amount=Convert.ToDecimal(NumAmount.Text.Trim());
            Model.FC_Cause=TxtFC_Cause.Text.Trim();
            // SelectedItem.Value holds the fee type id as text; no selection makes the parse fail.
            Model.FC_FeeType = int.Parse(CbFeeType.SelectedItem.Value.ToString());
            // Status returns to 0 on each save, and the filler and fill date become the current
            // user and time.
            Model.FC_Status=0;
            Model.FC_Filler=int.Parse(Session["currentUserID"].ToString());
            Model.FC_FillDate=System.DateTime.Now;
            bool OpResult = false;
            if (Hid.Text.Length > 0)
            {
                OpResult = BLL.Update(Model);
            }
            else
            {
                // Add's return value is converted with Convert.ToBoolean; for a numeric result any
                // nonzero value means success.
                OpResult = Convert.ToBoolean(BLL.Add(Model));
            }
            // Success closes the window and reloads the grid; failure keeps the window open so the
            // input can be retried.
            if (OpResult == true)
            {
                tb_feeclaim_Win.Hide();
                Notification.Show(new NotificationConfig()
                {
                    Title = "成功",
                    Html = "<font color='green'>恭喜您，操作成功！</font>"
                });
                tb_feeclaim_Grid.Reload();
            }
            else
            {
                Notification.Show(new NotificationConfig()
                {
                    Title = "失败",
                    Html = "<font color='red'>操作失败，请您重试！</font>"
                });
            }
        }

        #endregion
        #region 导出Excel
        /// <summary>
        /// Exports exactly the rows the client posted in ExcelGridData rather than querying the
        /// database again.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string JsonData = ExcelGridData.Value.ToString();
            // Ext.Net parses the JSON records and exposes them as XML, which DataSet.ReadXml turns
            // into a first table of rows.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(JsonData, null);
            XmlNode xml = eSubmit.Xml;
            DataSet _ds = new DataSet();
            _ds.ReadXml(new XmlNodeReader(xml));
            // If the XML produces no table the method writes nothing.
            if (_ds.Tables.Count > 0)
            {
                DataTable _table = _ds.Tables[0];
                // Remove throws ArgumentException for a missing column name, so the posted data
                // must carry all eight of these columns.
                _table.Columns.Remove("FC_Code");
                _table.Columns.Remove("FC_Date");
                _table.Columns.Remove("FC_Person");
                _table.Columns.Remove("FC_FeeType");
                _table.Columns.Remove("FC_Status");
                _table.Columns.Remove("FC_Filler");
                _table.Columns.Remove("FC_FillDate");
                _table.Columns.Remove("vSTATUS");


                _table.AcceptChanges();
                string _time = "";
                foreach (DataRow _dr in _table.Rows)
                {
                    // Both date columns have every 'T' replaced by a space, which splits the date
                    // and time parts; any other 'T' in the value would change too.
                    _time = _dr["FC_PayStartDate"].ToString();
                    _time = _time.Replace("T", " ");
                    _dr["FC_PayStartDate"] = _time;
                    _time = _dr["FC_PayEndDate"].ToString();
                    _time = _time.Replace("T", " ");
                    _dr["FC_PayEndDate"] = _time;

                }


                // Matching columns get display captions; others keep their column name as caption,
                // the DataColumn default.
                foreach (DataColumn _column in _table.Columns)
                {
                    switch (_column.ColumnName)
                    {
                        case "PS_Name":
                            _column.Caption = "报销人";
                            break;
                        case "FeeType":
                            _column.Caption = "费用类型";
                            break;
                        case "vStatus":
                            _column.Caption = "审批状态";
                            break;
                        case "FC_PayStartDate":
                            _column.Caption = "开支开始日期";
                            break;
                        case "FC_PayEndDate":
                            _column.Caption = "开支结束日期";
                            break;
                        case "FC_Amount":
                            _column.Caption = "报销金额";
                            break;
                        case "FC_Cause":
                            _column.Caption = "报销原由";
                            break;
                    }
                }

                // Falls back to "Export" when the page has no title, giving "Export.xls".
                string _fileName = Page.Title;
                if (_fileName == "")
                {
                    _fileName = "Export";
                }
                UtilityExcel.ExportByWeb(_table, _fileName, _fileName + ".xls");
            }
        }
        #endregion
        #region 绑定费用类型
        /// <summary>
        /// Fills the fee type store from the base detail list with id 8 and selects the first
        /// entry, so BtnSave_Click finds a selected item.
        /// </summary>
        [Ext.Net.DirectMethod]
        public void StoreFeeType_DataBind()
        {
            Ixtalix.BLL.BaseDetail BLL = new Ixtalix.BLL.BaseDetail();

            DataSet ds = BLL.GetListByBaseID(8);
            StoreFeeType.DataSource = ds.Tables[0];
            StoreFeeType.DataBind();
            CbFeeType.SelectedIndex = 0;
        }
        #endregion
        #region 绑定选人窗口
        /// <summary>
        /// Rebuilds the popup grid's columns and binds people whose name contains strCondition; on
        /// Ajax calls the result is sent to the client grid.
        /// </summary>
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            if (ExtNet.IsAjaxRequest)
            {
                // The count is taken before the loop because every RemoveAt(0) shrinks the
                // collection; that many removals at index 0 clear it.
                int intOldCount = GridSelectWin.ColumnModel.Columns.Count;

                for (int i = 0; i < intOldCount; i++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }
            // These four columns are added on each call, which is why the old columns are cleared
            // first on Ajax calls.
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_Name", Header = "姓名" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "DE_DeptName", Header = "所属部门" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_SexName", Header = "性别" });
            GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_EmployeeNo", Header = "工号" });
            Ixtalix.BLL.Person ps = new Ixtalix.BLL.Person();
            DataSet ds = ps.GetPersonDetailList(BuildNameCondition(strCondition));
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
            GridSelectWin.Render();
            if (X.IsAjaxRequest)
            {
                var config = this.GridSelectWin.ColumnModel;

                // Reconfigure sends the store id and rebuilt column model to the browser, since
                // server-side column changes in an Ajax call are not shown otherwise.
                this.GridSelectWin.Reconfigure("PopupPersonStore", config);// 更新数据源和列
            }
        }

        /// <summary>
        /// Null or empty input returns ""; otherwise single quotes are doubled inside a
        /// contains-match, so "a'b" yields "PS_Name like '%a''b%'".
        /// </summary>
        private static string BuildNameCondition(string strName)
        {
            if (string.IsNullOrEmpty(strName))
            {
                return "";
            }
            return "PS_Name like '%" + strName.Replace("'", "''") + "%'";
        }
        #endregion
        #region 查询
        /// <summary>
        /// Refills only the popup store's rows and leaves the columns as they are. Null or empty
        /// input gives "PS_Name like '%%'", unlike the empty string from BuildNameCondition.
        /// </summary>
        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
            DataSet ds;
            Ixtalix.BLL.Person BLL = new Ixtalix.BLL.Person();
            ds = BLL.GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
        }
        #endregion
    }
}
