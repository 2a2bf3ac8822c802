using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Ixtalix.BLL;
namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class BaseInfoAdmin : Ixtalix.Web.ParentPage
    {
        /// <summary>
        /// This field is filled only on the first non-Ajax load, and BuildBaseInfoTree reads it. On
        /// postbacks and direct events it stays null.
        /// </summary>
        DataSet ds;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Button visibility is set only on full page requests. Direct events do not repeat it.
            if (!Ext.Net.X.IsAjaxRequest)
            {
                #region 按钮权限
                Dictionary<string, string> menulist = (Dictionary<string, string>)Session["MenuList"];
                if (menulist != null)
                {
                    // The permission string is read by position: 1 is add, 2 is edit, 3 is delete
                    // and 5 is export, and '0' hides that button. For example "110011" keeps add
                    // and export and hides save and delete. A missing "数据字典" key throws here, and
                    // a string shorter than six characters throws at strQX[5].
                    string strQX = menulist["数据字典"];
                    if (!string.IsNullOrEmpty(strQX))
                    {
                        char c2 = strQX[1];
                        if (c2.Equals('0'))
                        {
                            this.BtnAdd.Visible = false;//新增   
                        } 
                        char c3 = strQX[2];
                        if (c3.Equals('0'))
                        {
                            this.BtnSave.Visible = false;//编辑
                        }
                        char c4 = strQX[3];
                        if (c4.Equals('0'))
                        {
                            this.BtnDel.Visible = false;//删除
                        }
                        char c6 = strQX[5];
                        if (c6.Equals('0'))
                        {
                            this.BtnToExcel.Visible=false;//导出
                        }

                    }
                }
                #endregion
                if (!Page.IsPostBack)
                {
                    //初始化数据字典类别树的节点
                    BaseInfo bll = new BaseInfo();
                    ds = bll.GetTreeList();

                    Ext.Net.TreeNode rootNode = new Ext.Net.TreeNode("数据字典类别项");
                    this.BaseInfoTree.Root.Add(rootNode);
                    // node.id is BI_BaseCode (see BuildBaseInfoTree). A click stores it in
                    // HidBaseID, which later saves use, and then reloads the grid for that code.
                    this.BaseInfoTree.Listeners.Click.Handler = "HidBaseID.Text= node.id;FS.RefreshStoreData(node.id);";

                    // Every row of the first table is added directly under the given node, so the
                    // tree is one level deep.
                    BuildBaseInfoTree(rootNode, "0");
                    this.BaseInfoTree.ExpandAll();

                    // The hidden field, the selected node and the loaded grid must all point to
                    // the same category "1", because BtnSave_Click saves under HidBaseID.
                    this.HidBaseID.Text = "1";
                    this.BaseInfoTree.SelectNode("1");
                    this.RefreshStoreData("1");
                }
            }

        }

        /// <summary>
        /// 创建数据字典类别目录树
        /// </summary>
        /// <param name="tdParent">父节点</param>
        /// <param name="parentId">父节点Id</param>
        private void BuildBaseInfoTree(Ext.Net.TreeNode tdParent, string parentId)
        {
            string id = "";
            string name = "";

            // Any exception stops the loop quietly. The tree then keeps only the nodes added so
            // far.
            try
            {

                Ext.Net.TreeNode tn;
                System.Data.DataView dv = new System.Data.DataView();
                dv.Table = ds.Tables[0];

                foreach (System.Data.DataRowView drv in dv)
                {
                    id = drv["BI_BaseCode"].ToString();
                    name = drv["BI_Name"].ToString();
                    tn = new Ext.Net.TreeNode(id, name, Ext.Net.Icon.Application);
                    tdParent.Nodes.Add(tn);

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// 刷数据字典数据
        /// </summary>
        /// <param name="strNodeID"></param>
        [Ext.Net.DirectMethod]
        public void RefreshStoreData(string strNodeID)
        {
            this.HidBaseID.Text = strNodeID;
            BaseDetail bll = new BaseDetail();
            int nBaseID;
            // Text that is not a number parses to 0, which gives " BD_BaseID = 0". Only the parsed
            // integer goes into the filter, never the raw text.
            int.TryParse(strNodeID, out nBaseID);
            string strWhere = " BD_BaseID = " + nBaseID;
            DataSet ds = bll.GetList(strWhere);
            this.tb_basedetail_MainStore.DataSource = ds.Tables[0];
            this.tb_basedetail_MainStore.DataBind();
        }
        #region 按钮命令
        protected void BtnDel_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Position 3 is the same position that hides BtnDel in Page_Load.
            if (!HasRight("数据字典", 3))
            {
                return;
            }
            int nBaseDetail = 0;

            BaseDetail bll = new BaseDetail();

            Ext.Net.RowSelectionModel sm = this.tb_basedetail_Grid.SelectionModel.Primary as Ext.Net.RowSelectionModel;

            foreach (Ext.Net.SelectedRow row in sm.SelectedRows)
            {
                // Each selected row is deleted on its own. A RecordID that is not a number throws,
                // and rows before it stay deleted. Each row also shows its own notification.
                nBaseDetail = int.Parse(row.RecordID);
                //是否有这些键集的记录
                if (bll.Delete(nBaseDetail))
                {
                    //日志
                    BLL.OperateLog log = new BLL.OperateLog();
                    Model.OperateLog mlog = new Model.OperateLog();
                    mlog.OL_Date = DateTime.Now;
                    mlog.OL_Event = "删除";
                    mlog.OL_User = int.Parse(Session["currentUserID"].ToString());
                    mlog.OL_ParentObjectName = "系统管理";
                    mlog.OL_ObjectName = this.Page.Title;
                    mlog.OL_SQL = "";
                    log.Add(mlog);
                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid reloads even when no row was selected.
            if (!string.IsNullOrEmpty(this.HidBaseID.Text))
            {
                string strNodeID = this.HidBaseID.Text;
                int nBaseID;
                int.TryParse(strNodeID, out nBaseID);
                string strWhere = " BD_BaseID = " + nBaseID;
                DataSet ds = bll.GetList(strWhere);
                this.tb_basedetail_MainStore.DataSource = ds.Tables[0];
                this.tb_basedetail_MainStore.DataBind();
            }
        }

        protected void BtnSave_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strBaseID = HidBaseID.Text;

            BaseDetail bll = new BaseDetail();
            Model.BaseDetail model = new Model.BaseDetail();

            // A non-empty Hid means an existing record is being edited. An empty Hid adds a new
            // one.
            if (Hid.Text.Length > 0)
            {
                model = bll.GetModel(int.Parse(Hid.Text));
            }
            // An empty or non-numeric HidBaseID or order value throws here.
            model.BD_BaseID = int.Parse(strBaseID.Trim());
            model.BD_Value = this.Txtbd_value.Text.Trim();
            model.BD_Order = int.Parse(this.TxtNumbd_order.Text.Trim());
            bool isSuccess = false;
            string strLog="";
            if (Hid.Text.Length > 0)
            {
                isSuccess = bll.Update(model);
                strLog = "更新";
            }
            else
            {
                isSuccess = Convert.ToBoolean(bll.Add(model));
                strLog = "新增";
            }


            if (isSuccess)
            {
                //日志
                BLL.OperateLog log = new BLL.OperateLog();
                Model.OperateLog mlog = new Model.OperateLog();
                mlog.OL_Date = DateTime.Now;
                mlog.OL_Event = strLog; 
                mlog.OL_User = int.Parse(Session["currentUserID"].ToString());
                mlog.OL_ParentObjectName = "系统管理";
                mlog.OL_ObjectName = this.Page.Title;
                mlog.OL_SQL = "";
                log.Add(mlog);

                this.tb_basedetail_Win.Hide();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                // The grid reloads for the category the record was saved under.
                this.RefreshStoreData(strBaseID);
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
           

        }

        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strAllData = this.ExcelGridData.Value.ToString();
            Ext.Net.StoreSubmitDataEventArgs eSubmit = new Ext.Net.StoreSubmitDataEventArgs(strAllData, null);
            System.Xml.XmlNode xmlNode = eSubmit.Xml;
            DataSet dsSubmit = new DataSet();
            dsSubmit.ReadXml(new System.Xml.XmlNodeReader(xmlNode));
            // An empty submission yields no tables. Then nothing is exported and nothing is
            // logged.
            if (dsSubmit.Tables.Count > 0)
            {
                //不需要导出的列
                DataTable dt = dsSubmit.Tables[0];
                // DataColumnCollection.Remove throws if a named column is not present in the
                // submitted data.
                dt.Columns.Remove("BD_DetailCode");
                dt.Columns.Remove("BD_BaseID");
                dt.Columns.Remove("BD_UseFlag");
                dt.AcceptChanges();
                // Only these two columns get captions. Other columns keep their column name as the
                // caption.
                foreach (DataColumn dc in dt.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "BD_Order":
                            dc.Caption = "序号";
                            break;
                        case "BD_Value":
                            dc.Caption = "名称";
                            break;
                    }
                }
                string strFile = this.Page.Title;
                // An untitled page exports as "Export.xls".
                if (strFile == "")
                {
                    strFile = "Export";
                }
                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(dt, strFile, strFile + ".xls");

                //日志
                BLL.OperateLog log = new BLL.OperateLog();
                Model.OperateLog mlog = new Model.OperateLog();
                mlog.OL_Date = DateTime.Now;
                mlog.OL_Event = "导出";
                mlog.OL_User = int.Parse(Session["currentUserID"].ToString());
                mlog.OL_ParentObjectName = "系统管理";
                mlog.OL_ObjectName = this.Page.Title;
                mlog.OL_SQL = "";
                log.Add(mlog);


            }
        }
        #endregion
        #region 按钮列
        /// <summary>
        /// 这是一个共用的方法 只是参数不同
        /// </summary>
        protected void CommandHandler(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strID = e.ExtraParams["id"];
            string strTmp = e.ExtraParams["command"];
            // Hid is set before the empty check, so an empty id clears any earlier edit target.
            this.Hid.Text = strID;
            if (string.IsNullOrEmpty(strID))
            {
                return;
            }
            if (strTmp == "Edit")
            {
                BaseDetail bll = new BaseDetail();
                Model.BaseDetail model = bll.GetModel(int.Parse(strID));
                this.Txtbd_value.Text = model.BD_Value;
                this.TxtNumbd_order.Value = model.BD_Order;
                this.tb_basedetail_Win.SetTitle("修改数据信息");
                this.tb_basedetail_Win.Show();
            }
            if (strTmp == "Delete")
            {

                // "是" calls DeleteSelectedBaseDetail with this id. "否" calls DoNothing.
                Ext.Net.X.Msg.Confirm("提示", "您确认删除该数据项吗?",
                       new Ext.Net.MessageBoxButtonsConfig
                       {
                           Yes = new Ext.Net.MessageBoxButtonConfig
                           {
                               Handler = "FS.DeleteSelectedBaseDetail(" + strID + ")",
                               Text = "是"
                           },
                           No = new Ext.Net.MessageBoxButtonConfig
                           {
                               Handler = "FS.DoNothing()",
                               Text = "否"
                           }
                       }).Show();

            }

        }
        /// <summary>
        /// 删除选择的数据项
        /// </summary>
        /// <param name="nBaseDetail"></param>
        [Ext.Net.DirectMethod]
        public void DeleteSelectedBaseDetail(int nBaseDetail)
        {
            // A direct method returns quietly here instead of redirecting.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                return;
            }
            if (!HasRight("数据字典", 3))
            {
                return;
            }

            BaseDetail bll = new BaseDetail();
            if (bll.Delete(nBaseDetail))
            {
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                // The reload uses the category currently stored in HidBaseID.
                this.RefreshStoreData(this.HidBaseID.Text);
            }
            else
            {
                Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// This empty method exists only as the target of the "否" button.
        /// </summary>
        [Ext.Net.DirectMethod]
        public void DoNothing()
        {

        }
        #endregion
   
    }
}
