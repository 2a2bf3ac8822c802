/*
 * Runs a training-management page built on Ext.Net. It shows a grid of training records, a child
 * grid of lessons for the selected training, and popup windows for students, documents, notices
 * and check-ins. The client's current selection reaches each request through hidden fields: Hid
 * holds the training ID, HidLsn the lesson ID, and HidDeptID, HidSetPsn and related fields hold
 * popup state. Store refresh handlers read these fields to page data from the BLL classes. The
 * training and lesson save and delete handlers write through the same classes and add an
 * OperateLog entry on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
using System.Configuration;
using Ext.Net;
using Ixtalix.BLL;
namespace Ixtalix.Web.View.Train
{
    public partial class TrainCenterMgr : ParentPage
    {
        #region "页面加载事件"
        /// <summary>
        /// 页面加载事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {           
            //登录超时
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // If any of the three session keys is missing, the user is sent to the login page.
                // Response.Redirect with one argument ends the current response, so the rest of
                // the handler does not run.
                Response.Redirect("/View/Login.aspx");
            }
            #region 初始化参数

            //初始化当前培训项目ID
            Session["crtLessonID"] = "";        
            #endregion
            #region 功能权限判别
            // The crtLessonID reset above runs on every request, Ajax included. This permission
            // block runs only on the initial non-Ajax load.
            if (!X.IsAjaxRequest)
            {                            
                // MenuList maps a menu name to a permission string. When the dictionary is absent,
                // no button is hidden.
                Dictionary<string, string> arydictMenuRight = (Dictionary<string, string>)Session["MenuList"];
                if (arydictMenuRight != null)
                {
                    string strWebMenuText = "";
                    // The indexer throws KeyNotFoundException if there is no entry for this menu
                    // name. The value must have at least seven characters, since positions 0
                    // through 6 are read below.
                    strWebMenuText = arydictMenuRight["培训管理"];
                    if (!string.IsNullOrEmpty(strWebMenuText))
                    {                          
                        // Each character is a flag, and '0' withholds that right. Positions 0, 4,
                        // 5 and 6 are tested but hide nothing on this page.
                        if (strWebMenuText[0].Equals('0')) { }
                        // Position 1 controls adding: '0' hides the add button.
                        if (strWebMenuText[1].Equals('0')) {
                            BtnAdd.Visible = false;
                        }
                        // Position 2 controls editing: '0' hides both the edit button and the
                        // training window's save button. For example, "1101111" hides just those
                        // two.
                        if (strWebMenuText[2].Equals('0')) {
                            btnEdit.Visible = false;
                            BtnSave.Visible = false;
                        }
                        // Position 3 controls deleting: '0' hides the delete button.
                        if (strWebMenuText[3].Equals('0')) {
                            btnDel.Visible = false;
                        }
                        if (strWebMenuText[4].Equals('0')) { }                          
                        if (strWebMenuText[5].Equals('0')) { }
                        if (strWebMenuText[6].Equals('0')) { }
                       
                    }                    
                }                
            }
            #endregion
        }
        #endregion

        #region "培训数据绑定"

        /// <summary>
        /// Fills the training grid on each store refresh. The total is found by fetching every row
        /// (0 to int.MaxValue) with the same HidStatus filter and counting them. A second call then
        /// fetches only the current page, so the count and the page share one filter.
        /// </summary>
        protected void trainDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            TrainInfo ctrl = new TrainInfo();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }                     
            //获取分页后数据

            e.Total = ctrl.GetListDetailByPage(condition, "", 0, int.MaxValue, HidStatus.Text, "").Tables[0].Rows.Count;
            // The BLL receives start and end positions, not a page size: with Start 20 and Limit
            // 10 it gets 20 and 30.
            DataSet ds = ctrl.GetListDetailByPage(condition, "", e.Start, e.Start + e.Limit, HidStatus.Text,"");
            trainStore.DataSource = ds.Tables[0];
            trainStore.DataBind();
        }
        #endregion

        #region "培训项目数据绑定"

        /// <summary>
        /// Fills the lesson grid for the training whose ID is in Hid, and copies the training title
        /// from HidTitle into the label above the grid.
        /// </summary>
        protected void lessonDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            lblTrainName.Text = HidTitle.Text;
            TrainLesson ctrl = new TrainLesson();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }            
            //获取分页后数据

            int trainId;
            // TryParse leaves trainId at 0 when Hid is empty or not numeric, so the count then
            // asks for TL_Train=0. The page query below still receives the raw Hid text.
            int.TryParse(Hid.Text, out trainId);
            // Count and page come from separate queries. GetRecordCount takes a where-clause
            // string, while GetListDetailByTrainID takes start and end positions.
            e.Total = ctrl.GetRecordCount("TL_Train=" + trainId);
            DataSet ds = ctrl.GetListDetailByTrainID(condition, "", e.Start, e.Start + e.Limit, Hid.Text);
            lessonStore.DataSource = ds.Tables[0];
            lessonStore.DataBind();
        }
        #endregion

        #region "删除培训主表记录实现方法"

        /// <summary>
        /// Deletes the trainings selected in the grid, one record at a time.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            //登录超时
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //实例化BLL操作对象
            TrainInfo ctrl = new TrainInfo();

            RowSelectionModel sm = TrainGridPanel.SelectionModel.Primary as RowSelectionModel;            
            int strID = 0;
            // Each selected row is handled on its own. A successful delete writes a log entry and
            // a success notice; a failed one shows a failure notice and the loop moves on, so one
            // click can show several notices. With no selection nothing is deleted, but the grid
            // still reloads.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID must parse as an int. Otherwise int.Parse throws and the remaining rows
                // are not processed.
                strID = int.Parse(row.RecordID);
               
                //删除记录
                if (ctrl.Delete(strID))
                {
                    #region "写操作日志"
                    OperateLog log = new OperateLog();
                    Ixtalix.Model.OperateLog info = new Model.OperateLog();
                    info.OL_Date = DateTime.Now;
                    info.OL_Event = "删除";
                    info.OL_User = int.Parse(Session["currentUserID"].ToString());
                    info.OL_ParentObjectName = "培训管理";
                    info.OL_ObjectName = this.Page.Title;
                    info.OL_SQL = "";
                    log.Add(info);
                    #endregion

                    Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }                         
            }
            // Reloading the grid refreshes it from its store, so deleted rows drop out of view.
            TrainGridPanel.Reload();
        }
        #endregion

        #region "新增或编辑培训主表记录方法"

        /// <summary>
        /// Saves the training window: it edits when Hid holds an ID and inserts when Hid is empty.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            //登录超时
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //实例化BLL操作对象
            TrainInfo ctrl = new TrainInfo();        
            //实例化模型对象            
            Ixtalix.Model.TrainInfo info = new Ixtalix.Model.TrainInfo();
            //如果是编辑则添加主键ID条件
            if (Hid.Text.Length > 0)
            {
                // Loading the stored record first keeps any fields this form does not set.
                // int.Parse throws if Hid holds non-numeric text.
                info = ctrl.GetModel(int.Parse(Hid.Text));
            }
            info.TI_Title = txtTitle.Text;
            info.TI_Goal = txtGoal.Text;
            info.TI_Overview = txtOverview.Text;
            info.TI_Memo = txtMemo.Text;           
            // Sponsor and sponsor date are overwritten with the current user and time on every
            // save, edits included.
            info.TI_Sponsor = int.Parse(Session["currentUserID"].ToString());
            info.TI_SponsorDate = DateTime.Now;     
            //执行保存
            bool flag = false;
            string m_mode = "";
            // The same Hid test chooses Update or Add, so it matches the branch that loaded the
            // model above.
            if (Hid.Text.Length > 0)
            {
                 flag = ctrl.Update(info);
                 m_mode = "更新";
            }
            else
            {
                // Add's result goes through Convert.ToBoolean, so for a numeric result any nonzero
                // value counts as success and zero as failure.
                flag = Convert.ToBoolean(ctrl.Add(info));
                m_mode = "新增";
            }           
            if (flag)
            {
                #region "写操作日志"
                // The log entry records the action word chosen above, which tells edits and
                // inserts apart.
                OperateLog log = new OperateLog();
                Ixtalix.Model.OperateLog info3 = new Model.OperateLog();
                info3.OL_Date = DateTime.Now;
                info3.OL_Event = m_mode;
                info3.OL_User = int.Parse(Session["currentUserID"].ToString());
                info3.OL_ParentObjectName = "培训管理";
                info3.OL_ObjectName = this.Page.Title;
                info3.OL_SQL = "";
                log.Add(info3);
                #endregion

                // The window closes only on success, so the form stays filled for a retry when
                // saving fails.
                trainWin.Hide();
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.TrainGridPanel.Reload();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }                    
        }
        #endregion

        #region "删除培训项目子表记录实现方法"

        /// <summary>
        /// Follows the same per-row delete flow as BtnDel_Click, applied to the lesson grid and
        /// TrainLesson records.
        /// </summary>
        protected void btnLsnDel_Click(object sender, DirectEventArgs e)
        {
            //登录超时
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //实例化BLL操作对象
            TrainLesson ctrl = new TrainLesson();

            RowSelectionModel sm = this.lessonGridPanel.SelectionModel.Primary as RowSelectionModel;
            int strID = 0;
            // Each selected lesson is deleted separately, with its own log entry and notice. A
            // RecordID that is not an int stops the loop with an exception.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                strID = int.Parse(row.RecordID);

                //删除记录
                if (ctrl.Delete(strID))
                {
                    #region "写操作日志"
                    OperateLog log = new OperateLog();
                    Ixtalix.Model.OperateLog info = new Model.OperateLog();
                    info.OL_Date = DateTime.Now;
                    info.OL_Event = "删除";
                    info.OL_User = int.Parse(Session["currentUserID"].ToString());
                    info.OL_ParentObjectName = "培训管理";
                    info.OL_ObjectName = this.Page.Title;
                    info.OL_SQL = "";
                    log.Add(info);
                    #endregion

                    Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }                 
            }
            lessonGridPanel.Reload();
        }
        #endregion

        #region "新增或编辑培训项目记录方法"

        /// <summary>
        /// Saves the lesson window under the training in Hid: it edits when HidLsn holds a lesson
        /// ID and inserts otherwise.
        /// </summary>
        protected void BtnLsnSave_Click(object sender, DirectEventArgs e)
        {
            //登录超时
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //实例化BLL操作对象
            TrainLesson ctrl = new TrainLesson();
            //实例化模型对象            
            Ixtalix.Model.TrainLesson info = new Ixtalix.Model.TrainLesson();
            //如果是编辑则添加主键ID条件
            if (HidLsn.Text.Length > 0)
            {
                // Loading the stored lesson keeps any fields the form does not set. HidLsn must
                // parse as an int.
                info = ctrl.GetModel(int.Parse(HidLsn.Text));
            }

            // Both TL_Parent and TL_Train take the training ID. Convert.ToInt32 throws
            // FormatException if Hid is empty or non-numeric.
            info.TL_Parent = Convert.ToInt32(Hid.Text);
            info.TL_Train = Convert.ToInt32(Hid.Text);
            string m_value = "";
            info.TL_Name = txtLessonName.Text;
            info.TL_Teacher = txtTeacher.Text;
            // The date field's text may carry a time part. Only the part before the first space is
            // kept, so "yyyy-MM-dd HH:mm:ss" becomes "yyyy-MM-dd".
            m_value = dtStartDate.Text.Trim();
            m_value = m_value.Split(' ')[0];
            //处理日期
            if (string.IsNullOrEmpty(m_value) || m_value == "0001-01-01")
            {
                // An empty date, or the date text of DateTime.MinValue, is replaced by the fixed
                // early date in the code, so Convert.ToDateTime gets a value.
                m_value = "1900-01-01";
            }
            //处理时间
            DateTime d_value = Convert.ToDateTime(m_value);
            // The time comes from the separate time field. Its hours and minutes are added to
            // midnight of the chosen day, so a day with 09:30 selected gives that day at 09:30;
            // seconds are dropped.
            d_value = d_value.AddHours(tfStartDate.SelectedTime.Hours);
            d_value = d_value.AddMinutes(tfStartDate.SelectedTime.Minutes);
            info.TL_StartTime = d_value;

            // The end time is built the same way, from the end date field and end time field.
            m_value = dtEndDate.Text.Trim();
            m_value = m_value.Split(' ')[0];
            //处理日期
            if (string.IsNullOrEmpty(m_value) || m_value == "0001-01-01")
            {
                m_value = "1900-01-01";
            }
            //处理时间
            d_value = Convert.ToDateTime(m_value);
            d_value = d_value.AddHours(tfEndDate.SelectedTime.Hours);
            d_value = d_value.AddMinutes(tfEndDate.SelectedTime.Minutes);
            info.TL_EndTime = d_value;

            // An empty number field counts as a spend time of 0.
            if (numSpendTime.Value == null) { m_value = "0"; }
            else{ m_value = numSpendTime.Value.ToString(); }
            info.TL_SpendTime = int.Parse(m_value);
            // The unit combo box must have a selection whose value parses as an int, or int.Parse
            // throws.
            info.TL_SpendTimeUnit = int.Parse(CbSTUnit.SelectedItem.Value);
            info.TL_TrainAddress = txtLessonAddr.Text;
            info.TL_Overview = txtLessonOverview.Text;
            info.TL_Memo = txtLessonMemo.Text;         
            //执行保存
            bool flag = false;
            string m_mode = "";
            // HidLsn chooses between update and insert, matching the load above.
            if (HidLsn.Text.Length > 0)
            {
                flag = ctrl.Update(info);
                m_mode = "更新";
            }
            else
            {
                // As in BtnSave_Click, a nonzero Add result counts as success.
                flag = Convert.ToBoolean(ctrl.Add(info));
                m_mode = "新增";
            }           
            if (flag)
            {
                #region "写操作日志"
                OperateLog log = new OperateLog();
                Ixtalix.Model.OperateLog info3 = new Model.OperateLog();
                info3.OL_Date = DateTime.Now;
                info3.OL_Event = m_mode;
                info3.OL_User = int.Parse(Session["currentUserID"].ToString());
                info3.OL_ParentObjectName = "培训管理";
                info3.OL_ObjectName = this.Page.Title;
                info3.OL_SQL = "";
                log.Add(info3);
                #endregion

                // On success the lesson window closes and the lesson grid reloads. On failure the
                // window stays open.
                lessonWin.Hide();
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.lessonGridPanel.Reload();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }                        
        }
        #endregion      

        #region "弹出人员列表数据绑定"

        /// <summary>
        /// Pages the students enrolled in the lesson in HidLsn for the person popup. An empty or
        /// non-numeric HidLsn counts as lesson 0 for the total.
        /// </summary>
        protected void PopupPersonDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            TrainStudent ctrl = new TrainStudent();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }                     
            //获取分页后数据

            int lessonId;
            int.TryParse(HidLsn.Text, out lessonId);
            e.Total = ctrl.GetRecordCount("TS_Lesson=" + lessonId);
            DataSet ds = ctrl.GetPersonDetailList(condition, "", e.Start, e.Start + e.Limit, HidLsn.Text);
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
        }
        #endregion

        #region "弹出项目列表数据绑定"

        /// <summary>
        /// Runs the same lesson query as lessonDataBind but binds the popup lesson store, and
        /// leaves the title label unchanged.
        /// </summary>
        protected void PopupLessonDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            TrainLesson ctrl = new TrainLesson();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }

            //获取分页后数据

            int trainId;
            int.TryParse(Hid.Text, out trainId);
            e.Total = ctrl.GetRecordCount("TL_Train=" + trainId);
            DataSet ds = ctrl.GetListDetailByTrainID(condition, "", e.Start, e.Start + e.Limit, Hid.Text);
            PopupLessonStore.DataSource = ds.Tables[0];
            PopupLessonStore.DataBind();
        }
        #endregion

        #region "设置参训人员弹出列表数据绑定"

        /// <summary>
        /// Pages the people of the department in HidDeptID, which SetDeptVal sets from the client.
        /// </summary>
        protected void PopupSetPsnDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Person ctrl = new Person();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            int deptId;
            // Without a valid department ID the store is not rebound, so it keeps its previous
            // rows. e.Total is not set here.
            if (!string.IsNullOrEmpty(HidDeptID.Text) && int.TryParse(HidDeptID.Text, out deptId))
            {
                condition = "PS_Dept=" + deptId;

                //获取分页后数据
                DataSet ds =ctrl.GetListByPage(condition, "", e.Start, e.Start + e.Limit);
                setPsnStore.DataSource = ds.Tables[0];
                setPsnStore.DataBind();
            }  
        }
        #endregion

        #region "文档管理列表数据绑定"

        /// <summary>
        /// Pages the document attachments of the lesson in HidLsn.
        /// </summary>
        protected void PopupDocDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            TrainLessonDocAttach ctrl = new TrainLessonDocAttach();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }
            if (!string.IsNullOrEmpty(HidLsn.Text))
            {
                // Page_Load clears crtLessonID on every request and runs before this handler.
                // After this refresh, the session holds the listed lesson until the next request
                // clears it again.
                Session["crtLessonID"] = HidLsn.Text;
                //获取分页后数据
                DataSet ds = ctrl.GetListPageByLessonID(condition, "", e.Start, e.Start + e.Limit, HidLsn.Text);
                storeFiles.DataSource = ds.Tables[0];
                storeFiles.DataBind();
            }            
        }
        #endregion

        #region "签到列表数据绑定"

        /// <summary>
        /// Pages the check-in rows of the lesson in HidLsn, passing the raw text to the BLL.
        /// e.Total is not set.
        /// </summary>
        protected void checkinDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.TrainCheckin ctrl = new Ixtalix.BLL.TrainCheckin();
            string condition = "";
            if (string.IsNullOrEmpty(condition))
            {
                condition = "";
            }           
            //获取分页后数据

            DataSet ds = ctrl.GetCheckinDetailByProject(condition, "", e.Start, e.Start + e.Limit, HidLsn.Text);
            checkinStore.DataSource = ds.Tables[0];
            checkinStore.DataBind();
        }
        #endregion

        #region "设置当前部门"
        /// <summary>
        /// 设置当前部门
        /// </summary>
        [Ext.Net.DirectMethod]
        public void SetDeptVal(string strDept)
        {
            // The client calls this through Ext.Net's DirectMethod. The value is only stored here;
            // PopupSetPsnDataBind parses it on its next refresh.
            HidDeptID.Text = strDept;
        }
        #endregion

        #region "参训人员弹出窗口初始化"
        /// <summary>
        /// 参训人员弹出窗口初始化
        /// </summary>
        [Ext.Net.DirectMethod]
        public void PopupPersonWinInit()
        {
            // Builds the chosen-people display for the person popup from the lesson's current
            // students, reading up to 10000 rows.
            if (!string.IsNullOrEmpty(HidLsn.Text))
            {
                string psnData = "";
                string psnIds = "";
                TrainStudent ctrl = new TrainStudent();
                DataSet dsPerson = ctrl.GetPersonDetailList("", "", 0, 10000, HidLsn.Text);
                foreach (DataRow dr in dsPerson.Tables[0].Rows)
                {
                    // Each student becomes a span with id "s" plus PS_Code, holding the name and a
                    // remove image. The image has id "img" plus PS_Code, and its onclick calls the
                    // client function removePsnLink with the code.
                    psnData += "<span runat='server' id='s" + dr["PS_Code"].ToString() + "'>";
                    psnData += dr["PS_Name"].ToString();
                    psnData += "<img runat='server' id='img" + dr["PS_Code"].ToString();
                    psnData += "' class='addfile' onclick='removePsnLink(this," + dr["PS_Code"].ToString() + ");' /></span>";
                    // IDs are joined with a trailing semicolon, so codes 3 and 8 give "3;8;".
                    // BtnStudentSave splits such a list on ';' and skips the empty last entry.
                    psnIds += dr["PS_Code"].ToString() + ";";
                }
                HidPsnData.Text = psnData;
                HidPsn.Text = psnIds;
            }
            else
            {
                // With no lesson selected, both hidden fields are cleared so the popup opens
                // empty.
                HidPsnData.Text = "";
                HidPsn.Text = "";
            }
        }
        #endregion

        #region "设置参训人员弹出窗口初始化"
        /// <summary>
        /// 设置参训人员弹出窗口初始化
        /// </summary>
        [Ext.Net.DirectMethod]
        public void PopupStudentWinInit()
        {
            // Builds the same markup and ID list as PopupPersonWinInit, written to HidSetPsnData
            // and HidSetPsn, the fields BtnStudentSave reads.
            if (!string.IsNullOrEmpty(HidLsn.Text))
            {
                string psnData = "";
                string psnIds = "";
                TrainStudent ctrl = new TrainStudent();
                DataSet dsPerson = ctrl.GetPersonDetailList("", "", 0, 10000, HidLsn.Text);
                foreach (DataRow dr in dsPerson.Tables[0].Rows)
                {
                    psnData += "<span runat='server' id='s" + dr["PS_Code"].ToString() + "'>";
                    psnData += dr["PS_Name"].ToString();
                    psnData += "<img runat='server' id='img" + dr["PS_Code"].ToString();
                    psnData += "' class='addfile' onclick='removePsnLink(this," + dr["PS_Code"].ToString() + ");' /></span>";
                    psnIds += dr["PS_Code"].ToString() + ";";
                }
                HidSetPsnData.Text = psnData;
                HidSetPsn.Text = psnIds;
            }
            else
            {
                HidSetPsnData.Text = "";
                HidSetPsn.Text = "";
            }
        }
        #endregion

        #region "删除培训项目附件"
        /// <summary>
        /// 删除上传的文件
        /// </summary>
        [Ext.Net.DirectMethod]
        public void DeleteFile(string fileName, string fileClientName, string strFileID, string strParentId)
        {
            // Any exception, including a non-numeric file or parent ID, ends in the failure
            // notice. The exception message is kept only in a local variable.
            try
            {
                string m_UploadPath = ConfigurationManager.AppSettings["UploadPath"];
                // The upload folder from appSettings is resolved to an absolute path with exactly
                // one trailing separator. The prefix test below therefore matches whole folder
                // names, so a sibling folder whose name starts with the upload folder's name does
                // not pass.
                string m_baseDir = Path.GetFullPath(Server.MapPath(m_UploadPath + "/"))
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string m_filePath = Path.GetFullPath(Server.MapPath(m_UploadPath + "/" + fileName));
                // fileName comes from the client, so its resolved path must lie inside the upload
                // folder. A name whose ".." segments lead outside it gets the failure notice, and
                // nothing is deleted. The comparison ignores case.
                if (!m_filePath.StartsWith(m_baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    Ext.Net.ExtNet.Msg.Notify("提示", fileClientName + "删除失败!").Show();
                    return;
                }
                // File.Delete does not throw when the file no longer exists, so the record
                // deletions below still run in that case.
                File.Delete(m_filePath);

                Ext.Net.ExtNet.Msg.Notify("提示", fileClientName + "已删除!").Show();

                Ixtalix.BLL.TrainLessonDoc ctrlParent = new Ixtalix.BLL.TrainLessonDoc();
                TrainLessonDocAttach ctrl = new TrainLessonDocAttach();
                // The attachment record is deleted before its parent document record, using the
                // IDs passed by the client.
                ctrl.Delete(int.Parse(strFileID));
                ctrlParent.Delete(int.Parse(strParentId));                
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Ext.Net.ExtNet.Msg.Notify("提示", fileClientName + "删除失败!").Show();
            }
        }
        #endregion

        #region "参训人员保存"
        /// <summary>
        /// Replaces the lesson's student list with the IDs in HidSetPsn minus those in
        /// HidDelPsnData.
        /// </summary>
        protected void BtnStudentSave_Click(object sender, DirectEventArgs e)
        {
            string m_PsnIds = HidSetPsn.Text;
            string m_DelPsnIds = HidDelPsnData.Text;
            string[] m_arPsn = m_PsnIds.Split(';');
            string[] m_arDelPsn = m_DelPsnIds.Split(';');
            // Except is a set difference that also drops duplicates. "3;5;8;" minus "5;" gives "3"
            // and "8", because the empty trailing entry appears in both lists.
            string[] result = m_arPsn.Except(m_arDelPsn).ToArray();
            //先删除所有指定项目下的参训人员
            TrainStudent bllStu = new TrainStudent();
            Ixtalix.Model.TrainStudent modelStu = new Ixtalix.Model.TrainStudent();
            // All students of the lesson are deleted first and the remaining IDs added back, so
            // the stored list matches the popup. HidLsn must hold an int, or Convert.ToInt32
            // throws before anything is deleted.
            bllStu.DeleteByLesson(Convert.ToInt32(HidLsn.Text));
            foreach (string psnID in result)
            {
                // Skips the empty entry that a trailing semicolon leaves when the delete list did
                // not remove it.
                if (!string.IsNullOrEmpty(psnID))
                {
                    modelStu = new Ixtalix.Model.TrainStudent();
                    // Each remaining entry must parse as an int. A bad entry throws after the old
                    // students were already deleted.
                    modelStu.TS_Student = Convert.ToInt32(psnID);
                    modelStu.TS_Lesson = Convert.ToInt32(HidLsn.Text);
                    bllStu.Add(modelStu);
                }
            }
            studentWin.Hide();
        }
        #endregion

        #region "发送通知"
        /// <summary>
        /// Stores a notice for the lesson in HidLsn, sent by the current user at the current time,
        /// with TN_NoticeWay stored as 0. The window then closes and the success notice shows after
        /// Add returns.
        /// </summary>
        protected void BtnNoticeSave_Click(object sender, DirectEventArgs e)
        {
            TrainNotice ctrl = new TrainNotice();
            Ixtalix.Model.TrainNotice info = new Ixtalix.Model.TrainNotice();
            info.TN_Content = txtNoticeContent.Text;
            info.TN_Lesson = Convert.ToInt32(HidLsn.Text);
            info.TN_Title = txtNoticeTitle.Text;
            info.TN_NoticeDate = DateTime.Now;
            info.TN_NoticeSender = Convert.ToInt32(Session["currentUserID"].ToString());
            info.TN_NoticeWay = 0;
            ctrl.Add(info);
            noticeWin.Hide();
            Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>培训通知已发送！</font>").Show();
        }
        #endregion 

        #region "按条件查找"
        /// <summary>
        /// Rebinds the department people store with rows matching the free-text search. An empty
        /// search leaves the store as it is.
        /// </summary>
        protected void BtnSearchPersonInSetPsn_Click(object sender, DirectEventArgs e)
        {
            string condition = txtPsnCondition.Text;
            if (!string.IsNullOrEmpty(condition))
            {
                Person ctrl = new Person();
                // The search text is passed unchanged to GetListByCondition.
                DataSet ds = ctrl.GetListByCondition(condition);
                setPsnStore.DataSource = ds.Tables[0];
                setPsnStore.DataBind();
            }
        }
        #endregion 

        #region "签到保存"
        /// <summary>
        /// Replaces the check-in records of the lesson in HidLsn with the rows the client sends in
        /// the CheckinGridValue extra parameter.
        /// </summary>
        protected void BtnCheckin_Click(object sender, DirectEventArgs e)
        {
            if (!string.IsNullOrEmpty(HidLsn.Text))
            {
                string m_value = e.ExtraParams["CheckinGridValue"];
                if (string.IsNullOrEmpty(m_value))
                {
                    // With no submitted data the handler returns before the grid reload and window
                    // hide, so the window stays open.
                    return;
                }
                else
                {
                    // StoreSubmitDataEventArgs turns the submitted store data into XML. The
                    // DataSet then reads it as a table whose columns follow the record fields.
                    StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(m_value, null);
                    XmlNode xml = eSubmit.Xml;

                    DataSet ds = new DataSet();
                    ds.ReadXml(new XmlNodeReader(xml));
                    if (ds.Tables.Count > 0)
                    {
                        #region "参训人员遍历"
                        string status = "";
                        Ixtalix.BLL.TrainCheckin ctrlChkIn = new Ixtalix.BLL.TrainCheckin();
                        Ixtalix.Model.TrainCheckin modelChkIn = null;
                        List<Ixtalix.Model.TrainCheckin> lstChkIn = new List<Ixtalix.Model.TrainCheckin>();
                        DataTable dtCheckin = ds.Tables[0];
                        // Every row is converted before any database change. A bad lesson, person
                        // or time value therefore throws before the delete and leaves the existing
                        // check-ins in place.
                        foreach (DataRow dr in dtCheckin.Rows)
                        {
                            modelChkIn = new Ixtalix.Model.TrainCheckin();
                            modelChkIn.TC_Lesson = int.Parse(dr["Project"].ToString());
                            modelChkIn.TC_Student = int.Parse(dr["PS_Code"].ToString());
                            status = dr["CheckinStatusText"].ToString();
                            // The status text shown in the grid maps to stored codes 0 to 3. The
                            // placeholder choice and any other text map to 4.
                            if (status == "签到")
                            {
                                modelChkIn.TC_IsCheckin = 0;
                            }
                            else if (status == "请假")
                            {
                                modelChkIn.TC_IsCheckin = 1;
                            }
                            else if (status == "迟到")
                            {
                                modelChkIn.TC_IsCheckin = 2;
                            }
                            else if (status == "缺席")
                            {
                                modelChkIn.TC_IsCheckin = 3;
                            }
                            else if (status == "请选择...")
                            {
                                modelChkIn.TC_IsCheckin = 4;
                            }
                            else
                            {
                                modelChkIn.TC_IsCheckin = 4;
                            }
                            status = dr["CheckinTime"].ToString();
                            // Replacing "T" turns a value like "yyyy-MM-ddTHH:mm:ss" into
                            // "yyyy-MM-dd HH:mm:ss" before DateTime.Parse, which uses the server
                            // culture.
                            status = status.Replace("T", " ");
                            modelChkIn.TC_CheckinTime = DateTime.Parse(status);
                            lstChkIn.Add(modelChkIn);
                        }                       
                        // Old check-ins are deleted only after all rows have parsed, then each new
                        // row is added one by one. TC_Lesson comes from each row's Project column,
                        // while the delete uses HidLsn.
                        ctrlChkIn.DeleteByProject(int.Parse(HidLsn.Text));
                        foreach (Ixtalix.Model.TrainCheckin item in lstChkIn)
                        {
                            ctrlChkIn.Add(item);
                        }
                        #endregion
                    }                  
                }
                // Reload and hide run whenever a lesson is set, including when the submitted data
                // produced no table.
                CheckinGrid.Reload();
                CheckinWin.Hide();
            }
        }
        #endregion
    }
}
