/*
 * Drives an admin page for the company's organisation: the single company record, its departments
 * and its people, shown as a tree. Page_Load checks three session keys, hides buttons according to
 * a seven-character permission string, and on the first load selects root node "0" and fills the
 * company form. RefreshPageData routes a tree node id to one of three refresh methods. Each of
 * them writes HidType ("0" company, "1" department, "2" person) and HidBaseID, then toggles the
 * windows and toolbar items. The save and delete handlers read those two hidden fields back, so
 * they act on whichever node was refreshed last. A successful change writes an operation log row
 * and patches the tree in place; a person password is stored as an MD5 hex string of password,
 * person id and a per-person GUID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class CompanyAdmin : ParentPage
    {
        /// <summary>
        /// Source table for BuildDeptTree, which filters its first table on the catalog, parentval,
        /// id and name columns; it starts empty and BuildDeptSet declares a local ds that hides
        /// this field.
        /// </summary>
        private DataSet ds = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 页面权限
            // This check runs on every request, Ajax calls included, and needs all three session
            // keys to be present.
            if (Session["currentUserID"] == null ||
              Session["userpwd"] == null ||
              Session["role"] == null)
            {
                // Response.Redirect with only a URL ends the response, so nothing after it runs
                // for a visitor without a session.
                Response.Redirect(@"/View/Login.aspx");
            }
            #endregion

            // Permission hiding and the initial tree setup happen only on full page requests;
            // Ext.NET direct events and direct methods skip this block.
            if (!ExtNet.IsAjaxRequest)
            {
                // Maps menu entry names to permission strings; when the session holds no map,
                // every button keeps its default visibility.
                Dictionary<String, String> ml = (Dictionary<String, String>)Session["MenuList"];
                if (null != ml)
                {
                    // 页面功能权限
                    string strPageCompanyConfig = ml[@"公司组织结构"];
                    // Characters are read by position from 0 to 6, so a non-empty string shorter
                    // than seven characters throws IndexOutOfRangeException here.
                    if (!string.IsNullOrEmpty(strPageCompanyConfig))
                    {
                        //查看0 - 新增1 -删除2 - 修改3 - 导入4 - 导出5 - 打印6 
                        char cLook = strPageCompanyConfig[0];
                        if (cLook.Equals('0'))
                        {
                            // 查看权限处理
                        }

                        // A '0' at position 1 hides both "new" toolbar items. For example,
                        // "1101111" keeps the new items, but its '0' at position 2 hides the three
                        // save buttons.
                        char cAdd = strPageCompanyConfig[1];
                        if (cAdd.Equals('0'))
                        {
                            // 新增权限处理
                            toolbarNewDept.Visible = false;
                            toolbarNewPseron.Visible = false;
                        }

                        // In this code, position 2 governs the three save buttons, which means it
                        // governs editing of the company, department and person forms.
                        char cUpdate = strPageCompanyConfig[2];
                        if (cUpdate.Equals('0'))
                        {
                            // 修改权限处理
                            BtnSave1.Visible = false;
                            BtnSave2.Visible = false;
                            BtnSave3.Visible = false;
                        }

                        // In this code, position 3 governs both delete buttons and the two toolbar
                        // delete items.
                        char cDel = strPageCompanyConfig[3];
                        if (cDel.Equals('0'))
                        {
                            // 删除权限处理
                            btnDel2.Visible = false;
                            btnDel3.Visible = false;
                            toolbarDelDept.Visible = false;
                            toolbarDelPerson.Visible = false;
                        }

                        char cImport = strPageCompanyConfig[4];
                        if (cImport.Equals('0'))
                        {
                            // 导入权限处理
                        }

                        char cExport = strPageCompanyConfig[5];
                        if (cExport.Equals('0'))
                        {
                            // 导出权限处理
                        }

                        char cPrint = strPageCompanyConfig[6];
                        if (cPrint.Equals('0'))
                        {
                            // 打印权限处理
                        }
                    }
                }

                // Runs only on the first, non-postback GET. The root node is labelled with the
                // session's company name and then selected, and the company form is filled, so
                // HidType starts as "0".
                if (!IsPostBack)
                {
                    CompanyTree.SetNodeText("0", (string)Session["CompanyName"]);
                    CompanyTree.SelectNode("0");
                    RefreshPageCompanyData();
                }
            }
        }

        //构造公司部门相关的组织结构树
        private void BuildDeptTree(TreeNode tdParent, String parentId)
        {
            // Adds child nodes under tdParent, with parentId as the parentval value. The call for
            // the top level must pass the id that top-level rows carry in parentval.
            String id = "";
            String deptName = "";
            String userId = "";
            String userName = "";

            try
            {
                // Rows with catalog '1' become department nodes with a House icon. The parentId
                // text is placed between quotes in the DataView filter expression.
                DataView dvDataSource = new DataView
                                        {
                                            Table = ds.Tables[0],
                                            RowFilter = "[catalog]='1' and [parentval]='" + parentId + "'"
                                        };
                foreach (DataRowView rvDept in dvDataSource)
                {
                    id = rvDept["id"].ToString();
                    deptName = rvDept["name"].ToString();
                    TreeNode childTd = new TreeNode(id, deptName, Icon.House);
                    tdParent.Nodes.Add(childTd);

                    // Rows with catalog '2' whose parentval is this department's id become person
                    // nodes under it.
                    DataView dvPeople = new DataView
                                        {
                                            Table = ds.Tables[0],
                                            RowFilter = "[catalog]='2' and [parentval]='" + id + "'"
                                        };
                    foreach (DataRowView rvPeople in dvPeople)
                    {
                        // The "PSN" prefix keeps person node ids apart from department ids.
                        // RefreshPageData and the delete handlers depend on that prefix, for
                        // example person 42 has node id "PSN42".
                        userId = "PSN" + rvPeople["id"].ToString();
                        userName = rvPeople["name"].ToString();
                        TreeNode childUs = new TreeNode(userId, userName, Icon.User);
                        childTd.Nodes.Add(childUs);
                    }
                    //递归调用该函数，来构造无限级的树形结构
                    this.BuildDeptTree(childTd, id);
                }
            }
            catch
            {
            }
        }

        #region 刷新页面数据自定义函数
        /// <summary>
        /// 根据返回的树形节点，对应刷新相关表单数据
        /// </summary>
        /// <param name="strNodeID">节点ID</param>
        [DirectMethod]
        public void RefreshPageData(string strNodeID)
        {
            // Examples of routing: "0" goes to the company form. "PSN42" is longer than 3 and
            // starts with "PSN", so RefreshPagePersonData receives "42". "17" and "PSN" (length 3,
            // not greater) both go to RefreshPageDeptData.
            if (strNodeID == "0")
            {
                RefreshPageCompanyData();
            }
            else
            {
                if (strNodeID.Length > 3)
                {
                    if (strNodeID.Substring(0, 3) == "PSN")
                    {
                        RefreshPagePersonData(strNodeID.Substring(3));
                    }
                    else
                    {
                        RefreshPageDeptData(strNodeID);
                    }
                }
                else
                {
                    RefreshPageDeptData(strNodeID);
                }
            }
        }

        /// <summary>
        /// 绑定公司页面数据
        /// </summary>
        [DirectMethod]
        public void RefreshPageCompanyData()
        {
            // Always loads company record 1. HidBaseID is set to "1" so that BtnSave_Click takes
            // its update branch for the company.
            HidType.Text = "0";
            HidBaseID.Text = "1";
            winDept.Hidden = true;
            winPerson.Hidden = true;
            // Only the company window is shown. Of the toolbar items, only "new department" stays
            // visible, and it creates a top-level department because HidType is "0".
            winCompany.Hidden = false;
            toolbarNewDept.Hidden = false;
            toolbarDelDept.Hidden = true;
            toolbarNewPseron.Hidden = true;
            toolbarDelPerson.Hidden = true;
            Ixtalix.BLL.Company bc = new Ixtalix.BLL.Company();
            Ixtalix.Model.Company mc = bc.GetModel(1);
            Txtep_name.Text = mc.EP_Name;
            Txtep_shortname.Text = mc.EP_ShortName;
            Txtep_phone.Text = mc.EP_Phone;
            Txtep_fax.Text = mc.EP_Fax;
            Txtep_postcode.Text = mc.EP_PostCode;
            Txtep_website.Text = mc.EP_WebSite;
            Txtep_address.Text = mc.EP_Address;
            // The date field is set through SetValue, not Text.
            Dtep_setupdate.SetValue(mc.EP_SetupDate);
            Txtep_employee.Text = mc.EP_Employee;
            Txtep_accountno.Text = mc.EP_AccountNo;
            Txtep_taxno.Text = mc.EP_TaxNo;
            Txtep_bank.Text = mc.EP_Bank;
            Txtep_managerange.Text = mc.EP_ManageRange;
            Txtep_propertyno.Text = mc.EP_PropertyNo;
            Txtep_corpperson.Text = mc.EP_CorpPerson;
            Txtep_regamount.Text = mc.EP_RegAmount;
            Txtep_yearprofit.Text = mc.EP_YearProfit;
            Txtep_yearmoney.Text = mc.EP_YearMoney;
            Txtep_industry.Text = mc.EP_Industry;
            Txtep_memo.Text = mc.EP_Memo;
        }

        /// <summary>
        /// 绑定部门页面数据
        /// </summary>
        /// <param name="strID">部门ID</param>
        [DirectMethod]
        public void RefreshPageDeptData(string strID)
        {
            // HidBaseID holds the department id. The delete handlers and the save handler parse it
            // with Int32.Parse, so it must be numeric.
            HidType.Text = "1";
            HidBaseID.Text = strID;
            winDept.Hidden = false;
            winPerson.Hidden = true;
            winCompany.Hidden = true;
            // From a department node, the user can add a child department, delete this department,
            // or add a person to it.
            toolbarNewDept.Hidden = false;
            toolbarDelDept.Hidden = false;
            toolbarNewPseron.Hidden = false;
            toolbarDelPerson.Hidden = true;

            Ixtalix.BLL.Dept bd = new Ixtalix.BLL.Dept();
            // A non-numeric id throws FormatException here, before any form field changes.
            Ixtalix.Model.Dept md = bd.GetModel(int.Parse(strID));
            Txtde_deptname.Text = md.DE_DeptName;
            Txtde_chiefmanager.Text = md.DE_ChiefManager;
            Txtde_minormanager.Text = md.DE_MinorManager;
            Txtde_deptdesc.Text = md.DE_DeptDesc;
        }

        /// <summary>
        /// 绑定人员页面数据
        /// </summary>
        /// <param name="strID">人员ID</param>
        [DirectMethod]
        public void RefreshPagePersonData(string strID)
        {
            // HidBaseID receives the bare person id without the "PSN" prefix, and the handlers add
            // the prefix again when they touch the tree.
            HidType.Text = "2";
            HidBaseID.Text = strID;
            winDept.Hidden = true;
            winPerson.Hidden = false;
            winCompany.Hidden = true;
            // From a person node, "delete person" is the only toolbar item left visible.
            toolbarNewDept.Hidden = true;
            toolbarDelDept.Hidden = true;
            toolbarNewPseron.Hidden = true;
            toolbarDelPerson.Hidden = false;
            //人员级部门信息
            Ixtalix.BLL.Person bp = new Ixtalix.BLL.Person();
            Ixtalix.Model.Person mp = bp.GetModel(int.Parse(strID));
            Txtps_name.Text = mp.PS_Name;
            Txtps_user.Text = mp.PS_User;
            // The form gets the stored value, which is the hyphenated hash string once a password
            // has been set. BtnSave_Click compares the field against the stored value to decide
            // whether to hash again.
            Txtps_password.Text = mp.PS_Password;
            // PS_Sex is an integer. BtnSave_Click converts the selected value back with
            // Int32.Parse.
            CbSex.SelectedItem.Value = mp.PS_Sex.ToString();
            dtPS_birth.SetValue(mp.PS_Birth);
            Txtps_position.Text = mp.PS_Position;
            Txtps_employeeno.Text = mp.PS_EmployeeNo;
            Txtps_telephone1.Text = mp.PS_Telephone1;
            Txtps_telephone2.Text = mp.PS_Telephone2;
            Txtps_email.Text = mp.PS_EMail;
            Txtps_qq.Text = mp.PS_QQ;
            // Any non-zero lock value shows as checked. On save, Convert.ToInt32 writes back 1 or
            // 0.
            ckPS_lock.Checked = Convert.ToBoolean(mp.PS_Lock);
            // The department id is kept in a hidden field because the person form shows only the
            // department name. BtnSave_Click parses it back into PS_Dept.
            HidDept.Text = mp.PS_Dept.ToString();

            Ixtalix.BLL.Dept bd = new Ixtalix.BLL.Dept();
            Ixtalix.Model.Dept md = bd.GetModel(mp.PS_Dept);
            TxtDept.Text = md.DE_DeptName;

            // Roles are loaded into the store only while the combo box has no items, which avoids
            // rebinding on every person selection.
            if (cbRole.Items.Count == 0)
            {
                StoreRoleDataBind();
            }

            Ixtalix.BLL.UserRole bur = new Ixtalix.BLL.UserRole();
            // The user's stored role replaces the first-role default that StoreRoleDataBind
            // selected.
            cbRole.Value = (bur.GetRoleByUser(Int32.Parse(strID)));

        }

        /// <summary>
        /// Loads every role into StoreRole and, when there is at least one, preselects the first
        /// entry in cbRole.
        /// </summary>
        public void StoreRoleDataBind()
        {
            Ixtalix.BLL.RoleInfo br = new Ixtalix.BLL.RoleInfo();
            DataSet dsRole = br.GetAllList();
            StoreRole.DataSource = dsRole.Tables[0];
            StoreRole.DataBind();
            if (dsRole.Tables[0].Rows.Count > 0)
            {
                cbRole.SelectedIndex = 0;
            }
        }

        [DirectMethod]
        public void BuildDeptSet(string strCondition)
        {
            // On Ajax calls, all existing columns are removed before two are added back. The count
            // is read once and index 0 is removed that many times, so the shrinking list cannot
            // cut the loop short.
            if (ExtNet.IsAjaxRequest)
            {
                Int32 m = GridSelectWin.ColumnModel.Columns.Count;

                for (Int32 j = 0; j < m; j++)
                {
                    GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            GridSelectWin.ColumnModel.Columns.Add(new Column { DataIndex = "DE_DeptName", Header = "部门名称" });
            GridSelectWin.ColumnModel.Columns.Add(new Column { DataIndex = "DE_DeptDesc", Header = "描述" });
            // An empty search lists every department of company 1. Otherwise single quotes are
            // doubled and the text goes inside a LIKE pattern, so "O'Neil" becomes '%O''Neil%'.
            if (String.IsNullOrEmpty(strCondition))
            {
                strCondition = " DE_CompanyID=1 ";
            }
            else
            {
                strCondition = " DE_CompanyID=1 AND DE_DeptName like '%" + strCondition.Replace("'", "''") + "%' ";
            }
            Ixtalix.BLL.Dept bp = new Ixtalix.BLL.Dept();
            DataSet ds = bp.GetList(strCondition);
            PopupDeptStore.DataSource = ds.Tables[0];
            PopupDeptStore.DataBind();

            // On Ajax calls, Reconfigure sends the rebuilt column model and the store to the grid
            // that is already on the client.
            GridSelectWin.Render();

            if (ExtNet.IsAjaxRequest)
            {
                ColumnModel cm = GridSelectWin.ColumnModel;
                GridSelectWin.Reconfigure("PopupDeptStore", cm);
            }
        }

        #endregion

        #region 页面数据处理事件
        /// <summary>       
        /// 删除记录
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null ||
              Session["userpwd"] == null ||
              Session["role"] == null)
            {
                Response.Redirect(@"/View/Login.aspx");
            }

            // Both values come from the last refresh method that ran. Type "0" (company) matches
            // no branch, so the company record is never deleted here.
            string strType = HidType.Text;
            string strValue = HidBaseID.Text;
            String strEvent = "";
            if (strType != "0")
            {
                if (strType == "1")
                {
                    //删除指定的部门记录
                    Ixtalix.BLL.Dept bp = new Ixtalix.BLL.Dept();
                    if (bp.Delete(Int32.Parse(strValue)))
                    {
                        strEvent = "删除部门";
                        ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                        // Department node ids are the bare department id. After the delete, the
                        // root is selected and the company form refreshed, so the hidden fields
                        // stop pointing at the deleted record.
                        CompanyTree.RemoveNode(strValue);
                        CompanyTree.SelectNode("0");
                        RefreshPageCompanyData();
                    }
                    else
                    {
                        ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                    }
                }
                else if (strType == "2")
                {
                    //删除指定的人员记录
                    Ixtalix.BLL.Person bp = new Ixtalix.BLL.Person();
                    if (bp.Delete(Int32.Parse(strValue)))
                    {
                        strEvent = "删除人员";
                        ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                        // Person nodes carry the "PSN" prefix, so the bare id from HidBaseID gets
                        // it added back.
                        CompanyTree.RemoveNode("PSN" + strValue);
                        CompanyTree.SelectNode("0");
                        RefreshPageCompanyData();
                    }
                    else
                    {
                        ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                    }
                }
            }

            // strEvent is set only after a successful delete, so failed deletes and the company
            // type leave no log row.
            if (!string.IsNullOrEmpty(strEvent))
            {
                Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                lo.OL_Date = DateTime.Now;
                lo.OL_Event = strEvent;
                // The session user id must parse as an int, otherwise the log write throws after
                // the delete has already been done.
                lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                lo.OL_ParentObjectName = "系统管理";
                lo.OL_ObjectName = this.Page.Title;
                lo.OL_SQL = "";
                bo.Add(lo);
            }

        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null ||
              Session["userpwd"] == null ||
              Session["role"] == null)
            {
                Response.Redirect(@"/View/Login.aspx");
            }

            string strDate = "";
            // The branch is chosen by the form type recorded by the last refresh, and HidBaseID
            // names the record.
            string strType = HidType.Text;        
            string strValue = HidBaseID.Text;
            string strEvent = "";

            if (strType == "0")
            {
                //公司信息处理
                Ixtalix.BLL.Company bc = new Ixtalix.BLL.Company();
                // The stored company row is loaded first and then every editable field is
                // overwritten with trimmed form text, so fields missing from the form keep their
                // stored values.
                Ixtalix.Model.Company mc = bc.GetModel(1);
                mc.EP_Name = Txtep_name.Text.Trim();
                mc.EP_ShortName = Txtep_shortname.Text.Trim();
                mc.EP_Phone = Txtep_phone.Text.Trim();
                mc.EP_Fax = Txtep_fax.Text.Trim();
                mc.EP_PostCode = Txtep_postcode.Text.Trim();
                mc.EP_WebSite = Txtep_website.Text.Trim();
                mc.EP_Address = Txtep_address.Text.Trim();
                DateTime dt = Dtep_setupdate.SelectedDate;
                mc.EP_SetupDate = Dtep_setupdate.SelectedDate;
                mc.EP_Employee = Txtep_employee.Text.Trim();
                mc.EP_AccountNo = Txtep_accountno.Text.Trim();
                mc.EP_TaxNo = Txtep_taxno.Text.Trim();
                mc.EP_Bank = Txtep_bank.Text.Trim();
                mc.EP_ManageRange = Txtep_managerange.Text.Trim();
                mc.EP_PropertyNo = Txtep_propertyno.Text.Trim();
                mc.EP_CorpPerson = Txtep_corpperson.Text.Trim();
                mc.EP_RegAmount = Txtep_regamount.Text.Trim();
                mc.EP_YearProfit = Txtep_yearprofit.Text.Trim();
                mc.EP_YearMoney = Txtep_yearmoney.Text.Trim();
                mc.EP_Industry = Txtep_industry.Text.Trim();
                mc.EP_Memo = Txtep_memo.Text.Trim();

                bool result = false;
                // After RefreshPageCompanyData, HidBaseID is "1", which makes this an update of
                // record 1.
                if (strValue.Length > 0)
                {
                    result = bc.Update(mc);
                    strEvent = "更新";
                }
                else
                {
                    // Add returns an int, and Convert.ToBoolean treats any non-zero value as
                    // success.
                    result = Convert.ToBoolean(bc.Add(mc));
                    strEvent = "新增";
                }

                if (result)
                {
                    /* 记录系统操作日志 */
                    Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                    lo.OL_Date = DateTime.Now;
                    lo.OL_Event = strEvent;
                    lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                    lo.OL_ParentObjectName = "系统管理";
                    lo.OL_ObjectName = this.Page.Title;
                    lo.OL_SQL = "";
                    bo.Add(lo);
                    ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                }
            }
            else if (strType == "1")
            {
                //部门信息处理
                Ixtalix.BLL.Dept bp = new Ixtalix.BLL.Dept();
                // The stored department is loaded and only its four form fields change, so the
                // parent and company links stay the same.
                Ixtalix.Model.Dept mp = bp.GetModel(Int32.Parse(strValue));
                mp.DE_DeptName = Txtde_deptname.Text.Trim();
                mp.DE_ChiefManager = Txtde_chiefmanager.Text.Trim();
                mp.DE_MinorManager = Txtde_minormanager.Text.Trim();
                mp.DE_DeptDesc = Txtde_deptdesc.Text.Trim();
                bool result = false;
                if (strValue.Length > 0)
                {
                    result = bp.Update(mp);
                    strEvent = "更新";
                }
                else
                {
                    result = Convert.ToBoolean(bp.Add(mp));
                    strEvent = "新增";
                }

                if (result)
                {
                    /* 记录系统操作日志 */
                    Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                    lo.OL_Date = DateTime.Now;
                    lo.OL_Event = strEvent;
                    lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                    lo.OL_ParentObjectName = "系统管理";
                    lo.OL_ObjectName = this.Page.Title;
                    lo.OL_SQL = "";
                    bo.Add(lo);
                    ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                }
            }
            else if (strType == "2")
            {
                //弹出人员信息处理
                Ixtalix.BLL.Person bp = new Ixtalix.BLL.Person();
                Ixtalix.Model.Person mp = bp.GetModel(Int32.Parse(strValue));
                mp.PS_Name = Txtps_name.Text.Trim();
                mp.PS_User = Txtps_user.Text.Trim();
                mp.PS_Password = Txtps_password.Text.Trim();
                mp.PS_Sex = Int32.Parse(CbSex.SelectedItem.Value);

                // When the picker has a value, only the part before the first space is kept, for
                // example "1985-03-02 0:00:00" becomes "1985-03-02". An empty result or
                // "0001-01-01" becomes 1900-01-01, and a picker with no value stores 1980-01-01.
                // Convert.ToDateTime parses with the current culture.
                if (dtPS_birth.Value != null)
                {
                    strDate = dtPS_birth.Text.Trim();
                    strDate = strDate.Split(' ')[0];
                    if (string.IsNullOrEmpty(strDate) || strDate == "0001-01-01")
                    {
                        strDate = "1900-01-01";
                    }
                    mp.PS_Birth = System.Convert.ToDateTime(strDate);
                }
                else
                {
                    DateTime dt = System.Convert.ToDateTime("1980-01-01");
                    mp.PS_Birth = dt;
                }

                mp.PS_Position = Txtps_position.Text.Trim();
                mp.PS_EmployeeNo = Txtps_employeeno.Text.Trim();
                mp.PS_Telephone1 = Txtps_telephone1.Text.Trim();
                mp.PS_Telephone2 = Txtps_telephone2.Text.Trim();
                mp.PS_EMail = Txtps_email.Text.Trim();
                mp.PS_QQ = Txtps_qq.Text.Trim();
                // Every save through this form marks the person as on the job.
                mp.PS_IsOnJob = 1;
                mp.PS_Lock = Convert.ToInt32(ckPS_lock.Checked);
                mp.PS_Dept = Int32.Parse(HidDept.Text);
                bool result = false;
                if (strValue.Length > 0)
                {
                    //更新人员可经历信息
                    //生成新的校验码
                    if (Txtps_password.Text.Trim() != bp.GetModel(int.Parse(strValue)).PS_Password)
                    {
                        Ixtalix.BLL.PersonSystemConfigure bps = new Ixtalix.BLL.PersonSystemConfigure();
                        Ixtalix.Model.PersonSystemConfigure mps = bps.GetModel(int.Parse(strValue));

                        mps.PSC_System = Guid.NewGuid().ToString();
                        bps.Update(mps);

                        // Example: password "abc", id "42" and GUID g are hashed as md5("abc42" +
                        // g).
                        string passwordconfirm = md5(Txtps_password.Text.Trim() + strValue + mps.PSC_System);
                        mp.PS_Password = passwordconfirm;
                    }
                    result = bp.Update(mp);
                    strEvent = "更新";

                    int roleId = int.Parse(this.cbRole.SelectedItem.Value);
                    Ixtalix.BLL.UserRole bur = new Ixtalix.BLL.UserRole();
                    Ixtalix.Model.UserRole mur = new Ixtalix.Model.UserRole();
                    // The role link is replaced: every role row for the user is deleted and then
                    // one row with the selected role is added.
                    bur.DeleteByUser(int.Parse(strValue));
                    mur.UR_User = int.Parse(strValue);
                    mur.UR_Role = int.Parse(cbRole.SelectedItem.Value);
                    bur.Add(mur);
                }
                else
                {
                    bool isOverLimited = false;
                    // If more than 10 valid users are counted, a warning appears and the handler
                    // returns before anything is inserted.
                    int counts = bp.GetValidUserCount();
                    if (counts > 10)
                    {
                        ExtNet.Msg.Alert("警告", "<font color='red'>当前系统的允许用户数已经超过实际购买数据量，您可在公司组织结构页面停用某些用户或将某些人员设置为离职，或者请向系统提供商购买更加高级版本。谢谢！</font>").Show();
                        return;
                    }

                    if (isOverLimited)
                    {
                        result = false;
                        ExtNet.Msg.Alert("警告", "<font color='red'>当前系统的允许用户数已经超过实际购买数据量，您可在公司组织结构页面停用某些用户或将某些人员设置为离职，或者请向系统提供商购买更加高级版本。谢谢！</font>").Show();
                        return;
                    }
                    //新增人员           
                    int psCode = bp.Add(mp);

                    result = Convert.ToBoolean(psCode);
                    strEvent = "新增";
                    //同步新增系统配置信息                    
                    Ixtalix.BLL.PersonSystemConfigure bpsc = new Ixtalix.BLL.PersonSystemConfigure();
                    Ixtalix.Model.PersonSystemConfigure mpsc = new Ixtalix.Model.PersonSystemConfigure();
                    mpsc.PSC_Code = psCode;
                    mpsc.PSC_EMail = Txtps_email.Text.Trim();
                    mpsc.PSC_SysTheme = "default";
                    mpsc.PSC_Language = "1";

                    mpsc.PSC_System = Guid.NewGuid().ToString();
                    bpsc.Add(mpsc);

                    string passwordconfirm = md5(Txtps_password.Text.Trim() + psCode.ToString() + mpsc.PSC_System);
                    mp = bp.GetModel(psCode);
                    mp.PS_Password = passwordconfirm;
                    bp.Update(mp);

                    // A new person gets exactly one role row, built from the combo box's current
                    // selection.
                    Ixtalix.BLL.UserRole bur = new Ixtalix.BLL.UserRole();
                    Ixtalix.Model.UserRole mur = new Ixtalix.Model.UserRole();
                    mur.UR_User = psCode;
                    mur.UR_Role = int.Parse(cbRole.SelectedItem.Value);
                    bur.Add(mur);
                }

                if (result)
                {
                    /* 记录系统操作日志 */
                    Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                    lo.OL_Date = DateTime.Now;
                    lo.OL_Event = strEvent;
                    lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                    lo.OL_ParentObjectName = "系统管理";
                    lo.OL_ObjectName = this.Page.Title;
                    lo.OL_SQL = "";
                    bo.Add(lo);
                    ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                }
            }
        }

        /// <summary>
        ///  新增部门部门
        /// </summary>
        protected void btnNewDeptSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null ||
              Session["userpwd"] == null ||
              Session["role"] == null)
            {
                Response.Redirect(@"/View/Login.aspx");
            }

            Ixtalix.BLL.Dept bp = new Ixtalix.BLL.Dept();
            Ixtalix.Model.Dept mp = new Ixtalix.Model.Dept();
            mp.DE_DeptName = TxtNewDeptNameValue.Text.Trim();
            mp.DE_DeptDesc = TxtNewDeptDesc.Text.Trim();
            // New departments always belong to company 1.
            mp.DE_CompanyID = 1;
            // With a department node selected, HidBaseID becomes the parent id. From the company
            // root, the parent is 0, which makes a top-level department.
            if (HidType.Text != "0")
            {
                mp.DE_ParentDept = int.Parse(HidBaseID.Text);
            }
            else
            {
                mp.DE_ParentDept = 0;   //一级目录
            }
            int pCode = bp.Add(mp);

            bool result = Convert.ToBoolean(pCode);
            if (result)
            {
                /* 记录系统操作日志 */
                Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                lo.OL_Date = DateTime.Now;
                lo.OL_Event = "新增部门";
                lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                lo.OL_ParentObjectName = "系统管理";
                lo.OL_ObjectName = this.Page.Title;
                lo.OL_SQL = "";
                bo.Add(lo);
                NewDept_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();

                // The new department node uses the id returned by Add, matching the ids
                // BuildDeptTree gives and the ones RemoveNode expects.
                TreeNode childNode = new TreeNode(pCode.ToString(), TxtNewDeptNameValue.Text.Trim(), Icon.House);                
                if (HidType.Text != "0")
                {
                    CompanyTree.AppendChild(HidBaseID.Text, childNode);                    
                }
                else
                {
                    CompanyTree.AppendChild("0", childNode);                    
                }
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }           
        }

        protected void btnNewPersonSave_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.Person bp = new Ixtalix.BLL.Person();
            Ixtalix.Model.Person mp = new Model.Person();

            bool isOverLimited = false;
            // The same more-than-10 valid user check as the add branch in BtnSave_Click, run
            // before any insert.
            int counts = bp.GetValidUserCount();
            if (counts > 10)
            {
                isOverLimited = true;
            }

            if (isOverLimited)
            {
                ExtNet.Msg.Alert("警告", "<font color='red'>当前系统的允许用户数已经超过实际购买数据量，您可在公司组织结构页面停用某些用户或将某些人员设置为离职，或者请向系统提供商购买更加高级版本。谢谢！</font>").Show();
                return;
            }

            mp.PS_Name = txtNewPersonName.Text.Trim();
            mp.PS_User = txtNewPersonUser.Text.Trim();
            mp.PS_Password = txtNewPersonPsw.Text.Trim();
            // The "new person" toolbar item is visible only in department view, where HidBaseID
            // holds the department id.
            mp.PS_Dept = Int32.Parse(HidBaseID.Text);
            mp.PS_IsOnJob = 1;
            // Add supplies the new id. The configure row, the GUID and the hashed password then
            // follow in the same order as the add branch in BtnSave_Click.
            int psId = bp.Add(mp);

            bool result = Convert.ToBoolean(psId);
            if (result)
            {
                //同步新增系统配置信息
                Ixtalix.BLL.PersonSystemConfigure bpsc = new Ixtalix.BLL.PersonSystemConfigure();
                Ixtalix.Model.PersonSystemConfigure mpsc = new Ixtalix.Model.PersonSystemConfigure();
                mpsc.PSC_Code = psId;
                mpsc.PSC_SysTheme = "default";
                mpsc.PSC_Language = "1";

                mpsc.PSC_System = Guid.NewGuid().ToString();
                bpsc.Add(mpsc);

                string passwordconfirm = md5(txtNewPersonPsw.Text.Trim() + psId.ToString() + mpsc.PSC_System);
                mp = bp.GetModel(psId);
                mp.PS_Password = passwordconfirm;
                bp.Update(mp);

                NewPerson_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();

                // 载入新的树节点
                TreeNode childNode = new TreeNode("PSN" + psId.ToString(), txtNewPersonName.Text.Trim(), Icon.User);
                // The node gets the "PSN" prefix and is appended under the selected department's
                // node.
                CompanyTree.AppendChild(HidBaseID.Text, childNode);
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        /// <summary>
        /// 删除部门
        /// </summary>     
        protected void BtnNewDeptDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null ||
              Session["userpwd"] == null ||
              Session["role"] == null)
            {
                Response.Redirect(@"/View/Login.aspx");
            }

            string strID = HidBaseID.Text;
            Ixtalix.BLL.Dept bp = new Ixtalix.BLL.Dept();

            Ixtalix.BLL.Person bpp = new Ixtalix.BLL.Person();
            // Deletion is refused while any person still has PS_Dept equal to this id. The value
            // is built into the condition through int.Parse, so only a number reaches it.
            int counts = bpp.GetRecordCount(" PS_Dept=" + int.Parse(strID));
            if (counts > 0)
            {
                ExtNet.Msg.Alert("警告", "<font color='green'>删除记录失败，请先删除本部门所属人员或变更这些人员的所属部门！</font>").Show();
                return;
            }

            if (bp.Delete(Int32.Parse(strID)))
            {
                /* 记录系统操作日志 */
                Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                lo.OL_Date = DateTime.Now;
                lo.OL_Event = "删除部门";
                lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                lo.OL_ParentObjectName = "系统管理";
                lo.OL_ObjectName = this.Page.Title;
                lo.OL_SQL = "";
                bo.Add(lo);

                ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                // The node is removed by the bare department id, then the view resets to the
                // company root so the hidden fields no longer name the deleted department.
                CompanyTree.RemoveNode(strID);
                CompanyTree.SelectNode("0");
                RefreshPageCompanyData();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }
        /// <summary>
        /// 删除用户
        /// </summary>     
        protected void BtnNewPersonDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null ||
              Session["userpwd"] == null ||
              Session["role"] == null)
            {
                Response.Redirect(@"/View/Login.aspx");
            }

            string strID = HidBaseID.Text;
            Ixtalix.BLL.Person bp = new Ixtalix.BLL.Person();          
            if (bp.Delete(Int32.Parse(strID)))
            {
                /* 记录系统操作日志 */
                Ixtalix.BLL.OperateLog bo = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog lo = new Ixtalix.Model.OperateLog();
                lo.OL_Date = DateTime.Now;
                lo.OL_Event = "删除人员";
                lo.OL_User = int.Parse(Session["currentUserID"].ToString());
                lo.OL_ParentObjectName = "系统管理";
                lo.OL_ObjectName = this.Page.Title;
                lo.OL_SQL = "";
                bo.Add(lo);

                ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                // Person nodes are addressed as "PSN" plus the id, the same form that
                // BuildDeptTree and btnNewPersonSave_Click use.
                CompanyTree.RemoveNode("PSN"+strID);
                CompanyTree.SelectNode("0");
                RefreshPageCompanyData();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }


        /// <summary>
        /// 弹出窗体的查询事件
        /// </summary>
        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            //构造查询条件语句
            strCondition = @" DE_DeptName like '%" + (strCondition ?? string.Empty).Replace("'", "''") + "%'";
            // A null condition is treated as empty, which gives '%%' and matches every department
            // name. No company condition is added here, and single quotes are doubled as in
            // BuildDeptSet.
            DataSet ds;
            //执行相关的数据查询操作
            Ixtalix.BLL.Dept bp = new Ixtalix.BLL.Dept();
            ds = bp.GetList(strCondition);
            //重新绑定数据
            PopupDeptStore.DataSource = ds.Tables[0];
            // Only the store is rebound; the grid's columns stay as they are.
            PopupDeptStore.DataBind();
        }
        #endregion

        #region Hash处理用户密码函数
        /// <summary>
        /// Hashes the UTF-8 bytes with MD5. BitConverter.ToString writes the 16 bytes as uppercase
        /// hex pairs joined by hyphens, so the result is always 47 characters, such as "9F-86-…".
        /// </summary>
        public string md5(string str)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            return System.BitConverter.ToString(result);
        }
        #endregion
    }
}
