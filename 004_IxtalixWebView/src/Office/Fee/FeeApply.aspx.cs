/*
 * Runs a page that lists, adds, edits, deletes and exports borrowing requests (captions read as
 * loan date, borrower, amount, period, guarantor) through Ixtalix.BLL.FeeApply, with a popup grid
 * for picking people. Page_Load turns users without the three session values away and hides
 * toolbar buttons according to a positional permission string. The store refresh handler fills the
 * main grid one page at a time. BtnSave_Click builds the model from the edit window, using the
 * hidden fields for the record id, borrower id and guarantor id. BuildSalesSet and
 * QueryPopupWinInfo fill PopupPersonStore, and BtnSaveToExcel turns the grid JSON posted in
 * ExcelGridData into a spreadsheet download.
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
    public class FeeApply : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Holds the grid rows as JSON posted from the client; BtnSaveToExcel reads its Value and
        /// converts it into a DataTable for export.
        /// </summary>
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Store tb_feeapply_MainStore;
        protected Ext.Net.Store PopupPersonStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.GridPanel tb_feeapply_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnEdit;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.GridFilters tb_feeapply_Filter;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Window tb_feeapply_Win;
        /// <summary>
        /// Id of the record open in the edit window; BtnSave_Click treats any non-empty text as an
        /// edit of that record and empty text as a new record.
        /// </summary>
        protected Ext.Net.Hidden Hid;
        /// <summary>
        /// Person id of the borrower, filled from the picker; BtnSave_Click parses it with
        /// int.Parse, so it must hold a number before saving.
        /// </summary>
        protected Ext.Net.Hidden HidPerson;
        /// <summary>
        /// Person id of the guarantor; like HidPerson it is parsed with int.Parse on save and must
        /// not be empty.
        /// </summary>
        protected Ext.Net.Hidden HidGuarantor;
        protected Ext.Net.Hidden HidType;
        protected Ext.Net.FormPanel tb_feeapply_MainForm;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel11;
        protected Ext.Net.TextField TxtPerson;
        protected Ext.Net.Button btnSelPerson;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.TextField TxtGuarantor;
        protected Ext.Net.Button btnSelGuarantor;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.DateField dtApplyDate;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.NumberField NumAmount;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.NumberField TxtNumfa_usetime;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField Txtfa_cause;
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
            // Any request, including Ajax direct events, goes to the login page unless all three
            // session values exist; the return stops the rest of the handler after the redirect.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            // Button visibility is decided only on full page loads; Ajax requests leave the
            // buttons as the first load set them.
            if (!X.IsAjaxRequest)
            {
                //权限检查
                System.Collections.Generic.Dictionary<string, string> strAuth = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                if (strAuth != null)
                {
                    // The indexer throws if the menu dictionary has no entry for this page. The
                    // value is read by position, and a '0' turns that feature off; the checks
                    // below read up to position 6, so a non-empty string needs at least seven
                    // characters. For example "1110111" hides only the delete button.
                    string Auth = strAuth["我的借款单"];   //权限字符串
                    if (!string.IsNullOrEmpty(Auth))
                    {
                        if (Auth[0].Equals('0'))    //新增
                        {
                            BtnAdd.Visible = false;
                        }
                        // Positions 0 and 1 both govern the add button, so a '0' in either one
                        // hides it.
                        if (Auth[1].Equals('0'))    //新增
                        {
                            BtnAdd.Visible = false;
                        }
                        // A '0' here also hides the Save button in the edit window, not just the
                        // toolbar Edit button.
                        if (Auth[2].Equals('0'))    //修改
                        {
                            BtnEdit.Visible = false;

                            BtnSave.Visible = false;
                        }
                        if (Auth[3].Equals('0'))    //删除
                        {
                            BtnDel.Visible = false;
                        }
                        // Positions 4 and 6 are read but change no control on this page.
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
        /// Refresh handler for the main store: sets the pager total from the record count, then
        /// binds one page of rows.
        /// </summary>
        protected void tb_feeapply_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.FeeApply bll = new Ixtalix.BLL.FeeApply();
            // The filter stays empty, so both the count and the page query receive "" as their
            // condition.
            string _where = "";
            if (string.IsNullOrEmpty(_where))
            {
                _where = "";
            }
            e.Total = bll.GetRecordCount(_where);
            // Passes a start and an end position rather than a page size: with Start 20 and Limit
            // 10 the call gets 20 and 30, with an empty sort string.
            DataSet ds = bll.GetModelListByPage(_where, "", e.Start, e.Start + e.Limit);
            tb_feeapply_MainStore.DataSource = ds.Tables[0];
            tb_feeapply_MainStore.DataBind();
        }

        #endregion
        #region 删除
        /// <summary>
        /// Deletes the selected rows one at a time and shows one notification per row; with nothing
        /// selected it only reloads the grid.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.FeeApply BLL = new Ixtalix.BLL.FeeApply();
            RowSelectionModel sm = tb_feeapply_Grid.SelectionModel.Primary as RowSelectionModel;
            int intID = 0;
            foreach (Ext.Net.SelectedRow row in sm.SelectedRows)
            {
                // RecordID must be an integer string; a failed parse throws and ends the loop, and
                // rows already deleted stay deleted.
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
            // Reload runs after the loop, so the grid refreshes once for the whole selection.
            tb_feeapply_Grid.Reload();

        }

        #endregion
        # region 保存按钮
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            // Same session gate as Page_Load, checked before the session user id is parsed below.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            Ixtalix.BLL.FeeApply BLL = new Ixtalix.BLL.FeeApply();
            Ixtalix.Model.FeeApply Model = new Ixtalix.Model.FeeApply();
            // With an id in Hid the stored record is loaded, so properties not assigned below keep
            // their saved values; otherwise a blank model is filled in.
            if (Hid.Text.Length > 0) 
            {
                Model = BLL.GetModel(int.Parse((this.Hid.Text.Trim())));
            }
            //开始赋值
            Model.FA_Date=Convert.ToDateTime(dtApplyDate.Text.Trim());
            // Borrower and guarantor are taken from the hidden id fields, not the visible text
            // boxes; an empty or non-numeric value in any of the parsed fields throws before
            // anything is written.
            Model.FA_Person=int.Parse(HidPerson.Text.Trim());
            Model.FA_Amount=Convert.ToDecimal(NumAmount.Text.Trim());
            Model.FA_UseTime=int.Parse(TxtNumfa_usetime.Text.Trim());
            // Status is set back to 0 on every save, edits included, and the filler and fill date
            // become the current user and the current time.
            Model.FA_Status=0;
            Model.FA_Filler=int.Parse(Session["currentUserID"].ToString());
            Model.FA_FillDate=System.DateTime.Now;
            Model.FA_Cause=Txtfa_cause.Text.Trim();
            Model.FA_Guarantor = int.Parse(HidGuarantor.Text.Trim());
            bool OpResult = false;
            if (Hid.Text.Length > 0)
            {
                OpResult = BLL.Update(Model);
            }
            else
            {
                // The result of Add is passed through Convert.ToBoolean; for a numeric result any
                // nonzero value counts as success.
                OpResult = Convert.ToBoolean(BLL.Add(Model));
            }
            // On success the edit window closes and the grid reloads; on failure the window stays
            // open with the entered values.
            if (OpResult == true)
            {
                tb_feeapply_Win.Hide();
                Notification.Show(new NotificationConfig()
                {
                    Title = "成功",
                    Html = "<font color='green'>恭喜您，操作成功！</font>"
                });
                tb_feeapply_Grid.Reload();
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
        /// Builds the export from the rows the client posted, not from a fresh database query, so
        /// the file matches what the grid sent.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string JsonData = ExcelGridData.Value.ToString();
            // Ext.Net parses the posted JSON and exposes the records as XML, which DataSet.ReadXml
            // loads; the rows land in the first table.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(JsonData, null);
            XmlNode xml = eSubmit.Xml;
            DataSet _ds = new DataSet();
            _ds.ReadXml(new XmlNodeReader(xml));
            // When the XML yields no table nothing is exported and no response is written here.
            if (_ds.Tables.Count > 0)
            {
                DataTable _table = _ds.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException for a missing name, so the
                // posted JSON must contain all four of these id and code columns.
                _table.Columns.Remove("FA_Code");
                _table.Columns.Remove("FA_Person");
                _table.Columns.Remove("FA_Status");
                _table.Columns.Remove("FA_Guarantor");
                _table.AcceptChanges();
                string _time = "";
                foreach (DataRow _dr in _table.Rows)
                {
                    // Replace changes every 'T' in the value, which turns the separator between
                    // the date and time parts into a space.
                    _time = _dr["FA_Date"].ToString();
                    _time = _time.Replace("T", " ");
                    _dr["FA_Date"] = _time;
                    
                }


                // Known columns get display captions; any other column keeps its column name,
                // which is the default caption of a DataColumn.
                foreach (DataColumn _column in _table.Columns)
                {
                    switch (_column.ColumnName)
                    {
                        case "FA_Date":
                            _column.Caption = "借款日期";
                            break;
                        case "PS_Name":
                            _column.Caption = "借款人";
                            break;
                        case "FA_UseTime":
                            _column.Caption = "借款周期";
                            break;
                        case "FA_Amount":
                            _column.Caption = "借款金额";
                            break;
                        case "Guarantor":
                            _column.Caption = "保证人";
                            break;
                        case "FA_Cause":
                            _column.Caption = "借款原因";
                            break;
                        case "vSTATUS":
                            _column.Caption = "审批状态";
                            break;
                    }
                }

                // An empty page title falls back to "Export", giving the file name "Export.xls".
                string _fileName = Page.Title;
                if (_fileName == "")
                {
                    _fileName = "Export";
                }
                UtilityExcel.ExportByWeb(_table, _fileName, _fileName + ".xls");
            }
        }

        #endregion
        #region 绑定选人窗口
        /// <summary>
        /// Rebuilds the popup grid's columns and fills PopupPersonStore with people whose name
        /// contains strCondition; on Ajax calls the new columns and store are pushed to the client
        /// grid.
        /// </summary>
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            if (ExtNet.IsAjaxRequest)
            {
                // The count is captured first because each RemoveAt(0) shrinks the collection;
                // removing index 0 that many times empties it.
                int intOldCount = GridSelectWin.ColumnModel.Columns.Count;

                for (int i = 0; i < intOldCount; i++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }
            // The four columns are added on every call, so the old ones must be cleared first on
            // Ajax calls to avoid duplicates.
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

                // Reconfigure sends the store id and the rebuilt column model to the browser grid,
                // since columns added on the server during an Ajax call are not otherwise shown.
                this.GridSelectWin.Reconfigure("PopupPersonStore", config);// 更新数据源和列
            }
        }

        /// <summary>
        /// Returns "" for null or empty input; otherwise wraps the name in a contains-match and
        /// doubles single quotes, so "a'b" becomes "PS_Name like '%a''b%'".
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
        /// Refreshes only the popup store's rows without touching the columns. Null or empty input
        /// gives "PS_Name like '%%'" rather than the empty string BuildNameCondition returns.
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
