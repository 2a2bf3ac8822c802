/*
 * Code-behind for a page that lists user-to-role assignments in a paged grid and lets an
 * administrator add, edit, delete and export them. Several handlers first require currentUserID,
 * userpwd and role in the session and redirect to the login page otherwise. Page_Load hides
 * toolbar buttons based on a per-module permission string. Three DataBind handlers fill the
 * assignment grid and the user and role combo stores. CommandHandler loads a row into the edit
 * window and stores its id in Hid, which BtnSave_Click reads to choose between update and insert.
 * Successful saves, each successful row deletion and every export write an OperateLog entry.
 */
using System;
using System.Data;
using Ext.Net;
using Ixtalix.Model;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using System.Xml;
using System.Collections.Generic;

namespace Ixtalix.Web.View.Permission
{
    public partial class UserPermission : Ixtalix.Web.ParentPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session values must be present; if any one is missing, the browser is sent
            // to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //设置工具栏的按钮访问权限
            if (!ExtNet.IsAjaxRequest)
            {
                // The permission check runs only on a full page request, not on Ext.NET AJAX
                // calls; Session["MenuList"] maps a module name to a string of per-option flags.
                Dictionary<string, string> dList = (Dictionary<string, string>)Session["MenuList"];
                // When the session holds no menu list, every button stays visible.
                if (dList != null)
                {
                    // The indexer needs the 用户授权 (user authorization) key to be present, otherwise
                    // it throws KeyNotFoundException.
                    string moduleOption = dList["用户授权"];
                    // Each character position is one option flag and '0' means denied, so the
                    // string must be at least seven characters long because positions 0 to 6 are
                    // all read; for example "1101111" hides BtnSave (position 2 is '0') but keeps
                    // BtnToExcel (position 5 is '1').
                    if (moduleOption != null && moduleOption != "")
                    {
                        if (moduleOption[0] == '0')
                        {
                            //新增
                        }
                        if (moduleOption[1] == '0')
                        {
                            //编辑
                        }
                        if (moduleOption[2] == '0')
                        {
                            BtnSave.Visible = false;
                        }
                        if (moduleOption[3] == '0')
                        {
                            //浏览图片
                        }
                        if (moduleOption[4] == '0')
                        {
                            //下载
                        }
                        if (moduleOption[5] == '0')
                        {
                            BtnToExcel.Visible = false;
                        }
                        if (moduleOption[6] == '0')
                        {
                            //打印
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        protected void userrole_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            // Serves the paged grid store: e.Start and e.Limit come from the paging request, and
            // e.Total tells the pager how many records exist in all.
            BLL.UserRole bll = new BLL.UserRole();
            string strWhere = "";

            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = "";
            }
            // The count uses the same empty filter as the page query, so the pager total matches
            // the rows being paged.
            e.Total = bll.GetRecordCount(strWhere);

            // The last two arguments are a start and an end position rather than a start and a
            // length; for Start 20 and Limit 10 the call passes 20 and 30.
            DataSet ds = bll.GetModelListByPage(strWhere, "", e.Start, e.Start + e.Limit);
            // Only the first table of the returned DataSet is bound to the grid store.
            tb_userrole_MainStore.DataSource = ds.Tables[0];
            tb_userrole_MainStore.DataBind();
        }



        protected void user_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            // Fills the user combo with people who are on the job and not locked (PS_IsOnJob=1,
            // PS_Lock=0).
            BLL.Person bll = new BLL.Person();
            string strWhere = " PS_IsOnJob=1 AND PS_Lock=0 ";

            e.Total = bll.GetRecordCount(strWhere);

            // Unlike the grid store, this ignores e.Start and e.Limit and always asks for
            // positions 0 to 250, while e.Total still reports the full matching count; the whole
            // DataSet is bound, not Tables[0].
            Store_UserCombo.DataSource = bll.GetModelListByPage(strWhere, "", 0, 250);
            Store_UserCombo.DataBind();
        }

        protected void role_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            // Fills the role combo; the filter string holds only a space, with no condition in it.
            BLL.RoleInfo bll = new BLL.RoleInfo();
            string strWhere = " ";

            e.Total = bll.GetRecordCount(strWhere);

            // The role combo uses the same fixed 0 to 250 window as the user combo.
            Store_RoleCombo.DataSource = bll.GetModelListByPage(strWhere, "", 0, 250);
            Store_RoleCombo.DataBind();
        }


