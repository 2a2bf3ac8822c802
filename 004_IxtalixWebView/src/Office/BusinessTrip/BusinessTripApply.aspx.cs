/*
 * Serves a page for filing and managing out-of-office trip applications through the BLL
 * BusinessTripApply service. Page_Load checks the login session. On the first, non-Ajax load it
 * also hides buttons according to the user's menu permission string and fills in default dates,
 * times, applicant and trip types. The grid's store calls tb_businesstripapply_DataBind for each
 * page. BtnSave_Click adds or updates a record from the form window, where the hidden Hid field
 * holds the record id when editing. BtnDel_Click and DeleteTrip delete only records whose stored
 * status is 0, and BuildSalesSet and QueryPopupWinInfo fill the person-picker grid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Ext.Net;
using Ixtalix.Web.Utility;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Office.BusinessTrip
{
    public partial class BusinessTripApply : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing user id, password or role sends the user to the login page;
            // Response.Redirect(string) ends the response, so the rest of the handler does not
            // run.
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Setup runs only on the full page load; DirectEvent and DirectMethod calls are Ajax
            // requests, so the form defaults are not reset on each button click.
            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> dic = (Dictionary<string, string>)Session["MenuList"];
                if (dic != null)
                {

                    // The dictionary indexer throws KeyNotFoundException if the session menu list
                    // has no entry for this page, so that key must be present.
                    string strMenu = dic["外出申请"];
                    if (!string.IsNullOrEmpty(strMenu))
                    {

                        // Each character of the permission string is a flag, and '0' hides a
                        // button: position 0 or 1 hides BtnAdd, 2 hides BtnSave and 5 hides
                        // BtnToExcel. The string needs at least seven characters or Substring
                        // throws; for example '1101111' hides only BtnSave.
                        if (strMenu.Substring(0, 1).Equals("0")) { BtnAdd.Visible = false; }
                        if (strMenu.Substring(1, 1).Equals("0")) { BtnAdd.Visible = false; }
                        if (strMenu.Substring(2, 1).Equals("0")) { BtnSave.Visible = false; }
                        if (strMenu.Substring(3, 1).Equals("0")) { }
                        if (strMenu.Substring(4, 1).Equals("0")) { }
                        if (strMenu.Substring(5, 1).Equals("0")) { BtnToExcel.Visible = false; }
                        if (strMenu.Substring(6, 1).Equals("0")) { }


                        //初始化工作
                        this.dtApplyDate.Value = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                        this.dtStartDate.Value = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                        this.dtEndDate.Value = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                        // The end time gets a 30-minute lead over the start, e.g. 09:15 and 09:45,
                        // in the server culture's short time format.
                        tfStartDate.Value = DateTime.Now.ToShortTimeString();
                        tfEndDate.Value = DateTime.Now.AddMinutes(30).ToShortTimeString();
                        // The applicant defaults to the logged-in user: the name goes to TxtPerson
                        // and the id, which BtnSave_Click parses as BTA_Person, goes to HidPerson.
                        this.TxtPerson.Value = Session["usertruename"].ToString();
                        this.HidPerson.Value = Session["currentUserID"].ToString();
                        this.StoreOutType_DataBind();
                    }
                }
            }
        }
        /// <summary>
        /// 外出类型
        /// </summary>
        [DirectMethod]
        public void StoreOutType_DataBind()
        {
            // Rows for base id 12 fill the trip-type store, and the first is preselected when any
            // exist; with no rows the combo stays unselected.
            BaseDetail baseDetailService = new BaseDetail();
            DataSet ds = baseDetailService.GetListByBaseID(12);
            this.StoreOutType.DataSource = ds.Tables[0];
            this.StoreOutType.DataBind();
            if (ds.Tables[0].Rows.Count>0)
            {
                CbOutType.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        protected void tb_businesstripapply_DataBind(object sender, StoreRefreshDataEventArgs e)
        {

            Ixtalix.BLL.BusinessTripApply businesstripapplyservice = new Ixtalix.BLL.BusinessTripApply();
            // Count and page query get the same empty filter, so the paging toolbar's total agrees
            // with the rows being paged.
            string filter = "";
            if (string.IsNullOrEmpty(filter))
            {
                filter = "";
            }
            e.Total = businesstripapplyservice.GetRecordCount(filter);
            // The page is requested by start and end position: with Start 20 and Limit 20 the
            // service receives 20 and 40.
            DataSet ds = businesstripapplyservice.GetModelListByPage(filter, "", e.Start, e.Start + e.Limit);
            this.tb_businesstripapply_MainStore.DataSource = ds.Tables[0];
            this.tb_businesstripapply_MainStore.DataBind();
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.BusinessTripApply businesstripapplyservice = new Ixtalix.BLL.BusinessTripApply();
            RowSelectionModel sm = this.tb_businesstripapply_Grid.SelectionModel.Primary as RowSelectionModel;
            int iCID = 0;
            // The client sends the selected rows' statuses as one semicolon-joined string, read by
            // position in the same order as the selected rows.
            string strStatus = e.ExtraParams["BtaStatus"].ToString();
            string strStatus0 = "";

            string[] arStatus = strStatus.Split(';');
            int xx = 0;
            foreach (SelectedRow row in sm.SelectedRows) //根据选中的行条数进行循环
            {
                iCID = int.Parse(row.RecordID);
                strStatus0 = arStatus[xx];
                xx++;
                // The status is re-read from the database, and only a record whose stored status
                // is 0 is deleted.
                Ixtalix.Model.BusinessTripApply stored = businesstripapplyservice.GetModel(iCID);
                if (stored != null && stored.BTA_Status == 0)
                {
                    if (businesstripapplyservice.Delete(iCID)) //删除选中的行
                    {
                        ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                    }
                    else
                    {
                        ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                    }
                }
                else
                {
                    // The first record that is missing or has a non-zero status stops the loop;
                    // records deleted before it stay deleted and later selections are left
                    // untouched.
                    ExtNet.Msg.Alert("删除失败", "<font color='green'>该申请已经由您的领导审批过，不允许删除！</font>").Show();
                    break;
                }
            }
            this.tb_businesstripapply_Grid.Reload();
        }


        /// <summary>
        /// 保存
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.BusinessTripApply bll = new Ixtalix.BLL.BusinessTripApply();
            Ixtalix.Model.BusinessTripApply p = new Ixtalix.Model.BusinessTripApply();
            // A non-empty Hid holds the id of the record being edited: the stored model is loaded
            // and overwritten field by field; otherwise a new model is built.
            if (this.Hid.Text.Length > 0)
            {
                p = bll.GetModel(int.Parse(this.Hid.Text));
            }
            p.BTA_ApplyDate = Convert.ToDateTime(this.dtApplyDate.Text.Trim());
            p.BTA_Person = int.Parse(this.HidPerson.Text.Trim());
            string strDate="";
            strDate=this.dtStartDate.Text.Trim();
            // Only the text before the first space is kept, and a blank or minimum-date value
            // falls back to the fixed date below so Convert.ToDateTime gets a parsable value.
            strDate=strDate.Split(' ')[0];
            if(string.IsNullOrEmpty(strDate)||strDate=="0001-01-01")
                strDate="1900-01-01";
            DateTime dateStart= Convert.ToDateTime(strDate);
            // Date and time come from separate controls and are joined by adding the time field's
            // hours and minutes to midnight of the chosen day, e.g. a 14:30 pick adds 14 hours and
            // 30 minutes.
            dateStart = dateStart.AddHours(this.tfStartDate.SelectedTime.Hours);
            dateStart = dateStart.AddMinutes(this.tfStartDate.SelectedTime.Minutes);
            p.BTA_StartDate = dateStart;

            strDate = this.dtEndDate.Text.Trim();
            strDate = strDate.Split(' ')[0];
            if (string.IsNullOrEmpty(strDate) || strDate == "0001-01-01")
                strDate = "1900-01-01";
            DateTime dateEnd = Convert.ToDateTime(strDate);
            dateEnd = dateEnd.AddHours(tfEndDate.SelectedTime.Hours);
            dateEnd = dateEnd.AddMinutes(tfEndDate.SelectedTime.Minutes);
            p.BTA_EndDate = dateEnd;

            p.BTA_Address = this.TxtAddress.Text.Trim();
            // Every save, new or edited, resets the status to 0 and stamps the current user and
            // time as filler, so an edited application returns to the state in which deletion is
            // allowed.
            p.BTA_Status = 0;
            p.BTA_Cause = this.TxtCause.Text.Trim();
            p.BTA_Filler =int.Parse(Session["currentUserID"].ToString());
            p.BTA_FillDate = System.DateTime.Now;
            p.BTA_Work = this.TxtWork.Text.Trim();
            p.BTA_Money = this.TxtMoney.Text.Trim();
            // The trip type is parsed as int from the selected item; StoreOutType_DataBind
            // preselects the first type when there is one.
            p.BTA_OutType = int.Parse(this.CbOutType.SelectedItem.Value);

            bool result = false;
            if (this.Hid.Text.Length > 0)
            {
                result = bll.Update(p);
            }
            else
            {
                // Add's return value goes through Convert.ToBoolean to give the same success flag
                // Update returns.
                result = Convert.ToBoolean(bll.Add(p));
            }
            if (result)
            {
                this.businesstripapply_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_businesstripapply_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        //导出至EXCEL
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            // The client puts the grid's records as JSON into ExcelGridData;
            // StoreSubmitDataEventArgs turns that into XML so DataSet.ReadXml can build a table
            // from it.
            string jsonData = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs data = new StoreSubmitDataEventArgs(jsonData, null);
            System.Xml.XmlNode xml = data.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                DataTable p = ds.Tables[0];
                // These columns must exist in the submitted data, since
                // DataColumnCollection.Remove throws ArgumentException for an unknown name.
                p.Columns.Remove("BTA_Code");
                p.Columns.Remove("BTA_Person");
                p.Columns.Remove("BTA_Work");
                p.Columns.Remove("BTA_Status");
                p.AcceptChanges();
                string strValue = "";
                foreach (DataRow row in p.Rows)
                {
                    // Dates arrive in ISO form with a 'T' between date and time; replacing it
                    // turns '...T08:30:00' into '... 08:30:00'.
                    strValue = row["BTA_ApplyDate"].ToString();
                    strValue = strValue.Replace("T", " ");
                    row["BTA_ApplyDate"] = strValue;

                    strValue = row["BTA_StartDate"].ToString();
                    strValue = strValue.Replace("T", " ");
                    row["BTA_StartDate"] = strValue;

                    strValue = row["BTA_EndDate"].ToString();
                    strValue = strValue.Replace("T", " ");
                    row["BTA_EndDate"] = strValue;
                }
                foreach (DataColumn col in p.Columns)
                {
                    // Columns without a case keep their default caption, which is the column name.
                    switch (col.ColumnName)
                    {
                        case "PS_Name":
                            col.Caption = "外出人";
                            break;
                        case "BTA_ApplyDate":
                            col.Caption = "申请日期";
                            break;
                        case "BTA_StartDate":
                            col.Caption = "开始日期";
                            break;
                        case "BTA_EndDate":
                            col.Caption = "结束日期";
                            break;
                        case "BTA_Address":
                            col.Caption = "外出地点";
                            break;
                        case "vSTATUS":
                            col.Caption = "审批状态";
                            break;
                        case "BTA_Money":
                            col.Caption = "预计经费";
                            break;
                        case "BTA_Cause":
                            col.Caption = "事由";
                            break;
                        default:
                            break;
                    }
                }

                // The page title names both the export and the .xls file, with a fixed fallback
                // when the title is empty.
                string strTitle = this.Page.Title;
                if (strTitle == "")
                    strTitle = "Export";
                UtilityExcel.ExportByWeb(p, strTitle, strTitle + ".xls");
            }
        }
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            // On an Ajax call every existing column is removed first, so the four added below are
            // not appended to earlier ones; RemoveAt(0) repeated count times empties the
            // collection.
            int count = this.GridSelectWin.ColumnModel.Columns.Count;
            int i = 0;
            if (ExtNet.IsAjaxRequest)
            {
                for (i = 0; i < count; i++)
                {
                    this.GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }
            this.GridSelectWin.ColumnModel.Columns.Add(new Column()
            {
                DataIndex = "PS_Name",
                Header = "姓名",
            });
            this.GridSelectWin.ColumnModel.Columns.Add(new Column()
             {
                 DataIndex = "DE_DeptName",
                 Header = "所属部门"
             });
            this.GridSelectWin.ColumnModel.Columns.Add(new Column()
            {
                DataIndex = "PS_SexName",
                Header = "性别"
            });
            this.GridSelectWin.ColumnModel.Columns.Add(new Column()
            {
                DataIndex = "PS_EmployeeNo",
                Header = "工号"
            });

            string strFilter = "";
            if (!string.IsNullOrEmpty(strCondition))
            {
                // Single quotes are doubled before the name enters the filter text, e.g. a'b
                // becomes PS_Name like '%a''b%'; an empty condition leaves the filter empty.
                strFilter = "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            }
            Person personService = new Person();
            DataSet ds = personService.GetPersonDetailList(strFilter);
            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();

            this.GridSelectWin.Render();
            // Ajax calls also reconfigure the client-side grid with PopupPersonStore and the
            // rebuilt column model.
            if (ExtNet.IsAjaxRequest)
            {
                ColumnModel cm = this.GridSelectWin.ColumnModel;
                this.GridSelectWin.Reconfigure("PopupPersonStore", cm);
            }
        }
        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
                // A null condition becomes empty, giving like '%%', which matches any non-null
                // name; unlike BuildSalesSet, only the store is rebound and the columns are left
                // as they are.
                strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";
                DataSet ds;
                Person ps = new Person();
                ds = ps.GetPersonDetailList(strCondition);

                this.PopupPersonStore.DataSource = ds.Tables[0];
                this.PopupPersonStore.DataBind();
        }
        [DirectMethod]
        public void DeleteTrip(int nID, int nStatus)
        {
            // Without a session user the call returns silently, with no message and no reload.
            if (Session["currentUserID"] == null)
            {
                return;
            }
            Ixtalix.BLL.BusinessTripApply businesstripapplyservice = new Ixtalix.BLL.BusinessTripApply();
            Ixtalix.Model.BusinessTripApply stored = businesstripapplyservice.GetModel(nID);
            // Deletion needs the stored record to exist, have status 0, and list the current user
            // as filler or applicant; BtnDel_Click checks only the status.
            if (stored != null && stored.BTA_Status == 0 && (stored.BTA_Filler == int.Parse(Session["currentUserID"].ToString()) || stored.BTA_Person == int.Parse(Session["currentUserID"].ToString())))
            {
                if (businesstripapplyservice.Delete(nID)) //删除选中的行
                {
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            else
            {
                // The same alert is shown for every failed condition, including a missing record
                // or another user's record.
                ExtNet.Msg.Alert("删除失败", "<font color='green'>该申请已经由您的领导审批过，不允许删除！</font>").Show();
            }
            this.tb_businesstripapply_Grid.Reload();
        }
    }
}
