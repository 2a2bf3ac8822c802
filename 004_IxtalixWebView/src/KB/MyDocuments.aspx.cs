/*
 * Server side of an Ext.Net document grid. A store refresh loads one page of filtered documents
 * for the current user. Toolbar and grid events delete the selected rows, open an add or edit form
 * in a popup iframe, and export the posted grid data to Excel. The load, bind, delete and export
 * handlers first check the session keys currentUserID, userpwd and role, which the login page
 * sets, and redirect to the login page if any of them is missing. Each successful deletion and
 * each export adds a row to the operation log under the same parent name.
 */
using System;
using System.Web;
using System.Data;
using System.Collections.Generic;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.KB
{
    /// <summary>
    /// 文档管理页面
    /// </summary>
    public class MyDocuments : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Holds the grid records the client serializes before the export postback; BtnSaveToExcel
        /// parses this value as store submit data.
        /// </summary>
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Store tb_documents_MainStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.GridPanel tb_documents_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnEdit;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        /// <summary>
        /// Its ParamPrefix names the store refresh parameter that carries the filter state, which
        /// the bind handler turns into a where clause.
        /// </summary>
        protected Ext.Net.GridFilters tb_documents_Filter;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        /// <summary>
        /// The add, edit and double-click handlers each replace this window's Html with an iframe
        /// of MyDocumentsEdit.aspx before showing it.
        /// </summary>
        protected Ext.Net.Window PopupWin;

        /// <summary>
        /// 页面加载事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three keys are written together by a successful login, so a missing one means
            // the user is treated as logged out.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                // Redirect with a single argument ends the response, so the rest of the handler
                // does not run for a logged-out user.
                Response.Redirect("/View/Login.aspx");
            }

            // Runs only on the full page request, not on Ext.Net direct-event or store callbacks.
            if (!ExtNet.IsAjaxRequest)
            {
                Dictionary<string, string> menuItems = (Dictionary<string, string>)Session["MenuList"];
            }

        }

        #region 绑定档案

        /// <summary>
        /// 数据绑定事件
        /// </summary>
        protected void tb_documents_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //需要重新判断是否登录
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.Documents bllDocument = new Ixtalix.BLL.Documents();

            // Converts the filter values the grid sent under its prefix into a where-clause string
            // for the data layer.
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_documents_Filter.ParamPrefix]);
            // A null result is normalized to the empty string, meaning no filter.
            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = "";
            }
            // Total is the count for the whole filtered set, so the paging toolbar can work out
            // the page count while only one page is fetched.
            e.Total = bllDocument.GetRecordCount(strWhere);
            // Passes e.Start and e.Start + e.Limit as the row bounds with no sort expression; for
            // example, start 20 and limit 20 give bounds 20 and 40.
            DataSet ds = bllDocument.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());

            // Only the first table of the result is bound to the store.
            tb_documents_MainStore.DataSource = ds.Tables[0];
            tb_documents_MainStore.DataBind();
        }
        #endregion

        #region 删除档案
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            //需要重新判断是否登录
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.OperateLog logbll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.Documents bll = new Ixtalix.BLL.Documents();

            // The primary selection model is read as a row selection model; its SelectedRows holds
            // the record ids posted with the click.
            RowSelectionModel sm = this.tb_documents_Grid.SelectionModel.Primary as RowSelectionModel;
            int del_id = 0;

            // Each selected row is deleted separately, so one failure does not stop the rest, and
            // a notification is shown for every row.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // int.Parse throws if a record id is not an integer.
                del_id = int.Parse(row.RecordID);
                if (bll.Delete(del_id))
                {
                    Ixtalix.Model.OperateLog logmodel = new Ixtalix.Model.OperateLog();
                    logmodel.OL_Date = DateTime.Now;
                    logmodel.OL_Event = "删除";
                    logmodel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    logmodel.OL_ParentObjectName = "知识中心";
                    logmodel.OL_ObjectName = this.Page.Title;
                    logmodel.OL_SQL = "";
                    // The log entry is written only for rows whose deletion succeeded.
                    logbll.Add(logmodel);

                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            // The grid reloads once after the loop, so it reflects every deletion together.
            this.tb_documents_Grid.Reload();
        }
        #endregion

        #region 新建档案
        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            this.PopupWin.Title = "添加文档";
            // The query string carries no id, so the edit page opens for a new document.
            this.PopupWin.Html = "<iframe id='editorframe' width='600' height='565' frameborder='0' scrolling='yes' src='MyDocumentsEdit.aspx' />";
            this.PopupWin.Show();
        }
        #endregion

        #region 编辑档案
        protected void BtnEdit_Click(object sender, DirectEventArgs e)
        {
            this.PopupWin.Title = "编辑文档";
            // The record id comes from the Editid extra parameter that the client sends with the
            // direct event.
            this.PopupWin.Html = "<iframe id='editorframe' width='600' height='565' frameborder='0' scrolling='yes' src='MyDocumentsEdit.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
            this.PopupWin.Show();
        }

        /// <summary>
        /// Does the same as BtnEdit_Click, except that the record id arrives under the extra
        /// parameter named id.
        /// </summary>
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            this.PopupWin.Title = "编辑文档";
            this.PopupWin.Html = "<iframe id='editorframe' width='600' height='565' frameborder='0' scrolling='yes' src='MyDocumentsEdit.aspx?id=" + e.ExtraParams["id"].ToString() + "' />";
            this.PopupWin.Show();
        }
        #endregion

        #region 导出Excel

        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strResult = this.ExcelGridData.Value.ToString();

            // Wrapping the posted string in StoreSubmitDataEventArgs yields an XML form of the
            // records that a DataSet can read.
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(strResult, null);
            System.Xml.XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(xml));

            // If nothing was parsed there is no table, so nothing is exported or logged.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // DataColumnCollection.Remove throws if a named column is absent, so these names
                // must match the fields of the grid records.
                dt.Columns.Remove("DOC_Code");
                dt.Columns.Remove("DOC_Parent");
                dt.Columns.Remove("DOC_IsShare");
                dt.Columns.Remove("DOC_ShareRange");
                dt.Columns.Remove("DOC_Creator");
                dt.Columns.Remove("DOC_CreateDate");
                dt.Columns.Remove("DOC_Type");
                dt.Columns.Remove("DOC_RecommandLevel");
                dt.Columns.Remove("DOC_IsExpire");
                dt.Columns.Remove("DOC_TimeLimit");
                dt.Columns.Remove("DOC_LastRevisor");
                dt.Columns.Remove("DOC_LastReviseDate");
                dt.AcceptChanges();

                // Gives the remaining known columns readable captions; any other column keeps its
                // default caption, which is its column name.
                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "DOC_Title":
                            dc.Caption = "标题";
                            break;
                        case "DOC_Subject":
                            dc.Caption = "主题";
                            break;
                        case "DOC_Tag":
                            dc.Caption = "关键字";
                            break;
                        case "TypeName":
                            dc.Caption = "文档类别";
                            break;
                        case "DOC_PromotWord":
                            dc.Caption = "推广口号";
                            break;
                        case "DOC_Summary":
                            dc.Caption = "摘要";
                            break;
                        case "DF_Name":
                            dc.Caption = "所属目录";
                            break;
                        case "DC_Content":
                            dc.Caption = "内容";
                            break;
                    }
                }

                string strExcelsheetName = this.Page.Title;
                // An empty page title would give an empty sheet and file name, so an untitled page
                // exports as Export.xls.
                if (strExcelsheetName == "")
                {
                    strExcelsheetName = "Export";
                }
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(dt, strExcelsheetName, strExcelsheetName + ".xls");
                // The export is logged only after ExportByWeb returns, using the page title as the
                // object name, the same as for deletions.
                Ixtalix.BLL.OperateLog logbll = new Ixtalix.BLL.OperateLog();
                {
                    Ixtalix.Model.OperateLog logmodel = new Ixtalix.Model.OperateLog();
                    logmodel.OL_Date = DateTime.Now;
                    logmodel.OL_Event = "导出";
                    logmodel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    logmodel.OL_ParentObjectName = "知识中心";
                    logmodel.OL_ObjectName = this.Page.Title;
                    logmodel.OL_SQL = "";
                    logbll.Add(logmodel);
                }
            }
        }
        #endregion
    }
}
