/*
 * Code-behind for a page that lists the current user's bulletin reports in an Ext.Net grid, with
 * add, edit, delete and Excel export. Every handler first checks the three session values set at
 * login and redirects to the login page if any is missing. Page_Load hides toolbar buttons
 * according to a per-menu permission string in the session. The store's refresh handler loads one
 * page of rows, and the delete handler removes only rows made by the current user before reloading
 * the grid. Add, edit and double-click all reuse one popup window that hosts the edit page in an
 * iframe.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.BLL;
using Ext.Net;
using Ixtalix.Web.Utility;
using Ext.Net.Utilities;
using System.Collections.Generic;
using System.Xml;

namespace Ixtalix.Web.View.Bulletin
{
    public class MyBulletin : ParentPage
    {

        #region 控件声明
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Receives the grid rows that the client serializes before a full postback, and
        /// BtnSaveToExcel reads them from here.
        /// </summary>
        protected Ext.Net.Hidden ExcelGridData;
        /// <summary>
        /// Filled by tb_bulletinreport_DataBind on every store refresh, including the refresh
        /// caused by tb_bulletinreport_Grid.Reload after a delete.
        /// </summary>
        protected Ext.Net.Store tb_bulletinreport_MainStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.GridPanel tb_bulletinreport_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnEdit;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        /// <summary>
        /// Its ParamPrefix names the request parameter that carries the active column filters into
        /// the refresh handler.
        /// </summary>
        protected Ext.Net.GridFilters tb_bulletinreport_Filter;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        /// <summary>
        /// One window shared by add, edit and double-click: each sets its title and iframe HTML
        /// before showing it.
        /// </summary>
        protected Ext.Net.Window PopupWin;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Button visibility is set only on the initial page request, not on Ext.Net Ajax
            // callbacks.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> list = (Dictionary<string, string>)Session["MenuList"];
                if (list != null)
                {
                    // Each character of this permission string is a flag, and '0' turns a feature
                    // off. The dictionary must contain this key. The string must also have at
                    // least six characters, because indices 2, 3 and 5 are read unconditionally.
                    string mylist = list["我的简报"];
                    if (!string.IsNullOrEmpty(mylist))
                    {
                        if (mylist[2].Equals('0'))
                        { this.BtnEdit.Visible = false; }
                        if (mylist[3].Equals('0'))
                        { this.BtnDel.Visible = false; }
                        if (mylist[5].Equals('0'))
                        { this.BtnToExcel.Visible = false; }
                        // The loop body never uses i, so every pass makes the same checks.
                        // Position 0 or 1 being '0' hides Add. Reaching index 6 requires positions
                        // 0 to 5 to be nonzero. Example with "1101111": index 2 is '0', so Edit
                        // was hidden above and the empty branch is taken, which leaves Add, Delete
                        // and Export visible.
                        for (int i = 0; i < mylist.Length; i++)
                        {
                            if (mylist[0].Equals('0'))
                            { this.BtnAdd.Visible = false; }
                            else
                            {
                                if (mylist[1].Equals('0'))
                                { this.BtnAdd.Visible = false; }
                                else
                                {
                                    if (mylist[2].Equals('0'))
                                    { }
                                    else
                                    {
                                        if (mylist[3].Equals('0'))
                                        { this.BtnDel.Visible = false; }
                                        else
                                        {
                                            if (mylist[4].Equals('0'))
                                            { }
                                            else
                                            {
                                                if (mylist[5].Equals('0'))
                                                { this.BtnToExcel.Visible = false; }
                                                else
                                                {
                                                    if (mylist[6].Equals('0'))
                                                    { }
                                                    else break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        protected void tb_bulletinreport_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.BulletinReport bll = new Ixtalix.BLL.BulletinReport();
            // Converts the grid filter parameter into a where-clause string, and a null or empty
            // result becomes an empty string.
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_bulletinreport_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = "";
            }

            // The total row count comes from a first query over the full range 0 to int.MaxValue
            // with the same filter and user. The paging toolbar needs this count even though only
            // one page is bound.
            e.Total = bll.GetListDetailByPage(strWhere, "", 0, int.MaxValue, Session["currentUserID"].ToString()).Tables[0].Rows.Count;
            // Bounds are start and start plus limit. For example, Start 20 and Limit 20 pass 20
            // and 40.
            DataSet ds = bll.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());
            this.tb_bulletinreport_MainStore.DataSource = ds.Tables[0];
            this.tb_bulletinreport_MainStore.DataBind();
        }

        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.OperateLog ol = new OperateLog();
            Ixtalix.BLL.BulletinReport bll = new BulletinReport();
            // Rows ticked in the checkbox column are read from the grid's primary selection model.
            RowSelectionModel sm = this.tb_bulletinreport_Grid.SelectionModel.Primary as RowSelectionModel;
            int cc = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                cc = int.Parse(row.RecordID);
                // Because && short-circuits, Delete runs only when a record with this code exists
                // whose maker is the current user. Each row is checked and deleted separately, so
                // one notification appears per selected row.
                if (bll.GetRecordCount("BR_Code=" + cc + " and BR_Maker=" + int.Parse(Session["currentUserID"].ToString())) > 0 && bll.Delete(cc))
                {
                    //添加操作日志
                    Ixtalix.Model.OperateLog om = new Ixtalix.Model.OperateLog();
                    om.OL_Date = System.DateTime.Now;
                    om.OL_Event = "删除";
                    om.OL_User = int.Parse(Session["currentUserID"].ToString());

                    om.OL_ParentObjectName = "简报中心";
                    om.OL_ObjectName = this.Page.Title;
                    om.OL_SQL = "";
                    ol.Add(om);

                    Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            // Reloads once after all rows are processed, so the store refresh handler re-queries
            // the remaining data.
            this.tb_bulletinreport_Grid.Reload();

        }
        #region 导出到Excel实现
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            //读取客户端ExcelGridData隐藏域提交的数据
            string strGridData = this.ExcelGridData.Value.ToString();

            // Turns the submitted grid JSON into XML so that DataSet.ReadXml can infer a table
            // from it.
            StoreSubmitDataEventArgs e1 = new StoreSubmitDataEventArgs(strGridData, null);
            XmlNode xml = e1.Xml;          //将获取的数据封装成XML

            //Load从XML文档到DataSet
            DataSet DS = new DataSet();
            DS.ReadXml(new XmlNodeReader(xml));

            // With no rows submitted, no table is inferred, so nothing is exported or logged.
            if (DS.Tables.Count > 0)
            {
                DataTable dsExport = DS.Tables[0];
                // DataColumnCollection.Remove(string) throws ArgumentException for a name not
                // present, so the submitted data must contain every one of these columns.
                dsExport.Columns.Remove("BR_Code");
                dsExport.Columns.Remove("BR_Type");
                dsExport.Columns.Remove("BR_Maker");
                dsExport.Columns.Remove("BR_MakeDate");
                dsExport.Columns.Remove("BR_IsAudit");
                dsExport.Columns.Remove("BR_Evaluation");
                dsExport.Columns.Remove("BR_AssessPrecent");
                dsExport.Columns.Remove("BR_Score");
                dsExport.Columns.Remove("BR_Evaluater");
                dsExport.Columns.Remove("BR_Status");
                dsExport.Columns.Remove("BRC_Content");
                // Commits the removals so the table holds no pending changes before export.
                dsExport.AcceptChanges();
                string strTime = "";

                foreach (DataRow dr in dsExport.Rows)
                {
                    // Removes the ISO 8601 separator from the start and end date text. For
                    // example, "YYYY-MM-DDThh:mm:ss" becomes "YYYY-MM-DD hh:mm:ss".
                    strTime = dr["BR_StartDate"].ToString();
                    strTime = strTime.Replace("T", " ");
                    dr["BR_StartDate"] = strTime;
                    strTime = dr["BR_EndDate"].ToString();
                    strTime = strTime.Replace("T", " ");
                    dr["BR_EndDate"] = strTime;
                }


                foreach (System.Data.DataColumn col in dsExport.Columns)
                {

                    // Gives the remaining columns Chinese captions, and columns not listed keep
                    // their default caption.
                    switch (col.ColumnName)
                    {
                        case "BR_Name":
                            col.Caption = "简报标题";
                            break;
                        case "TypeName":
                            col.Caption = "类型";
                            break;
                        case "BR_StartDate":
                            col.Caption = "开始时间";
                            break;
                        case "BR_EndDate":
                            col.Caption = "结束时间";
                            break;
                        case "BR_EstPrecent":
                            col.Caption = "估计完成率";
                            break;
                        case "BR_AuditPrecent":
                            col.Caption = "实际完成率";
                            break;
                        case "BR_Summarize":
                            col.Caption = "目标概述";
                            break;
                        case "BRC_Content":
                            col.Caption = "内容";
                            break;
                       
                    }
                }

                //Export导出
                string title = this.Page.Title;
                // An empty page title falls back to "Export", which gives the file name
                // "Export.xls".
                if (title == "")
                {
                    title = "Export";

                }
                UtilityExcel.ExportByWeb(dsExport, title, title + ".xls");
                 //记录操作历史记录
                Ixtalix.BLL.OperateLog ol = new OperateLog();
                //添加操作日志
                Ixtalix.Model.OperateLog om = new Ixtalix.Model.OperateLog();
                om.OL_Date = System.DateTime.Now;
                om.OL_Event = "导出";
                // Logs the export with the current user, using the same parent object name as the
                // delete log.
                om.OL_User = int.Parse(Session["currentUserID"].ToString());

                om.OL_ParentObjectName = "简报中心";
                om.OL_ObjectName = this.Page.Title;
                om.OL_SQL = "";


                ol.Add(om);
            }

        }
        #endregion


        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "添加简报";

            // Without an id query string, the edit page is opened for a new record.
            PopupWin.Html = "<iframe id='editorframe' width='620' height='520' frameborder='0' scrolling='yes' src='MyBulletinEdit.aspx' />";
            PopupWin.Show();
        }
        protected void BtnEdit_Click(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "编辑简报";

            // The record id comes from the "Editid" extra parameter sent with the button's direct
            // event.
            PopupWin.Html = "<iframe id='editorframe' width='620' height='520' frameborder='0' scrolling='yes' src='MyBulletinEdit.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
            PopupWin.Show();
        }
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            PopupWin.Title = "编辑简报";

            // The double-click sends the clicked record's id as the "id" extra parameter, and it
            // opens the same edit page as the Edit button.
            PopupWin.Html = "<iframe id='editorframe' width='620' height='520' frameborder='0' scrolling='yes' src='MyBulletinEdit.aspx?id=" + e.ExtraParams["id"].ToString() + "' />";
            PopupWin.Show();
        }
    }
}
