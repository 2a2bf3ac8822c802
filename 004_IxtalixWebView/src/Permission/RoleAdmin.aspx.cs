/*
 * Backs an Ext.Net role administration page: it lists roles in a paged grid, adds, edits, deletes
 * and exports them, and edits each role's per-menu permission flags. Several handlers first
 * require the session keys currentUserID, userpwd and role, and redirect to the login page when
 * any is missing. Successful saves, toolbar deletions, DeleteCurrRole deletions and exports each
 * add an OperateLog entry. The permission editor shares one DataTable through
 * Session["GridDetailData"]: InitAuthorizeWin loads it for the selected role, RefreshDataSet
 * filters it by MI_Parent, StoreDetail_RecordUpdated writes grid edits into it, and
 * BtnAuthSave_Click saves each row's seven flags through RoleMenu. The later steps read that
 * session table without loading it, so InitAuthorizeWin must run first.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using System.Xml;
using System.Collections.Generic;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Permission
{
    public partial class RoleAdmin : ParentPage
    {
        /// <summary>
        /// Menu table for the sales-manager store; StoreSaleMgr_DataBind fills it when it is null
        /// or has no rows, and otherwise binds it as it is.
        /// </summary>
        DataTable dtSalesMgr = null;//--销售管理
        /// <summary>
        /// Working copy of the permission table, assigned from Session["GridDetailData"] by each
        /// handler that uses it.
        /// </summary>
        DataTable dtPermission = null;//--详细权限
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // When any of the three session keys is missing, the request is sent to the login
                // page before any page setup is done.
                Response.Redirect("/View/Login.aspx");
            }

            // Button visibility is set only on the first full page load; later Ext.Net ajax
            // requests skip this block.
            if (!ExtNet.IsAjaxRequest)
            {
                //角色授权权限控制 1111111 表示浏览 新建 修改 删除 导入 导出 打印
                Dictionary<string, string> ret = (Dictionary<string, string>)Session["MenuList"];
                // With no MenuList in the session, every button keeps its markup visibility.
                if (ret != null)
                {
                    // The dictionary indexer needs this key to be present, and the value must have
                    // at least seven characters, because positions 0 to 6 are read below.
                    string strPermission = ret["角色授权"];
                    if (!string.IsNullOrEmpty(strPermission))
                    {
                        // Only a '0' hides a control; any other character leaves it visible. For
                        // "1101001", BtnSave (position 2) and BtnToExcel (position 5) are hidden,
                        // and BtnAdd and BtnDel stay visible.
                        char cView = strPermission[0];//浏览
                        // The view flag has no effect on this page.
                        if (cView.Equals('0')) { }

                        char cAdd = strPermission[1];//添加
                        if (cAdd.Equals('0'))
                        {
                            BtnAdd.Visible = false;
                        }

                        char cEdit = strPermission[2];//修改
                        if (cEdit.Equals('0'))
                        {
                            BtnSave.Visible = false;
                        }

                        char cDel = strPermission[3];//删除
                        if (cDel.Equals('0'))
                        {
                            BtnDel.Visible = false;
                        }

                        char cImp = strPermission[4];//导入
                        // The import flag has no effect on this page.
                        if (cImp.Equals('0')) { }

                        char cExp = strPermission[5];//导出
                        if (cExp.Equals('0'))
                        {
                            BtnToExcel.Visible = false;
                        }

                        char cPrt = strPermission[6];//打印
                        // The print flag has no effect on this page.
                        if (cPrt.Equals('0')) { }
                    }
                }
            }
        }

        #region 绑定数据
        /// <summary>
        /// Store refresh handler for the role grid: it turns the client filter into a condition,
        /// sets the total row count for the pager, and binds one page of RoleInfo models.
        /// </summary>
        protected void tb_roleinfo_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //--实例化Bll类
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取出查询参数
            string condition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.tb_roleinfo_Filter.ParamPrefix]);

            // A null or empty filter result becomes "", so the count and page queries run with no
            // condition.
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }

            //--总条数 调用已经生成的getRecordCount方法进行查询 
            e.Total = bll.GetRecordCount(condition);
            // The end bound is Start + Limit, not a row count; with Start 40 and Limit 20 the call
            // asks for rows 40 to 60.
            IList<Ixtalix.Model.RoleInfo> model = bll.GetModelListByPage(condition, "", e.Start, (e.Start + e.Limit));
            tb_roleinfo_MainStore.DataSource = model;
            tb_roleinfo_MainStore.DataBind();
        }

        /// <summary>
        /// 删除选中的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Deleting requires the same three session keys that Page_Load checks.
                Response.Redirect("/View/Login.aspx");
            }

            // When IsAdministrator is true, the delete is refused with an alert and no rows are
            // touched.
            if (IsAdministrator())
            {
                ExtNet.Msg.Alert("警告", "<font color='red'>当前用户为系统管理员不允许删除！</font>").Show();
                return;
            }
            // Passes index 3, which is the delete position in the seven-flag layout Page_Load
            // reads; without that right, the method returns with no message.
            if (!HasRight("角色授权", 3))
            {
                return;
            }
            
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            
            // Each selected row's RecordID is the role ID and must parse as an integer, or
            // int.Parse throws part-way through the loop.
            RowSelectionModel sm = this.tb_roleinfo_Grid.SelectionModel.Primary as RowSelectionModel;

            int _RoleID = 0;
            // Rows are deleted one at a time, so one row failing does not stop the rest, and a
            // success or failure notification is shown for each row.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                _RoleID = int.Parse(row.RecordID);
                // Each row that is deleted gets its own log entry; a failed delete is not logged.
                if (bll.Delete(_RoleID))
                {
                    //记录日志-----------
                    Ixtalix.BLL.OperateLog _sysLog = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog _sysLogModel = new Ixtalix.Model.OperateLog();
                    _sysLogModel.OL_Date = DateTime.Now;
                    _sysLogModel.OL_Event = "删除";
                    // The log user comes from Session["currentUserID"], which must hold an integer
                    // string.
                    _sysLogModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                    _sysLogModel.OL_ParentObjectName = "权限管理";
                    _sysLogModel.OL_ObjectName = this.Page.Title;
                    _sysLogModel.OL_SQL = "";
                    _sysLog.Add(_sysLogModel);
                    //-------------------
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    // The failure notice reuses the green style of the success notice.
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid reloads once after the loop, so it shows every deletion from this click
            // together.
            this.tb_roleinfo_Grid.Reload();
        }


        //删除单条记录
        protected void DeleteRole(Int32 nID)
        {
            // Deletes one role by ID with no administrator check, right check or log entry;
            // callers must do those checks before calling it.
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            if (bll.Delete(nID))
            { 
                ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                // The grid reloads only when the delete succeeds.
                this.tb_roleinfo_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }

        //Grid中的按钮单击
        [DirectMethod]
        public void RoleAdminClick(object sender, DirectEventArgs e)
        {
            // Both extra parameters must be sent by the grid button; roleid must convert to an
            // integer.
            string strType = e.ExtraParams["type"].ToString();
            int nRoleID = System.Convert.ToInt32(e.ExtraParams["roleid"].ToString());
            //判断是否删除
            if (strType == "Delete")
            {
                // The administrator check is made before any confirmation dialog is shown.
                if (IsAdministrator())
                {
                    ExtNet.Msg.Alert("警告", "<font color='red'>当前用户为系统管理员不允许删除！</font>").Show();
                    return;
                }
                // Only the "Delete" type is handled, and it just opens a confirmation. The role ID
                // is written into the client handler string, so role 12 gives "RoleX.DoYes(12)",
                // and that call reaches DoYes.
                Ext.Net.ExtNet.Msg.Confirm("提示", "删除该条记录将无法恢复,是否确认删除?", 
                    new Ext.Net.MessageBoxButtonsConfig
                        {
                            Yes = new MessageBoxButtonConfig
                            {
                                Handler = "RoleX.DoYes(" + nRoleID + ")",
                                Text = "确认"
                            },
                            No = new MessageBoxButtonConfig
                            {
                                Handler = "RoleX.DoNo()",
                                Text = "取消"
                            }
                        }).Show();
            }
        }

        //选择确认
        [DirectMethod]
        public void DoYes(int RoleId)
        {
            // Role ID 1 and callers without the delete right (index 3) are skipped silently. This
            // is the only place the confirmation path checks the right, because RoleAdminClick
            // does not.
            if (RoleId == 1 || !HasRight("角色授权", 3))
            {
                return;
            }
            // DeleteRole already shows a success or failure notification of its own.
            DeleteRole(RoleId);
            Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
        }

        //取消选择
        [DirectMethod]
        public void DoNo()
        {
        }
        #endregion

        #region 保存和取消操作
        /// <summary>
        /// Returns true only when the hidden field Hid holds exactly "1". BtnSave_Click also uses
        /// Hid as the ID of the role being edited, so this is true when role 1 is loaded into the
        /// form.
        /// </summary>
        protected bool IsAdministrator()
        {
            //判断当前用户是否是管理员
            if (Hid.Text == "1")
            {
                return true;
            }
            return false;
        }
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Saving is refused while Hid holds "1", so role 1 cannot be edited or replaced from
            // this form.
            if (IsAdministrator())
            {
                ExtNet.Msg.Alert("警告", "<font color='red'>当前用户为系统管理员不允许修改！</font>").Show();
                return;
            }

            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            Ixtalix.Model.RoleInfo model = new Ixtalix.Model.RoleInfo();
            // A non-empty Hid means an edit: the stored model is loaded first, so fields not on
            // the form keep their values; an empty Hid keeps a fresh model for an insert.
            if (Hid.Text.Length > 0)
            {
                model = bll.GetModel(int.Parse(Hid.Text));
            }
            // Name and memo are trimmed before saving.
            model.RI_Name = Txtri_name.Text.Trim();
            model.RI_Memo = Txtri_memo.Text.Trim();

            bool Result = false;
            string strEvent = "";

            if (Hid.Text.Length > 0)
            {
                Result = bll.Update(model);
                strEvent = "更新";
            }
            else
            {
                // Add's result is converted to bool; for a numeric result, any nonzero value
                // counts as success.
                Result = System.Convert.ToBoolean(bll.Add(model));
                strEvent = "新增";
            }
            // The log entry, closing the window and reloading the grid all happen only on success;
            // on failure the window stays open with its input.
            if (Result)
            {
                //记录日志-----------
                Ixtalix.BLL.OperateLog _sysLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog _sysLogModel = new Ixtalix.Model.OperateLog();
                _sysLogModel.OL_Date = DateTime.Now;
                _sysLogModel.OL_Event = strEvent;
                _sysLogModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                _sysLogModel.OL_ParentObjectName = "权限管理";
                _sysLogModel.OL_ObjectName = this.Page.Title;
                _sysLogModel.OL_SQL = "";
                _sysLog.Add(_sysLogModel);
                //-------------------
                tb_roleinfo_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_roleinfo_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion

        #region 导出到Excel
        //--导出到Excel
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Exporting requires the same three session keys.
                Response.Redirect("/View/Login.aspx");
            }
            // ExcelGridData holds the grid rows as JSON sent from the client;
            // StoreSubmitDataEventArgs turns them into XML, which DataSet.ReadXml then reads into
            // tables.
            String oldjsonstr = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(oldjsonstr, null);
            XmlNode xml = eSubmit.Xml;

            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // When the submitted data yields no table, nothing is exported and nothing is logged.
            if (ds.Tables.Count > 0)
            {
                System.Data.DataTable myDataTable = ds.Tables[0];
                // Columns.Remove throws if the submitted rows have no RI_Code column, so the
                // client data must include it.
                myDataTable.Columns.Remove("RI_Code");
                myDataTable.AcceptChanges();

                // Only RI_Name and RI_Memo get display captions; any other column keeps its name
                // as the caption.
                foreach (System.Data.DataColumn myColumn in myDataTable.Columns)
                {
                    switch (myColumn.ColumnName)
                    {
                        case "RI_Name": myColumn.Caption = "角色名称"; break;
                        case "RI_Memo": myColumn.Caption = "备注"; break;
                    }
                }

                string title = this.Page.Title;
                // An empty page title becomes "Export", which gives the file name "Export.xls".
                if(title == "")
                { title = "Export"; }
                // UtilityExcel.ExportByWeb receives the table, the title and the file name; the
                // log entry is added after it returns.
                UtilityExcel.ExportByWeb(myDataTable, title, title + ".xls");
                //记录日志-----------
                Ixtalix.BLL.OperateLog _sysLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog _sysLogModel = new Ixtalix.Model.OperateLog();
                _sysLogModel.OL_Date = DateTime.Now;
                _sysLogModel.OL_Event = "导出";
                _sysLogModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                _sysLogModel.OL_ParentObjectName = "权限管理";
                _sysLogModel.OL_ObjectName = this.Page.Title;
                _sysLogModel.OL_SQL = "";
                _sysLog.Add(_sysLogModel);
                //-------------------
            }
        }

        /// <summary>
        /// Direct method that deletes one role from the client and logs it, with no confirmation
        /// and no administrator check.
        /// </summary>
        [DirectMethod]
        public void DeleteCurrRole(Int32 nRole)
        {
            // Role ID 1 and callers without the delete right at index 3 return without any
            // message.
            if (nRole == 1 || !HasRight("角色授权", 3))
            {
                return;
            }
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            if (bll.Delete(nRole))
            {
                //记录日志-----------
                Ixtalix.BLL.OperateLog _sysLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog _sysLogModel = new Ixtalix.Model.OperateLog();
                _sysLogModel.OL_Date = DateTime.Now;
                _sysLogModel.OL_Event = "删除";
                _sysLogModel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                _sysLogModel.OL_ParentObjectName = "权限管理";
                _sysLogModel.OL_ObjectName = this.Page.Title;
                _sysLogModel.OL_SQL = "";
                _sysLog.Add(_sysLogModel);
                //-------------------
                ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
            }
            else
            {
                // The failure notice reuses the green style of the success notice.
                ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }
        #endregion

        #region 授权
        //-- 加载授权的记录
        protected void InitAuthorizeWin(object sender, EventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Opening the permission window requires the same three session keys.
                Response.Redirect("/View/Login.aspx");
            }

            //--取得选中的角色
            string strRoleID = this.HidRoleID.Text;
            // With no role selected, role ID "0" is used for the query.
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            // The session table is reused across requests so that unsaved edits from
            // StoreDetail_RecordUpdated survive until BtnAuthSave_Click.
            dtPermission = (DataTable)Session["GridDetailData"];
            if (dtPermission == null || dtPermission.Rows.Count == 0)
            {
                Ixtalix.BLL.RoleInfo role = new Ixtalix.BLL.RoleInfo();
                // The arguments are an empty condition, "MI_Position", bounds 0 and 200, and the
                // role ID.
                DataSet ds = role.GetMenuListByPage("", "MI_Position", 0, 200, int.Parse(strRoleID));
                dtPermission = ds.Tables[0];
                Session["GridDetailData"] = dtPermission;
            }
            else if (dtPermission.Rows.Count > 0)
            {
                // The cache belongs to one role, identified by the first row's RM_Role. If the
                // table was cached for role 5 and role 7 is now selected, it is reloaded and the
                // session copy is replaced.
                string currRole = dtPermission.Rows[0]["RM_Role"].ToString();

                if (currRole != strRoleID)
                {
                    Ixtalix.BLL.RoleInfo role = new Ixtalix.BLL.RoleInfo();
                    DataSet ds = role.GetMenuListByPage("", "MI_Position", 0, 200, int.Parse(strRoleID));
                    dtPermission = ds.Tables[0];
                    Session["GridDetailData"] = dtPermission;
                }
            }

            // The filter is set on the table's DefaultView, which is shared with the session
            // table, so later reads of that view see it too. MI_Parent 1 is the module that is
            // shown first.
            DataView currDataView = dtPermission.DefaultView;
            currDataView.RowFilter = "[MI_Parent]=1";
            Session["ModelType"] = "1";

            this.StoreDetail.ClearMeta();
            // The store is bound to the view's underlying Table.
            this.StoreDetail.DataSource = currDataView.Table;
            this.StoreDetail.DataBind();


            // On an ajax request, the sort settings are cleared and the grid is reconfigured so it
            // picks up the store's cleared and rebound metadata.
            if (ExtNet.IsAjaxRequest)
            {
                this.StoreDetail.Set("sortInfo", null);
                this.StoreDetail.Set("multiSortInfo", null);
                this.gpDetail.Reconfigure();
            }
        }

        //-- 刷新光棒所选类型
        protected void RefreshDataSet(object sender, StoreRefreshDataEventArgs e)
        {
            // The "set" parameter is the MI_Parent value picked on the client, such as "3", which
            // gives the filter "[MI_Parent]=3".
            string type = e.Parameters["set"];
            // Reads the session table that InitAuthorizeWin stored; it must already be present.
            dtPermission = (DataTable)Session["GridDetailData"];
            DataView currDataView = dtPermission.DefaultView;
            currDataView.RowFilter = "[MI_Parent]=" + type;
            this.ViewState["ModelType"] = type;

            this.StoreDetail.ClearMeta();
            this.StoreDetail.DataSource = currDataView.Table;
            this.StoreDetail.DataBind();

            if (ExtNet.IsAjaxRequest)
            {
                this.StoreDetail.Set("sortInfo", null);
                this.StoreDetail.Set("multiSortInfo", null);
                this.gpDetail.Reconfigure();

                // Each known module number sets its own grid title; any value outside 1 to 9 falls
                // back to the title used for 1.
                switch (type)
                {
                    case "1":
                        this.gpDetail.SetTitle("详细权限配置---通知公告");
                        break;
                    case "2":
                        this.gpDetail.SetTitle("详细权限配置---纸条管理");
                        break;
                    case "3":
                        this.gpDetail.SetTitle("详细权限配置---假期管理");
                        break;
                    case "4":
                        this.gpDetail.SetTitle("详细权限配置---外出管理");
                        break;
                    case "5":
                        this.gpDetail.SetTitle("详细权限配置---简报管理");
                        break;
                    case "6":
                        this.gpDetail.SetTitle("详细权限配置---考勤管理");
                        break;
                    case "7":
                        this.gpDetail.SetTitle("详细权限配置---培训管理");
                        break;
                    case "8":
                        this.gpDetail.SetTitle("详细权限配置---活动管理");
                        break;
                    case "9":
                        this.gpDetail.SetTitle("详细权限配置---系统管理");
                        break;
                    default:
                        this.gpDetail.SetTitle("详细权限配置---通知公告");
                        break;
                }
            }
        }

        protected void StoreDetail_RecordUpdated(object sender, AfterRecordUpdatedEventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Recording a permission edit requires the same three session keys.
                Response.Redirect("/View/Login.aspx");
            }

            string strValue = "";
            string strModelName = "";

            //== 更新数据集

            dtPermission = (DataTable)Session["GridDetailData"];
            // The edited grid record is matched to its session row by RM_Code; only the first
            // match is updated, and then the loop stops.
            foreach (DataRow row in dtPermission.Rows)
            {
                strValue = row["RM_Code"].ToString();
                strModelName = e.NewValues["RM_Code"].ToString();
                if (strValue == strModelName)
                {
                    row.BeginEdit();
                    // All seven flag columns are copied from the new values, in the order
                    // Page_Load and BtnAuthSave_Click use: view, new, edit, delete, import,
                    // export, print.
                    row.SetField<object>("P_View", e.NewValues["P_View"]);
                    row.SetField<object>("P_New", e.NewValues["P_New"]);
                    row.SetField<object>("P_Edit", e.NewValues["P_Edit"]);
                    row.SetField<object>("P_Del", e.NewValues["P_Del"]);
                    row.SetField<object>("P_Imp", e.NewValues["P_Imp"]);
                    row.SetField<object>("P_Exp", e.NewValues["P_Exp"]);
                    row.SetField<object>("P_Prt", e.NewValues["P_Prt"]);
                    row.EndEdit();
                    // AcceptChanges keeps the rows Unchanged, so the table holds only current
                    // values; BtnAuthSave_Click later saves every row whatever its state.
                    row.AcceptChanges();
                    dtPermission.AcceptChanges();
                    // Writes the edited table back to the session for the next request to read.
                    Session["GridDetailData"] = dtPermission;
                    break;
                }
            }
        }

        //加载对应的Store数据
        protected void LoadStoreData(object sender, EventArgs e)
        {
            // Reconfigures gpDetail on StoreDesktop and binds it, then does the same on
            // StoreCustom, so the grid ends up on StoreCustom.
            ColumnModel model = this.gpDetail.ColumnModel;
            model.DefaultSortable = false;
            this.gpDetail.Reconfigure("StoreDesktop", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            // Asks for bounds 0 to 50 of the selected role's menu list, or role 0 when none is
            // selected.
            DataSet ds = bll.GetMenuListByPage("", "MI_Position", 0, 50, int.Parse(strRoleID));
            this.StoreDesktop.DataSource = ds.Tables[0];
            this.StoreDesktop.DataBind();


            this.gpDetail.Reconfigure("StoreCustom", model);
            //--取得选中的菜单
            
            //--取得该客户组权限信息
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            // Runs the same query again to fill StoreCustom.
            ds = bll.GetMenuListByPage("", "MI_Position", 0, 50, int.Parse(strRoleID));
            this.StoreCustom.DataSource = ds.Tables[0];
            this.StoreCustom.DataBind();
        }

        /// <summary>
        /// Refresh handler for StoreDesktop: it points gpDetail at this store and reloads bounds 0
        /// to 50 for the selected role, ignoring the paging in e.
        /// </summary>
        protected void StoreDesktop_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            model.DefaultSortable = false; 
            this.gpDetail.Reconfigure("StoreDesktop", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage("", "MI_Position", 0, 50, int.Parse(strRoleID));
            this.StoreDesktop.DataSource = ds.Tables[0];
            this.StoreDesktop.DataBind();
        }
        /// <summary>
        /// Refresh handler for StoreCustom. Unlike StoreDesktop, it pages with e.Start and e.Start
        /// + e.Limit and leaves column sorting as it is.
        /// </summary>
        protected void StoreCustom_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreCustom", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            // With Start 0 and Limit 50, the bounds are 0 and 50.
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreCustom.DataSource = ds.Tables[0];
            this.StoreCustom.DataBind();
        }

        /// <summary>
        /// Binds the cached dtSalesMgr when it has rows; otherwise it queries bounds 0 to 50, binds
        /// that result, and keeps it in dtSalesMgr.
        /// </summary>
        protected void StoreSaleMgr_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreSaleMgr", model);
            //--取得选中的菜单
            if (dtSalesMgr == null || dtSalesMgr.Rows.Count == 0)
            {
                Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
                string strRoleID = this.HidRoleID.Text;
                if (string.IsNullOrEmpty(strRoleID))
                {
                    strRoleID = "0";
                }
                //--取得该客户组权限信息
                DataSet ds = bll.GetMenuListByPage("", "MI_Position", 0, 50, int.Parse(strRoleID));
                this.StoreSaleMgr.DataSource = ds.Tables[0];
                this.StoreSaleMgr.DataBind();
                dtSalesMgr = ds.Tables[0];
            }

            // Binds again in both cases, so after a fresh query the store is bound twice with the
            // same table.
            this.StoreSaleMgr.DataSource = dtSalesMgr;
            this.StoreSaleMgr.DataBind();
        }

        /// <summary>
        /// Refresh handler for StoreReport; it pages with e.Start and e.Start + e.Limit for the
        /// selected role.
        /// </summary>
        protected void StoreReport_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreReport", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreReport.DataSource = ds.Tables[0];
            this.StoreReport.DataBind();
        }
        /// <summary>
        /// Fills StorePermission only when StoreSaleMgr has no bound table or its table has no rows
        /// in this request; otherwise StorePermission is not bound at all.
        /// </summary>
        protected void StorePermission_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StorePermission", model);
            //--取得选中的菜单
            DataTable dtStore1 = (DataTable)this.StoreSaleMgr.DataSource;
            if (dtStore1 == null || dtStore1.Rows.Count == 0)
            {
                Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
                //--取得该客户组权限信息
                string condition = "";
                if (string.IsNullOrEmpty(condition))
                {
                    condition = "";
                }
                //--取得该客户组权限信息
                string strRoleID = this.HidRoleID.Text;
                if (string.IsNullOrEmpty(strRoleID))
                {
                    strRoleID = "0";
                }
                DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
                this.StorePermission.DataSource = ds.Tables[0];
                this.StorePermission.DataBind();
            }
        }

        /// <summary>
        /// Refresh handler for StoreSafe, using the same paged query as the other module stores.
        /// </summary>
        protected void StoreSafe_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreSafe", model);
            
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreSafe.DataSource = ds.Tables[0];
            this.StoreSafe.DataBind();
        }
        /// <summary>
        /// Refresh handler for StoreGlobal, using the same paged query.
        /// </summary>
        protected void StoreGlobal_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreGlobal", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreGlobal.DataSource = ds.Tables[0];
            this.StoreGlobal.DataBind();
        }
        /// <summary>
        /// Refresh handler for StoreOffice, using the same paged query.
        /// </summary>
        protected void StoreOffice_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreOffice", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreOffice.DataSource = ds.Tables[0];
            this.StoreOffice.DataBind();
        }
        /// <summary>
        /// Refresh handler for StoreBulletin, using the same paged query.
        /// </summary>
        protected void StoreBulletin_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreBulletin", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreBulletin.DataSource = ds.Tables[0];
            this.StoreBulletin.DataBind();
        }
        /// <summary>
        /// Refresh handler for StoreKB, using the same paged query.
        /// </summary>
        protected void StoreKB_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            ColumnModel model = this.gpDetail.ColumnModel;
            this.gpDetail.Reconfigure("StoreKB", model);
            //--取得选中的菜单
            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            //--取得该客户组权限信息
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            //--取得该客户组权限信息
            string strRoleID = this.HidRoleID.Text;
            if (string.IsNullOrEmpty(strRoleID))
            {
                strRoleID = "0";
            }
            DataSet ds = bll.GetMenuListByPage(condition, "MI_Position", e.Start, (e.Start + e.Limit), int.Parse(strRoleID));
            this.StoreKB.DataSource = ds.Tables[0];
            this.StoreKB.DataBind();
        }

        /// <summary>
        /// 保存权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnAuthSave_Click(object sender, DirectEventArgs e)
        {
            //检查用户权限
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Saving permissions requires the same three session keys.
                Response.Redirect("/View/Login.aspx");
            }
            
            // Permission changes are refused while Hid holds "1".
            if (IsAdministrator())
            {
                ExtNet.Msg.Alert("警告", "<font color='red'>当前用户为系统管理员，不允许更改它的权限！</font>").Show();
                return;
            }
            
            //--保存每个模块的数据集
            bool Result = true;
            string strModel = "";
            string strPermission = "";
            Ixtalix.BLL.RoleMenu rmbll = new Ixtalix.BLL.RoleMenu();
            // Reads the session table that InitAuthorizeWin loaded and StoreDetail_RecordUpdated
            // edited; it must already be present.
            dtPermission = (DataTable)Session["GridDetailData"];
            
            foreach (DataRow row in dtPermission.Rows)
            {
                strModel = row["RM_Code"].ToString();
                // RM_Code must parse as an integer and must name an existing RoleMenu record,
                // because the model is used without a null check.
                Ixtalix.Model.RoleMenu rmModel = rmbll.GetModel(int.Parse(strModel));
                // The seven flags are joined in the order Page_Load reads them. If the row values
                // come out as true,false,true,true,false,false,true, the replacements below give
                // "1011001".
                strPermission = row["P_View"].ToString() + row["P_New"].ToString() +
                                row["P_Edit"].ToString() + row["P_Del"].ToString() +
                                row["P_Imp"].ToString() + row["P_Exp"].ToString() +
                                row["P_Prt"].ToString();
                // The replacement is case-sensitive, so only the lower-case text "true" and
                // "false" becomes "1" or "0".
                strPermission = strPermission.Replace("true", "1");
                strPermission = strPermission.Replace("false", "0");
                rmModel.RM_Permission = strPermission;
                if (!rmbll.Update(rmModel))
                {
                    Result = false;
                }
            }

            // One notification covers the whole save; it does not say which rows failed.
            if (Result)
            {
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion
    }
}
