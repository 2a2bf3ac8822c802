using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Xml;
using Ext.Net;

using Ixtalix.BLL;
using System.Collections.Generic;


namespace Ixtalix.Web.View.KB
{
    public partial class DocumentCenter : ParentPage
    {
        DataSet ds;
        protected void Page_Load(object sender, EventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!ExtNet.IsAjaxRequest)
            {
                #region 功能菜单权限控制
                //菜单权限控制
                Dictionary<string, string> dicMenu = (Dictionary<string, string>)Session["MenuList"];
                if (dicMenu != null)
                {
                    string strSQL = dicMenu["知识中心"];
                    if (!string.IsNullOrEmpty(strSQL))
                    {
                        char FunFlag1 = strSQL[0];
                        if (FunFlag1.Equals('0'))
                        {
                            //查询
                        }
                        char FunFlag2 = strSQL[1];
                        if (FunFlag2.Equals('0'))
                        {
                            //新增
                            BtnAdd.Visible = false;
                        }
                        char FunFlag3 = strSQL[2];
                        if (FunFlag3.Equals('0'))
                        {
                            //编辑
                            BtnEdit.Visible = false;
                            BtnSave.Visible = false;
                        }
                        char FunFlag4 = strSQL[3];
                        if (FunFlag4.Equals('0'))
                        {
                            //删除
                            BtnDel.Visible = false;
                        }
                        char FunFlag5 = strSQL[4];
                        if (FunFlag5.Equals('0'))
                        {
                            //打印
                        }
                        char FunFlag6 = strSQL[5];
                        if (FunFlag6.Equals('0'))
                        {
                            //导出
                            BtnToExcel.Visible = false;
                        }
                        char FunFlag7 = strSQL[6];
                        if (FunFlag7.Equals('0'))
                        {
                            //打回
                        }
                    }
                }
                #endregion

                if (!IsPostBack)
                {
                    //树型目录加载
                    BaseInfo obj = new BaseInfo();
                    ds = obj.GetTreeList();
                    Ext.Net.TreeNode root = new Ext.Net.TreeNode("数据字典类别项");
                    BaseInfoTree.Root.Add(root);
                    BaseInfoTree.Listeners.Click.Handler = "HidBaseID.Text= node.id;Ext.net.DirectMethods.RefreshStoreData(node.id);";
                    BuildBaseInfoTree(root, "0");
                    BaseInfoTree.ExpandAll();

                    //选中第1个类别，并加载该类别下的明细
                    HidBaseID.Text = "1";
                    BaseInfoTree.SelectNode("1");
                    RefreshStoreData("1");
                }
            }
            //登录有效性判断--结束
        }

        //重建类别树
        private void BuildBaseInfoTree(Ext.Net.TreeNode tdParent, string parentId)
        {
            string strId = "";
            string strName = "";

            try
            {
                Ext.Net.TreeNode node;
                System.Data.DataView dv = new System.Data.DataView();
                dv.Table = ds.Tables[0];
                foreach (DataRowView drv in dv)
                {
                    strId = drv["BI_BaseCode"].ToString();
                    strName = drv["BI_Name"].ToString();
                    node = new Ext.Net.TreeNode(strId, strName, Icon.BookOpen);
                    tdParent.Nodes.Add(node);
                }
            }
            catch { }
        }


        [DirectMethod]
        public void RefreshStoreData(string strNodeID)
        {
            HidBaseID.Text = strNodeID;

            BaseDetail obd = new BaseDetail();
            int iBaseID;
            int.TryParse(strNodeID, out iBaseID);
            string strSql = " BD_BaseID = " + iBaseID;
            DataSet ds = obd.GetList(strSql);

            this.tb_basedetail_MainStore.DataSource = ds.Tables[0];
            this.tb_basedetail_MainStore.DataBind();
        }