        /// <summary>
        /// 删除选中的多个记录
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if(Session["currentUserID"]==null || Session["userpwd"]==null || Session["role"]==null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            BLL.UserRole bll =new BLL.UserRole();

            // The grid's primary selection model is read as a row selection model; its
            // SelectedRows carry the record ids posted with this DirectEvent.
            RowSelectionModel sm = this.tb_userrole_Grid.SelectionModel.Primary as RowSelectionModel;

            int intPtr = 0;
            // Each selected row is deleted on its own: a failed delete does not stop the loop, and
            // every row shows its own success or failure notification.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID must be an integer string, otherwise int.Parse throws and the remaining
                // rows are not processed.
                intPtr = int.Parse(row.RecordID);
                if (bll.Delete(intPtr))
                {
                    // A log entry is written only for a deletion that succeeded; OL_User comes
                    // from the session user id, which must parse as an integer.
                    BLL.OperateLog bllLog = new BLL.OperateLog();
                    Model.OperateLog modelLog = new Ixtalix.Model.OperateLog();
                    modelLog.OL_Date = DateTime.Now;
                    modelLog.OL_Event = "删除";
                    modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                    modelLog.OL_ParentObjectName = "权限管理";
                    modelLog.OL_ObjectName = this.Page.Title;
                    modelLog.OL_SQL = "";
                    bllLog.Add(modelLog);

                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid reloads once after all rows are handled, so it shows whichever deletions
            // went through.
            tb_userrole_Grid.Reload();
        }

         /// <summary>
        /// 保存
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Hid.Text switches between insert and update: CommandHandler sets it to the edited
            // record's id, or to an empty string for a new assignment.
            BLL.UserRole bll = new BLL.UserRole();
            Ixtalix.Model.UserRole model = new Ixtalix.Model.UserRole();
            if (Hid.Text.Length > 0)
            {
                // Editing starts from the stored record, so only UR_User and UR_Role are
                // overwritten and the other properties keep their loaded values.
                model = bll.GetModel(int.Parse(Hid.Text));
            }
            // Both combos need a selected item whose value parses as an integer id, otherwise
            // int.Parse throws before anything is saved.
            model.UR_User = int.Parse(ComboBoxUser.SelectedItem.Value);
            model.UR_Role= int.Parse(ComboBoxRole.SelectedItem.Value);

            bool bResult = false;
            string strEvent = "";
            if (Hid.Text.Length > 0)
            {
                bResult= bll.Update(model);
                strEvent = "更新";
            }
            else
            {
                // The return value of Add is passed through Convert.ToBoolean; if that value is
                // numeric, any nonzero result counts as success and zero as failure.
                bResult = Convert.ToBoolean (bll.Add(model));
                strEvent = "新增";
            }
            // On success the action is logged as 更新 (update) or 新增 (add), the edit window closes
            // and the grid reloads; on failure the window stays open so the user can retry.
            if (bResult)
            {
                BLL.OperateLog bllLog = new BLL.OperateLog();
                Model.OperateLog modelLog = new Ixtalix.Model.OperateLog();
                modelLog.OL_Date = DateTime.Now;
                modelLog.OL_Event = strEvent;
                modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                modelLog.OL_ParentObjectName = "权限管理";
                modelLog.OL_ObjectName = this.Page.Title;
                modelLog.OL_SQL = "";
                bllLog.Add(modelLog);

                tb_userrole_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                tb_userrole_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();

            }
        }

