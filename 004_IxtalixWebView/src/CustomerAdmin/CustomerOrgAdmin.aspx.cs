/*
 * Code-behind for the customer organisation admin page, built on Ext.Net controls. Page_Load hides
 * toolbar buttons according to a per-menu permission string kept in session. The grid store pulls
 * one page of organisations through tb_customerorg_DataBind. Delete, save and export run as direct
 * events: save writes the organisation, and for a new one also two contact records and any new
 * departments, logging each successful step. StoreDeptDataBind fills both department combos for
 * the organisation whose id is held in Hid.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Collections.Generic;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.CustomerAdmin
{
    public partial class CustomerOrgAdmin : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every handler that changes data repeats this session check; Response.Redirect with
            // one argument ends the current response, so nothing below runs for a signed-out user.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Permissions only need applying on the full page request, since Ajax direct events do
            // not re-render these buttons.
            if (!Ext.Net.X.IsAjaxRequest)
            {
                // MenuList maps a menu name to a string of '0'/'1' flags; a missing session entry
                // leaves every button visible.
                System.Collections.Generic.Dictionary<string, string> userRights = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                if (userRights != null)
                {

                    // The indexer throws KeyNotFoundException if this menu key is absent from the
                    // dictionary.
                    string userRight = userRights["客户单位"];
                    if (!string.IsNullOrEmpty(userRight))
                    {
                        // Each pass reads the same fixed positions of the flag string, so the
                        // outcome is the same however many times the loop runs.
                        for (int i = 0; i < userRight.Length; i++)
                        {
                            // Position 0 set to '0' hides only the add button and skips the finer
                            // checks in the else branch.
                            if (userRight[0].Equals('0'))
                            {
                                BtnAdd.Visible = false;
                            }
                            else
                            {
                                // Positions 1, 2, 3 and 5 control add, edit plus save, delete and
                                // export; position 4 is not read. For example "110101" hides edit,
                                // save and export. A string shorter than six characters throws
                                // IndexOutOfRangeException here.
                                if (userRight[1].Equals('0')) { BtnAdd.Visible = false; } if (userRight[2].Equals('0')) { BtnEdit.Visible = false; BtnSave.Visible = false; } if (userRight[3].Equals('0')) { BtnDel.Visible = false; } if (userRight[5].Equals('0')) { BtnToExcel.Visible = false; }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called by the store when the grid pages or filters; the filter plugin's parameters are
        /// turned into a where clause for the business layer.
        /// </summary>
        protected void tb_customerorg_DataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.CustomerOrg customerOrgBLL = new Ixtalix.BLL.CustomerOrg();
            string wherestr = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_customerorg_Filter.ParamPrefix]);
            if (String.IsNullOrEmpty(wherestr)) wherestr = "";

            // The total is counted with the same where clause, so the grid's pager matches the
            // filtered rows.
            e.Total = customerOrgBLL.GetRecordCount(wherestr);
            // The last two arguments are the start offset and start plus page size; with Start 20
            // and Limit 10 the call receives 20 and 30.
            IList<Ixtalix.Model.CustomerOrg> customerOrgList = customerOrgBLL.GetModelListByPage(wherestr, "", e.Start, e.Start + e.Limit);
            tb_customerorg_MainStore.DataSource = customerOrgList;
            tb_customerorg_MainStore.DataBind();
        }

        #region 删除行
        protected void BtnDel_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.CustomerOrg customerOrgBLL = new Ixtalix.BLL.CustomerOrg();

            // The grid's row selection model supplies the ids of the selected rows.
            Ext.Net.RowSelectionModel sm = tb_customerorg_Grid.SelectionModel.Primary as Ext.Net.RowSelectionModel;
            int tb_customerOrgid = 0;

            int recordCount = 0;
            Ixtalix.BLL.CustomerDept customerDeptBLL = new Ixtalix.BLL.CustomerDept();
            // Rows are deleted one by one, and each success writes its own log entry.
            foreach (Ext.Net.SelectedRow row in sm.SelectedRows)
            {
                tb_customerOrgid = int.Parse(row.RecordID);

                // An organisation that still has departments may not be deleted.
                recordCount = customerDeptBLL.GetRecordCount(" DE_CompanyID=" + tb_customerOrgid);
                // Returning here stops the loop: rows deleted earlier in the same click stay
                // deleted, and the grid is not reloaded.
                if (recordCount > 0) { Ext.Net.X.Msg.Alert("警告", "<font color='green'>删除记录失败，请先删除本单位所属部门和人员或变更这些客户的所属部门和单位！</font>").Show(); return; }

                if (customerOrgBLL.Delete(tb_customerOrgid))
                {
                    Ixtalix.BLL.OperateLog operateLogBLL = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog operateLogModel = new Ixtalix.Model.OperateLog();
                    operateLogModel.OL_Date = System.DateTime.Now;
                    operateLogModel.OL_Event = "删除";
                    operateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    operateLogModel.OL_ParentObjectName = "客户销售";
                    operateLogModel.OL_ObjectName = this.Page.Title;
                    operateLogModel.OL_SQL = "";
                    operateLogBLL.Add(operateLogModel);

                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }

            }
            // Reloading makes the grid fetch its page again through tb_customerorg_DataBind.
            tb_customerorg_Grid.Reload();
        }

        #endregion

        #region 提交按钮事件
        /// <summary>
        /// Saves the edit window. A non-empty Hid means an existing organisation is updated; an
        /// empty one means a new organisation plus its first two contacts is created.
        /// </summary>
        protected void BtnSave_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.CustomerOrg customerOrgBLL = new Ixtalix.BLL.CustomerOrg();
            Ixtalix.Model.CustomerOrg customerOrgModel = new Ixtalix.Model.CustomerOrg();

            // For an update the stored record is loaded first, so fields not bound to the form
            // keep their saved values.
            if (Hid.Text.Length > 0) { customerOrgModel = customerOrgBLL.GetModel(int.Parse(Hid.Text)); }

            customerOrgModel.EP_Name = Txtep_name.Text.Trim();
            customerOrgModel.EP_ShortName = Txtep_shortname.Text.Trim();
            customerOrgModel.EP_Phone = Txtep_phone.Text.Trim();
            customerOrgModel.EP_Fax = Txtep_fax.Text.Trim();
            customerOrgModel.EP_PostCode = Txtep_postcode.Text.Trim();
            customerOrgModel.EP_Type = Txtep_type.Text.Trim();
            customerOrgModel.EP_WebSite = Txtep_website.Text.Trim();
            customerOrgModel.EP_Address = Txtep_address.Text.Trim();
            customerOrgModel.EP_Grade = Txtep_grade.Text.Trim();
            customerOrgModel.EP_SetupDate = Txtep_setupdate.Text.Trim();
            customerOrgModel.EP_Employee = Txtep_employee.Text.Trim();
            customerOrgModel.EP_AccountNo = Txtep_accountno.Text.Trim();
            customerOrgModel.EP_TaxNo = Txtep_taxno.Text.Trim();
            customerOrgModel.EP_Bank = Txtep_bank.Text.Trim();
            customerOrgModel.EP_ManageRange = Txtep_managerange.Text.Trim();
            customerOrgModel.EP_Property = Txtep_property.Text.Trim();
            customerOrgModel.EP_BusinessPattern = Txtep_businesspattern.Text.Trim();
            customerOrgModel.EP_CorpPerson = Txtep_corpperson.Text.Trim();
            customerOrgModel.EP_RegAmount = Txtep_regamount.Text.Trim();
            customerOrgModel.EP_YearMoney = Txtep_yearmoney.Text.Trim();
            customerOrgModel.EP_YearCheckDate = Txtep_yearcheckdate.Text.Trim();
            customerOrgModel.EP_BackFundLimit = Txtep_backfundlimit.Text.Trim();
            customerOrgModel.EP_UserNo = Txtep_userno.Text.Trim();
            customerOrgModel.EP_Memo = Txtep_memo.Text.Trim();

            string retKey = "";
            bool submitResult = false;
            string operateStr = "";
            // retKey is set only in the add branch; the contact block below also runs only when
            // Hid is empty, so it always has the new id to parse.
            if (Hid.Text.Length > 0)
            {
                submitResult = customerOrgBLL.Update(customerOrgModel);
                operateStr = "更新";
            }
            else
            {
                retKey = customerOrgBLL.Add(customerOrgModel).ToString();
                // Add's result converted to text and parsed back; any value above zero counts as
                // success and serves as the new organisation id.
                if (int.Parse(retKey) > 0) { submitResult = true; } else { submitResult = false; }
                operateStr = "新增";
            }
            if (submitResult)
            {
                Ixtalix.BLL.OperateLog operateLogBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog operateLogModel = new Ixtalix.Model.OperateLog();
                operateLogModel.OL_Date = System.DateTime.Now;
                operateLogModel.OL_Event = operateStr;
                operateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                operateLogModel.OL_ParentObjectName = "客户销售";
                operateLogModel.OL_ObjectName = this.Page.Title;
                operateLogModel.OL_SQL = "";
                operateLogBLL.Add(operateLogModel);
            }
            else
            {
                // A failed organisation save ends the handler with no message and no contact
                // records written.
                return;
            }

            //客户资料
            if (Hid.Text.Length == 0)
            {
                // deptCode holds the combo's selected value; comparing it with the displayed text
                // tells whether an existing department was picked.
                string deptCode = "";

                Ixtalix.BLL.Customer customerBLL = new Ixtalix.BLL.Customer();
                Ixtalix.Model.Customer customerModel = new Ixtalix.Model.Customer();
                Ixtalix.BLL.CustomerDept customerDeptBLL = new Ixtalix.BLL.CustomerDept();
                Ixtalix.Model.CustomerDept customerDeptModel = new Ixtalix.Model.CustomerDept();

                // HidCustomer1 holds an existing contact id; when it is empty a blank model is
                // filled and added.
                if (HidCustomer1.Text.Length > 0) { customerModel = customerBLL.GetModel(int.Parse(HidCustomer1.Text)); }
                //第一个联系人信息
                customerModel.CU_Name = Txtcu_name.Text.Trim();
                // The contact is linked to the organisation created above.
                customerModel.CU_Company = int.Parse(retKey);

                if (cbDept.Value == null) { deptCode = ""; } else { deptCode = cbDept.Value.ToString().Trim(); }
                // When value and text differ, an existing entry was chosen and its value is the
                // department id; when they match, the typed text is a new name, so a department is
                // created under the new organisation and its returned id used. If both are empty,
                // a department with an empty name is added.
                if (deptCode != cbDept.Text.Trim())
                {
                    customerModel.CU_Dept = int.Parse(deptCode);
                }
                else
                {
                    customerDeptModel.DE_DeptName = cbDept.Text.Trim();
                    customerDeptModel.DE_CompanyID = int.Parse(retKey);
                    customerModel.CU_Dept = customerDeptBLL.Add(customerDeptModel);
                }

                customerModel.CU_Gender = int.Parse(CbSex.SelectedItem.Value);
                customerModel.CU_ResideAddr = Txtcu_resideaddr.Text.Trim();
                customerModel.CU_OfficeTp = Txtcu_officetp.Text.Trim();
                customerModel.CU_Mobile = Txtcu_mobile.Text.Trim();
                customerModel.CU_QQ = Txtcu_qq.Text.Trim();
                customerModel.CU_Email = Txtcu_email.Text.Trim();
                customerModel.CU_JobPosition = Txtcu_jobposition.Text.Trim();

                // Convert.ToBoolean treats a nonzero numeric result as success; this result is
                // overwritten by the second contact's save below.
                if (HidCustomer1.Text.Length > 0) { submitResult = customerBLL.Update(customerModel); } else { submitResult = Convert.ToBoolean(customerBLL.Add(customerModel)); }

                // A fresh model keeps the second contact from reusing the first contact's fields
                // or id.
                customerModel = new Ixtalix.Model.Customer();
                //第二个联系人信息
                if (HidCustomer2.Text.Length > 0) { customerModel = customerBLL.GetModel(int.Parse(HidCustomer2.Text)); }
                customerModel.CU_Name = Txtcu_name2.Text.Trim();
                customerModel.CU_Company = int.Parse(retKey);

                // Same value-versus-text test as for the first contact, using the second
                // department combo.
                if (cbDept2.Value == null) { deptCode = ""; } else { deptCode = cbDept2.Value.ToString().Trim(); }
                if (deptCode != cbDept2.Text.Trim())
                {
                    customerModel.CU_Dept = int.Parse(deptCode);
                }
                else
                {
                    customerDeptModel = new Ixtalix.Model.CustomerDept();
                    customerDeptModel.DE_DeptName = cbDept2.Text.Trim();
                    customerDeptModel.DE_CompanyID = int.Parse(retKey);
                    customerModel.CU_Dept = customerDeptBLL.Add(customerDeptModel);
                }

                customerModel.CU_Gender = int.Parse(CbSex2.SelectedItem.Value);
                customerModel.CU_ResideAddr = Txtcu_resideaddr2.Text.Trim();
                customerModel.CU_OfficeTp = Txtcu_officetp2.Text.Trim();
                customerModel.CU_Mobile = Txtcu_mobile2.Text.Trim();
                customerModel.CU_QQ = Txtcu_qq2.Text.Trim();
                customerModel.CU_Email = Txtcu_email2.Text.Trim();
                customerModel.CU_JobPosition = Txtcu_jobposition2.Text.Trim();
                // Only this second contact's outcome and operation name reach the final log and
                // the user message.
                if (HidCustomer2.Text.Length > 0) { submitResult = customerBLL.Update(customerModel); operateStr = "更新"; } else { submitResult = Convert.ToBoolean(customerBLL.Add(customerModel)); operateStr = "新增"; }
            }


            // On the update path submitResult and operateStr still hold the organisation update's
            // values, so a second log entry is written then too.
            if (submitResult)
            {
                Ixtalix.BLL.OperateLog operateLogBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog operateLogModel = new Ixtalix.Model.OperateLog();
                operateLogModel.OL_Date = System.DateTime.Now;
                operateLogModel.OL_Event = operateStr;
                operateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                operateLogModel.OL_ParentObjectName = "客户销售";
                operateLogModel.OL_ObjectName = "客户资料";
                operateLogModel.OL_SQL = "";
                operateLogBLL.Add(operateLogModel);

                tb_customerorg_Win.Hide();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                tb_customerorg_Grid.Reload();
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion

        #region 导出到Excel文件

        /// <summary>
        /// Exports the grid rows the client posted into the ExcelGridData field, which is a
        /// postback handler and not a direct event.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            // StoreSubmitDataEventArgs converts the submitted JSON into XML, which DataSet.ReadXml
            // then loads into a table.
            string fileContent = ExcelGridData.Value.ToString();
            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(fileContent, null);
            XmlNode xml = eSubmit.Xml;
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // With no submitted rows ReadXml creates no table and nothing is exported.
            if (ds.Tables.Count > 0)
            {
                DataTable dtJd = ds.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException if either column is missing
                // from the submitted data.
                dtJd.Columns.Remove("EP_Code");
                dtJd.Columns.Remove("EP_Parent");
                dtJd.AcceptChanges();
                // Known columns get display captions; any other column keeps its default caption,
                // which equals its column name.
                foreach (DataColumn dc in dtJd.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "EP_Name": dc.Caption = "名称"; break;
                        case "EP_ShortName": dc.Caption = "简称"; break;
                        case "EP_UserNo": dc.Caption = "手工编号"; break;
                        case "EP_Phone": dc.Caption = "电话(总机)"; break;
                        case "EP_Fax": dc.Caption = "传真(总机)"; break;
                        case "EP_PostCode": dc.Caption = "邮编"; break;
                        case "EP_Address": dc.Caption = "地址"; break;
                        case "EP_Type": dc.Caption = "类型"; break;
                        case "EP_WebSite": dc.Caption = "Web网址"; break;
                        case "EP_Grade": dc.Caption = "等级"; break;
                        case "EP_SetupDate": dc.Caption = "成立时间"; break;
                        case "EP_Employee": dc.Caption = "员工人数"; break;
                        case "EP_Bank": dc.Caption = "开户银行"; break;
                        case "EP_AccountNo": dc.Caption = "帐号"; break;
                        case "EP_TaxNo": dc.Caption = "税号"; break;
                        case "EP_ManageRange": dc.Caption = "经营范围"; break;
                        case "EP_Property": dc.Caption = "企业性质"; break;
                        case "EP_BusinessPattern": dc.Caption = "经营方式"; break;
                        case "EP_CorpPerson": dc.Caption = "法人代表"; break;
                        case "EP_RegAmount": dc.Caption = "注册资金"; break;
                        case "EP_YearMoney": dc.Caption = "去年经营额"; break;
                        case "EP_YearCheckDate": dc.Caption = "年检日期"; break;
                        case "EP_BackFundLimit": dc.Caption = "回款期限"; break;
                        case "EP_Memo": dc.Caption = "备注"; break;
                    }
                }
                // The page title names both the sheet and the downloaded file, falling back to
                // "Export" when the title is empty.
                string excelSheetName = this.Page.Title;
                if (excelSheetName == "")
                {
                    excelSheetName = "Export";
                }
                UtilityExcel.ExportByWeb(dtJd, excelSheetName, excelSheetName + ".xls");
            }

        }
        #endregion

        #region 客户部门下拉
        /// <summary>
        /// Fills the department store for the organisation in Hid; with an empty or non-numeric Hid
        /// the store is left unchanged.
        /// </summary>
        protected void StoreDeptDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            string str_cu_company = Hid.Text;
            int companyId;
            if (!String.IsNullOrEmpty(str_cu_company) && int.TryParse(str_cu_company, out companyId))
            {
                string whereStr = " DE_CompanyID=" + companyId;
                Ixtalix.BLL.CustomerDept customerDeptBLL = new Ixtalix.BLL.CustomerDept();
                System.Data.DataSet ds = customerDeptBLL.GetList(whereStr);
                StoreDept.DataSource = ds.Tables[0];
                StoreDept.DataBind();
                // Both combos select the first department if any, otherwise they are cleared,
                // which makes the save handler's value-versus-text test see a new department name.
                if (cbDept.Items.Count > 0) { cbDept.SelectedIndex = 0; } else { cbDept.SetValue(null); }
                if (cbDept2.Items.Count > 0) { cbDept2.SelectedIndex = 0; } else { cbDept2.SetValue(null); }
            }
        }
        #endregion
    }
}
