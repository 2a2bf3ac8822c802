/*
 * Code-behind for a task list page built on Ext.NET: it checks the session, hides buttons by a
 * per-menu permission string, and fills the task grid store page by page for the tab chosen in a
 * hidden field. Handlers for the selected grid rows delete tasks with their dependent records or
 * set them to status 6, each time reloading the grid. Other handlers export the client's grid data
 * to an .xls file with readable labels, and open an edit or read-only view of a task in an iframe
 * popup. Deletes and exports each add one operation log entry.
 */
using Ext.Net;
using Ixtalix.Web.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace Ixtalix.Web.View.Tasks
{
  public class Tasks : ParentPage
  {
    protected HtmlForm MainForm;
    protected ResourceManager MainResourceMgr;
    /// <summary>
    /// Holds the grid records as posted by the client; BtnSaveToExcel reads it as submitted store
    /// data and builds the export from it.
    /// </summary>
    protected Hidden ExcelGridData;
    protected Hidden Hid;
    /// <summary>
    /// Id of the active tab; tb_tasks_DataBind uses it to choose the query, and the edit handlers
    /// use it to choose between the edit page and the view page.
    /// </summary>
    protected Hidden HidTabStripID;
    /// <summary>
    /// Store behind MyTasksGrid; only tb_tasks_DataBind sets its DataSource, one page of rows at a
    /// time.
    /// </summary>
    protected Store MainStoreMyTasks;
    protected Viewport MainViewPort;
    protected Panel Panel3;
    protected Toolbar Toolbar2;
    protected Button BtnEdit;
    protected Button BtnDel;
    protected Button BtnReload;
    protected Button BtnToExcel;
    protected ToolbarFill ToolbarFill1;
    protected TabStrip TabStripMyTasks;
    protected GridPanel MyTasksGrid;
    protected GridFilters tb_tasks_Filter;
    protected CheckboxSelectionModel CheckBoxGrid;
    protected PagingToolbar PagingToolBar;
    protected Window PopupWin;
    protected Window RecordWin;
    protected FormPanel FormPanel1;
    protected TableLayout tl0;
    protected Panel Panel14;
    protected TextField txtName;
    protected Panel Panel4;
    protected TextField txtStartdate;
    protected Panel Panel16;
    protected TextField txtEnddate;
    protected Panel Panel8;
    protected TextField txtDeadline;
    protected Panel Panel17;
    protected TableLayout TableLayout2;
    protected Panel Panel9;
    protected TextField txtWorkTime;
    protected Panel Panel10;
    protected Label Label1;
    protected Panel PanelType;
    protected TextField txtStatus;
    protected Panel Panel11;
    protected Panel Panel12;
    protected TableLayout TableLayout3;
    protected Panel Panel15;
    protected DateField dtStartdate;
    protected Panel Panel18;
    protected TimeField tfStartdate;
    protected Panel Panel20;
    protected TableLayout TableLayout4;
    protected Panel Panel21;
    protected DateField dtEnddate;
    protected Panel Panel22;
    protected TimeField tfEnddate;
    protected Panel Panel24;
    protected TableLayout TableLayout5;
    protected Panel Panel25;
    protected NumberField NumWorktime;
    protected Panel Panel26;
    protected Label Label2;
    protected Panel Panel27;
    protected ComboBox CbStatus;
    protected Panel PanelPrt;
    protected TableLayout TableLayout6;
    protected Panel Panel23;
    protected NumberField NumPercent;
    protected Panel Panel28;
    protected Label Label3;
    protected Panel Panel13;
    protected TextArea taContent;
    protected Button BtnRecord;
    protected Button Button12;
    protected Window ScoreWin;
    protected FormPanel FormPanel2;
    protected Panel Panel1;
    protected Checkbox Checkbox1;
    protected Panel Panel2;
    protected Button BtnScore;
    protected Button Button2;

    /// <summary>
    /// On a full page load, hides the delete and Excel buttons when the user's permission string
    /// for this menu forbids them; Ajax requests skip this.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      // The same three-key session check opens every handler except BtnAdd_Click, BtnEdit_Click
      // and Grid1_DBClick; if any key is missing, the user is sent to the login page.
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      if (ExtNet.IsAjaxRequest)
        return;
      Dictionary<string, string> menuList = (Dictionary<string, string>) this.Session["MenuList"];
      if (menuList == null)
        return;
      // The indexer throws KeyNotFoundException when the menu has no entry; an entry that is null
      // or empty leaves every button visible.
      string s = menuList["任务管理"];
      if (string.IsNullOrEmpty(s))
        return;
      // Position 3 controls delete and position 5 controls export; for example "1110100" has '0'
      // at both, so both buttons are hidden, and a string of fewer than six characters throws
      // IndexOutOfRangeException.
      if (s[3].Equals('0'))
        this.BtnDel.Visible = false;
      if (s[5].Equals('0'))
        this.BtnToExcel.Visible = false;
    }

    /// <summary>
    /// Paging handler for the store: the chosen tab's query runs twice, once over the full range to
    /// count rows for e.Total and once for the requested window.
    /// </summary>
    protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      string str = this.Session["currentUserID"].ToString();
      string tabStripId = this.HidTabStripID.Text;
      // With no tab id, nothing is bound and the grid keeps what it showed before.
      if (string.IsNullOrEmpty(tabStripId))
        return;
      BLL.Tasks tasks = new BLL.Tasks();
      DataSet dataSet;
      switch (tabStripId)
      {
        case "TSWeek":
          // The total is found by loading every matching row and counting them, so each refresh
          // reads the full result set once more.
          e.Total = tasks.GetListWeekByPage(0, int.MaxValue, 999, str).Tables[0].Rows.Count;
          // The second argument is start plus limit, so Start 20 with Limit 10 passes 20 and 30.
          dataSet = tasks.GetListWeekByPage(e.Start, e.Start + e.Limit, 999, str);
          break;
        case "TSMonth":
          e.Total = tasks.GetListMonthByPage(0, int.MaxValue, 999, str).Tables[0].Rows.Count;
          dataSet = tasks.GetListMonthByPage(e.Start, e.Start + e.Limit, 999, str);
          break;
        case "TSQuarter":
          e.Total = tasks.GetListQuarterByPage(0, int.MaxValue, 999, str).Tables[0].Rows.Count;
          dataSet = tasks.GetListQuarterByPage(e.Start, e.Start + e.Limit, 999, str);
          break;
        case "TSYear":
          e.Total = tasks.GetListYearByPage(0, int.MaxValue, 999, str).Tables[0].Rows.Count;
          dataSet = tasks.GetListYearByPage(e.Start, e.Start + e.Limit, 999, str);
          break;
        case "TSAll":
          e.Total = tasks.GetListAllByPage(0, int.MaxValue, 999, str).Tables[0].Rows.Count;
          dataSet = tasks.GetListAllByPage(e.Start, e.Start + e.Limit, 999, str);
          break;
        default:
          // Serves any tab id not listed above, including "TSOpening", which the edit handlers
          // treat as the editable tab.
          e.Total = tasks.GetListStatusTaskByPage(0, int.MaxValue, 999, str).Tables[0].Rows.Count;
          dataSet = tasks.GetListStatusTaskByPage(e.Start, e.Start + e.Limit, 999, str);
          break;
      }
      this.MainStoreMyTasks.DataSource = (object) dataSet.Tables[0];
      this.MainStoreMyTasks.DataBind();
    }

    /// <summary>
    /// Deletes each selected task, removing its person, accomplishment and attachment records
    /// before the task row itself.
    /// </summary>
    protected void BtnDel_Click(object sender, DirectEventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      BLL.Tasks _tasks = new BLL.Tasks();
      BLL.TaskPerson taskPerson = new BLL.TaskPerson();
      BLL.CalendarPerson calendarPerson = new BLL.CalendarPerson();
      BLL.TaskAccomplish taskAccomplish = new BLL.TaskAccomplish();
      BLL.TaskAttachment taskAttachment = new BLL.TaskAttachment();
      RowSelectionModel selectionModel = this.MyTasksGrid.SelectionModel.Primary as RowSelectionModel;
      int num = 0;
      foreach (SelectedRow selectedRow in selectionModel.SelectedRows)
      {
        // RecordID must parse as an int, or int.Parse throws and ends the loop partway, leaving
        // earlier rows deleted.
        num = int.Parse(selectedRow.RecordID);
        taskPerson.DeleteTaskPerson(num);
        taskAccomplish.DeleteByTask(num);
        taskAttachment.DeleteByTask(num);
        // Calendar entries and the log entry follow only a successful task delete; when it fails,
        // the dependent records removed above stay removed.
        if (_tasks.Delete(num))
        {
          calendarPerson.DeleteBySrcMainID(num);
          BLL.OperateLog operateLog = new BLL.OperateLog();
          Ixtalix.Model.OperateLog operateLog1 = new Ixtalix.Model.OperateLog();
          operateLog1.OL_Date = new DateTime?(DateTime.Now);
          operateLog1.OL_Event = "删除";
          operateLog1.OL_User = new int?(int.Parse(this.Session["currentUserID"].ToString()));
          operateLog1.OL_ParentObjectName = "任务中心";
          operateLog1.OL_ObjectName = this.Page.Title;
          operateLog1.OL_SQL = "";
          operateLog.Add(operateLog1);
          // One notification is shown per deleted row, not one per click.
          ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的任务</font>").Show();
        }
        else
          ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
      }
      // Reloads once after the loop, which fires tb_tasks_DataBind with the current tab.
      this.MyTasksGrid.Reload();
    }

    /// <summary>
    /// Marks each selected task with status 6 instead of deleting it, carrying the same status to
    /// its accomplishment record and setting its calendar entry's color to 2.
    /// </summary>
    protected void BtnCanceled_Click(object sender, DirectEventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      BLL.Tasks tasks = new BLL.Tasks();
      BLL.CalendarPerson calendarPerson = new BLL.CalendarPerson();
      BLL.TaskAccomplish taskAccomplish = new BLL.TaskAccomplish();
      RowSelectionModel selectionModel = this.MyTasksGrid.SelectionModel.Primary as RowSelectionModel;
      int num = 0;
      foreach (SelectedRow selectedRow in selectionModel.SelectedRows)
      {
        num = int.Parse(selectedRow.RecordID);
        Ixtalix.Model.Tasks taskModel = tasks.GetModel(num);
        taskModel.TK_Status = 6;
        tasks.Update(taskModel);
        Ixtalix.Model.CalendarPerson calendarModel = calendarPerson.GetModelBySrcMainID(num);
        // A task with no calendar entry or no accomplishment record just skips that update.
        if (calendarModel != null) { calendarModel.CP_ColorID = new int?(2); calendarPerson.Update(calendarModel); }
        Ixtalix.Model.TaskAccomplish accomplishModel = taskAccomplish.GetModelByTask(num);
        if (accomplishModel != null) { accomplishModel.TA_Status = 6; taskAccomplish.Update(accomplishModel); }
        ExtNet.Msg.Notify("成功", "<font color='green'>已经成功作废选中的任务</font>").Show();
      }
      this.MyTasksGrid.Reload();
    }

    /// <summary>
    /// Rebuilds the grid data posted in ExcelGridData as a DataTable, turns codes into text labels
    /// and Chinese captions, and sends it as an .xls download.
    /// </summary>
    protected void BtnSaveToExcel(object sender, EventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      StoreSubmitDataEventArgs submitDataEventArgs = new StoreSubmitDataEventArgs(this.ExcelGridData.Value.ToString(), (XmlNode) null);
      XmlNode xml = submitDataEventArgs.Xml;
      DataSet dataSet = new DataSet();
      // ReadXml infers the table layout from the XML, so column names come from the posted record
      // fields.
      dataSet.ReadXml((XmlReader) new XmlNodeReader(xml));
      // Posted data that yields no table ends the export with nothing sent and nothing logged.
      if (dataSet.Tables.Count <= 0)
        return;
      DataTable table = dataSet.Tables[0];
      // DataColumnCollection.Remove throws ArgumentException if a column is absent, so the posted
      // records must contain all three fields.
      table.Columns.Remove("TK_Code");
      table.Columns.Remove("TK_IsAudit");
      table.Columns.Remove("TK_WorkTime");
      table.AcceptChanges();
      string str = "";
      foreach (DataRow row in table.Rows)
      {
        str = row["TK_StartDate"].ToString();
        // Dates arrive with 'T' between date and time; replacing every 'T' with a space makes them
        // read like ordinary date-times in the sheet.
        str = str.Replace("T", " ");
        row["TK_StartDate"] = (object) str;
        str = row["TK_EndDate"].ToString();
        str = str.Replace("T", " ");
        row["TK_EndDate"] = (object) str;
        str = row["TK_IsActivate"].ToString();
        // Only "1" becomes the yes label; any other value, empty included, becomes the no label.
        if (str == "1")
          str = "是";
        else
          str = "否";
        row["TK_IsActivate"] = (object) str;
        str = row["TK_Status"].ToString();
        // Codes 1 to 5 get a text label; a code outside that set keeps its value.
        if (str == "1")
          str = "未开始";
        else if (str == "2")
          str = "进行中";
        else if (str == "3")
          str = "已完成";
        else if (str == "4")
          str = "正在等待其他人";
        else if (str == "5")
          str = "已推迟";
        row["TK_Status"] = (object) str;
        str = row["TK_Priority"].ToString();
        if (str == "1")
          str = "低";
        else if (str == "2")
          str = "普通";
        else if (str == "3")
          str = "重要";
        else if (str == "4")
          str = "紧急";
        row["TK_Priority"] = (object) str;
      }
      foreach (DataColumn column in table.Columns)
      {
        // Only these seven columns get a caption; any other column keeps its field name.
        switch (column.ColumnName)
        {
          case "TK_Name":
            column.Caption = "任务名称";
            break;
          case "TK_StartDate":
            column.Caption = "开始时间";
            break;
          case "TK_EndDate":
            column.Caption = "结束时间";
            break;
          case "TK_Status":
            column.Caption = "任务状态";
            break;
          case "TK_IsActivate":
            column.Caption = "是否激活";
            break;
          case "TK_Priority":
            column.Caption = "优先级";
            break;
          case "TK_Content":
            column.Caption = "任务内容";
            break;
        }
      }
      string str4 = this.Page.Title;
      // An empty page title gives "Export", so the file is named "Export.xls".
      if (str4 == "")
        str4 = "Export";
      UtilityExcel.ExportByWeb(table, str4, str4 + ".xls");
      // The log entry is written only after ExportByWeb returns.
      BLL.OperateLog operateLog = new BLL.OperateLog();
      Ixtalix.Model.OperateLog operateLog1 = new Ixtalix.Model.OperateLog();
      operateLog1.OL_Date = new DateTime?(DateTime.Now);
      operateLog1.OL_Event = "导出";
      operateLog1.OL_User = new int?(int.Parse(this.Session["currentUserID"].ToString()));
      operateLog1.OL_ParentObjectName = "任务中心";
      operateLog1.OL_ObjectName = this.Page.Title;
      operateLog1.OL_SQL = "";
      operateLog.Add(operateLog1);
    }

    /// <summary>
    /// Opens the editor page with no id in the popup to create a new task.
    /// </summary>
    protected void BtnAdd_Click(object sender, DirectEventArgs e)
    {
      this.PopupWin.Title = "新增任务";
      this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksEdit.aspx' />";
      this.PopupWin.Show();
    }

    /// <summary>
    /// Opens the task whose id is in the "Editid" extra parameter: "TSOpening" or no tab gives the
    /// editor page, while "TSWeek", "TSMonth", "TSAll", "TSQuarter" and "TSYear" give the read-only
    /// view page.
    /// </summary>
    protected void BtnEdit_Click(object sender, DirectEventArgs e)
    {
      // The title stays the edit title on every branch, including the read-only view.
      this.PopupWin.Title = "编辑任务";
      string text = this.HidTabStripID.Text;
      if (text == "TSOpening" || text == "")
      {
        this.PopupWin.Title = "编辑任务";
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksEdit.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
        this.PopupWin.Show();
      }
      else if (text == "TSWeek")
      {
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksView.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
        this.PopupWin.Show();
      }
      else if (text == "TSMonth")
      {
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksView.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
        this.PopupWin.Show();
      }
      else
      {
        // Any other tab id returns without showing the popup.
        if (!(text == "TSAll" || text == "TSQuarter" || text == "TSYear"))
          return;
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksView.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
        this.PopupWin.Show();
      }
    }

    /// <summary>
    /// Same tab-to-page choice as BtnEdit_Click, but the task id comes from the "RowViewID1" extra
    /// parameter sent by the row double-click.
    /// </summary>
    protected void Grid1_DBClick(object sender, DirectEventArgs e)
    {
      this.PopupWin.Title = "编辑任务";
      string text = this.HidTabStripID.Text;
      if (text == "TSOpening" || text == "")
      {
        this.PopupWin.Title = "编辑任务";
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksEdit.aspx?id=" + e.ExtraParams["RowViewID1"].ToString() + "' />";
        this.PopupWin.Show();
      }
      else if (text == "TSWeek")
      {
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksView.aspx?id=" + e.ExtraParams["RowViewID1"].ToString() + "' />";
        this.PopupWin.Show();
      }
      else if (text == "TSMonth")
      {
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksView.aspx?id=" + e.ExtraParams["RowViewID1"].ToString() + "' />";
        this.PopupWin.Show();
      }
      else
      {
        // An unknown tab id leaves the popup closed, as in BtnEdit_Click.
        if (!(text == "TSAll" || text == "TSQuarter" || text == "TSYear"))
          return;
        this.PopupWin.Html = "<iframe id='editorframe' width='590' height='520' frameborder='0' scrolling='no' src='MyTasksView.aspx?id=" + e.ExtraParams["RowViewID1"].ToString() + "' />";
        this.PopupWin.Show();
      }
    }
  }
}
