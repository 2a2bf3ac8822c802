/*
 * Serves an Ext.Net task list page. It loads the current user's tasks into a paged grid store,
 * opens an editor page in a popup iframe for add and edit, deletes or voids the selected rows, and
 * exports the grid's submitted data to an Excel file. Every handler except the three popup ones
 * first checks that the session holds the user ID, password and role, and redirects to the login
 * page if any is missing. The session's menu rights decide at first load whether the delete and
 * export buttons appear. Deletes and exports are recorded in the operate log under the session's
 * user ID.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ixtalix.Model;
using Ext.Net;

namespace Ixtalix.Web.View.Tasks
{
    public partial class TasksMaintenance : ParentPage
    {
        #region Form Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }


            // Rights are applied only on a full request. Ext.Net DirectEvents come in as Ajax
            // requests, so the button visibility set at first render is not recomputed on them.
            if (!Ext.Net.X.IsAjaxRequest)
            {
                Dictionary<string, string> Item = (Dictionary<string, string>)Session["MenuList"];
                if (Item != null)
                {
                    // The rights string for this menu entry is a sequence of characters, and each
                    // position acts as a flag.
                    String RightCode = Item["已分配任务"];

                    if (!String.IsNullOrEmpty(RightCode))
                    {
                        // A '0' at index 3 hides the delete button. For example, with "111011" the
                        // delete button is hidden and the export button stays visible.
                        char del = RightCode[3];

                        if (del.Equals('0'))
                        {
                            BtnDel.Visible = false;
                        }
                        // A '0' at index 5 likewise hides the Excel export button.
                        char export = RightCode[5];

                        if (export.Equals('0'))
                        {
                            BtnToExcel.Visible = false;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fills the grid store for the page that the client requests, using the current user's ID
        /// from the session.
        /// </summary>
        protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string userid = Session["currentUserID"].ToString();
   
            BLL.Tasks bll = new BLL.Tasks();
            string filter = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_tasks_Filter.ParamPrefix]);  //取过滤条件的参数
            if (String.IsNullOrEmpty(filter))
            {
                filter = "";
            }
            // The total count comes from running the same query over the full range (0 to
            // int.MaxValue) and counting the returned rows. The grid's pager needs this total to
            // work out its page count.
            e.Total = bll.GetListStatusTaskByPage(0, int.MaxValue, 0, userid).Tables[0].Rows.Count;
            // The second argument is an end position, not a count. With Start 20 and Limit 10, the
            // call asks for 20 to 30.
            DataSet ds = bll.GetListStatusTaskByPage(e.Start, e.Start +e.Limit,0, userid);
            MainStoreMyTasks.DataSource = ds.Tables[0];
            MainStoreMyTasks.DataBind();

        }

        /// <summary>
        /// Deletes each selected task together with its dependent records, then reloads the grid.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            BLL.Tasks tasksBll = new BLL.Tasks();
            BLL.TaskPerson taskpersonBll = new BLL.TaskPerson();
            BLL.CalendarPerson cpBll = new BLL.CalendarPerson();
            BLL.TaskAccomplish taskAccomplishBll = new BLL.TaskAccomplish();
            BLL.TaskAttachment attachmentBll = new BLL.TaskAttachment();

            // Each selected row's RecordID holds the task's numeric ID, which is parsed below. A
            // non-numeric ID makes int.Parse throw.
            Ext.Net.RowSelectionModel sm = this.MyTasksGrid.SelectionModel.Primary as Ext.Net.RowSelectionModel;

            int ids = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                ids = int.Parse(row.RecordID);
                // The person, completion and attachment records for the task are removed before
                // the task row itself.
                taskpersonBll.DeleteTaskPerson(ids);
                taskAccomplishBll.DeleteByTask(ids);  //删除任务完成信息
                attachmentBll.DeleteByTask(ids);      //删除任务附件
                if (tasksBll.Delete(ids))
                {
                    // The calendar entries and the log record are removed and written only when
                    // the task delete reports success.
                    cpBll.DeleteBySrcMainID(ids);
                    //记录日志
                    BLL.OperateLog myBll = new BLL.OperateLog();
                    Model.OperateLog myModel = new Model.OperateLog();

                    myModel.OL_Date = DateTime.Now;
                    myModel.OL_Event = "删除";
                    myModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    myModel.OL_ParentObjectName = "任务中心";
                    myModel.OL_ObjectName = this.Page.Title;
                    myModel.OL_SQL = "";

                    myBll.Add(myModel);
                    // A notification is shown once per selected row, not once per batch.
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的任务</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // Reloads the grid after the loop so that it re-runs tb_tasks_DataBind and drops the
            // removed rows.
            MyTasksGrid.Reload();

        }

        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {

            this.PopupWin.Title = "新增任务";
            // The editor page is opened without an id in the query string, which is how a new task
            // is requested.
            this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksEdit.aspx' />";
            this.PopupWin.Show();


        }

        protected void BtnEdit_Click(object sender, DirectEventArgs e)
        {
            this.PopupWin.Title = "编辑任务";
            // The id comes from the client's Editid extra parameter and is encoded before it is
            // placed in the src attribute.
            this.PopupWin.Html = "<iframe id='editorframe' width='600' height='520' frameborder='0' scrolling='yes' src='MyTasksEdit.aspx?id=" + EncodeIdParam(e.ExtraParams["Editid"].ToString()) + "' />";
            this.PopupWin.Show();
        }
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {
            this.PopupWin.Title = "编辑任务";
            // A double-click opens the same editor as the edit button, but takes the id from the
            // RowViewID1 extra parameter.
            this.PopupWin.Html = "<iframe id='editorframe' width='600' height='520' frameborder='0' scrolling='yes' src='MyTasksEdit.aspx?id=" + EncodeIdParam(e.ExtraParams["RowViewID1"].ToString()) + "' />";
            this.PopupWin.Show();
        }

        /// <summary>
        /// Makes a value fit to place inside the single-quoted src attribute. URL encoding comes
        /// first, so characters such as &amp; or spaces cannot change the query string ("1&amp;x"
        /// becomes "1%26x"). Attribute encoding then escapes quotes, so the value cannot end the
        /// attribute early.
        /// </summary>
        private static string EncodeIdParam(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(value));
        }
        /// <summary>
        /// Voids the selected tasks instead of deleting them. It updates the task, its calendar
        /// entry and its completion record.
        /// </summary>
        protected void BtnCanceled_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            BLL.Tasks tasksBll = new BLL.Tasks();
            BLL.CalendarPerson cpBll = new BLL.CalendarPerson();
            BLL.TaskAccomplish taskAccomplishBll = new BLL.TaskAccomplish();

            Model.Tasks tasksModel = new Model.Tasks();
            Model.CalendarPerson cpModel = new Model.CalendarPerson();
            Model.TaskAccomplish taskAccomplishModel = new Model.TaskAccomplish();

            Ext.Net.RowSelectionModel sm = this.MyTasksGrid.SelectionModel.Primary as Ext.Net.RowSelectionModel;

            int ids = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                ids = int.Parse(row.RecordID);
                tasksModel = tasksBll.GetModel(ids);
                // Status 6 is the voided state, and the completion record below gets the same
                // code.
                tasksModel.TK_Status = 6; //任务已作废
                tasksBll.Update(tasksModel);

                // A task may have no calendar entry or completion record. Those updates are
                // skipped when the lookup returns null.
                cpModel = cpBll.GetModelBySrcMainID(ids);
                if (cpModel != null)
                {
                    cpModel.CP_ColorID = 2;
                    cpBll.Update(cpModel);
                }

                taskAccomplishModel = taskAccomplishBll.GetModelByTask(ids);
                if (taskAccomplishModel != null)
                {
                    taskAccomplishModel.TA_Status = 6;//任务已作废
                    taskAccomplishBll.Update(taskAccomplishModel);
                }

                ExtNet.Msg.Notify("成功", "<font color='green'>已经成功作废选中的任务</font>").Show();
            }
            MyTasksGrid.Reload();
        }

        /// <summary>
        /// Exports the rows that the client has submitted through the hidden ExcelGridData field,
        /// not rows read from the database.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string fldDataText = ((Hidden)ExcelGridData).Value.ToString();
            // StoreSubmitDataEventArgs parses the submitted store data. Its Xml form lets
            // DataSet.ReadXml infer a table from the records.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(fldDataText, null);

            XmlNode xml = eSubmit.Xml;

            DataSet Ds = new DataSet();
            Ds.ReadXml(new XmlNodeReader(xml));
            // If the submitted data yields no table, nothing is exported or logged.
            if (Ds.Tables.Count > 0)
            {
                DataTable dtSource = Ds.Tables[0];
                // These three columns must be present in the submitted data, because
                // DataColumnCollection.Remove throws for a column name it cannot find.
                dtSource.Columns.Remove("TK_Code");
                dtSource.Columns.Remove("TK_IsAudit");
                dtSource.Columns.Remove("TK_WorkTime");

                dtSource.AcceptChanges();

                string tempString = "";
                foreach (DataRow Rows in dtSource.Rows)
                {
                    tempString = Rows["TK_StartDate"].ToString();
                    // Date values arrive with a 'T' between the date and time parts, and it is
                    // replaced by a space for the spreadsheet.
                    tempString = tempString.Replace("T", " ");
                    Rows["TK_StartDate"] = tempString;
                    tempString = Rows["TK_EndDate"].ToString();
                    tempString = tempString.Replace("T", " ");
                    Rows["TK_EndDate"] = tempString;
                    tempString = Rows["TK_IsActivate"].ToString();
                    // Only the exact value "1" becomes "是". Every other value, including an empty
                    // one, becomes "否".
                    if (tempString == "1")
                    {
                        tempString = "是";
                    }
                    else
                    {
                        tempString = "否";
                    }
                    Rows["TK_IsActivate"] = tempString;
                    tempString = Rows["TK_Status"].ToString();

                    // Status codes 1 to 5 are turned into their labels. Other codes, such as 6 for
                    // a voided task, are written out as the raw number.
                    switch (tempString)
                    {
                        case "1":
                            tempString = "未开始";
                            break;
                        case "2":
                            tempString = "进行中";
                            break;
                        case "3":
                            tempString = "已完成";
                            break;
                        case "4":
                            tempString = "正在等待其他人";
                            break;
                        case "5":
                            tempString = "已推迟";
                            break;
                        
                    }

                    Rows["TK_Status"] = tempString;

                    tempString = Rows["TK_Priority"].ToString();

                    // Priority codes 1 to 4 are turned into labels, and any other value is left
                    // unchanged.
                    switch (tempString)
                    {
                        case "1":
                            tempString = "低";
                            break;
                        case "2":
                            tempString = "普通";
                            break;
                        case "3":
                            tempString = "重要";
                            break;
                        case "4":
                            tempString = "紧急";
                            break;
                    }

                    Rows["TK_Priority"] = tempString;



                }
                // Captions give the spreadsheet its header text. Columns not named here keep their
                // default caption, which is the column name.
                foreach (System.Data.DataColumn dc in dtSource.Columns)
                {

                    switch (dc.ColumnName)
                    {
                        case "TK_Name":
                            dc.Caption = "任务名称";
                            break;
                        case "TK_StartDate":
                            dc.Caption = "开始时间";
                            break;
                        case "TK_EndDate":
                            dc.Caption = "结束时间";
                            break;
                        case "TK_Status":
                            dc.Caption = "任务状态";
                            break;
                        case "TK_IsActivate":
                            dc.Caption = "是否激活";
                            break;
                        case "TK_Priority":
                            dc.Caption = "优先级";
                            break;

                        case "TK_Content":
                            dc.Caption = "任务内容";
                            break;

                    }

                }

                string title = this.Page.Title;

                // An empty page title would produce a file named ".xls", so "Export" is used in
                // its place.
                if (title == "")
                {
                    title = "Export";
                }

                // The same title is used as the sheet title and as the file name with ".xls"
                // appended.
                UtilityExcel.ExportByWeb(dtSource, title, title + ".xls");

                //记录导出操作
                BLL.OperateLog myBll = new BLL.OperateLog();
                // The log entry is written after the export call returns, with an empty SQL field.
                Model.OperateLog myModel = new Model.OperateLog();

                myModel.OL_Date = DateTime.Now;
                myModel.OL_Event = "导出";
                myModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                myModel.OL_ParentObjectName = "任务中心";
                myModel.OL_ObjectName = this.Page.Title;
                myModel.OL_SQL = "";

                myBll.Add(myModel);
            }

        }

        #endregion

    }
}
