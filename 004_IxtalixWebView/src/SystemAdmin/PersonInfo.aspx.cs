/*
 * Backs a person-and-user administration page built on Ext.NET: a paged grid of people, an edit
 * window, a department picker, Excel export and Excel import. The page load and the delete, save,
 * export and command handlers first check that the session holds currentUserID, userpwd and role,
 * and send the browser to the login page otherwise. CommandHandler sets the edit window's hidden
 * Hid field to the person ID, and BtnSave_Click reads it to choose between updating that person
 * and inserting a new one. A saved password is hashed with md5 over the text, the person ID and a
 * GUID kept in the person's PersonSystemConfigure record, so that record must exist before the
 * hash is made. Successful add, update, bulk delete and export each write an OperateLog row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using System.Data;
using System.Web.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class PersonInfo : Ixtalix.Web.ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present; if any one is missing, the browser is sent
            // to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Button visibility is set only on a full page request; Ajax direct events leave the
            // buttons as they are.
            if (!X.IsAjaxRequest)
            {
                // MenuList maps menu names to permission strings, and this page reads the entry
                // for 人员用户管理; the Dictionary indexer throws KeyNotFoundException if that key is
                // absent.
                Dictionary<string, string> currentmenu = (Dictionary<string, string>)Session["MenuList"];
                if (currentmenu != null)
                {
                    String strMenuCode = currentmenu["人员用户管理"];
                    if (!String.IsNullOrEmpty(strMenuCode))
                    {
                        // Each position in the permission string is a flag, and '0' hides a
                        // button: index 1 governs Add, 2 Save, 3 Delete and 5 Excel export, so the
                        // string needs at least six characters. Indexes 0 and 4 are not read here.
                        // For example, a code whose index 3 is '0' hides BtnDel.
                        if (strMenuCode[1].Equals('0'))//action=add
                        {
                            this.BtnAdd.Visible = false;
                        }
                        if (strMenuCode[2].Equals('0'))//action=edit
                        {
                            this.BtnSave.Visible = false;
                        }
                        if (strMenuCode[3].Equals('0'))//action=del
                        {
                            this.BtnDel.Visible = false;
                        }
                        if (strMenuCode[5].Equals('0'))//action=toExcel
                        {
                            this.BtnToExcel.Visible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Store refresh handler for the main grid: it turns the grid filter parameters into a
        /// where clause, reports the total row count for the paging toolbar, then binds one page of
        /// rows.
        /// </summary>
        protected void tb_person_DataBind(object sender, StoreRefreshDataEventArgs e)
        {

            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            // ToWhere converts the filter data sent under the filter's ParamPrefix; a null or
            // empty result becomes an empty clause, so the count and page queries run unfiltered.
            string strPersonType = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.tb_person_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(strPersonType))
            {
                strPersonType = "";
            }
            e.Total = bll.GetRecordCount(strPersonType);

            // The page is passed as start and start+limit, so Start 40 with Limit 20 gives 40 and
            // 60. The empty second argument is passed through as it is.
            DataSet ds = bll.GetPersonDetailListByPage(strPersonType, "", e.Start, e.Start + e.Limit);
            this.tb_person_MainStore.DataSource = ds.Tables[0];
            this.tb_person_MainStore.DataBind();
        }

        /// <summary>
        /// Deletes every row checked in the grid with one Person.Delete per record ID, logging and
        /// notifying per row, so several selected rows produce several notifications.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            RowSelectionModel sm = this.tb_person_Grid.SelectionModel.Primary as RowSelectionModel;
            int intOrderID = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID is the row's store ID, parsed as the person's integer key; a
                // non-numeric ID throws.
                intOrderID = int.Parse(row.RecordID);
                if (bll.Delete(intOrderID))
                {
                    BLL.OperateLog logBll = new BLL.OperateLog();

                    Model.OperateLog model = new Model.OperateLog();
                    model.OL_Date = System.DateTime.Now;
                    model.OL_Event = "删除";
                    // The log's user is the current session user, whose ID must parse as an
                    // integer.
                    model.OL_User = int.Parse(Session["currentUserID"].ToString());
                    model.OL_ParentObjectName = "系统管理";
                    model.OL_ObjectName = this.Page.Title;
                    model.OL_SQL = "";
                    logBll.Add(model);

                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }

            }
            // The grid reloads once after the loop, whether or not any delete succeeded.
            this.tb_person_Grid.Reload();
        }

        /// <summary>
        /// Saves the edit window: a non-empty Hid means an update of that person, and an empty Hid
        /// means an insert.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strDate = "";

            string strID = this.Hid.Text;
            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            Ixtalix.Model.Person model = new Ixtalix.Model.Person();
            // For an update, the stored record is loaded first so that columns not on the form
            // keep their values; for an insert, a blank model is filled.
            if (Hid.Text.Length > 0)
            {
                model = bll.GetModel(int.Parse(Hid.Text));
            }

            model.PS_Name = this.Txtps_name.Text.Trim();
            model.PS_User = this.Txtps_user.Text.Trim();
            // The stored value is kept to tell whether the password box was edited. CommandHandler
            // fills the box with the stored, already hashed value, so untouched text equals it.
            string strOldPassword = model.PS_Password;
            model.PS_Password = this.Txtps_password.Text.Trim();

            model.PS_Sex = int.Parse(this.CbSex.SelectedItem.Value);
            strDate = this.dtPS_birth.Text.Trim();
            // Only the part before the first space is kept, so text with a time part such as
            // 'yyyy-MM-dd HH:mm:ss' becomes 'yyyy-MM-dd'.
            strDate = strDate.Split(' ')[0];
            // Empty text and the year-one value, with either separator, are stored as no birthday
            // (null).
            if (string.IsNullOrEmpty(strDate) || strDate == "0001-01-01" || strDate == "0001/01/01")
            {
                model.PS_Birth = null;
            }
            else
            {
                model.PS_Birth = Convert.ToDateTime(strDate);
            }
            model.PS_Position = this.Txtps_position.Text.Trim();
            model.PS_EmployeeNo = this.Txtps_employeeno.Text.Trim();

            model.PS_Telephone1 = this.Txtps_telephone1.Text.Trim();
            model.PS_Telephone2 = this.Txtps_telephone2.Text.Trim();
            model.PS_EMail = this.Txtps_email.Text.Trim();
            model.PS_QQ = this.Txtps_qq.Text.Trim();
            // Saved people are always marked as on the job. The lock flag becomes 1 when the box
            // is checked and 0 otherwise.
            model.PS_IsOnJob = 1;
            model.PS_Lock = Convert.ToInt16(this.ckPS_lock.Checked);

            // HidDept is set by the department picker or by CommandHandler; empty or non-numeric
            // text throws here.
            model.PS_Dept = int.Parse(this.HidDept.Text);

            bool bRight = false;
            string strEvent = "";
            if (strID.Length > 0)
            {
                //第一步：获得人员个性化配置信息
                Ixtalix.BLL.PersonSystemConfigure psc_bll = new Ixtalix.BLL.PersonSystemConfigure();
                Ixtalix.Model.PersonSystemConfigure psc_model = psc_bll.GetModel(int.Parse(strID));
                // The password counts as changed when the box differs from the stored value, or
                // when the person has no configuration record yet, because the hash needs that
                // record's GUID.
                bool bPwdChanged = psc_model == null || this.Txtps_password.Text.Trim() != strOldPassword;
                if (psc_model != null)
                {
                    // A changed password gets a fresh GUID, written before hashing so that the
                    // stored GUID matches the one used in the hash.
                    if (bPwdChanged)
                    {
                        psc_model.PSC_System = System.Guid.NewGuid().ToString();
                        psc_bll.Update(psc_model);
                    }
                }
                else
                {
                    // A missing configuration record is created with the default theme, language 1
                    // and a new GUID, keyed by the person ID.
                    psc_model = new Ixtalix.Model.PersonSystemConfigure();
                    psc_model.PSC_Code = int.Parse(strID);
                    psc_model.PSC_EMail = this.Txtps_email.Text.Trim();
                    psc_model.PSC_SysTheme = "default";
                    psc_model.PSC_Language = "1";
                    psc_model.PSC_System = System.Guid.NewGuid().ToString();
                    psc_bll.Add(psc_model);
                }
                //第二步：根据个性化配置信息生成MD5code

                if (bPwdChanged)
                {
                    // The hash input is the trimmed password, then the person ID, then the GUID,
                    // so password 'abc', ID 7 and GUID g hash the string 'abc7g'. An unchanged
                    // password keeps the stored hash copied from the box.
                    string code = md5(this.Txtps_password.Text.Trim() + strID + psc_model.PSC_System);
                    model.PS_Password = code;
                }
                // bRight reflects only the person update; the role rows below are rewritten
                // regardless of it.
                bRight = bll.Update(model);

                strEvent = "更新";
                int nRole = int.Parse(this.cbRole.SelectedItem.Value);
                Ixtalix.BLL.UserRole ur_bll = new Ixtalix.BLL.UserRole();
                Ixtalix.Model.UserRole ur_model = new Ixtalix.Model.UserRole();
                // All of the person's role links are deleted and exactly one is added from the
                // role combo, so each save leaves a single role.
                ur_bll.DeleteByUser(int.Parse(strID));
                ur_model.UR_User = int.Parse(strID);
                ur_model.UR_Role = int.Parse(this.cbRole.SelectedItem.Value);
                ur_bll.Add(ur_model);
            }
            else
            {
                //判断当前系统非离职人员是否超过系统默认人员数量，超过的话则不允许添加人员
                int nValidUserCount = bll.GetValidUserCount();

                // Inserts are refused once GetValidUserCount returns more than 10, that is 11 or
                // more. The check runs before any row is written.
                if (nValidUserCount > 10)
                {
                    X.Msg.Alert("警告", "<font color='red'>当前系统的允许用户数已经超过实际购买数据量，您可在公司组织结构页面停用某些用户或将某些人员设置为离职，或者请向系统提供商购买更加高级版本。谢谢！</font>").Show();
                    return;
                }
                // Add returns the new person ID, and any non-zero ID counts as success for the log
                // and the notification.
                int nInsertedPerson = bll.Add(model);
                bRight = Convert.ToBoolean(nInsertedPerson);
                strEvent = "新增";
                //第一步：获得人员个性化配置信息
                Ixtalix.BLL.PersonSystemConfigure psc_bll = new Ixtalix.BLL.PersonSystemConfigure();
                Ixtalix.Model.PersonSystemConfigure psc_model = new Ixtalix.Model.PersonSystemConfigure();
                psc_model.PSC_Code = nInsertedPerson;
                psc_model.PSC_EMail = this.Txtps_email.Text.Trim();
                psc_model.PSC_SysTheme = "default";
                psc_model.PSC_Language = "1";
                psc_model.PSC_System = System.Guid.NewGuid().ToString();
                psc_bll.Add(psc_model);
                //第二步：根据个性化配置信息生成MD5code
                string code = md5(this.Txtps_password.Text.Trim() + nInsertedPerson.ToString() + psc_model.PSC_System);
                // The person is inserted first with the plain password because the hash needs the
                // new ID. The row is then re-read, its password is replaced by the hash and it is
                // updated.
                model = bll.GetModel(nInsertedPerson);
                model.PS_Password = code;
                bll.Update(model);
                //保存权限组信息
                //table UserRole
                Ixtalix.BLL.UserRole ur_bll = new Ixtalix.BLL.UserRole();
                Ixtalix.Model.UserRole ur_model = new Ixtalix.Model.UserRole();
                // The new person gets one role link from the combo's selected value.
                ur_model.UR_User = nInsertedPerson;
                ur_model.UR_Role = int.Parse(this.cbRole.SelectedItem.Value);
                ur_bll.Add(ur_model);
            }
            // On success, the operation is logged as 新增 or 更新, the window closes and the grid
            // reloads. On failure, the window stays open for a retry.
            if (bRight)
            {
                //记录当前操作信息
                BLL.OperateLog logBll = new BLL.OperateLog();
                Model.OperateLog logModel = new Model.OperateLog();
                logModel.OL_Date = System.DateTime.Now;
                logModel.OL_Event = strEvent;
                logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logModel.OL_ParentObjectName = "系统管理";
                logModel.OL_ObjectName = this.Page.Title;
                logModel.OL_SQL = "";
                logBll.Add(logModel);
                this.tb_person_Win.Hide();
                X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_person_Grid.Reload();
            }
            else
            {
                X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }

        /// <summary>
        /// Exports the grid rows that the client placed in ExcelGridData as JSON.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string json = this.ExcelGridData.Value.ToString();
            // StoreSubmitDataEventArgs turns the submitted JSON into XML, which DataSet.ReadXml
            // then loads as a table of records.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(json, null);

            XmlNode xml = eSubmit.Xml;
            System.Data.DataSet ds1 = new System.Data.DataSet();
            ds1.ReadXml(new XmlNodeReader(xml));
            // Nothing is exported or logged when the XML yields no table.
            if (ds1.Tables.Count > 0)
            {
                System.Data.DataTable dt = ds1.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException for a name that is not in
                // the table, so every column listed here must be present in the submitted records.
                dt.Columns.Remove("PS_Code");
                dt.Columns.Remove("PS_User");
                dt.Columns.Remove("PS_Password");
                dt.Columns.Remove("PS_Sex");
                dt.Columns.Remove("PS_Photo");
                dt.Columns.Remove("PS_EmployeeNo");
                dt.Columns.Remove("PS_Telephone3");
                dt.Columns.Remove("ps_areaaddresscode");
                dt.Columns.Remove("PS_AreaAddress");
                dt.Columns.Remove("PS_RegPermanentPlace");
                dt.Columns.Remove("PS_BirthPlace");
                dt.Columns.Remove("PS_Interest");
                dt.Columns.Remove("PS_EntryDate");
                dt.Columns.Remove("PS_ResignDate");
                dt.Columns.Remove("PS_Dept");
                dt.Columns.Remove("PS_IsOnJob");
                dt.Columns.Remove("PS_Lock");
                dt.AcceptChanges();

                string strDate = "";
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // Dates arrive in ISO form with a 'T' between date and time; replacing it
                    // turns 'yyyy-MM-ddTHH:mm:ss' into 'yyyy-MM-dd HH:mm:ss'.
                    strDate = row["PS_Birth"].ToString();
                    strDate = strDate.Replace("T", " ");
                    row["PS_Birth"] = strDate;
                }
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    // Captions give the sheet its Chinese headers; columns without a case keep
                    // their default caption.
                    switch (col.ColumnName)
                    {
                        case "PS_Name":
                            col.Caption = "姓名";
                            break;
                        case "DE_DeptName":
                            col.Caption = "所属部门";
                            break;
                        case "PS_SexName":
                            col.Caption = "性别";
                            break;
                        case "PS_Birth":
                            col.Caption = "生日";
                            break;
                        case "PS_Position":
                            col.Caption = "职务";
                            break;
                        case "PS_Telephone1":
                            col.Caption = "手机号码";
                            break;
                        case "PS_Telephone2":
                            col.Caption = "固定电话";
                            break;
                        case "PS_EMail":
                            col.Caption = "E-mail";
                            break;
                        case "PS_QQ":
                            col.Caption = "QQ";
                            break;
                        case "PS_MSN":
                            col.Caption = "MSN";
                            break;
                        case "IsOnJob":
                            col.Caption = "已离职";
                            break;
                        case "IsLock":
                            col.Caption = "已停用";
                            break;
                        default:
                            break;
                    }
                }
                // The page title names both the sheet and the file, so a title T gives T.xls; an
                // empty title falls back to Export.
                string strTableName = this.Page.Title;
                if (strTableName == "")
                {
                    strTableName = "Export";
                }
                UtilityExcel.ExportByWeb(dt, strTableName, strTableName + ".xls");

                //记录当前操作信息
                BLL.OperateLog logBll = new BLL.OperateLog();
                Model.OperateLog logModel = new Model.OperateLog();
                logModel.OL_Date = System.DateTime.Now;
                logModel.OL_Event = "导出";
                logModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                logModel.OL_ParentObjectName = "系统管理";
                logModel.OL_ObjectName = this.Page.Title;
                logModel.OL_SQL = "";
                logBll.Add(logModel);
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of str with MD5 and returns BitConverter's text: 16 bytes as
        /// uppercase hex pairs joined by hyphens, 47 characters in the form '0A-1B-...'.
        /// </summary>
        public string md5(string str)
        {

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            return System.BitConverter.ToString(t);

        }
        /// <summary>
        /// Direct method that fills the department picker store with departments whose name
        /// contains strCondition; null is treated as empty, which matches every name.
        /// </summary>
        [Ext.Net.DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            // Single quotes are doubled so that the text stays inside the SQL string literal; for
            // example, a'b becomes a''b.
            strCondition = " DE_DeptName like '%" + (strCondition ?? "").Replace("'", "''") + "%'";

            DataSet ds = new DataSet();
            Ixtalix.BLL.Dept bll = new Ixtalix.BLL.Dept();
            ds = bll.GetList(strCondition);

            this.PopupDeptStore.DataSource = ds.Tables[0];
            this.PopupDeptStore.DataBind();
        }

        /// <summary>
        /// Rebuilds the department picker grid with two columns and binds the departments whose
        /// DE_CompanyID is 1, optionally filtered by a name fragment.
        /// </summary>
        [Ext.Net.DirectMethod]
        public void BuildDeptSet(string strCondition)
        {
            int columns, i;
            // On Ajax calls the grid already exists on the client, so its old columns are removed
            // first. Calling RemoveAt(0) once per original column empties the list without the
            // indexes shifting past the end.
            if (X.IsAjaxRequest)
            {
                columns = this.GridSelectWin.ColumnModel.Columns.Count;
                for (i = 0; i < columns; i++)
                {
                    this.GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }
            this.GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column
            {
                DataIndex = "DE_DeptName",
                Header = "部门名称"
            });
            this.GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column
            {
                DataIndex = "DE_DeptDesc",
                Header = "描述"
            });

            // An empty condition lists all departments with DE_CompanyID 1; otherwise only names
            // containing the text match, with quotes doubled.
            if (string.IsNullOrEmpty(strCondition))
            {
                strCondition = " DE_CompanyID=1 ";
            }
            else
            {
                strCondition = " DE_CompanyID=1 AND DE_DeptName like '%" + strCondition.Replace("'", "''") + "%' ";
            }
            Ixtalix.BLL.Dept bll = new Ixtalix.BLL.Dept();
            DataSet ds = bll.GetList(strCondition);
            this.PopupDeptStore.DataSource = ds.Tables[0];
            this.PopupDeptStore.DataBind();

            // Render followed by Reconfigure pushes the new column model and store to the existing
            // client grid during Ajax calls.
            this.GridSelectWin.Render();
            ColumnModel cm;
            if (X.IsAjaxRequest)
            {
                cm = GridSelectWin.ColumnModel;
                this.GridSelectWin.Reconfigure("PopupDeptStore", cm);
            }
        }
        /// <summary>
        /// Handles grid row commands: Edit loads the person into the edit window, and Delete asks
        /// for confirmation.
        /// </summary>
        protected void CommandHandler(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string id = e.ExtraParams["id"];//页面GRID中默认传回的ID
            string command = e.ExtraParams["command"];
            string strDeptName = e.ExtraParams["deptName"];
            // Hid is set before the empty check, so a missing ID clears it and a later save
            // inserts a new person.
            this.Hid.Text = id;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            if (command == "Edit")
            {
                Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
                Ixtalix.Model.Person model = bll.GetModel(int.Parse(id));
                this.TxtDept.Text = strDeptName;
                this.HidDept.Text = model.PS_Dept.ToString();
                //来自person表
                this.Txtps_name.Text = model.PS_Name;
                this.Txtps_user.Text = model.PS_User;
                // The stored password value goes into the box, and BtnSave_Click compares against
                // it to decide whether to rehash.
                this.Txtps_password.Text = model.PS_Password;
                this.CbSex.Value = model.PS_Sex;
                // A missing birthday shows the current date.
                this.dtPS_birth.SelectedDate = model.PS_Birth ?? DateTime.Now;
                this.Txtps_position.Text = model.PS_Position;
                this.Txtps_employeeno.Text = model.PS_EmployeeNo;

                this.Txtps_telephone1.Text = model.PS_Telephone1;
                this.Txtps_telephone2.Text = model.PS_Telephone2;
                this.Txtps_email.Text = model.PS_EMail;
                this.Txtps_qq.Text = model.PS_QQ;
                // The lock box is checked only when PS_Lock is exactly 1.
                this.ckPS_lock.Checked = ((model.PS_Lock) == 1 ? 1 : 0) != 0;
                // The role store is bound on demand so that the role combo can take the person's
                // current role.
                if (this.cbRole.Items.Count == 0)
                {
                    StoreRoleDataBind();
                }
                Ixtalix.BLL.UserRole bllUserRole = new Ixtalix.BLL.UserRole();
                this.cbRole.Value = bllUserRole.GetRoleByUser(int.Parse(id));
                this.tb_person_Win.SetTitle("修改人员信息");
                this.tb_person_Win.Show();
            }
            else if (command == "Delete")
            {
                // The Yes button's client handler calls DeleteSelectedPerson with the ID written
                // into the script text, and No calls DoNothing.
                Ext.Net.X.Msg.Confirm("提示", "您确认删除该人员吗?", new Ext.Net.MessageBoxButtonsConfig
                {
                    Yes = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DeleteSelectedPerson(" + id + ")",
                        Text = "是"
                    },
                    No = new MessageBoxButtonConfig
                    {
                        Handler = "Ext.net.DirectMethods.DoNothing()",
                        Text = "否"
                    }
                }).Show();
            }
        }
        /// <summary>
        ///删除选中记录
        /// </summary>
        [Ext.Net.DirectMethod]
        public void DeleteSelectedPerson(int nPerson)
        {
            // Deletes one person by ID from the confirm box and reloads the grid on success; no
            // OperateLog row is written here.
            Ixtalix.BLL.Person bll = new Ixtalix.BLL.Person();
            if (bll.Delete(nPerson))
            {
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                this.tb_person_Grid.Reload();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }
        /// <summary>
        ///取消删除选中记录
        /// </summary>
        [Ext.Net.DirectMethod]
        public void DoNothing()
        {

        }

        /// <summary>
        /// Binds all roles to the role combo store and selects the first one when any exist.
        /// </summary>
        [Ext.Net.DirectMethod]
        public void StoreRoleDataBind()
        {

            Ixtalix.BLL.RoleInfo bll = new Ixtalix.BLL.RoleInfo();
            DataSet ds = bll.GetAllList();
            this.StoreRole.DataSource = ds.Tables[0];
            this.StoreRole.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                this.cbRole.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Handles the import window upload: it checks size and extension, saves the file under a
        /// generated name, then runs InitSystemOrgPsn on it.
        /// </summary>
        protected void UploadClick(object sender, Ext.Net.DirectEventArgs e)
        {

            if (this.UploadOrgPsnFile.HasFile)//判断是否选择文件
            {
                string strsaveFileName = this.UploadOrgPsnFile.PostedFile.FileName.ToString();

                int intFileSize = int.Parse(this.UploadOrgPsnFile.PostedFile.ContentLength.ToString());//文件大小
                // The limit is 200*1024*1024 = 209,715,200 bytes, and a larger file is refused
                // before it is saved.
                if (intFileSize > 200 * 1024 * 1024)//如果文件大于200M 提示
                {
                    Ext.Net.X.Msg.Alert("提示信息", "上传文件不允许大于200M，请重新上传！").Show();
                    return;
                }
                string strTemp = System.IO.Path.GetExtension(UploadOrgPsnFile.PostedFile.FileName).ToUpper();
                // The extension is upper-cased before the check, so .xls, .Xlsx and similar
                // spellings all pass.
                if (strTemp != ".XLS" && strTemp != ".XLSX")  //获得文件的扩展名
                {
                    Ext.Net.X.Msg.Alert("提示信息", "文件格式不正确，请选择XLS,XLSX格式的Excel文件！").Show();
                    return;
                }
                Random ran = new Random();
                // The saved name is the current time to the second, plus Random.Next(100, 999) (a
                // value from 100 to 998), plus the original extension: 'yyyyMMddHHmmss' followed
                // by 417 and .xlsx, for example.
                string strsaveTempName = DateTime.Now.ToString("yyyyMMddHHmmss") + ran.Next(100, 999) + System.IO.Path.GetExtension(UploadOrgPsnFile.PostedFile.FileName);

                string strSavePath = Server.MapPath("~/UploadFile/SystemData/" + strsaveTempName);
                //判断是否存在目录，不存在则创建
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strSavePath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strSavePath));
                }
                try
                {
                    UploadOrgPsnFile.PostedFile.SaveAs(strSavePath);
                    // Only a successful import shows the success alert and reloads the grid; a
                    // failed validation has already shown its own alert.
                    if (InitSystemOrgPsn(strSavePath))
                    {
                        Ext.Net.X.Msg.Alert("提示信息", "人员数据初始化成功！").Show();
                        this.tb_person_Grid.Reload();
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Imports people from an Excel sheet in two passes: every row is validated first and all
        /// problems are reported together, and people and role links are inserted only if none are
        /// found.
        /// </summary>
        internal static bool InitSystemOrgPsn(string strFileName)
        {
            bool bResult = true;

            int nPersonCode = 0;

            string fieldValue = "";

            Dictionary<string, string> dicDeptName = new Dictionary<string, string>();
            Dictionary<string, string> dicRole = new Dictionary<string, string>();

            Ixtalix.BLL.Person bllPs = new Ixtalix.BLL.Person();
            Ixtalix.Model.Person modelPs = null;

            Ixtalix.BLL.Dept bllDept = new Ixtalix.BLL.Dept();
            // Department names map to IDs and role names to codes; Dictionary.Add throws
            // ArgumentException if two departments or two roles share a name.
            DataSet ds = bllDept.GetAllList();
            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                dicDeptName.Add(row["DE_DeptName"].ToString(), row["DE_DeptID"].ToString());
            }
            //第二步：获得角色信息
            Ixtalix.BLL.RoleInfo bllRole = new Ixtalix.BLL.RoleInfo();
            ds = bllRole.GetAllList();
            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                dicRole.Add(row["RI_Name"].ToString(), row["RI_Code"].ToString());
            }

            // The sheet must have columns named 姓名, 所属部门, 权限组, 性别, 生日, 用户名, 默认密码, 职务, 手机, 电子邮件,
            // 固定电话 and QQ; the DataRow indexer throws for a missing one.
            DataTable dt = UtilityExcel.Import(strFileName);
            bool bValid = true;
            string strValidMsg = "";
            int intRows = 0;
            foreach (DataRow row in dt.Rows)
            {
                // intRows counts data rows from 1, so a message for the third data row names 第 3
                // 行.
                intRows++;
                fieldValue = row["姓名"].ToString();
                if (string.IsNullOrEmpty(fieldValue))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的姓名项为空！";
                    bValid = false;
                }
                fieldValue = row["所属部门"].ToString();
                if (string.IsNullOrEmpty(fieldValue))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的所属部门项为空！";
                    bValid = false;
                }
                else if (!dicDeptName.ContainsKey(fieldValue))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的所属部门项非法！";
                    bValid = false;
                }
                fieldValue = row["权限组"].ToString();
                if (string.IsNullOrEmpty(fieldValue))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的权限组项为空！";
                    bValid = false;
                }
                else if (!dicRole.ContainsKey(fieldValue))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的权限组项非法！";
                    bValid = false;
                }
                fieldValue = row["性别"].ToString();
                if (string.IsNullOrEmpty(fieldValue))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的性别项为空！";
                    bValid = false;
                }
                else if (!(fieldValue == "男" || fieldValue == "女"))
                {
                    strValidMsg = strValidMsg + "第 " + intRows.ToString() + " 行的性别项非法！";
                    bValid = false;
                }
            }
            if (!bValid)
            {
                // All collected messages are shown in one alert, and nothing is inserted.
                Ext.Net.X.Msg.Alert("导入文件数据缺少，导入失败", strValidMsg).Show();
                return false;
            }
            Ixtalix.BLL.UserRole ur_bll = new Ixtalix.BLL.UserRole();
            Ixtalix.Model.UserRole ur_model = null;

            foreach (System.Data.DataRow row in dt.Rows)
            {
                modelPs = new Ixtalix.Model.Person();
                modelPs.PS_Name = row["姓名"].ToString();
                fieldValue = row["所属部门"].ToString();
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    modelPs.PS_Dept = int.Parse(dicDeptName[fieldValue]);
                }

                fieldValue = row["性别"].ToString();
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    if (fieldValue == "男")
                    {
                        modelPs.PS_Sex = 1;
                    }
                    else
                    {
                        modelPs.PS_Sex = 2;
                    }
                }
                fieldValue = row["生日"].ToString();
                // An empty birthday cell gets a fixed default date. Text that DateTime.Parse
                // cannot read throws, after any earlier rows of this pass have been added.
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    modelPs.PS_Birth = DateTime.Parse(fieldValue);
                }
                else
                {
                    modelPs.PS_Birth = DateTime.Parse("1900-01-01");
                }
                modelPs.PS_User = row["用户名"].ToString();
                modelPs.PS_Password = row["默认密码"].ToString();
                modelPs.PS_Position = row["职务"].ToString();
                modelPs.PS_MobileCode = row["手机"].ToString();
                modelPs.PS_EMail = row["电子邮件"].ToString();
                modelPs.PS_Telephone1 = row["固定电话"].ToString();
                modelPs.PS_QQ = row["QQ"].ToString();
                // Add returns the new person ID, which links the role row to this person.
                nPersonCode = bllPs.Add(modelPs);

                fieldValue = row["权限组"].ToString();
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    ur_model = new Ixtalix.Model.UserRole();
                    ur_model.UR_Role = int.Parse(dicRole[fieldValue]);
                    ur_model.UR_User = nPersonCode;
                    ur_bll.Add(ur_model);
                }
            }
            // bResult is never changed, so true is returned whenever validation passes.
            return bResult;
        }

    }
}
