/*
 * Code-behind for a page where the signed-in user creates or edits a monthly bulletin report:
 * problem and suggestion text, a grid of plan rows and a grid of record rows. Page_Load fills the
 * text boxes and month pickers on the first, non-Ajax request. The store refresh handlers load the
 * current report's rows and the user's earlier rows into four Ext.Net stores. The add and delete
 * handlers change only the client-side grid stores. BtnSave_Click writes the report header,
 * deletes its stored plan and record rows, and re-inserts them from the submitted grid data. Every
 * handler reads the report id again from the "id" query value, because a new page instance is
 * built for each request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
 
using Ext.Net; 



namespace  Ixtalix.Web.View.Bulletin
{  
    public partial class MyBulletinMonthEdit : ParentPage
    {
        /// <summary>
        /// Report id taken from the query string; an empty string means a new report is being
        /// created.
        /// </summary>
        public string strHid = "";
        public string strContent = "";
        /// <summary>
        /// Holds the DataSet most recently loaded by one of the store refresh handlers.
        /// </summary>
        private DataSet ds;

 
            
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response by default, so a user missing any of the three
            // session values never reaches the loading code below.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            
            // Controls are filled only on the initial page request; later Ext.Net Ajax calls keep
            // what the client already shows.
            if (Ext.Net.ExtNet.IsAjaxRequest == false)
            {
                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                    this.Hid.Text = strHid;
                }
                Ixtalix.BLL.BulletinReportMonth bul = new Ixtalix.BLL.BulletinReportMonth();
                Ixtalix.Model.BulletinReportMonth m = new Ixtalix.Model.BulletinReportMonth();
                // GetModel needs an integer id, so an "id" value that is not a number makes
                // int.Parse throw here.
                if (strHid.Length > 0)
                {
                    m = bul.GetModel(int.Parse(strHid));
                    this.txtProblem.Text = m.BRM_Problem;
                    this.txtSuggest.Text = m.BRM_Suggest;
                }
                // The year box always holds exactly three entries: last year, this year and next
                // year.
                int tempYear = DateTime.Now.Year;
                this.cbMonthYear.Items.Clear();
                Ext.Net.ListItem litemMonthYear;
                litemMonthYear = new Ext.Net.ListItem();
                litemMonthYear.Value = (tempYear-1).ToString();
                litemMonthYear.Text = (tempYear-1).ToString();
                this.cbMonthYear.Items.Add(litemMonthYear);
                litemMonthYear = new Ext.Net.ListItem();
                litemMonthYear.Value = tempYear.ToString() ;
                litemMonthYear.Text = tempYear.ToString();
                this.cbMonthYear.Items.Add(litemMonthYear);
                litemMonthYear = new Ext.Net.ListItem();
                litemMonthYear.Value = (tempYear + 1).ToString();
                litemMonthYear.Text = (tempYear+1).ToString();
                this.cbMonthYear.Items.Add(litemMonthYear);

                // Index 1 is the middle entry, this year; the month index is the month number
                // minus one, so March selects index 2.
                this.cbMonthYear.SelectedIndex = 1;
                this.cbMonthMonth.SelectedIndex = DateTime.Now.Month - 1;
                // The "dt" value replaces the defaults with the month of the report being edited;
                // DateTime.Parse throws if it is not a valid date.
                if (Request["dt"] != null)
                {
                    string dt = Request["dt"].ToString();
                    DateTime preDate = DateTime.Parse(dt);
                    this.cbMonthYear.Text =preDate.Year.ToString();
                    this.cbMonthMonth.SelectedIndex = preDate.Month - 1;
                }
            }
        } 

        /// <summary>
        /// Refresh handler for the store of plan rows belonging to the report in "id"; with no id
        /// nothing is bound and the grid stays empty.
        /// </summary>
        protected void brmpDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //读取实体数据
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // Needed on every handler because strHid starts empty on each request and is not kept
            // from Page_Load.
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }
            if (strHid.Length > 0)
            {
                Ixtalix.BLL.BulletinReportMonthPlan brmp = new Ixtalix.BLL.BulletinReportMonthPlan();
                // Only the first table of the returned DataSet is bound.
                this.ds = brmp.GetListDetail(strHid);
                this.brmpStore.DataSource = ds.Tables[0];
                this.brmpStore.DataBind();
            }
        }

        /// <summary>
        /// Same flow as brmpDataBind, but loads record rows into brmrStore.
        /// </summary>
        protected void brmrDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //读取实体数据
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }
            if (strHid.Length > 0)
            {
                Ixtalix.BLL.BulletinReportMonthRec brmr = new Ixtalix.BLL.BulletinReportMonthRec();
                this.ds = brmr.GetListDetail(strHid);
                this.brmrStore.DataSource = ds.Tables[0];
                this.brmrStore.DataBind();
            }
        }

        /// <summary>
        /// Loads the current user's earlier plan rows into brmpStoreOld; like the other handlers it
        /// binds only when a report id is present.
        /// </summary>
        protected void brmpOldDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //读取实体数据
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }
            if (strHid.Length > 0)
            {
                Ixtalix.BLL.BulletinReportMonthPlan brmp = new Ixtalix.BLL.BulletinReportMonthPlan();
                DateTime currentDate = System.DateTime.Now;
                // Moves back to the first day of the current month: on the 17th, AddDays(-16)
                // gives the 1st.
                DateTime startDate = currentDate.AddDays(0 - currentDate.Day + 1);
                // The date goes in as a short date string, so its format follows the server's
                // current culture.
                this.ds = brmp.GetPreListDetail(Session["currentUserID"].ToString(), startDate.ToShortDateString());
                this.brmpStoreOld.DataSource = ds.Tables[0];
                this.brmpStoreOld.DataBind();
            }
        }

        /// <summary>
        /// Loads the user's earlier record rows into brmrStoreOld.
        /// </summary>
        protected void brmrOldDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //读取实体数据
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }
            if (strHid.Length > 0)
            {
                Ixtalix.BLL.BulletinReportMonthRec brmr = new Ixtalix.BLL.BulletinReportMonthRec();
                DateTime currentDate = System.DateTime.Now;
                // First day of the previous month: the 17th moves to the 1st, then AddMonths(-1)
                // moves that to the 1st of the month before.
                DateTime startDate = currentDate.AddDays(0 - currentDate.Day + 1).AddMonths(-1);
                this.ds = brmr.GetPreListDetail(Session["currentUserID"].ToString(), startDate.ToShortDateString());
                this.brmrStoreOld.DataSource = ds.Tables[0];
                this.brmrStoreOld.DataBind();
            }
        }

       

        /// <summary>
        /// Saves the plan edit window into brmpStore on the client; nothing is written to the
        /// database until BtnSave_Click runs.
        /// </summary>
        protected void BtnInsPlanGrid_Click(object sender, DirectEventArgs e)
        {
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }
            DateTime dt =System.DateTime.Now;
            // Builds a JavaScript Date constructor string for today, which the client evaluates
            // when it is sent as a JRawValue; JavaScript months are zero-based, so May (5) is
            // written as 4.
            string r = string.Format("new Date({0},{1},{2})", dt.Year, dt.Month - 1, dt.Day);
            string str = this.HidpChild.Text;
            if (str.Length > 0)// 如果HidpChild值存在则为修改操作否则为新增操作
            {
                // The edit branch always sets the finish time to today, not to any date entered
                // for the row.
                this.brmpStore.UpdateRecordField(str, "BRMP_TaskInfo", this.txtPlanTaskInfo.Text);
                // HidpPrincipal must hold an integer, or int.Parse throws before any field is
                // updated.
                this.brmpStore.UpdateRecordField(str, "BRMP_Principal", int.Parse(this.HidpPrincipal.Text));
                this.brmpStore.UpdateRecordField(str, "BRMP_PrincipalVal", this.txtPlanPrincipal.Text);
                this.brmpStore.UpdateRecordField(str, "BRMP_FinishTime", new Ext.Net.JRawValue(r));
                this.brmpStore.CommitChanges();
            }
            else
            { 
                // Temporary client-side id built by joining hour, minute, second and millisecond
                // without padding, so 9:05:03.007 gives "9537"; the largest result, 235959999,
                // still fits in an int.
                var tempId = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                // BRMP_Main stays 0 here; the real report id is set on every row when the grid is
                // saved.
                var newRec = new
                {
                    BRMP_ID = Convert.ToInt32(tempId),
                    BRMP_Main = 0,
                    BRMP_TaskInfo = this.txtPlanTaskInfo.Text,
                    BRMP_Order = 0,
                    BRMP_Type = 0, 
                    BRMP_Principal = int.Parse(this.HidpPrincipal.Text),
                    BRMP_PrincipalVal = this.txtPlanPrincipal.Text,
                    BRMP_FinishTime = System.DateTime.Now
                };
                this.brmpStore.AddRecord(newRec);
                this.brmpStore.CommitChanges();
            }
            this.EditPlanWin.Hide();
        }

        /// <summary>
        /// Removes the checked plan rows from the client store only; the database changes at the
        /// next save.
        /// </summary>
        protected void BtnDeletePlanGrid_Click(object sender, DirectEventArgs e)
        {
            CheckboxSelectionModel sm = this.brmpGrid.SelectionModel.Primary as CheckboxSelectionModel;

            // Removing from the highest index down keeps the lower indexes valid: with rows 1 and
            // 3 checked, row 3 goes first, so row 1 still points to the same record.
            foreach (SelectedRow row in sm.SelectedRows.OrderByDescending(r => r.RowIndex))
            {
                this.brmpStore.RemoveRecord(row.RowIndex); 
            }
        }

        /// <summary>
        /// Record-grid counterpart of BtnInsPlanGrid_Click; it uses the date picked in dtRecDate
        /// instead of today.
        /// </summary>
        protected void BtnInsRecGrid_Click(object sender, DirectEventArgs e)
        {  
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }

            // Zero-based month again, as the JavaScript Date constructor expects.
            string RecDate = string.Format("new Date({0},{1},{2})", this.dtRecDate.SelectedDate.Year, this.dtRecDate.SelectedDate.Month - 1, this.dtRecDate.SelectedDate.Day);
            string str = this.HidrChild.Text;
            // The finished flag is stored twice: as 1 or 0 from the checkbox, and as the display
            // text shown in the grid.
            string ckIsFinishedValue = this.ckIsFinished.Checked ? "已完成" : "未完成";
            if (str.Length > 0)// 如果HidrChild值存在则为修改操作否则为新增操作
            {
                this.brmrStore.UpdateRecordField(str, "BRMR_Date", new Ext.Net.JRawValue(RecDate));
                this.brmrStore.UpdateRecordField(str, "BRMR_TaskInfo", this.txtRecTaskInfo.Text);
                this.brmrStore.UpdateRecordField(str, "BRMR_Principal", int.Parse(this.HidrPrincipal.Text));
                this.brmrStore.UpdateRecordField(str, "BRMR_PrincipalVal", this.txtRecPrincipal.Text);
                this.brmrStore.UpdateRecordField(str, "BRMR_FollowInfo", this.txtRecFollowInfo.Text);
                this.brmrStore.UpdateRecordField(str, "BRMR_IsFinished", Convert.ToInt32(this.ckIsFinished.Checked));
                this.brmrStore.UpdateRecordField(str, "BRMR_IsFinishedVal", ckIsFinishedValue);
                this.brmrStore.CommitChanges();
            }
            else// 否则添加到Store
            {
                // Same unpadded time-based temporary id as in the plan grid.
                var tempId = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                // The completion percentage, performance and left-problem fields start at 0 or
                // empty, because this window does not edit them.
                var newRec = new
                {
                    BRMR_ID = Convert.ToInt32(tempId),
                    BRMR_Main = 0,
                    BRMR_Order = 0,
                    BRMR_Date = this.dtRecDate.SelectedDate,
                    BRMR_TaskInfo = this.txtRecTaskInfo.Text,
                    BRMR_Type = 0,
                    BRMR_Principal = int.Parse(this.HidrPrincipal.Text),
                    BRMR_PrincipalVal = this.txtRecPrincipal.Text,
                    BRMR_IsFinished = Convert.ToInt32(this.ckIsFinished.Checked),
                    BRMR_IsFinishedVal = ckIsFinishedValue,
                    BRMR_FinishedPercent = 0,
                    BRMR_Performance="",
                    BRMR_LeftProblem = "",
                    BRMR_FollowInfo=this.txtRecFollowInfo.Text
                };
                this.brmrStore.AddRecord(newRec);
                this.brmrStore.CommitChanges();
            }
            this.EditRecWin.Hide();
        }

        /// <summary>
        /// Same descending-index removal as BtnDeletePlanGrid_Click, applied to the record grid.
        /// </summary>
        protected void BtnDeleteRecGrid_Click(object sender, DirectEventArgs e)
        {
            CheckboxSelectionModel sm = this.brmrGrid.SelectionModel.Primary as CheckboxSelectionModel;

            foreach (SelectedRow row in sm.SelectedRows.OrderByDescending(r => r.RowIndex))
            {
                this.brmrStore.RemoveRecord(row.RowIndex);
            }
        }

        /// <summary>
        /// Called from the client to fill the person picker grid, with an optional name filter.
        /// </summary>
        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {

            // On an Ajax call the grid already has columns, so they are removed first; deleting
            // index 0 count times empties the list whatever its order.
            if(Ext.Net.ExtNet.IsAjaxRequest == true)
            {
            int count = this.GridSelectWin.ColumnModel.Columns.Count;
            for (int i = 0; i < count; i++)
            {
                this.GridSelectWin.ColumnModel.Columns.RemoveAt(0);
            }
            }
            this.GridSelectWin.ColumnModel.Columns.Add(new Column() { DataIndex = "PS_Name", Header = "姓名" });
            this.GridSelectWin.ColumnModel.Columns.Add(new Column() { DataIndex = "DE_DeptName", Header = "所属部门" });
            this.GridSelectWin.ColumnModel.Columns.Add(new Column() { DataIndex = "PS_SexName", Header = "性别" });
            this.GridSelectWin.ColumnModel.Columns.Add(new Column() { DataIndex = "PS_EmployeeNo", Header = "工号" });


            Ixtalix.BLL.Person sale = new Ixtalix.BLL.Person();
            // An empty filter gives an empty condition; otherwise the name goes into a LIKE
            // pattern with each single quote doubled, so O'Neil becomes '%O''Neil%'.
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = sale.GetPersonDetailList(strCondition); ;
            this.PopupPersonStore.DataSource = ds.Tables[0];
            this.PopupPersonStore.DataBind();
            // Render and Reconfigure push the rebuilt columns and the refilled store to the grid
            // already on the client; Reconfigure runs only for Ajax calls.
            this.GridSelectWin.Render();
            if (Ext.Net.ExtNet.IsAjaxRequest == true)
            {
                ColumnModel c = this.GridSelectWin.ColumnModel;
                this.GridSelectWin.Reconfigure("PopupPersonStore", c);
            }
        }



        /// <summary>
        /// Saves the report header, then replaces all of its plan and record rows with the grid
        /// contents sent by the client.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
                this.Hid.Text = strHid;
            }
            // Builds the first day of the chosen month from the year text and the month value, for
            // example year text plus month 3 plus "01"; a value that does not parse throws here.
            DateTime CurrentMonth = DateTime.Parse(this.cbMonthYear.Text + "-" + this.cbMonthMonth.Value.ToString() + "-" + "01");
            //查询该月是否已填
            Ixtalix.BLL.BulletinReportMonth brm = new Ixtalix.BLL.BulletinReportMonth();
            // Checks whether this user already has a report for the chosen month; the checks below
            // turn that into a refusal.
            bool Isexist = brm.ExistByMonth(int.Parse(Session["currentUserID"].ToString()), CurrentMonth);

            // Editing: the month may change only to a month with no report yet, and an edit
            // request without "dt" is always refused.
            if (Request["id"] != null)
            {
                if (Request["dt"] != null)
                {
                    string dt = Request["dt"].ToString();
                    DateTime preDate = DateTime.Parse(dt);
                    // CompareTo returns 0 only when "dt" parses to exactly midnight on the first
                    // of the chosen month, so any other "dt" value causes the existence check.
                    if(CurrentMonth.CompareTo(preDate)!=0)
                    {
                        if (Isexist )
                        {
                            // The failed month is returned as the error message, formatted as a
                            // short date.
                            e.ErrorMessage = CurrentMonth.ToString("d");
                            e.Success = false;
                            return;
                        }
                    }
                }
                else
                {
                    e.ErrorMessage = "";
                    e.Success = false;
                    return;
                }
            }
            else
            {
                // New report: any existing report for that month blocks the save.
                if (Isexist)
                {
                    e.ErrorMessage = CurrentMonth.ToString("d");
                    e.Success = false;
                    return;
                }
            }

            Ixtalix.Model.BulletinReportMonth m = new Ixtalix.Model.BulletinReportMonth();
            if (strHid.Length > 0)
            {
                m = brm.GetModel(int.Parse(strHid));
                // A user may only save a report whose BRM_Person is that same user; for anyone
                // else the save fails with an empty message.
                if (m.BRM_Person != int.Parse(Session["currentUserID"].ToString()))
                {
                    e.ErrorMessage = "";
                    e.Success = false;
                    return;
                }
            }
            // CurrentMonth is already the 1st, so StartDate equals it; EndDate goes forward one
            // month and back one day, for example the 28th or 29th for February.
            DateTime StartDate = CurrentMonth.AddDays(0-CurrentMonth.Day+1);
            DateTime EndDate = CurrentMonth.AddDays(0 - CurrentMonth.Day + 1).AddMonths(1).AddDays(-1); 
            m.BRM_Problem = this.txtProblem.Text;
            m.BRM_Suggest = this.txtSuggest.Text;
            m.BRM_Person = int.Parse(Session["currentUserID"].ToString());
            m.BRM_StartDate = StartDate;
            m.BRM_EndDate = EndDate;
            // Both status fields are reset to 0 on every save, including edits.
            m.BRM_FinishedStatus = 0;
            m.BRM_BulletinStatus = 0;
            m.BRM_FillDate = System.DateTime.Now; 
            m.BRM_Filler = int.Parse(Session["currentUserID"].ToString());
            m.BRM_SubmitDate = System.DateTime.Now;
            bool resultValue = false;
            string resultHistoryType = "";            
            int BulletinReportHID = 0;
            if (strHid.Length > 0)
            {
                // When editing, the rows are attached to the existing id; when adding, they are
                // attached to the id that Add returns.
                BulletinReportHID = Convert.ToInt32(strHid.Trim());
                resultValue =brm.Update(m);
                resultHistoryType = "更新"; 
            }
            else
            {
                BulletinReportHID = brm.Add(m);
                // Add returns the new id, and any non-zero id counts as success.
                resultValue = Convert.ToBoolean(BulletinReportHID);
                resultHistoryType = "新增"; 
            }


            //对列表进行操作
            if (resultValue == true)
            {
                Ixtalix.BLL.BulletinReportMonthPlan brmp =new Ixtalix.BLL.BulletinReportMonthPlan();
                Ixtalix.Model.BulletinReportMonthPlan brmpmodel = new Ixtalix.Model.BulletinReportMonthPlan();
                Ixtalix.BLL.BulletinReportMonthRec brmr =new Ixtalix.BLL.BulletinReportMonthRec();
                Ixtalix.Model.BulletinReportMonthRec brmrmodel = new Ixtalix.Model.BulletinReportMonthRec();
                // Stored rows are deleted before re-inserting, so rows removed in the grid
                // disappear and kept rows are not stored twice.
                if (strHid.Length > 0)
                {
                    brmp.DeleteByID(int.Parse(strHid));
                    brmr.DeleteByID(int.Parse(strHid));
                }

                string submitData = "";
                Ext.Net.StoreSubmitDataEventArgs eSubmit = null;
                System.Xml.XmlNode xmlNode = null;
                // The hidden field holds the plan grid's records as sent by the client; "" or "[]"
                // means there are no rows to insert.
                submitData = this.brmpGridData.Value.ToString();
                if (submitData != "" && submitData != "[]")
                {
                    // Ext.Net turns the submitted JSON into XML, which DataSet.ReadXml loads into
                    // a table with one row per grid record.
                    eSubmit = new Ext.Net.StoreSubmitDataEventArgs(submitData, null);
                    xmlNode = eSubmit.Xml;
                    DataSet dsPlan = new DataSet();


                    dsPlan.ReadXml(new System.Xml.XmlNodeReader(xmlNode));


                    // One model object is reused for each row; every field set here is overwritten
                    // before each Add.
                    for (int i = 0; i < dsPlan.Tables[0].Rows.Count; i++)
                    {

                        brmpmodel.BRMP_Main = BulletinReportHID;
                        brmpmodel.BRMP_Order  = 0;
                        brmpmodel.BRMP_TaskInfo   = dsPlan.Tables[0].Rows[i]["BRMP_TaskInfo"].ToString();
                        // Each stored column is read as a string and converted, so a missing
                        // column or a value that is not a number or date throws partway through
                        // the insert.
                        brmpmodel.BRMP_Principal   = Convert.ToInt32(dsPlan.Tables[0].Rows[i]["BRMP_Principal"].ToString());
                        brmpmodel.BRMP_FinishTime = Convert.ToDateTime(dsPlan.Tables[0].Rows[i]["BRMP_FinishTime"].ToString());

                        brmp.Add(brmpmodel); 
                    }
                }

                // Cleared so the record-grid step starts without the plan grid's XML.
                xmlNode = null;
                submitData = this.brmrGridData.Value.ToString();
                if (submitData != "" && submitData != "[]")
                {
                    eSubmit = new Ext.Net.StoreSubmitDataEventArgs(submitData, null);
                    xmlNode = eSubmit.Xml;
                    DataSet dsRec = new DataSet();


                    dsRec.ReadXml(new System.Xml.XmlNodeReader(xmlNode));


                    for (int i = 0; i < dsRec.Tables[0].Rows.Count; i++)
                    {
                        brmrmodel.BRMR_Main = BulletinReportHID;
                        brmrmodel.BRMR_Date  = Convert.ToDateTime(dsRec.Tables[0].Rows[i]["BRMR_Date"].ToString());
                        brmrmodel.BRMR_Order   = 0;
                        brmrmodel.BRMR_TaskInfo   = dsRec.Tables[0].Rows[i]["BRMR_TaskInfo"].ToString();
                        brmrmodel.BRMR_Principal   = Convert.ToInt32(dsRec.Tables[0].Rows[i]["BRMR_Principal"].ToString());
                        brmrmodel.BRMR_IsFinished   = Convert.ToInt32(dsRec.Tables[0].Rows[i]["BRMR_IsFinished"].ToString());
                        // These columns exist in new rows because BtnInsRecGrid_Click gives them
                        // default values.
                        brmrmodel.BRMR_FinishedPercent    = Convert.ToInt32(dsRec.Tables[0].Rows[i]["BRMR_FinishedPercent"].ToString());
                        brmrmodel.BRMR_Performance    = dsRec.Tables[0].Rows[i]["BRMR_Performance"].ToString();
                        brmrmodel.BRMR_LeftProblem   = dsRec.Tables[0].Rows[i]["BRMR_LeftProblem"].ToString();
                        brmrmodel.BRMR_FollowInfo = dsRec.Tables[0].Rows[i]["BRMR_FollowInfo"].ToString();
                        brmr.Add(brmrmodel);
                    }
                }
                // One log entry per successful save, marked as an update or an insert by
                // resultHistoryType.
                Ixtalix.BLL.OperateLog oplog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog oplogm = new Ixtalix.Model.OperateLog();
                oplogm.OL_Date = System.DateTime.Now;
                oplogm.OL_Event = resultHistoryType;
                oplogm.OL_User = int.Parse(Session["currentUserID"].ToString());
                oplogm.OL_ParentObjectName = "简报中心";
                oplogm.OL_ObjectName = "月报管理";
                oplogm.OL_SQL = "";
                oplog.Add(oplogm);

                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                  // Reached only when the header Update or Add fails; a failure while inserting
                  // rows throws instead of ending here.
                  Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
    }
}
