/*
 * Runs an Ext.Net page that shows articles of one selected category in a paged, filterable grid
 * and lets the user add, rename and delete categories, delete articles and export the grid to
 * Excel. The hidden field HidBaseID carries the selected category id between calls:
 * RefreshStoreData writes it, ArticleDataBind and BtnDel_Click use it to limit articles to that
 * category, and the category save and delete handlers use it to pick the record. Every handler
 * that changes or exports data first checks the login session keys, and after a successful change
 * it writes one OperateLog entry with the current time and user.
 */
using Ext.Net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace Ixtalix.Web.View.Article
{
    public class ArticleCenter : ParentPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        /// <summary>
        /// Holds the grid rows serialized on the client; BtnSaveToExcel parses this value instead
        /// of querying the database again.
        /// </summary>
        protected global::Ext.Net.Hidden ExcelGridData;
        /// <summary>
        /// Shared state for the selected category id; empty means no category is selected.
        /// </summary>
        protected global::Ext.Net.Hidden HidBaseID;
        protected global::Ext.Net.Hidden HidNodeText;
        protected global::Ext.Net.Hidden HidNodeParent;
        protected global::Ext.Net.Hidden HidNodeSeq;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.TreePanel ClassInfoTree;
        protected global::Ext.Net.DefaultSelectionModel ClassTreeSelectModel;
        protected global::Ext.Net.Toolbar TreeToolbar;
        protected global::Ext.Net.Button tbClassNew;
        protected global::Ext.Net.Button tbClassEdit;
        protected global::Ext.Net.Button tbClassDel;
        protected global::Ext.Net.GridPanel articleGrid;
        protected global::Ext.Net.Store articleStore;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters articleFilter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window ClassWin;
        protected global::Ext.Net.FormPanel ClassForm;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.TextField txtName;
        protected global::Ext.Net.Button btnClassSave;
        protected global::Ext.Net.Button Button6;

        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present; with one argument, Response.Redirect ends
            // the response, so the rest of the request does not run.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }
        #endregion

        /// <summary>
        /// Called from the client when a tree node is chosen; the id must be stored before Reload,
        /// because the refresh handler reads it back from the hidden field.
        /// </summary>
        [DirectMethod]
        public void RefreshStoreData(string strNodeID)
        {
            HidBaseID.Text = strNodeID;
            this.articleGrid.Reload();
        }

        /// <summary>
        /// 自定义一页的数据显示
        /// </summary>
        /// <param name="e"></param>
        protected void ArticleDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            // Without a numeric category id nothing is bound, so the grid gets no new rows for an
            // empty or non-numeric node.
            string strNodeID = HidBaseID.Text;
            int nodeID;
            if (!string.IsNullOrEmpty(strNodeID) && int.TryParse(strNodeID, out nodeID))
            {
                Ixtalix.BLL.ArticleInfo b = new Ixtalix.BLL.ArticleInfo();
                // Turns the grid filter values, read under the filter's parameter prefix, into a
                // SQL condition; the category condition is then joined with "and", or stands alone
                // when there are no filters.
                string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.articleFilter.ParamPrefix]);
                if (string.IsNullOrEmpty(strWhere))
                {
                    strWhere = " AI_Dir = " + nodeID;
                }
                else
                {
                    strWhere = strWhere + " and AI_Dir = " + nodeID;
                }

                // The total is counted with the same condition as the page so the paging toolbar's
                // page count matches the rows shown.
                e.Total = b.GetRecordCount(strWhere);
                DataSet ds;
                // Pages are requested as a start and end position, e.g. Start 20 and Limit 10 pass
                // 20 and 30.
                ds = b.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit);

                this.articleStore.DataSource = ds.Tables[0];
                this.articleStore.DataBind();
            }
        }

        protected void btnClassSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.ArticleClass b = new Ixtalix.BLL.ArticleClass();
            Ixtalix.Model.ArticleClass m = new Ixtalix.Model.ArticleClass();
            // A non-empty HidBaseID means the selected category is edited; otherwise a fresh model
            // is inserted.
            if (HidBaseID.Text.Length > 0)
            {
                m = b.GetModel(int.Parse(HidBaseID.Text));
            }
            m.AC_Name = txtName.Text;
            // Parent, sequence and type are set to 0 on every save, including updates of an
            // existing category.
            m.AC_Parent = 0;
            m.AC_Sequence = 0;
            m.AC_Type = 0;

            bool result = false;
            string strActionType = "";
            if (HidBaseID.Text.Length > 0)
            {
                result = b.Update(m);
                strActionType = "更新";
            }
            else
            {
                // The result of Add goes through Convert.ToBoolean; for a numeric return, any
                // non-zero value counts as success.
                result = Convert.ToBoolean(b.Add(m));
                strActionType = "新增";
            }
            if (result)
            {
                //记录日志
                Ixtalix.BLL.OperateLog opB = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog opM = new Ixtalix.Model.OperateLog();
                opM.OL_Date = DateTime.Now;
                opM.OL_Event = strActionType;
                // Session["currentUserID"] must hold an integer string here, or int.Parse throws.
                opM.OL_User = int.Parse(Session["currentUserID"].ToString());
                opM.OL_ParentObjectName = "信息发布";
                opM.OL_ObjectName = this.Page.Title;
                opM.OL_SQL = "";
                opB.Add(opM);
                // The window is closed only on success, so after a failure the user can retry with
                // the entered name.
                this.ClassWin.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        protected void tbClassDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strNodeBaseID = HidBaseID.Text;
            // Only the category in HidBaseID is deleted; success writes a log entry but shows no
            // message, and a failed delete shows nothing.
            if (strNodeBaseID.Length > 0)
            {
                Ixtalix.BLL.ArticleClass b = new Ixtalix.BLL.ArticleClass();
                if (b.Delete(int.Parse(strNodeBaseID)))
                {
                    //记录日志
                    Ixtalix.BLL.OperateLog opB = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog opM = new Ixtalix.Model.OperateLog();
                    opM.OL_Date = DateTime.Now;
                    opM.OL_Event = "删除";
                    opM.OL_User = int.Parse(Session["currentUserID"].ToString());
                    opM.OL_ParentObjectName = "信息发布";
                    opM.OL_ObjectName = "删除类别";
                    opM.OL_SQL = "";
                    opB.Add(opM);
                }
            }
            else
            {
                ExtNet.Msg.Alert("警告", "请首先选择您需要删除的类别！").Show();
            }
        }

        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            int result = 0;
            Ixtalix.BLL.ArticleInfo b = new Ixtalix.BLL.ArticleInfo();
            //存储所选择行类型转换
            RowSelectionModel sm = this.articleGrid.SelectionModel.Primary as RowSelectionModel;
            // Each selected row is deleted on its own, using its record id parsed as an integer,
            // and each row gets its own success or failure notification.
            foreach (SelectedRow rc in sm.SelectedRows)
            {
                result = int.Parse(rc.RecordID);
                if (b.Delete(result))
                {
                    //记录日志
                    Ixtalix.BLL.OperateLog opB = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog opM = new Ixtalix.Model.OperateLog();
                    opM.OL_Date = DateTime.Now;
                    opM.OL_Event = "删除";
                    opM.OL_User = int.Parse(Session["currentUserID"].ToString());
                    opM.OL_ParentObjectName = "信息发布";
                    opM.OL_ObjectName = this.Page.Title;
                    opM.OL_SQL = "";
                    opB.Add(opM);
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }


            //自动刷新表格
            string strNodeID = HidBaseID.Text;
            int nodeID;
            if (!string.IsNullOrEmpty(strNodeID) && int.TryParse(strNodeID, out nodeID))
            {
                // This refresh uses only the category condition with GetList, so grid filters and
                // paging are not applied and e.Total is not updated here.
                string strWhere = " AI_Dir = " + nodeID;
                DataSet ds = b.GetList(strWhere);
                this.articleStore.DataSource = ds.Tables[0];
                this.articleStore.DataBind();
            }
        }
        #region 导出Excel事件
        /// <summary>
        /// A plain EventArgs handler, so it runs on a normal postback, letting the file download be
        /// written into the response.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string fdata = this.ExcelGridData.Value.ToString(); //获取隐藏的文本域数据内容
            // Ext.Net parses the submitted grid JSON into XML, which DataSet.ReadXml then loads as
            // a table.
            StoreSubmitDataEventArgs ex = new StoreSubmitDataEventArgs(fdata, null);//取出Ext.Net传过来的数据
            XmlNode xml = ex.Xml;//封装成XmlNode类型
            DataSet ds = new DataSet();

            ds.ReadXml(new XmlNodeReader(xml));
            //取出从XmlNode中取出的数据集的第一个表
            if (ds.Tables.Count > 0)
            {
                DataTable myt = ds.Tables[0];
                // DataColumnCollection.Remove throws ArgumentException when a named column is
                // missing, so the submitted data must contain all five columns.
                myt.Columns.Remove("AI_Code");
                myt.Columns.Remove("AI_Dir");
                myt.Columns.Remove("AI_Sequence");
                myt.Columns.Remove("AI_ClickNum");
                myt.Columns.Remove("AI_Maker");
                myt.AcceptChanges();
                //修改中文列名
                foreach (DataColumn dc in myt.Columns)
                {
                    // Only these three columns get Chinese captions; any other column keeps its
                    // caption equal to its column name.
                    switch (dc.ColumnName)
                    {
                        case "AI_Title":
                            dc.Caption = "主题";
                            break;
                        case "AI_MakerPsn":
                            dc.Caption = "发布人";
                            break;
                        case "AI_MakeDate":
                            dc.Caption = "发布时间";
                            break;
                    }
                }
                string strTitle = this.Page.Title;
                // An empty page title falls back to "Export", which names both the sheet and the
                // downloaded .xls file.
                if (strTitle == "") strTitle = "Export";
                Web.Utility.UtilityExcel.ExportByWeb(myt, strTitle, strTitle + ".xls");

                // The log entry is written after the export call and only when the XML produced at
                // least one table.
                Ixtalix.BLL.OperateLog opB = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog opM = new Ixtalix.Model.OperateLog();
                opM.OL_Date = DateTime.Now;
                opM.OL_Event = "导出";
                opM.OL_User = int.Parse(Session["currentUserID"].ToString());
                opM.OL_ParentObjectName = "系统管理";
                opM.OL_ObjectName = this.Page.Title;
                opM.OL_SQL = "";
                opB.Add(opM);
            }
        }
        #endregion
    }
}
