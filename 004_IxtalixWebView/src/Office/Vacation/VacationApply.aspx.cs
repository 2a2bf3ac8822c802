/*
 * Lets the logged-in user file, edit, list, delete and export their own leave requests on an
 * Ext.Net page. Page_Load checks the session, uses a per-menu permission string to hide buttons,
 * presets the form and fills the leave-type combo. The grid store loads only the current user's
 * records a page at a time. BtnSave_Click either updates the record whose code is in Hid or adds a
 * new one. Both delete paths act only on records owned by the current user whose status is "0".
 * Export reads the grid JSON posted in ExcelGridData, and the person picker is filled by
 * BuildSalesSet and QueryPopupWinInfo.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ext.Net;

namespace Ixtalix.Web.View.Office.Vacation
{
    /// <summary>
    /// Server-side page whose handlers are bound by name from the markup, including the store
    /// refresh, button clicks and the [DirectMethod] calls.
    /// </summary>
    public class VacationApply : ParentPage
    {
        #region Controls
        protected HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Carries the grid's rows as JSON for BtnSaveToExcel to parse.
        /// </summary>
        protected Ext.Net.Hidden ExcelGridData;
        /// <summary>
        /// Holds the applicant's user ID, which Page_Load sets to the current user and
        /// BtnSave_Click parses into VAI_Person.
        /// </summary>
        protected Ext.Net.Hidden HidSales;
        protected Ext.Net.Store tb_vacationapplyinfo_MainStore;
        protected Ext.Net.Store PopupPersonStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.GridPanel tb_vacationapplyinfo_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Window tb_vacationapplyinfo_Win;
        /// <summary>
        /// Empty for a new request; when it holds a record code, BtnSave_Click loads and updates
        /// that record instead of adding one.
        /// </summary>
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.FormPanel tb_vacationapplyinfo_MainForm;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel11;
        protected Ext.Net.TextField Txtvai_Person;
        protected Ext.Net.Button btnSelSale;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.ComboBox CbVType;
        protected Ext.Net.Store StoreVType;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.CompositeField CompositeField1;
        protected Ext.Net.Panel Panel9;
        protected Ext.Net.DateField dtStartDate;
        protected Ext.Net.Panel Panel10;
        protected Ext.Net.TimeField tfStartDate;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.CompositeField CompositeField2;
        protected Ext.Net.Panel Panel12;
        protected Ext.Net.DateField dtEndDate;
        protected Ext.Net.Panel Panel13;
        protected Ext.Net.TimeField tfEndDate;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.NumberField NumDays;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.NumberField NumHours;
        protected Ext.Net.Panel Panel7;
        protected Ext.Net.ComboBox CbLevel;
        protected Ext.Net.Panel Panel8;
        protected Ext.Net.TextArea TxtVAI_Cause;
        protected Ext.Net.Button BtnSave;
        protected Ext.Net.Button BtnCancel;
        protected Ext.Net.Window SelectWin;
        protected Ext.Net.FormPanel SelectWinForm;
        protected Ext.Net.TableLayout TableLayout5;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.TextField txtQueryName;
        protected Ext.Net.Button Button7;
        protected Ext.Net.Button Button8;
        protected Ext.Net.Panel Panel16;
        protected Ext.Net.GridPanel GridSelectWin;
        protected Ext.Net.Button Button5;
        protected Ext.Net.Button Button6;
        #endregion

        #region Init Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present, otherwise the user is sent to the login
            // page; Response.Redirect with one argument ends the request there.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Runs only on the first full page load, so the defaults below do not overwrite what
            // the user typed during later Ext.Net ajax calls.
            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> sMenuList = (Dictionary<string, string>)Session["MenuList"];
                if (sMenuList != null)
                {
                    // Each character of this value is a flag, and '0' denies that right: position
                    // 1 hides Add, position 2 hides Save and position 5 hides Export, so the
                    // string needs at least seven characters.
                    string strRight = sMenuList["请假申请"];
                    if (!String.IsNullOrEmpty(strRight))
                    {
                        //  strRight[0]-访问
                        if (strRight[0].Equals('0'))
                        {
                        }
                        if (strRight[1].Equals('0'))
                        {
                            this.BtnAdd.Visible = false;
                        }
                        if (strRight[2].Equals('0'))
                        {
                            this.BtnSave.Visible = false;
                        }
                        if (strRight[3].Equals('0'))
                        {
                        }
                        if (strRight[4].Equals('0'))
                        {
                        }
                        if (strRight[5].Equals('0'))
                        {
                            this.BtnToExcel.Visible = false;
                        }
                        if (strRight[6].Equals('0'))
                        {
                        }
                        // Defaults and the user fields below are set only when a permission string
                        // exists. Start is now and end is 30 minutes later, so 09:45 gives 10:15;
                        // at 23:50 the end time wraps to 00:20 while the end date still shows
                        // today.
                        this.dtStartDate.Value = String.Format("{0:yyyy-MM-dd}", DateTime.Now);
                        this.dtEndDate.Value = String.Format("{0:yyyy-MM-dd}", DateTime.Now);
                        this.tfStartDate.Value = DateTime.Now.ToShortTimeString();
                        this.tfEndDate.Value = DateTime.Now.AddMinutes(30).ToShortTimeString();

                        // The visible field shows the user's display name, while HidSales keeps
                        // the numeric ID that is actually saved.
                        this.Txtvai_Person.Value = Session["usertruename"].ToString();
                        this.HidSales.Value = Session["currentUserID"].ToString();  //当前登录用户存放到HID中

                        // Binds the leave types and selects the first one, so the combo is never
                        // empty on a new request.
                        this.StoreVType_DataBind();
                    }
                }
            }
        }
        #endregion

        #region Store Event

        /// <summary>
        /// Because strQuery starts empty, the filter always restricts rows to the current user. The
        /// total and the page use the same filter, so the pager's count matches. The page range is
        /// passed as start and start plus limit; page 2 with a limit of 20 gives 20 and 40. Rows
        /// come newest start date first.
        /// </summary>
        protected void tb_vacationapplyinfo_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            VacationApplyInfo bll = new VacationApplyInfo();
            string strQuery = "";

            if (String.IsNullOrEmpty(strQuery))
            {
                strQuery = "VAI_Person=" + Session["currentUserID"].ToString();
            }
            e.Total = bll.GetRecordCount(strQuery);

            DataSet ds = bll.GetModelListByPage(strQuery, "VAI_StartDate desc", e.Start, e.Start + e.Limit);
            tb_vacationapplyinfo_MainStore.DataSource = ds.Tables[0];
            tb_vacationapplyinfo_MainStore.DataBind();
        }

        #endregion

        #region Button Event
        /// <summary>
        /// Deletes the selected grid rows one by one, reading each record fresh from the database
        /// before deciding.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            VacationApplyInfo Payment = new VacationApplyInfo();
            RowSelectionModel sm = this.tb_vacationapplyinfo_Grid.SelectionModel.Primary as RowSelectionModel;

            int vai_Code = 0;
            string accptStatus = e.ExtraParams["VaiStatus"].ToString();
            string sVaiStauts = "";
            string[] arrStatus = accptStatus.Split(';');
            int i = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                vai_Code = int.Parse(row.RecordID);
                Ixtalix.Model.VacationApplyInfo delModel = Payment.GetModel(vai_Code);
                // The status is read only when the record exists and belongs to the current user;
                // otherwise it becomes empty and is refused below like a reviewed request.
                sVaiStauts = (delModel != null && delModel.VAI_Person.ToString() == Session["currentUserID"].ToString()) ? delModel.VAI_Status.ToString() : "";
                i++;
                // Only status "0" may be deleted; the alert text treats any other status as
                // already reviewed by a superior.
                if (sVaiStauts == "0")
                {
                    vai_Code = int.Parse(row.RecordID);
                    if (Payment.Delete(vai_Code))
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
                    ExtNet.Msg.Alert("删除失败", "<font color='green'>该申请已经由您的领导审批过，不允许删除！</font>").Show();
                    // Stops at the first refused row: with three rows selected and the second
                    // refused, the first is already deleted and the third is never tried.
                    break;
                }
            }
            // Reloads whether or not anything was deleted, so the grid reflects the database.
            this.tb_vacationapplyinfo_Grid.Reload();
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            VacationApplyInfo bll = new VacationApplyInfo();
            Ixtalix.Model.VacationApplyInfo model = new Ixtalix.Model.VacationApplyInfo();
            // When editing, the stored record is loaded first and its owner checked, so fields not
            // set below keep their stored values and nobody can overwrite another user's request.
            if (this.Hid.Text.Length > 0)
            {
                model = bll.GetModel(int.Parse(this.Hid.Text));
                if (model == null || model.VAI_Person.ToString() != Session["currentUserID"].ToString())
                {
                    ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                    return;
                }
            }

            //申请人
            model.VAI_Person = int.Parse(this.HidSales.Text.Trim());

            //开始时间
            string sDate = "";
            // The date text may carry a time after a space, so only the date part is kept; an
            // empty value or the DateTime.MinValue date is replaced with 1900-01-01.
            sDate = this.dtStartDate.Text.Trim();
            sDate = sDate.Split(' ')[0];
            if (string.IsNullOrEmpty(sDate) || sDate == "0001-01-01")
            {
                sDate = "1900-01-01";
            }
           
            //开始时间
            DateTime pStartTime = Convert.ToDateTime(sDate);
            // Hours and minutes from the time picker are added to midnight of the chosen date, so
            // a date with 09:30 becomes that day at 09:30.
            pStartTime = pStartTime.AddHours(this.tfStartDate.SelectedTime.Hours);
            pStartTime = pStartTime.AddMinutes(this.tfStartDate.SelectedTime.Minutes);
            model.VAI_StartDate = pStartTime;

            //结束时间
            sDate = "";
            sDate = this.dtEndDate.Text.Trim();
            sDate = sDate.Split(' ')[0];
            if (string.IsNullOrEmpty(sDate)|| sDate == "0001-01-01")
            {
                sDate = "1900-01-01";
            }
            // Same steps as the start time, with the end date and end time pickers.
            DateTime pEndTime = Convert.ToDateTime(sDate);
            pEndTime = pEndTime.AddHours(this.tfEndDate.SelectedTime.Hours);
            pEndTime = pEndTime.AddMinutes(this.tfEndDate.SelectedTime.Minutes);
            model.VAI_EndDate = pEndTime;

            //天数
            model.VAI_Days = Convert.ToDecimal(this.NumDays.Text.Trim());

            //小时
            model.VAI_Hours = Convert.ToDecimal(this.NumHours.Text.Trim());

            //假期类型
            model.VAI_VType = int.Parse(this.CbVType.SelectedItem.Value);

            //请假原由
            model.VAI_Cause = this.TxtVAI_Cause.Text.Trim();

            //渴望程度
            model.VAI_Level = int.Parse(this.CbLevel.SelectedItem.Value);

            //状态
            model.VAI_Status = 0;

            // Status was just reset to 0 above, so an edited request goes back to unreviewed as
            // well as a new one.
            bool bResult = false;
            if (this.Hid.Text.Length > 0)
            {
                bResult = bll.Update(model);
            }
            else
            {
                // Whatever Add returns is converted to a boolean; for a numeric result, any
                // nonzero value counts as success.
                bResult = Convert.ToBoolean(bll.Add(model));
            }

            //操作成功
            if (bResult)
            {
                // On success the edit window closes and the grid reloads to show the saved row; on
                // failure the window stays open with the user's input.
                tb_vacationapplyinfo_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_vacationapplyinfo_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion


        /// <summary>
        /// Converts the posted grid JSON to XML through StoreSubmitDataEventArgs, reads it into a
        /// DataSet, and exports its first table.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            string JSONString = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs se = new StoreSubmitDataEventArgs(JSONString, null);
            System.Xml.XmlNode xml = se.Xml;

            DataSet dsTyresInfo_T = new DataSet();
            dsTyresInfo_T.ReadXml(new System.Xml.XmlNodeReader(xml));

            if (dsTyresInfo_T.Tables.Count > 0)
            {
                DataTable dtSource = dsTyresInfo_T.Tables[0];
                // Code columns are dropped so the sheet shows only readable values;
                // DataColumnCollection.Remove throws ArgumentException if any column is missing.
                dtSource.Columns.Remove("VAI_Code");
                dtSource.Columns.Remove("VAI_Person");
                dtSource.Columns.Remove("VAI_VType");
                dtSource.Columns.Remove("VAI_Level");
                dtSource.Columns.Remove("VAI_Status");
                dtSource.AcceptChanges();

                string rs = "";
                foreach (DataRow dr in dtSource.Rows)
                {
                    rs = dr["VAI_StartDate"].ToString();
                    // Removes the 'T' separator of serialized dates, so "…T09:30:00" becomes "…
                    // 09:30:00"; every 'T' in the value is replaced.
                    rs = rs.Replace("T", " ");
                    dr["VAI_StartDate"] = rs;

                    rs = dr["VAI_EndDate"].ToString();
                    rs = rs.Replace("T", " ");
                    dr["VAI_EndDate"] = rs;
                }

                #region Foreach
                // Sets the sheet headers to Chinese captions; a column not listed here keeps its
                // own name as its caption.
                foreach (DataColumn dc in dtSource.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "PS_Name": //姓名
                            dc.Caption = "请假人";
                            break;
                        case "vType": //请假类型vName
                            dc.Caption = "假期类型";
                            break;
                        case "vStatus":
                            dc.Caption = "审批状态";
                            break;
                        case "VAI_StartDate": //请假开始时间
                            dc.Caption = "请假开始时间";
                            break;
                        case "VAI_EndDate": //请假结束时间
                            dc.Caption = "请假结束时间";
                            break;
                        case "VAI_Days": //请假天数
                            dc.Caption = "请假天数";
                            break;
                        case "VAI_Hours": //请假时数
                            dc.Caption = "请假时数";
                            break;
                        case "vLevel": //渴望程度
                            dc.Caption = "渴望程度";
                            break;
                        case "VAI_Cause": //请假原由
                            dc.Caption = "请假原由";
                            break;
                    }
                }
                #endregion
                // The page title names both the sheet and the file, with "Export" used when the
                // title is empty.
                string pageTitle = this.Page.Title;
                if (pageTitle == "")
                {
                    pageTitle = "Export";
                }
                UtilityExcel.ExportByWeb(dtSource, pageTitle, pageTitle + ".xls");
            }
        }


        #region DirectMethod
        /// <summary>
        /// Loads base details for base ID 7, which the inline comment identifies as leave types,
        /// and selects the first entry.
        /// </summary>
        [DirectMethod]
        public void StoreVType_DataBind()
        {
            BaseDetail bll = new BaseDetail();
            DataSet ds = bll.GetListByBaseID(7); //假期类型：7

            StoreVType.DataSource = ds.Tables[0];
            StoreVType.DataBind();

            this.CbVType.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the person picker's columns and data. On an ajax call the old columns are
        /// removed first, so repeated calls do not stack duplicates, and Reconfigure sends the new
        /// column model to the browser.
        /// </summary>
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            if (ExtNet.IsAjaxRequest)
            {
                // i captures the starting column count once, and j counts removals, so index 0 is
                // removed exactly that many times.
                for (int i = this.GridSelectWin.ColumnModel.Columns.Count, j = 0; j < i; j++)
                {
                    this.GridSelectWin.ColumnModel.Columns.RemoveAt(0);
                }
            }

            this.GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_Name", Header = "姓名" });

            this.GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "DE_DeptName", Header = "所属部门" });

            this.GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_SexName", Header = "性别" });

            this.GridSelectWin.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = "PS_EmployeeNo", Header = "工号" });

            Person bll = new Person();
            // An empty condition means no filter; otherwise quotes are doubled before the LIKE
            // text is built, so O'Neil becomes PS_Name like '%O''Neil%'.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = bll.GetPersonDetailList(strCondition);

            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();

            this.GridSelectWin.Render();
            if (ExtNet.IsAjaxRequest)
            {
                Ext.Net.ColumnModel newModel = this.GridSelectWin.ColumnModel;
                this.GridSelectWin.Reconfigure("PopupPersonStore", newModel);
            }
        }

        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            // Always filters, with null treated as empty; an empty search gives '%%', which
            // matches every non-null name. Only the store is rebound here, and the columns stay as
            // they are.
            strCondition = "PS_Name like '%" + (strCondition ?? "").Replace("'", "''") + "%'";

            DataSet ds;
            Person bll = new Person();
            ds = bll.GetPersonDetailList(strCondition);
            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();
        }

        [DirectMethod]
        public void DeleteVacation(int nID, int nStatus)
        {
            VacationApplyInfo bll = new VacationApplyInfo();
            Ixtalix.Model.VacationApplyInfo delModel = bll.GetModel(nID);
            // The nStatus argument is overwritten, so the client's value is ignored. Deletion is
            // allowed only when the record exists, belongs to the current user and has status "0".
            nStatus = (delModel != null && delModel.VAI_Person.ToString() == Session["currentUserID"].ToString() && delModel.VAI_Status.ToString() == "0") ? 0 : 1;
            if (nStatus == 0)
            {
                if (bll.Delete(nID))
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
                ExtNet.Msg.Alert("删除失败", "<font color='green'>该申请已经由您的领导审批过，不允许删除！</font>").Show();
            }
            // Reloads the grid after every call, whether the delete succeeded, failed or was
            // refused.
            this.tb_vacationapplyinfo_Grid.Reload();
        }
        #endregion
    }
}