        /// <summary>
        /// 本页中任何按钮保存到Excel,不包括某个字段
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // ExcelGridData is a hidden field that receives the grid records as JSON from the
            // browser; StoreSubmitDataEventArgs turns that JSON into XML, and DataSet.ReadXml
            // infers a table from it.
            string jsonList = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(jsonList, null);
            XmlNode xmlData = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xmlData));

            // When no table is inferred, nothing is exported or logged.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // These columns are left out of the export; DataColumnCollection.Remove throws
                // ArgumentException if any of them is missing from the submitted records.
                dt.Columns.Remove("UR_Code");
                dt.Columns.Remove("UR_User");
                dt.Columns.Remove("UR_Role");
                dt.Columns.Remove("PS_User");
                dt.AcceptChanges();
                //改字段名
                foreach (DataColumn cl in dt.Columns)
                {
                    // Only the captions change and the column names stay as they are; user name,
                    // role name and access status get Chinese headers.
                    switch (cl.ColumnName)
                    {
                        case "PS_Name":
                            cl.Caption = "用户名称";
                            break;
                        case "RI_Name":
                            cl.Caption = "角色名称";
                            break;
                        case "PS_Lock":
                            cl.Caption = "访问状态";
                            break;
                    }
                }

                // The page title names both the sheet and the file, with Export as the fallback; a
                // title of "User roles" gives "User roles.xls".
                string strTableName = Page.Title;
                if (strTableName == "")
                {
                    strTableName = "Export";
                }
                // The export is logged only after ExportByWeb returns.
                UtilityExcel.ExportByWeb(dt, strTableName, strTableName + ".xls");

                BLL.OperateLog bllLog = new BLL.OperateLog();
                Model.OperateLog modelLog = new Ixtalix.Model.OperateLog();
                modelLog.OL_Date = DateTime.Now;
                modelLog.OL_Event = "导出";
                modelLog.OL_User = int.Parse(Session["currentUserID"].ToString());
                modelLog.OL_ParentObjectName = "权限管理";
                modelLog.OL_ObjectName = this.Page.Title;
                modelLog.OL_SQL = "";
                bllLog.Add(modelLog);
            }
        }

        /// <summary>
        /// ColumnCommand
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // The grid's command column sends the record id, the command name and pCode, which is
            // used here as the user to preselect for a new assignment.
            string id = e.ExtraParams["id"];
            string command = e.ExtraParams["command"];
            string strUser = e.ExtraParams["pCode"];

            // Hid is set before branching, so an empty id here makes the next BtnSave_Click insert
            // rather than update.
            Hid.Text = id;

            if (command == "Edit")
            {
                // With an id, the window shows the stored assignment; without one, it opens for a
                // new assignment with the user from pCode and the first role preselected.
                if (!string.IsNullOrEmpty(id))
                {
                    //显示
                    BLL.UserRole bll = new BLL.UserRole();
                    Ixtalix.Model.UserRole model = bll.GetModel(int.Parse(id));
                    ComboBoxUser.Value = model.UR_User;
                    ComboBoxRole.Value = model.UR_Role;
                    tb_userrole_Win.Show();
                }
                else
                {
                    ComboBoxUser.Value = strUser;
                    ComboBoxRole.SelectedIndex = 0;
                    tb_userrole_Win.Show();
                }
            }
            else if (command == "Delete")
            {
                // Delete needs an id; without one no dialog is shown.
                if (string.IsNullOrEmpty(id))
                {
                    return;
                }

                // The deletion happens only after confirmation in the browser: the Yes button
                // calls the DeleteSelectedRole DirectMethod with the id written into the script,
                // and No calls DoNothing.
                ExtNet.Msg.Confirm("提示", "您确认删除该用户权限吗?", new MessageBoxButtonsConfig
                {
                    Yes = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DeleteSelectedRole(" + id + ")",
                        Text = "是"
                    },
                    No = new MessageBoxButtonConfig { Handler = "Ext.net.DirectMethods.DoNothing()", Text = "否" }
                }).Show();
            }
        }

        //删除记录
        [DirectMethod]
        public void DeleteSelectedRole(int nRole)
        {
            // Deletes one assignment by id; unlike BtnDel_Click it writes no operation log entry,
            // and it reloads the grid only when the delete succeeds.
            BLL.UserRole bll = new BLL.UserRole();
            if(bll.Delete(nRole))
            {
                ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                tb_userrole_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// The confirm dialog's No button calls this method, which performs no work.
        /// </summary>
        [DirectMethod]
        public void DoNothing()
        { }
    }
}
