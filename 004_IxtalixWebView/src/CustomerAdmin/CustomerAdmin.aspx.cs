/*
 * Runs the customer records page: a paged grid of customers, an edit window that adds or updates a
 * customer, row deletion, an Excel export of the grid, and lookup popups for organisations and
 * departments. Grid paging goes through tb_customer_DataBind, which turns the client filter into a
 * where clause and asks the customer business class for a count and one page of rows. Save, delete
 * and export each check the login session first, call the business layer, and on success write an
 * entry to the operation log with the current user id from the session. Hidden fields carry state
 * between client and server: Hid holds the id of the customer being edited, HidOrg the chosen
 * organisation, and HidType the kind of popup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Ext.Net;
using Ixtalix.Web;
using Ixtalix.BLL;
using Ixtalix.Model;

using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.CustomerAdmin
{
    public partial class CustomerAdmin : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A user counts as logged in only when all three session keys are set; if any is
            // missing, the request is sent to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Button visibility is set only on a full page load, because Ajax requests from
            // Ext.Net do not rebuild the page.
            if (!ExtNet.IsAjaxRequest)
            {
                // MenuList is expected to map menu names to permission strings. This page reads
                // the entry under its own menu key, and nothing is hidden when the dictionary is
                // not in the session.
                Dictionary<string, string> sysMenu = (Dictionary<string, string>)Session["MenuList"];
                if (sysMenu != null)
                {
                    string sysMenuSubStr = sysMenu["客户资料"];
                    if (!string.IsNullOrEmpty(sysMenuSubStr))
                    {
                        // Each character is a flag, and '0' hides buttons: positions 0 and 1 hide
                        // BtnAdd, 2 hides BtnEdit and BtnSave, 3 hides BtnDel, 5 hides BtnToExcel,
                        // and position 4 is not read. For example, "111011" hides only BtnDel. The
                        // loop repeats the same checks for every character, so the result is the
                        // same as running them once.
                        for (int i = 0; i < sysMenuSubStr.Length; i++)
                        {
                            if (sysMenuSubStr[0].Equals('0'))
                            {
                                BtnAdd.Visible = false;
                            }
                            if (sysMenuSubStr[1].Equals('0'))
                            {
                                BtnAdd.Visible = false;
                            }
                            if (sysMenuSubStr[2].Equals('0'))
                            {
                                BtnEdit.Visible = false;
                                BtnSave.Visible = false;
                            }
                            if (sysMenuSubStr[3].Equals('0'))
                            {
                                BtnDel.Visible = false;
                            }
                            if (sysMenuSubStr[5].Equals('0'))
                            {
                                BtnToExcel.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Server handler for the store's paging requests. It runs once for each page the grid asks
        /// for, and it also runs when the grid is reloaded after a save or delete.
        /// </summary>
        protected void tb_customer_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.Customer tb_customer_BLL = new Ixtalix.BLL.Customer();

            // UtilityFilter.ToWhere turns the grid filter parameters into a where-clause fragment.
            // A null result is turned into an empty string so the business calls always get a
            // string.
            string strCondition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_customer_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(strCondition))
            {
                strCondition = "";
            }
            // The total count uses the same condition as the page query, so the pager's page count
            // matches the filtered rows.
            e.Total = tb_customer_BLL.GetRecordCount(strCondition);
            // The last two arguments are the start offset and start plus limit. For example, Start
            // 40 and Limit 20 pass 40 and 60.
            DataSet ds = tb_customer_BLL.GetListDetailByPage(strCondition, "", e.Start, e.Start + e.Limit);

            tb_customer_MainStore.DataSource = ds.Tables[0];
            tb_customer_MainStore.DataBind();
        }

        /// <summary>
        /// Deletes every selected grid row, one at a time, by the integer id held in the row's
        /// RecordID.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.Customer bll = new Ixtalix.BLL.Customer();
            RowSelectionModel sm = tb_customer_Grid.SelectionModel.Primary as RowSelectionModel;
            int intSelectID = 0;
            // Each row gets its own delete call, log entry and notification, so a partial failure
            // shows one success or failure message per row. With no selection nothing is deleted,
            // but the grid is still reloaded.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                intSelectID = int.Parse(row.RecordID);

                // A log entry is written only when Delete reports success.
                if (bll.Delete(intSelectID))
                {
                    Ixtalix.BLL.OperateLog operatelog_BLL = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog operatelog_Model = new Ixtalix.Model.OperateLog();

                    operatelog_Model.OL_Date = DateTime.Now;
                    operatelog_Model.OL_Event = "删除";
                    operatelog_Model.OL_User = int.Parse(Session["currentUserID"].ToString());
                    operatelog_Model.OL_ParentObjectName = "客户销售";
                    operatelog_Model.OL_ObjectName = this.Page.Title;
                    operatelog_Model.OL_SQL = "";

                    operatelog_BLL.Add(operatelog_Model);

                    Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // Reloading runs tb_customer_DataBind again, so the grid shows what the database holds
            // after all the deletes.
            tb_customer_Grid.Reload();
        }

        /// <summary>
        /// Saves the edit window. A non-empty Hid means an existing customer is loaded, changed and
        /// updated; an empty Hid means a new model is filled and added.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strQueryBeforeCK = "";
            Ixtalix.BLL.Customer bll = new Ixtalix.BLL.Customer();
            Ixtalix.Model.Customer model = new Ixtalix.Model.Customer();

            // Loading the stored model first keeps any fields this form does not set on an
            // existing record.
            if (Hid.Text.Length > 0)
            {
                model = bll.GetModel(int.Parse(Hid.Text));
            }

            model.CU_UserNo = Txtcu_userno.Text.Trim();
            model.CU_Name = Txtcu_name.Text.Trim();
            model.CU_EnglishName = Txtcu_englishname.Text.Trim();
            // HidOrg must hold an integer organisation id here, or int.Parse throws.
            model.CU_Company = int.Parse(HidOrg.Text.Trim());

            if (cbDept.Value == null)
            {
                strQueryBeforeCK = "";
            }
            else
            {
                strQueryBeforeCK = cbDept.Value.ToString().Trim();
            }

            // The department combo holds either a picked item, whose value is the department id
            // and differs from its shown text, or text typed by the user, where the value equals
            // the text. For example, picking "Sales" with value "7" stores 7. Typing "Finance"
            // makes value and text both "Finance", so a new department with that name is added
            // under HidOrg's organisation and the id returned by Add is stored.
            if (strQueryBeforeCK != cbDept.Text.Trim())
            {
                model.CU_Dept = int.Parse(strQueryBeforeCK);
            }
            else
            {
                Ixtalix.BLL.CustomerDept bll_Dept_New = new Ixtalix.BLL.CustomerDept();
                Ixtalix.Model.CustomerDept model_Dept_New = new Ixtalix.Model.CustomerDept();

                model_Dept_New.DE_DeptName = this.cbDept.Text.Trim();
                model_Dept_New.DE_CompanyID = int.Parse(HidOrg.Text.Trim());

                model.CU_Dept = bll_Dept_New.Add(model_Dept_New);
            }

            // The date text may include a time part after a space. Only the part before the first
            // space is kept.
            strQueryBeforeCK = Dtcu_birth.Text.Trim();
            strQueryBeforeCK = strQueryBeforeCK.Split(' ')[0];
            // An empty date or the minimum DateTime, in either separator style, is stored as
            // 1900-01-01.
            if (string.IsNullOrEmpty(strQueryBeforeCK) || (strQueryBeforeCK == "0001-01-01") || (strQueryBeforeCK == "0001/01/01"))
            {
                strQueryBeforeCK = "1900-01-01";
            }

            // Convert.ToDateTime parses using the server's current culture.
            model.CU_Birth = Convert.ToDateTime(strQueryBeforeCK);

            // Every code combo follows the same pattern: a selected value is parsed as an integer,
            // and an empty selection stores a fixed fallback code (12 for gender, 20 for culture,
            // 1 for the others).
            if (!string.IsNullOrEmpty(CbSex.SelectedItem.Value))
            {
                model.CU_Gender = int.Parse(CbSex.SelectedItem.Value);
            }
            else
            {
                model.CU_Gender = 12;
            }

            model.CU_GraduateSchool = Txtcu_graduateschool.Text.Trim();
            model.CU_ResideAddr = Txtcu_resideaddr.Text.Trim();
            model.CU_PostalCode = Txtcu_postalcode.Text.Trim();
            model.CU_HouseTp = Txtcu_housetp.Text.Trim();
            model.CU_OfficeTp = Txtcu_officetp.Text.Trim();
            model.CU_Telephone1 = Txtcu_telephone1.Text.Trim();
            model.CU_Telephone2 = Txtcu_telephone2.Text.Trim();
            model.CU_Telephone3 = Txtcu_telephone3.Text.Trim();
            model.CU_Mobile = Txtcu_mobile.Text.Trim();
            model.CU_MSN = Txtcu_msn.Text.Trim();
            model.CU_QQ = Txtcu_qq.Text.Trim();
            model.CU_Email = Txtcu_email.Text.Trim();
            model.CU_JobPosition = Txtcu_jobposition.Text.Trim();

            if (!string.IsNullOrEmpty(CbCulture.SelectedItem.Value))
            {
                model.CU_Culture = int.Parse(CbCulture.SelectedItem.Value);
            }
            else
            {
                model.CU_Culture = 20;
            }

            if (!string.IsNullOrEmpty(CbMarriage.SelectedItem.Value))
            {
                model.CU_Marriage = int.Parse(CbMarriage.SelectedItem.Value);
            }
            else
            {
                model.CU_Marriage = 1;
            }

            if (!string.IsNullOrEmpty(CbHealth.SelectedItem.Value))
            {
                model.CU_Health = int.Parse(CbHealth.SelectedItem.Value);
            }
            else
            {
                model.CU_Health = 1;
            }

            if (!string.IsNullOrEmpty(CbHouse.SelectedItem.Value))
            {
                model.CU_House = int.Parse(CbHouse.SelectedItem.Value);
            }
            else
            {
                model.CU_House = 1;
            }

            if (!string.IsNullOrEmpty(CbVehicle.SelectedItem.Value))
            {
                model.CU_Vehicle = int.Parse(CbVehicle.SelectedItem.Value);
            }
            else
            {
                model.CU_Vehicle = 1;
            }

            model.CU_Remark = Txtcu_remark.Text.Trim();

            bool result = false;
            string operateEvent = "";
            // Hid is checked again so that the update-or-add choice matches how the model was
            // obtained above.
            if (Hid.Text.Length > 0)
            {
                result = bll.Update(model);
                operateEvent = "更新";
            }
            else
            {
                // Add's result goes through Convert.ToBoolean, so a numeric result counts as
                // success when it is non-zero.
                result = Convert.ToBoolean(bll.Add(model));
                operateEvent = "新增";
            }
            if (result == true)
            {
                Ixtalix.BLL.OperateLog operatelog_BLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog operatelog_Model = new Ixtalix.Model.OperateLog();

                operatelog_Model.OL_Date = DateTime.Now;
                operatelog_Model.OL_Event = operateEvent;
                operatelog_Model.OL_User = int.Parse(Session["currentUserID"].ToString());
                operatelog_Model.OL_ParentObjectName = "客户销售";
                operatelog_Model.OL_ObjectName = this.Page.Title;
                operatelog_Model.OL_SQL = "";

                operatelog_BLL.Add(operatelog_Model);

                // The window is hidden and the grid reloaded only on success, so after a failure
                // the user's input stays in the form for a retry.
                tb_customer_Win.Hide();
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                tb_customer_Grid.Reload();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// Exports grid rows that the client has put into the ExcelGridData field as store JSON.
        /// Ext.Net converts that JSON to XML, and DataSet.ReadXml infers a table from it.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string json = ExcelGridData.Value.ToString();

            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(json, null);

            System.Xml.XmlNode xmlNode = eSubmit.Xml;
            System.Data.DataSet ds = new System.Data.DataSet();

            //将从Json数据转换为的XML文档中的数据进行读取
            ds.ReadXml(new System.Xml.XmlNodeReader(xmlNode));

            // If the submitted data gives no table, nothing is exported and no log entry is
            // written.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];

                // DataColumnCollection.Remove throws when a name is missing, so every column
                // listed here must be present in the submitted data. Any column added to or
                // removed from the store's record must be matched here.
                dt.Columns.Remove("CU_Code");
                dt.Columns.Remove("CU_Company");
                dt.Columns.Remove("CU_Dept");
                dt.Columns.Remove("CU_Culture");
                dt.Columns.Remove("CU_Gender");
                dt.Columns.Remove("CU_Country");
                dt.Columns.Remove("CU_Nation");
                dt.Columns.Remove("CU_Wight");
                dt.Columns.Remove("CU_Hight");
                dt.Columns.Remove("CU_BloodType");
                dt.Columns.Remove("CU_Polity");
                dt.Columns.Remove("CU_CardType");
                dt.Columns.Remove("CU_JobTitleDate");
                dt.Columns.Remove("CU_JobState");
                dt.Columns.Remove("CU_HealthDesc");
                dt.Columns.Remove("CU_HouseDesc");
                dt.Columns.Remove("CU_VehicleDesc");
                dt.Columns.Remove("CU_MarriageDesc");
                dt.Columns.Remove("CU_Marriage");
                dt.Columns.Remove("CU_Health");
                dt.Columns.Remove("CU_House");
                dt.Columns.Remove("CU_Vehicle");

                // AcceptChanges commits the column removals and leaves the rows unchanged.
                dt.AcceptChanges();

                string strDateField = "";

                // The birth date comes back in ISO form with a 'T' between date and time. For
                // example, "1980-05-01T00:00:00" becomes "1980-05-01 00:00:00".
                foreach (DataRow row in dt.Rows)
                {
                    strDateField = row["CU_Birth"].ToString();
                    strDateField = strDateField.Replace("T", " ");
                    row["CU_Birth"] = strDateField;
                }

                // Maps each remaining field name to a display caption. Columns not listed, such as
                // any left over from the store, keep their default caption, which is the column
                // name.
                foreach (DataColumn col in dt.Columns)
                {
                    switch (col.ColumnName)
                    {
                        case "CU_UserNo":
                            col.Caption = "手工编号";
                            break;
                        case "CU_Name":
                            col.Caption = "姓名";
                            break;
                        case "CU_EnglishName":
                            col.Caption = "英文名";
                            break;
                        case "EP_Name":
                            col.Caption = "单位";
                            break;
                        case "DE_DeptName":
                            col.Caption = "部门";
                            break;
                        case "Sex":
                            col.Caption = "性别";
                            break;
                        case "CU_Birth":
                            col.Caption = "生日";
                            break;
                        case "CU_OfficeTp":
                            col.Caption = "座机";
                            break;
                        case "CU_Mobile":
                            col.Caption = "手机";
                            break;
                        case "CU_MSN":
                            col.Caption = "MSN";
                            break;
                        case "CU_QQ":
                            col.Caption = "QQ";
                            break;
                        case "CU_Email":
                            col.Caption = "电子邮件";
                            break;
                        case "CU_JobPosition":
                            col.Caption = "现任职务";
                            break;
                        case "CultureName":
                            col.Caption = "文化程度";
                            break;
                        case "CU_JobTitle":
                            col.Caption = "职称";
                            break;
                        case "CU_EntryDate":
                            col.Caption = "雇佣时间";
                            break;
                        case "CU_ResignDate":
                            col.Caption = "离职时间";
                            break;
                        case "CU_YearIncome":
                            col.Caption = "年收入";
                            break;
                        case "CU_MonthIncome":
                            col.Caption = "月收入";
                            break;
                        case "CU_GraduateSchool":
                            col.Caption = "毕业学校";
                            break;
                        case "CU_Major":
                            col.Caption = "主修专业";
                            break;
                        case "Marriage":
                            col.Caption = "婚姻状况";
                            break;
                        case "Health":
                            col.Caption = "健康状况";
                            break;
                        case "HouseName":
                            col.Caption = "有无住房";
                            break;
                        case "VehicleName":
                            col.Caption = "有无车辆";
                            break;
                        case "CU_Character":
                            col.Caption = "性格特征";
                            break;
                        case "CU_Interest":
                            col.Caption = "兴趣爱好";
                            break;
                        case "CU_Tabu":
                            col.Caption = "嗜好禁忌";
                            break;
                        case "CU_ConsumeHabit":
                            col.Caption = "消费习惯";
                            break;
                        case "CU_Remark":
                            col.Caption = "备注";
                            break;
                        case "CU_PermanentAddr":
                            col.Caption = "户籍地址";
                            break;
                        case "CU_ResideAddr":
                            col.Caption = "居住地址";
                            break;
                        case "CU_PostalCode":
                            col.Caption = "邮政编码";
                            break;
                        case "CU_HouseTp":
                            col.Caption = "住宅电话";
                            break;
                        case "CU_Telephone1":
                            col.Caption = "联系电话1";
                            break;
                        case "CU_Telephone2":
                            col.Caption = "联系电话2";
                            break;
                        case "CU_Telephone3":
                            col.Caption = "联系电话3";
                            break;
                        case "CU_IDCard":
                            col.Caption = "证件号码";
                            break;
                    }
                }

                // The page title names both the sheet and the file, with "Export" used when the
                // title is empty. For example, a title "Customers" gives "Customers.xls".
                string strTableName = this.Page.Title;
                if (strTableName == "")
                {
                    strTableName = "Export";
                }
                UtilityExcel.ExportByWeb(dt, strTableName, strTableName + ".xls");

                // The export is logged only after ExportByWeb returns.
                Ixtalix.BLL.OperateLog operatelog_BLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog operatelog_Model = new Ixtalix.Model.OperateLog();

                operatelog_Model.OL_Date = DateTime.Now;
                operatelog_Model.OL_Event = "导出";
                operatelog_Model.OL_User = int.Parse(Session["currentUserID"].ToString());
                operatelog_Model.OL_ParentObjectName = "客户销售";
                operatelog_Model.OL_ObjectName = this.Page.Title;
                operatelog_Model.OL_SQL = "";

                operatelog_BLL.Add(operatelog_Model);
            }
        }

        [DirectMethod]
        public void BuildDeptSet(string strCondition)
        {
        }

        /// <summary>
        /// Client-callable method that fills the organisation popup store with organisations whose
        /// name contains the search text.
        /// </summary>
        [DirectMethod]
        public void BuildOrgSet(string strCondition)
        {
            // Single quotes are doubled so that the text stays inside the SQL string literal. For
            // example, O'Neil becomes EP_Name like '%O''Neil%'. A null search becomes an empty
            // string, and '%%' matches every name.
            strCondition = "EP_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
            Ixtalix.BLL.CustomerOrg bll_Org = new Ixtalix.BLL.CustomerOrg();
            DataSet ds = bll_Org.GetList(strCondition);

            PopupOrgStore.DataSource = ds.Tables[0];
            PopupOrgStore.DataBind();
        }

        /// <summary>
        /// Client-callable search for the shared popup window. HidType chooses what is searched.
        /// </summary>
        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            string strOrgID = HidOrg.Text;
            if (string.IsNullOrEmpty(strOrgID))
            {
                strOrgID = "0";
            }

            string strType = HidType.Text;
            switch (strType)
            {
                // Type "1" has no server-side query here.
                case "1":
                    break;
                // Type "2" runs the same organisation name search as BuildOrgSet.
                case "2":
                    strCondition = "EP_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                    Ixtalix.BLL.CustomerOrg bll_Org = new Ixtalix.BLL.CustomerOrg();
                    DataSet ds1 = bll_Org.GetList(strCondition);

                    PopupOrgStore.DataSource = ds1.Tables[0];
                    PopupOrgStore.DataBind();
                    break;
            }
        }


        /// <summary>
        /// Client-callable method that loads culture options from SysBaseDetail for base id 4 into
        /// StoreCulture, then selects the first entry in CbCulture.
        /// </summary>
        [DirectMethod]
        public void StoreCulture_DataBind()
        {
            Ixtalix.BLL.SysBaseDetail bll = new Ixtalix.BLL.SysBaseDetail();
            DataSet ds = bll.GetListByBaseID(4);

            StoreCulture.DataSource = ds.Tables[0];
            StoreCulture.DataBind();
            CbCulture.SelectedIndex = 0;
        }

        /// <summary>
        /// Store refresh handler that lists the departments of the organisation in HidOrg.
        /// </summary>
        protected void StoreDeptDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            string strCompany = HidOrg.Text;
            if (string.IsNullOrEmpty(strCompany))
            {
                strCompany = "0";
            }

            // Parsing to an int means the where clause can only ever hold digits. An empty or
            // non-numeric HidOrg becomes 0.
            int intCompany;
            if (!int.TryParse(strCompany.Trim(), out intCompany))
            {
                intCompany = 0;
            }

            string strCondition = " DE_CompanyID=" + intCompany;
            Ixtalix.BLL.CustomerDept bll = new Ixtalix.BLL.CustomerDept();
            DataSet ds = bll.GetList(strCondition);


            StoreDept.DataSource = ds.Tables[0];
            StoreDept.DataBind();

            // Selecting the first department keeps the combo in step with the new organisation's
            // list; an empty list clears it. Either way, a department left over from the previous
            // organisation cannot stay selected.
            if (cbDept.Items.Count > 0)
            {
                cbDept.SelectedIndex = 0;
            }
            else
            {
                cbDept.SetValue(null);
            }
        }
    }
}
