/*
 * Manages the current user's saved web page entries: a paged, filterable grid, add and edit
 * through a window, delete of selected rows, and export to Excel. Page_Load hides toolbar buttons
 * according to a permission string held in the session menu list. Each data handler checks three
 * session keys and redirects to the login page if any is missing. Saves and deletes that succeed
 * each add an operation log entry, and after a change the grid is reloaded so the store refresh
 * handler runs again.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using System.Data;
using Ixtalix.Model;
using Ixtalix.BLL;//引入逻辑处理层
using Ixtalix.Web.Utility;//引入公用方法

namespace Ixtalix.Web.View.KB
{
    public partial class MyFavorite : Ixtalix.Web.ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //身份验证，用户是否已经登录
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> dicMenuList = (Dictionary<string, string>)Session["MenuList"];
                if (dicMenuList != null)
                {
                    // The indexer throws KeyNotFoundException when this key is missing, and the
                    // character reads below throw if the string is shorter than seven characters.
                    string strMenuList = dicMenuList["我的收藏夹"];
                    if (!string.IsNullOrEmpty(strMenuList))
                    {
                        char c;
                        // A '0' at index 0 or 1 hides Add, at 2 Edit, at 3 Delete and at 5 Export;
                        // the characters at 4 and 6 change nothing here.
                        c = strMenuList[0]; if (c.Equals('0')) { BtnAdd.Visible = false; }
                        c = strMenuList[1]; if (c.Equals('0')) { BtnAdd.Visible = false; }
                        c = strMenuList[2]; if (c.Equals('0')) { BtnEdit.Visible = false; }
                        c = strMenuList[3]; if (c.Equals('0')) { BtnDel.Visible = false; }
                        c = strMenuList[4];
                        c = strMenuList[5]; if (c.Equals('0')) { BtnToExcel.Visible = false; }
                        c = strMenuList[6];
                    }
                }
            }
        }
        /// <summary>
        /// Fills the grid store with one page of entries, filtered by the grid's column filters and
        /// by the current user.
        /// </summary>
        protected void tb_docwebsite_DataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.DocWebsite bll = new Ixtalix.BLL.DocWebsite();
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_docwebsite_Filter.ParamPrefix]);
            // This turns a null filter result into an empty string before it is passed to the
            // queries.
            if (string.IsNullOrEmpty(strWhere)) { strWhere = ""; }
            e.Total = bll.GetRecordCount(strWhere);

            // The page bounds are start and start plus limit; with Start 0 and Limit 25 the call
            // gets 0 and 25.
            DataSet ds = bll.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());
            this.tb_docwebsite_MainStore.DataSource = ds.Tables[0];
            this.tb_docwebsite_MainStore.DataBind();
        }
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.OperateLog ologBll;
            Ixtalix.Model.OperateLog ologmodel;
            int intSelectID = 0;
            Ixtalix.BLL.DocWebsite bll = new Ixtalix.BLL.DocWebsite();

            RowSelectionModel sm = this.tb_docwebsite_Grid.SelectionModel.Primary as RowSelectionModel;
            // Each selected row is deleted on its own, so some rows can be removed while others
            // fail.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID is the store record id, parsed as the numeric key of the entry.
                intSelectID = Int32.Parse(row.RecordID);
                if (bll.Delete(intSelectID))
                {
                    ologBll = new Ixtalix.BLL.OperateLog();
                    ologmodel = new Ixtalix.Model.OperateLog();
                    ologmodel.OL_Date = System.DateTime.Now;
                    ologmodel.OL_Event = "删除";
                    ologmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                    ologmodel.OL_ParentObjectName = "知识中心";
                    ologmodel.OL_ObjectName = this.Page.Title;
                    ologmodel.OL_SQL = "";
                    ologBll.Add(ologmodel);

                    // One notification is shown per row, so deleting three rows shows three
                    // messages.
                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid reloads after the loop whether or not any delete succeeded.
            this.tb_docwebsite_Grid.Reload();
        }
        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            // Loading the edit page without an id opens it for a new entry.
            this.WebsiteWin.Html = "<iframe id='editorframe' width='810' height='500' frameborder='0' scrolling='no' src='MyFavoriteEdit.aspx' />";
            this.WebsiteWin.Show();
        }
        protected void BtnEdit_Click(object sender, DirectEventArgs e)
        {
            // The id comes from the "Editid" extra parameter that the client must send with this
            // event; the double-click handler reads "id" instead.
            this.WebsiteWin.Html = "<iframe id='editorframe' width='810' height='500' frameborder='0' scrolling='no' src='MyFavoriteEdit.aspx?id=" + e.ExtraParams["Editid"].ToString() + "' />";
            this.WebsiteWin.Show();
        }
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            this.WebsiteWin.Html = "<iframe id='editorframe' width='810' height='500' frameborder='0' scrolling='no' src='MyFavoriteEdit.aspx?id=" + e.ExtraParams["id"].ToString() + "' />";
            this.WebsiteWin.Show();
        }
        protected void BtnSaveToExcel(object sender, System.EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //接收从浏览器传过来的字符            
            string data = this.ExcelGridData.Value.ToString();
            // ExcelGridData carries the grid rows posted by the browser; StoreSubmitDataEventArgs
            // exposes them as XML, which ReadXml loads into a DataSet.
            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(data, null);
            //获取 XML Data --> DataSet
            System.Xml.XmlNode xmldata = eSubmit.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(xmldata));
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException for a missing column, so
                // the posted rows must include every one of these fields.
                dt.Columns.Remove("DW_Code");
                dt.Columns.Remove("DW_Parent");
                dt.Columns.Remove("DW_IsShare");
                dt.Columns.Remove("DW_ShareRange");
                dt.Columns.Remove("DW_RecommandLevel");
                dt.Columns.Remove("RecommandLevel");
                dt.Columns.Remove("DF_Name");
                dt.AcceptChanges();

                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "DW_Site":
                            dc.Caption = "网页地址";
                            break;
                        case "DW_Name":
                            dc.Caption = "网页标题";
                            break;
                        case "DF_Name":
                            dc.Caption = "类别";
                            break;
                        case "DW_Tag":
                            dc.Caption = "标签";
                            break;
                        case "IsShare":
                            dc.Caption = "是否共享";
                            break;
                        case "DW_PromotWord":
                            dc.Caption = "推广口号";
                            break;
                        case "DW_Memo":
                            dc.Caption = "网页描述";
                            break;
                        default:
                            break;
                    }
                }

                // An empty page title would give a file named only ".xls", so "Export" is used
                // instead.
                string fileName = this.Page.Title;
                if (fileName == "") { fileName = "Export"; }
                UtilityExcel.ExportByWeb(dt, fileName, fileName + ".xls");

                //记录日志            
                Ixtalix.BLL.OperateLog ologBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog ologmodel = new Ixtalix.Model.OperateLog();
                ologmodel.OL_Date = System.DateTime.Now;
                ologmodel.OL_Event = "导出";
                ologmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                ologmodel.OL_ParentObjectName = "知识中心";
                ologmodel.OL_ObjectName = this.Page.Title;
                ologmodel.OL_SQL = "";
                ologBll.Add(ologmodel);
            }
        }
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.DocWebsite bll = new Ixtalix.BLL.DocWebsite();
            Ixtalix.Model.DocWebsite model = new Ixtalix.Model.DocWebsite();
            // Text in Hid means an existing entry is being edited, so its stored values are loaded
            // first and the form fields overwrite them.
            if (Hid.Text.Length > 0)
            {
                model = bll.GetModel(Int32.Parse(Hid.Text));
            }
            model.DW_Site = this.TxtDW_Site.Text.Trim();
            model.DW_Name = this.TxtDW_Name.Text.Trim();
            model.DW_Tag = this.TxtDW_Tag.Text.Trim();
            // A blank parent leaves DW_Parent as it was, which is the loaded value when editing.
            if (!string.IsNullOrEmpty(HidParent.Text.Trim())) { model.DW_Parent = Int32.Parse(HidParent.Text.Trim()); }
            // Sharing is set to off, and creator and creation date are replaced with the current
            // user and time even when an existing entry is updated.
            model.DW_IsShare = 0;
            model.DW_Creator = Int32.Parse(Session["currentUserID"].ToString());
            model.DW_CreateDate = System.DateTime.Now;
            model.DW_PromotWord = this.TxtDW_PromotWord.Text.Trim();
            model.DW_Memo = this.TxtMemo.Text.Trim();

            bool flag = false;
            string strEvent = "";
            if (Hid.Text.Length > 0)
            {
                flag = bll.Update(model);
                strEvent = "更新";
            }
            else
            {
                // Convert.ToBoolean treats any non-zero value from Add as success and 0 as
                // failure.
                flag = Convert.ToBoolean(bll.Add(model));
                strEvent = "新增";
            }
            if (flag)
            {
                Ixtalix.BLL.OperateLog ologBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog ologmodel = new Ixtalix.Model.OperateLog();
                ologmodel.OL_Date = System.DateTime.Now;
                ologmodel.OL_Event = strEvent;
                ologmodel.OL_User = Int32.Parse(Session["currentUserID"].ToString());
                ologmodel.OL_ParentObjectName = "知识中心";
                ologmodel.OL_ObjectName = this.Page.Title;
                ologmodel.OL_SQL = "";
                ologBll.Add(ologmodel);

                // Hiding the window and reloading the grid shows the saved entry through the store
                // refresh handler.
                this.WebsiteWin.Hide();
                X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_docwebsite_Grid.Reload();
            }
            else
            {
                X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
    }
}
