/*
 * Code-behind for a meeting list page with three Ext.Net grids, each fed by its own store-refresh
 * handler that pages through the Meetings business layer with a filter built from the grid's
 * filter parameters. Page_Load sends users without a full session to the login page and, on full
 * page loads only, hides toolbar buttons according to a per-menu permission string kept in
 * session. The delete handler acts on rows selected in GridOpeningMeeting and removes linked
 * calendar entries. The export handler turns posted grid JSON into a DataTable, relabels codes and
 * columns, then streams an Excel file. Delete and export each write an operation-log record from
 * Session["currentUserID"].
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;


namespace Ixtalix.Web.View.Meeting
{
    public partial class MyMeetings : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present; if any is missing the user is redirected to
            // the login page before any grid or button work happens.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            // Button visibility is only adjusted on a full page request; Ext.Net Ajax calls such
            // as store refreshes and DirectEvents skip this block.
            if (!Ext.Net.X.IsAjaxRequest)
            {
                // The menu list maps a menu caption to a permission string in which each character
                // position is a flag and "0" means denied; a missing MenuList leaves all buttons
                // visible.
                Dictionary<String, String> pMenuList = (Dictionary<String, String>)Session["MenuList"];
                if (pMenuList != null)
                {
                    // The dictionary indexer throws KeyNotFoundException if this menu caption is
                    // not a key, and the checks below read up to index 5, so a non-empty string
                    // shorter than six characters throws IndexOutOfRangeException.
                    String strPermission = pMenuList["我的会议"];
                    if (!String.IsNullOrEmpty(strPermission))
                    {
                        // A "0" at position 0 or at position 1 hides the add button, so it stays
                        // visible only when neither is "0"; position 3 controls delete and
                        // position 5 controls export.
                        if (Convert.ToString(strPermission[0]).Equals("0"))
                        {
                            BtnAdd.Visible = false;
                        }
                        if (Convert.ToString(strPermission[1]).Equals("0"))
                        {
                            BtnAdd.Visible = false;
                        }
                        if (Convert.ToString(strPermission[3]).Equals("0"))
                        {
                            BtnDel.Visible = false;
                        }
                        if (Convert.ToString(strPermission[5]).Equals("0"))
                        {
                            BtnToExcel.Visible = false;
                        }
                    }
                }
            }

        }

        #region 我申请的会议
        protected void OpeningMeetingDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.Meetings pBLL = new Ixtalix.BLL.Meetings();
            // ToWhere converts the grid's filter parameters into a condition string; a null or
            // empty result is normalised to "" before it is passed to the business layer.
            string pvCondition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[GFOpening.ParamPrefix]);
            if (String.IsNullOrEmpty(pvCondition))
            {
                pvCondition = "";
            }
            // The total row count comes from a second query over the range 0 to int.MaxValue, so
            // each refresh runs the filtered query twice: once to count and once for the page.
            e.Total = pBLL.GetListOpeningByPage(pvCondition, "", 0, int.MaxValue).Tables[0].Rows.Count;
            // The second pair of arguments is an end position, not a page size: with Start 20 and
            // Limit 20 the call asks for positions 20 to 40.
            DataSet pDataSet = pBLL.GetListOpeningByPage(pvCondition, "", e.Start, e.Start + e.Limit);
            StoreOpeningMeeting.DataSource = pDataSet.Tables[0];
            StoreOpeningMeeting.DataBind();
        }
        #endregion

        #region 已召开的会议
        /// <summary>
        /// Follows the same filter, count and page steps as OpeningMeetingDataBind, but against
        /// GetListOpenedByPage and StoreOpenedMeeting.
        /// </summary>
        protected void OpenedMeetingDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.Meetings pBLL = new Ixtalix.BLL.Meetings();
            string pvCondition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[GFOpened.ParamPrefix]);

            if (String.IsNullOrEmpty(pvCondition))
            {
                pvCondition = "";
            }

            e.Total = pBLL.GetListOpenedByPage(pvCondition, "", 0, int.MaxValue).Tables[0].Rows.Count;
            DataSet pDataSet = pBLL.GetListOpenedByPage(pvCondition, "", e.Start, e.Start + e.Limit);
            StoreOpenedMeeting.DataSource = pDataSet.Tables[0];
            StoreOpenedMeeting.DataBind();

        }
        #endregion

        #region 我参与的会议
        /// <summary>
        /// Follows the same filter, count and page steps again, using GetListOpenByPage and
        /// StoreOpenMeeting.
        /// </summary>
        protected void OpenMeetingDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.Meetings pBLL = new Ixtalix.BLL.Meetings();
            string pvCondition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[GFOpen.ParamPrefix]);

            if (String.IsNullOrEmpty(pvCondition))
            {
                pvCondition = "";
            }

            e.Total = pBLL.GetListOpenByPage(pvCondition, "", 0, int.MaxValue).Tables[0].Rows.Count;
            DataSet pDataSet = pBLL.GetListOpenByPage(pvCondition, "", e.Start, e.Start + e.Limit);
            StoreOpenMeeting.DataSource = pDataSet.Tables[0];
            StoreOpenMeeting.DataBind();
        }
        #endregion

        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            Ixtalix.BLL.Meetings pBLL = new Ixtalix.BLL.Meetings();
            // Only rows selected in GridOpeningMeeting are deleted; selections in the other two
            // grids are not read here.
            RowSelectionModel sm = this.GridOpeningMeeting.SelectionModel.Primary as RowSelectionModel;
            int pvId = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID must parse as an integer, otherwise int.Parse throws and no later
                // selected row is processed.
                pvId = int.Parse(row.RecordID);
                // Linked calendar entries are removed and a log record is written only when the
                // meeting delete returns true.
                if (pBLL.Delete(pvId))
                {
                    {
                        Ixtalix.BLL.CalendarPerson pCalendarBLL = new Ixtalix.BLL.CalendarPerson();
                        pCalendarBLL.DeleteBySrcMainID(pvId);
                    }
 

                    Ixtalix.BLL.OperateLog pLogBLL = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog pModel = new Ixtalix.Model.OperateLog();
                    pModel.OL_Date = DateTime.Now;
                    pModel.OL_Event = "删除";
                    pModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    pModel.OL_ParentObjectName = "会议中心";
                    pModel.OL_ObjectName = this.Page.Title;
                    pModel.OL_SQL = "";
                    pLogBLL.Add(pModel);
                    // A notification is shown per selected row, so deleting three rows shows three
                    // success or failure messages.
                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid is reloaded once after the loop, even when some deletes failed, so it
            // reflects the current data.
            this.GridOpeningMeeting.Reload();
        }


        /// <summary>
        /// 导出报表
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            // The export posts back as a normal request, so the session check is repeated here
            // rather than relying on Page_Load.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            // ExcelGridData holds the grid's records as JSON; StoreSubmitDataEventArgs exposes
            // them as XML so that DataSet.ReadXml can infer a table from it.
            String pGridData = ExcelGridData.Value.ToString();
            Ext.Net.StoreSubmitDataEventArgs pStoreSubmitDataEventArgs = new Ext.Net.StoreSubmitDataEventArgs(pGridData, null);
            System.Xml.XmlNode pJSONData = pStoreSubmitDataEventArgs.Xml;
            DataSet dsExcel = new DataSet();
            dsExcel.ReadXml(new System.Xml.XmlNodeReader(pJSONData));
            // If the posted data yields no table, nothing is exported and nothing is logged.
            if (dsExcel.Tables.Count > 0)
            {
                DataTable dt = dsExcel.Tables[0];
                {
                    // Columns.Remove throws ArgumentException if either column is absent, so the
                    // posted records must include MT_Code and MT_PersonIDs.
                    dt.Columns.Remove("MT_Code");
                    dt.Columns.Remove("MT_PersonIDs");
                    dt.AcceptChanges();

                    string strValue = "";
                    foreach (DataRow drTemp in dt.Rows)
                    {
                        // Dates arrive in ISO form such as yyyy-MM-ddTHH:mm:ss; replacing "T" with
                        // a space gives yyyy-MM-dd HH:mm:ss, while a value with no "T" passes
                        // through unchanged.
                        strValue = drTemp["MT_StartDate"].ToString();
                        strValue = strValue.Replace("T", " ");
                        drTemp["MT_StartDate"] = strValue;
                        strValue = drTemp["MT_EndDate"].ToString();
                        strValue = strValue.Replace("T", " ");
                        drTemp["MT_EndDate"] = strValue;
                        strValue = drTemp["MT_IsCancel"].ToString();
                        // Only the exact text "0" maps to the first label; any other value,
                        // including an empty cell, maps to the second.
                        if (strValue == "0")
                        {
                            strValue = "不取消";
                        }
                        else
                        {
                            strValue = "取消";
                        }
                        drTemp["MT_IsCancel"] = strValue;
                        strValue = drTemp["MT_Priority"].ToString();
                        // Priority codes 1 to 4 become text labels; any other value, such as an
                        // empty cell or 5, is written back unchanged.
                        if (strValue == "1")
                        {
                            strValue = "低";
                        }
                        else if (strValue == "2")
                        {
                            strValue = "普通";
                        }
                        else if (strValue == "3")
                        {
                            strValue = "重要";
                        }
                        else if (strValue == "4")
                        {
                            strValue = "紧急";
                        }
                        drTemp["MT_Priority"] = strValue;
                       
                        
                    }

                    // Each known field name gets a display caption; columns not listed keep their
                    // default caption, which ReadXml sets to the column name.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        switch (dc.ColumnName)
                        {
                            case "MT_Tite":
                                dc.Caption = "会议主题";
                                break;
                            case "MT_Addr":
                                dc.Caption="会议地点";
                                break;
                            case "MT_StartDate":
                                dc.Caption = "开始日期";
                                break;
                            case "MT_EndDate":
                                dc.Caption = "结束日期";
                                break;
                            case "MT_IsCancel":
                                dc.Caption = "是否取消";
                                break;
                            case "MT_Priority":
                                dc.Caption = "优先级";
                                break;
                            case "MT_Content":
                                dc.Caption = "会议内容";
                                break;
                            case "MT_OtherPersons":
                                dc.Caption = "其他参与人";
                                break;
                            case "MT_Decide":
                                dc.Caption = "会议决定";
                                break;
                            case "MT_PersonNames":
                                dc.Caption = "会议参与人";
                                break;


                        }
                    }

                    // The page title becomes both the sheet name argument and the download name,
                    // falling back to "Export" when the title is empty, giving a file such as
                    // Export.xls.
                    string filename = Page.Title;
                    if (filename == "")
                    {
                        filename = "Export";
                    }
                    Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(dt, filename, filename + ".xls");

                    #region 操作日志
                    {
                        // The export is logged after ExportByWeb returns, so if that call throws,
                        // no log record is written.
                        Ixtalix.BLL.OperateLog pLogBLL = new Ixtalix.BLL.OperateLog();
                        Ixtalix.Model.OperateLog pModel = new Ixtalix.Model.OperateLog();
                        pModel.OL_Date = DateTime.Now;
                        pModel.OL_Event = "导出";
                        pModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                        pModel.OL_ParentObjectName = "会议中心";
                        pModel.OL_ObjectName = this.Page.Title;
                        pModel.OL_SQL = "";
                        pLogBLL.Add(pModel);
                    }
                    #endregion

                }

            }

        }

        /// <summary>
        /// The editor page is loaded without an id, so the popup starts a new meeting rather than
        /// editing one.
        /// </summary>
        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "新增会议";
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsEdit.aspx' />";
            PopupWin.Show();
        }
        protected void BtnEdit_Click(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "编辑会议";
            // The meeting id comes from the Editid extra parameter sent by the client-side
            // DirectEvent; ToString throws if that parameter is missing.
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsEdit.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
            PopupWin.Show();
        }
        protected void BtnView2_Click(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "查看会议";
            // BtnView2 and BtnView3 differ only in which extra parameter supplies the id, ViewID2
            // or ViewID3, and both open the read-only view page.
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsView.aspx?id=" + e.ExtraParams["ViewID2"].ToString() + "' />";
            PopupWin.Show();
        }
        protected void BtnView3_Click(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "查看会议";
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsView.aspx?id=" + e.ExtraParams["ViewID3"].ToString() + "' />";
            PopupWin.Show();
        }
        protected void Grid1_DBClick(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "编辑会议";
            // A double-click on Grid1 opens the editor, whereas double-clicks on Grid2 and Grid3
            // open the read-only view page; each reads its own RowViewID parameter.
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsEdit.aspx?id=" + e.ExtraParams["RowViewID1"].ToString() + "' />";
            PopupWin.Show();



        }
        protected void Grid2_DBClick(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "查看会议";
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsView.aspx?id=" + e.ExtraParams["RowViewID2"].ToString() + "' />";
            PopupWin.Show();

        }
        /// <summary>
        /// Like Grid2_DBClick, but the id comes from RowViewID3.
        /// </summary>
        protected void Grid3_DBClick(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "查看会议";
            PopupWin.Html = "<iframe id='editorframe' width='620' height='500' frameborder='0' scrolling='no' src='MyMeetingsView.aspx?id=" + e.ExtraParams["RowViewID3"].ToString() + "' />";
            PopupWin.Show();
        }

    }
}
