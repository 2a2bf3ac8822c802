/*
 * Serves an Ext.NET grid page that lists the current user's ongoing assigned tasks and lets the
 * user open, edit, cancel, delete or export them. The data-binding, delete, cancel-button and
 * export handlers first check that the session holds a user ID, password and role. The page-load
 * and delete paths also read a per-page permission string from the session menu dictionary. The
 * store binder fills the grid one page at a time, and the toolbar buttons and row commands act on
 * record IDs, then reload the grid so it fetches fresh rows. The Stop and PageDelete row commands
 * ask for confirmation in the browser, then call back into direct methods that reuse CancelTask
 * and DeleteCurrTask.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Xml;
using System.Collections.Generic;

using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;
using Ext.Net;

namespace Ixtalix.Web.View.Assign
{
  public partial class TaskOngoing : ParentPage
  {
    # region//页面加载
    /// <summary>
    /// Redirects to the login page when any of the three session values is missing. On a full,
    /// non-Ajax request it hides toolbar buttons according to this page's permission string.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      //验证用户合法性
      if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
      {
        Response.Redirect("/View/Login.aspx");
      }
      else
      {
        //不是异步请求
        if (!X.IsAjaxRequest)
        {
          //功能菜单处理
          System.Collections.Generic.Dictionary<string, string> dicList = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
          // The menu dictionary may be absent from the session, in which case every button stays
          // visible.
          if (dicList != null)
          {
            // The indexer throws if the dictionary lacks this page's key; the delete paths use
            // TryGetValue instead.
            string sAuth = dicList["进行中的交办任务"];
            if (!String.IsNullOrEmpty(sAuth))
            {
              #region 页面权限校验

              // A '0' at index 3 hides the delete button; the same index is checked again on the
              // server in both delete paths.
              if (sAuth[3] == '0')
              {
                this.BtnDel.Visible = false;
              }
              // A '0' at index 5 hides the export button, which needs the string to be at least
              // six characters long.
              if (sAuth[5] == '0')
              {
                this.BtnToExcel.Visible = false;
              }

              #endregion
            }
          }
        }
      }
    }
    #endregion
    #region//数据绑定
    /// <summary>
    /// Store refresh handler: it sets the paging total, then binds one page of the current user's
    /// tasks to the store.
    /// </summary>
    protected void tb_tasks_DataBind(object sender, StoreRefreshDataEventArgs e)
    {
      //验证用户合法性
      if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
      {
        Response.Redirect("/View/Login.aspx");
      }

      // The session user ID is passed to the business layer as the user whose tasks are listed.
      string UserName = Session["currentUserID"].ToString();
      Ixtalix.BLL.Assign mBLL = new Ixtalix.BLL.Assign();

      //搜索过滤条件
      string mParams = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.tb_tasks_Filter.ParamPrefix]);
      if (string.IsNullOrEmpty(mParams)) { mParams = ""; }

      //加载界面数据
      e.Total = mBLL.GetListStatusTaskByPage(0, int.MaxValue, 0, UserName).Tables[0].Rows.Count;
      // The total is the row count of a full fetch from 0 to int.MaxValue, and this second call
      // fetches only the visible page: for Start 20 and Limit 10 it passes 20 and 30 as the range
      // bounds.
      DataSet mDs = mBLL.GetListStatusTaskByPage(e.Start, e.Start + e.Limit, 0, UserName);

      // Only the first table of the returned DataSet is bound.
      MainStoreMyTasks.DataSource = mDs.Tables[0];
      MainStoreMyTasks.DataBind();
    }
    #endregion

    //删除
    protected void BtnDel_Click(object sender, DirectEventArgs e)
    {
      //验证用户合法性
      if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
      {
        Response.Redirect("/View/Login.aspx");
      }
      // If the menu dictionary or this page's entry is missing, the delete goes ahead; only an
      // explicit '0' at index 3 stops it, with no message.
      Dictionary<string, string> dicList = (Dictionary<string, string>)Session["MenuList"];
      string sAuth;
      if (dicList != null && dicList.TryGetValue("进行中的交办任务", out sAuth) && !String.IsNullOrEmpty(sAuth) && sAuth[3] == '0')
      {
        return;
      }

      Ixtalix.BLL.Assign mBLL = new Ixtalix.BLL.Assign();
      Ixtalix.BLL.AssignPerson mBLLPer = new Ixtalix.BLL.AssignPerson();
      Ixtalix.BLL.CalendarPerson mBLLCalen = new Ixtalix.BLL.CalendarPerson();
      Ixtalix.BLL.AssignAccomplish mBLLAccomplish = new Ixtalix.BLL.AssignAccomplish();
      Ixtalix.BLL.AssignAttachment mBLLAttachment = new Ixtalix.BLL.AssignAttachment();

      // The grid's row selection model supplies the record IDs of the selected rows; an empty
      // selection deletes nothing and only reloads.
      RowSelectionModel sm = this.MyTasksGrid.SelectionModel.Primary as RowSelectionModel;
      int nid = 0;

      foreach (Ext.Net.SelectedRow row in sm.SelectedRows )
      {
        // RecordID must parse as an integer, or int.Parse throws and stops the loop partway.
        nid = int.Parse(row.RecordID);

        // Person, completion and attachment rows are removed before the task itself and whatever
        // the later result is, so a failed task delete can leave the task without them.
        mBLLPer.DeleteAssignPerson(nid);
        mBLLAccomplish.DeleteByTask(nid);
        mBLLAttachment.DeleteByTask(nid);     //根据这三个ID删除相关信息

        // The calendar entry is removed and a "delete" log entry is written only when the task row
        // itself was deleted.
        if (mBLL.Delete(nid))
        {
          mBLLCalen.DeleteBySrcMainID(nid);
          Ixtalix.BLL.OperateLog mBLLOPLog = new Ixtalix.BLL.OperateLog();
          Ixtalix.Model.OperateLog mMOPLOg = new Ixtalix.Model.OperateLog();
          mMOPLOg.OL_Date = DateTime.Now;
          mMOPLOg.OL_Event = "删除";
          mMOPLOg.OL_User = int.Parse(Session["currentUserID"].ToString());
          mMOPLOg.OL_ParentObjectName = "任务中心";
          mMOPLOg.OL_ObjectName = this.Title;
          mMOPLOg.OL_SQL = "";
          mBLLOPLog.Add(mMOPLOg);
          // A notification is shown for each selected row, so selecting three rows gives three
          // notices.
          X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的任务</font>").Show();
        }
        else
        {
          X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
        }
      }

      // Reloading the grid makes the store call tb_tasks_DataBind again, so deleted rows
      // disappear.
      this.MyTasksGrid.Reload();
    }

    //新增
    protected void BtnAdd_Click(object sender, DirectEventArgs e)
    {
      // Navigation happens in the browser through injected script, with bRet=3 in the query
      // string.
      X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=3';");
    }

    //双击
    protected void Grid1_DBClick(object sender, DirectEventArgs e)
    {
      // Opens the double-clicked record with bRet=1, the same target as the PageGo row command.
      // The client must send a RowViewID1 extra parameter.
      X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=1&id=" + e.ExtraParams["RowViewID1"].ToString() + "';");
    }

    //作废
    protected void BtnCanceled_Click(object sender, DirectEventArgs e)
    {
      //验证用户合法性
      if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
      {
        Response.Redirect("/View/Login.aspx");
      }

      // Cancels each selected task the same way CancelTask does for a single ID, but without a
      // permission-string check.
      Ixtalix.BLL.Assign mBLL = new Ixtalix.BLL.Assign();
      Ixtalix.BLL.CalendarPerson mBLLCalen = new Ixtalix.BLL.CalendarPerson();
      Ixtalix.BLL.AssignAccomplish mBLLAccomplish = new Ixtalix.BLL.AssignAccomplish();
      Ixtalix.Model.Assign msAssign = new Ixtalix.Model.Assign();
      Ixtalix.Model.CalendarPerson msCalen = new Ixtalix.Model.CalendarPerson();
      Ixtalix.Model.AssignAccomplish msAccomplish = new Ixtalix.Model.AssignAccomplish();

      RowSelectionModel sm = this.MyTasksGrid.SelectionModel.Primary as RowSelectionModel;
      int nid = 0;

      foreach (Ext.Net.SelectedRow row in sm.SelectedRows)
      {
        nid = int.Parse(row.RecordID);
        // GetModel's result is used without a null check, so the ID must exist.
        msAssign = mBLL.GetModel(nid);
        msAssign.TK_Status = 6;
        mBLL.Update(msAssign);

        // The calendar and completion records are optional; each is updated only when one is
        // found.
        msCalen = mBLLCalen.GetModelBySrcMainID(nid);
        if (msCalen != null) { msCalen.CP_ColorID = 2; mBLLCalen.Update(msCalen); }

        msAccomplish = mBLLAccomplish.GetModelByTask(nid);
        if (msAccomplish != null) { msAccomplish.TA_Status = 6; mBLLAccomplish.Update(msAccomplish); }

        // As in delete, one success notice is shown per selected row.
        X.Msg.Notify("成功", "<font color='green'>已经成功作废选中的任务</font>").Show();
      }

      this.MyTasksGrid.Reload();

    }

    /// <summary>
    /// Exports the grid rows that the client posted into the ExcelGridData hidden field as an .xls
    /// download, then writes an "export" log entry.
    /// </summary>
    protected void BtnSaveToExcel(object sender, System.EventArgs e)
    { 
      //验证用户合法性
      if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
      {
        Response.Redirect("/View/Login.aspx");
      }

      // The field value is store-submit XML; StoreSubmitDataEventArgs parses it into an XmlNode
      // that DataSet.ReadXml can read.
      string xml = this.ExcelGridData.Value.ToString();
      StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(xml, null);
      XmlNode xmlNode = eSubmit.Xml;
      System.Data.DataSet ds = new DataSet();
      // If the XML yields no table, nothing is exported and no log entry is written.
      ds.ReadXml(new XmlNodeReader(xmlNode));
      if (ds.Tables.Count > 0)
      {
        System.Data.DataTable dt = ds.Tables[0];
        // Columns.Remove throws if a column is absent, so the posted data must contain all three.
        dt.Columns.Remove("TK_Code");
        dt.Columns.Remove("TK_IsAudit");
        dt.Columns.Remove("TK_WorkTime");
        dt.AcceptChanges();

        //转换
        string colTmp = "";
        foreach (DataRow dr in dt.Rows)
        {
          // Serialized dates such as "yyyy-MM-ddTHH:mm:ss" become "yyyy-MM-dd HH:mm:ss"; every 'T'
          // in the text is replaced.
          colTmp = dr["TK_StartDate"].ToString();
          colTmp = colTmp.Replace("T", " ");
          dr["TK_StartDate"] = colTmp;

          colTmp = dr["TK_EndDate"].ToString();
          colTmp = colTmp.Replace("T", " ");
          dr["TK_EndDate"] = colTmp;

          // The value "1" becomes the "yes" text; any other value, including empty, becomes "no".
          colTmp = dr["TK_IsActivate"].ToString();
          if ("1" == colTmp)
          {
            colTmp = "是";
          }
          else
          {
            colTmp = "否";
          }
          dr["TK_IsActivate"] = colTmp;

          // Status codes 1 to 5 become display text. Any other value, such as the 6 that
          // cancellation sets, stays as its digit string.
          colTmp = dr["TK_Status"].ToString();
          if ("1" == colTmp)
          {
            colTmp = "未开始";
          }
          else if ("2" == colTmp)
          {
            colTmp = "进行中";
          }
          else if ("3" == colTmp)
          {
            colTmp = "已完成";
          }
          else if ("4" == colTmp)
          {
            colTmp = "正在等待其他人";
          }
          else if ("5" == colTmp)
          {
            colTmp = "已推迟";
          }
          dr["TK_Status"] = colTmp;


          // Priority codes 1 to 4 become display text; other values stay unchanged.
          colTmp = dr["TK_Priority"].ToString();
          if ("1" == colTmp)
          {
            colTmp = "低";
          }
          else if ("2" == colTmp)
          {
            colTmp = "普通";
          }
          else if ("3" == colTmp)
          {
            colTmp = "重要";
          }
          else if ("4" == colTmp)
          {
            colTmp = "紧急";
          }
          dr["TK_Priority"] = colTmp;

        }

        // Sets Chinese captions on the known columns for the exported sheet; unlisted columns keep
        // their default captions.
        foreach (DataColumn df in dt.Columns)
        {
          if (df.ColumnName == "TK_Name")
          {
            df.Caption = "任务名称";
            continue;
          }
          if (df.ColumnName == "TK_StartDate")
          {
            df.Caption = "开始时间";
            continue;
          }
          if (df.ColumnName == "TK_EndDate")
          {
            df.Caption = "结束时间";
            continue;
          }
          if (df.ColumnName == "TK_Status")
          {
            df.Caption = "任务状态";
            continue;
          }
          if (df.ColumnName == "TK_IsActivate")
          {
            df.Caption = "是否激活";
            continue;
          }
          if (df.ColumnName == "TK_Priority")
          {
            df.Caption = "优先级";
            continue;
          }

          if (df.ColumnName == "TK_Content")
          {
            df.Caption = "任务内容";
            continue;
          }
        }

        // The page title names both the sheet and the file, and "Export" is used when the title is
        // empty.
        string strTmp = this.Title;
        if (strTmp == "")
        {
          strTmp = "Export";
        }


        UtilityExcel.ExportByWeb(dt, strTmp, strTmp + ".xls");

        {
          // The log entry is written after ExportByWeb returns and records the page title as the
          // object name.
          Ixtalix.BLL.OperateLog mBLLOPLog = new Ixtalix.BLL.OperateLog();
          Ixtalix.Model.OperateLog mMOPLOg = new Ixtalix.Model.OperateLog();
          mMOPLOg.OL_Date = DateTime.Now;
          mMOPLOg.OL_Event = "导出";
          mMOPLOg.OL_User = int.Parse(Session["currentUserID"].ToString());
          mMOPLOg.OL_ParentObjectName = "任务中心";
          mMOPLOg.OL_ObjectName = this.Title;
          mMOPLOg.OL_SQL = "";
          mBLLOPLog.Add(mMOPLOg);
        }
      }

    }

    /// <summary>
    /// Cancels one task: it sets the task's status to 6, sets the colour of its linked calendar
    /// entry to 2, and sets the status of its completion record to 6. The last two change only if
    /// those records exist.
    /// </summary>
    public void CancelTask(int nTask)
    {

      Ixtalix.BLL.Assign mBLL = new Ixtalix.BLL.Assign();
      Ixtalix.BLL.CalendarPerson mBLLCalen = new Ixtalix.BLL.CalendarPerson();
      Ixtalix.BLL.AssignAccomplish mBLLAccomplish = new Ixtalix.BLL.AssignAccomplish();
      Ixtalix.Model.Assign msAssign = new Ixtalix.Model.Assign();
      Ixtalix.Model.CalendarPerson msCalen = new Ixtalix.Model.CalendarPerson();
      Ixtalix.Model.AssignAccomplish msAccomplish = new Ixtalix.Model.AssignAccomplish();

      // GetModel's result is dereferenced directly, so the ID must exist.
      msAssign = mBLL.GetModel(nTask);
      msAssign.TK_Status = 6;
      mBLL.Update(msAssign);

      msCalen = mBLLCalen.GetModelBySrcMainID(nTask);
      if (msCalen != null) { msCalen.CP_ColorID = 2; mBLLCalen.Update(msCalen); }

      msAccomplish = mBLLAccomplish.GetModelByTask(nTask);
      if (msAccomplish != null) { msAccomplish.TA_Status = 6; mBLLAccomplish.Update(msAccomplish); }

      X.Msg.Notify("成功", "<font color='green'>已经成功作废选中的任务</font>").Show();

      // Reloads the grid so the store rebinds after the change.
      this.MyTasksGrid.Reload();
    
    }


    /// <summary>
    /// Deletes one task and its related rows in the same order as the delete button. On success it
    /// removes the calendar entry, logs the delete, reloads the grid and notifies the user.
    /// </summary>
    public void DeleteCurrTask(int nTask)
    {


      Ixtalix.BLL.Assign mBLL = new Ixtalix.BLL.Assign();
      Ixtalix.BLL.AssignPerson mBLLPer = new Ixtalix.BLL.AssignPerson();
      Ixtalix.BLL.AssignAttachment mBLLAttachment = new Ixtalix.BLL.AssignAttachment();
      Ixtalix.BLL.AssignAccomplish mBLLAccomplish = new Ixtalix.BLL.AssignAccomplish();
      Ixtalix.BLL.CalendarPerson mBLLCalen = new Ixtalix.BLL.CalendarPerson();

      int nid = nTask;

      // Child rows are deleted before the task row, whatever the later result is.
      mBLLPer.DeleteAssignPerson(nid);
      mBLLAttachment.DeleteByTask(nid);
      mBLLAccomplish.DeleteByTask(nid);     //根据这三个ID删除相关信息

      if (mBLL.Delete(nid))
      {
        mBLLCalen.DeleteBySrcMainID(nid);
        Ixtalix.BLL.OperateLog mBLLOPLog = new Ixtalix.BLL.OperateLog();
        Ixtalix.Model.OperateLog mMOPLOg = new Ixtalix.Model.OperateLog();
        mMOPLOg.OL_Date = DateTime.Now;
        mMOPLOg.OL_Event = "删除";
        mMOPLOg.OL_User = int.Parse(Session["currentUserID"].ToString());
        mMOPLOg.OL_ParentObjectName = "任务中心";
        mMOPLOg.OL_ObjectName = this.Title;
        mMOPLOg.OL_SQL = "";
        mBLLOPLog.Add(mMOPLOg);
        // Here the grid reload happens only on success, while the button handler reloads in every
        // case.
        this.MyTasksGrid.Reload();
        X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的任务</font>").Show();
      }
      else
      {
        X.Msg.Notify("失败", "<font color='green'>删除任务失败，请您重试！</font>").Show();
      }

    }

    /// <summary>
    /// Dispatches row command-column clicks by the command and id extra parameters; unknown
    /// commands do nothing.
    /// </summary>
    protected void CommandHandler(object sender, DirectEventArgs e)
    {
      string strRecordID = e.ExtraParams["id"];
      string command = e.ExtraParams["command"];

      // PageGo opens the record with bRet=1 and PageEdit opens it with bRet=2, both through
      // browser-side navigation.
      if (command == "PageGo")
      {
        X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=1&id=" + strRecordID + "';");
        return;
      }
      if (command == "PageEdit")
      {
        X.AddScript("window.location.href = 'TaskCreate.aspx?bRet=2&id=" + strRecordID + "';");
        return;
      }
      // Stop only shows a confirm box; its Yes button calls CancelSelectedTask in the browser with
      // the record ID, and No calls DoNothing, so both answers make a server round trip.
      if (command == "Stop")
      {
        X.Msg.Confirm("确认", "您确认作废本任务吗?", new MessageBoxButtonsConfig
        {
          Yes = new MessageBoxButtonConfig
          {
            Handler = "Ext.net.DirectMethods.CancelSelectedTask(" + strRecordID + ")",
            Text = "是"
          },
          No = new MessageBoxButtonConfig
          {
            Handler = "Ext.net.DirectMethods.DoNothing()",
            Text = "否"
          }
        }).Show();
        return;
      }
      // PageDelete follows the same confirm pattern, with Yes calling DeleteSelectedTask.
      if (command == "PageDelete")
      {
        X.Msg.Confirm("提示", "您确认删除本任务吗?", new MessageBoxButtonsConfig
        {
          Yes = new MessageBoxButtonConfig
          {
            Handler = "Ext.net.DirectMethods.DeleteSelectedTask(" + strRecordID + ")",
            Text = "是"
          },
          No = new MessageBoxButtonConfig
          {
            Handler = "Ext.net.DirectMethods.DoNothing()",
            Text = "否"
          }
        }).Show();
        return;
      }

    }

    /// <summary>
    /// Exposed to client script by DirectMethod. It applies the same permission-string rule as the
    /// delete button before calling DeleteCurrTask.
    /// </summary>
    [DirectMethod]
    public void DeleteSelectedTask(int nTask)
    {
      //验证用户合法性
      if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
      {
        // Returns silently rather than redirecting when the session values are missing.
        return;
      }
      Dictionary<string, string> dicList = (Dictionary<string, string>)Session["MenuList"];
      string sAuth;
      if (dicList != null && dicList.TryGetValue("进行中的交办任务", out sAuth) && !String.IsNullOrEmpty(sAuth) && sAuth[3] == '0')
      {
        return;
      }
      // Reached only when the permission string is missing or its index 3 is not '0'.
      DeleteCurrTask(nTask);
    }

    /// <summary>
    /// Direct-method entry for the Stop confirmation; it calls CancelTask without session or
    /// permission checks.
    /// </summary>
    [DirectMethod]
    public void CancelSelectedTask(int nTask)
    {
      CancelTask(nTask);
    }

    /// <summary>
    /// Target of the No button in both confirm boxes, so declining has no server-side effect.
    /// </summary>
    [DirectMethod]
    public void DoNothing()
    {

    }
  }
}