        /// <summary>
        /// 删除行（支持批量）
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            //删除权限控制
            Dictionary<string, string> dicMenu = (Dictionary<string, string>)Session["MenuList"];
            if (dicMenu != null)
            {
                string strSQL = dicMenu["知识中心"];
                if (!string.IsNullOrEmpty(strSQL) && strSQL[3].Equals('0'))
                {
                    return;
                }
            }

            int selectRowId = 0;

            BaseDetail bi = new BaseDetail();
            RowSelectionModel sm = this.tb_basedetail_Grid.SelectionModel.Primary as RowSelectionModel;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                selectRowId = int.Parse(row.RecordID);
                if (bi.Delete(selectRowId))
                {
                    //记录操作日志
                    OperateLog ol = new OperateLog();
                    Ixtalix.Model.OperateLog mol = new Ixtalix.Model.OperateLog();
                    mol.OL_Date = System.DateTime.Now;
                    mol.OL_Event = "删除";
                    mol.OL_User = int.Parse(Session["currentUserID"].ToString());
                    mol.OL_ParentObjectName = "系统管理";
                    mol.OL_ObjectName = this.Title;
                    mol.OL_SQL = "";
                    ol.Add(mol);

                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            this.tb_basedetail_Grid.Reload();
        }

        /// <summary>
        /// 保存编辑行
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string strBaseID = HidBaseID.Text;


            BaseDetail bd = new BaseDetail();
            Ixtalix.Model.BaseDetail model = new Ixtalix.Model.BaseDetail();
            if (Hid.Text.Length > 0)
            {
                model = bd.GetModel(int.Parse(Hid.Text));
            }

            model.BD_BaseID = int.Parse(strBaseID.Trim());
            model.BD_Value = Txtbd_value.Text.Trim();
            model.BD_Order = int.Parse(TxtNumbd_order.Text.Trim());

            bool isUpdate = false;
            string strOperateEvent = "";
            if (Hid.Text.Length > 0)
            {
                isUpdate = bd.Update(model);
                strOperateEvent = "更新";
            }
            else
            {
                isUpdate = Convert.ToBoolean(bd.Add(model));
                strOperateEvent = "新增";
            }
            if (isUpdate)
            {
                #region 记录操作日志
                OperateLog ol = new OperateLog();
                Ixtalix.Model.OperateLog mol = new Ixtalix.Model.OperateLog();
                mol.OL_Date = System.DateTime.Now;
                mol.OL_Event = strOperateEvent;
                mol.OL_User = int.Parse(Session["currentUserID"].ToString());
                mol.OL_ParentObjectName = "系统管理";
                mol.OL_ObjectName = this.Title;
                mol.OL_SQL = "";
                ol.Add(mol);
                #endregion

                Window Pl = this.tb_basedetail_Win;
                Pl.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                RefreshStoreData(strBaseID);
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }


        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            //登录有效性判断--开始
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string gridData = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(gridData, null);
            XmlNode xml = eSubmit.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml)); //转换数据

            if (ds.Tables.Count > 0)
            {
                //构造严格顺序和名称
                DataTable dt = ds.Tables[0];
                dt.Columns.Remove("BD_DetailCode");
                dt.Columns.Remove("BD_BaseID");
                dt.Columns.Remove("BD_UseFlag");
                dt.AcceptChanges();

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
                        default:
                            break;
                    }
                }

                //文件名
                string strFileName = this.Title;
                if (strFileName == "")
                {
                    strFileName = "Export";
                }

                Ixtalix.Web.Utility.UtilityExcel.ExportByWeb(dt, strFileName, strFileName + ".xls");

                #region 记录操作日志
                OperateLog ol = new OperateLog();
                Ixtalix.Model.OperateLog mol = new Ixtalix.Model.OperateLog();
                mol.OL_Date = System.DateTime.Now;
                mol.OL_Event = "导出";
                mol.OL_User = int.Parse(Session["currentUserID"].ToString());
                mol.OL_ParentObjectName = "系统管理";
                mol.OL_ObjectName = this.Title;
                mol.OL_SQL = "";
                ol.Add(mol);
                #endregion
            }
        }
    }
}
