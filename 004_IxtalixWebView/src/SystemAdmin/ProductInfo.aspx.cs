/*
 * Backs an Ext.Net product grid page: a store refresh pulls a filtered page of product rows from
 * the ProdInfo business layer, while direct events add or update a row from the edit window,
 * delete the checked rows, and export the grid's submitted data to an .xls download. Every handler
 * except the store refresh checks the login session keys first. Each successful save or delete,
 * and each export, writes an OperateLog entry tagged with the page title. The first non-Ajax load
 * hides toolbar buttons according to the session's per-menu permission string. The file also holds
 * an HTTP handler that returns one level of a lazy-loading tree as JSON.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.Model;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ext.Net;
using System.Collections.Generic;
using System.Xml;

namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class ProductInfo : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e) {
            // If any of the three session keys is missing the user is sent to the login page, and
            // Response.Redirect with one argument ends the current response, so the rest of the
            // handler does not run.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) {
                Response.Redirect("/View/Login.aspx");
            }
            // Permissions are applied only on the full page request. Later direct events and store
            // refreshes arrive as Ajax requests and leave button visibility as first rendered.
            if (!Ext.Net.X.IsAjaxRequest) {
                Dictionary<string, string> dic = (Dictionary<string, string>)Session["MenuList"];
                if (dic != null) {
                    // The entry for this menu is a string of flag characters, one per action
                    // position, and a '0' hides the matching buttons. The key must exist in the
                    // dictionary, and a non-empty value needs at least seven characters, or the
                    // lookups throw. Example: "1101011" hides BtnEdit and BtnSave through position
                    // 2, while the '0' at position 4 has no effect.
                    string sHas = dic["商品信息"];
                    if (!string.IsNullOrEmpty(sHas)) {
                        if (sHas[0].Equals('0')) { }
                        if (sHas[1].Equals('0')) { this.BtnAdd.Visible = false; }
                        // Edit and save share position 2, so without it the window's save button
                        // is hidden even when adding a new row.
                        if (sHas[2].Equals('0')) { this.BtnEdit.Visible = false; this.BtnSave.Visible = false; }
                        if (sHas[3].Equals('0')) { this.BtnDel.Visible = false; }
                        if (sHas[4].Equals('0')) { }
                        if (sHas[5].Equals('0')) { this.BtnToExcel.Visible = false; }
                        if (sHas[6].Equals('0')) { }
                    }
                }
            }
        }

        #region 菜单操作事件

        /// <summary>
        /// Runs on each store refresh, for example a paging or filter change. The grid filter's
        /// parameters are turned into a WHERE fragment, and a null result becomes an empty string,
        /// meaning no filter. The total count goes into e.Total so the paging toolbar can work out
        /// the page count. One page is then fetched with start and end bounds: Start 40 with Limit
        /// 20 passes 40 and 60.
        /// </summary>
        protected void tb_prodinfo_DataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e) {
            Ixtalix.BLL.ProdInfo attributeBll = new Ixtalix.BLL.ProdInfo();
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[tb_prodinfo_Filter.ParamPrefix]);
            if (string.IsNullOrEmpty(strWhere)) {
                strWhere = "";
            }
            e.Total = attributeBll.GetRecordCount(strWhere);
            DataSet ds = attributeBll.GetListByPage(strWhere, "", e.Start, e.Start + e.Limit);
            // Only the first table of the returned set is bound to the store.
            this.tb_prodinfo_MainStore.DataSource = ds.Tables[0];
            this.tb_prodinfo_MainStore.DataBind();
        }

        /// <summary>
        /// Deletes each checked row one at a time by its record ID, which must parse as an integer.
        /// Every successful delete writes its own log entry and notification, so three deleted rows
        /// show three messages. A failed row does not stop the loop.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e) {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.ProdInfo attributeBll = new Ixtalix.BLL.ProdInfo();
            RowSelectionModel sm = this.tb_prodinfo_Grid.SelectionModel.Primary as RowSelectionModel;
            int userRoleID = 0;
            foreach (SelectedRow row in sm.SelectedRows) {
                userRoleID = int.Parse(row.RecordID);
                if (attributeBll.Delete(userRoleID)) {
                    //记录OP_SYS_OPERATELOG
                    Ixtalix.BLL.OperateLog OPSYSOPERATELOGBLL;
                    Ixtalix.Model.OperateLog OPSYSOPERATELOGMODEL;
                    OPSYSOPERATELOGBLL = new Ixtalix.BLL.OperateLog();
                    OPSYSOPERATELOGMODEL = new Ixtalix.Model.OperateLog();
                    OPSYSOPERATELOGMODEL.OL_Date = DateTime.Now;
                    OPSYSOPERATELOGMODEL.OL_Event = "删除";
                    OPSYSOPERATELOGMODEL.OL_User = int.Parse(Session["currentUserID"].ToString());
                    OPSYSOPERATELOGMODEL.OL_ParentObjectName = "系统管理";
                    OPSYSOPERATELOGMODEL.OL_ObjectName = this.Page.Title;
                    OPSYSOPERATELOGMODEL.OL_SQL = "";
                    OPSYSOPERATELOGBLL.Add(OPSYSOPERATELOGMODEL);

                    Ext.Net.X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                } else {
                    Ext.Net.X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            // The grid is reloaded once after all rows, which runs tb_prodinfo_DataBind again.
            // With no rows selected, this reload is the only effect.
            this.tb_prodinfo_Grid.Reload();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSave_Click(object sender, Ext.Net.DirectEventArgs e) {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.ProdInfo attributeBll = new Ixtalix.BLL.ProdInfo();
            Ixtalix.Model.ProdInfo attributeModel = new Ixtalix.Model.ProdInfo();

            // A non-empty Hid holds the ID of the row being edited. The stored model is loaded, so
            // fields the form does not set, such as PI_Type, PI_Unit and PI_PackageSpec, keep
            // their values on update. An empty Hid leaves a fresh model, and the save becomes an
            // insert.
            if (Hid.Text.Length > 0) { attributeModel = attributeBll.GetModel(int.Parse(Hid.Text)); }
            string strTemp = "";

            strTemp = this.Txtpi_handcode.Text;
            if (string.IsNullOrEmpty(strTemp)) { strTemp = ""; }
            // Only the hand code is trimmed. The spec and the text fields below are stored exactly
            // as typed.
            attributeModel.PI_HandCode = strTemp.Trim();
            attributeModel.PI_Spec = this.Txtpi_spec.Text;
            strTemp = this.Txtpi_buyprice.Text;
            // A blank price box saves as 0. Non-numeric text makes Convert.ToDecimal throw a
            // FormatException, and parsing follows the current culture. Example: " 12.5" is
            // trimmed and stored as 12.5. The same rule applies to the four prices that follow.
            if (string.IsNullOrEmpty(strTemp)) { strTemp = "0"; }
            attributeModel.PI_BuyPrice = Convert.ToDecimal(strTemp.Trim());
            strTemp = this.Txtpi_batchprice.Text;
            if (string.IsNullOrEmpty(strTemp)) { strTemp = "0"; }
            attributeModel.PI_BatchPrice = Convert.ToDecimal(strTemp.Trim());
            strTemp = this.Txtpi_supplyprice.Text;
            if (string.IsNullOrEmpty(strTemp)) { strTemp = "0"; }
            attributeModel.PI_SupplyPrice = Convert.ToDecimal(strTemp.Trim());
            strTemp = this.Txtpi_retailprice.Text;
            if (string.IsNullOrEmpty(strTemp)) { strTemp = "0"; }
            attributeModel.PI_RetailPrice = Convert.ToDecimal(strTemp.Trim());
            strTemp = this.Txtpi_costprice.Text;
            if (string.IsNullOrEmpty(strTemp)) { strTemp = "0"; }
            attributeModel.PI_CostPrice = Convert.ToDecimal(strTemp.Trim());
            attributeModel.PI_StockBound = this.Txtpi_stockbound.Text;
            attributeModel.PI_Stock = this.Txtpi_stock.Text;
            attributeModel.PI_Discount = this.Txtpi_discount.Text;
            attributeModel.PI_Specification = this.Txtpi_specification.Text;
            attributeModel.PI_Technical = this.Txtpi_technical.Text;
            attributeModel.PI_FAQ = this.Txtpi_faq.Text;
            attributeModel.PI_Name = this.Txtpi_name.Text;
            attributeModel.PI_Abbr = this.Txtpi_abbr.Text;
            attributeModel.PI_Model = this.Txtpi_model.Text;
            attributeModel.PI_Factory = this.Txtpi_factory.Text;
            attributeModel.PI_Memo = this.Txtpi_memo.Text;

            bool flag = false;
            string strEvent = "";
            if (Hid.Text.Length > 0) {
                flag = attributeBll.Update(attributeModel);
                strEvent = "更新";
            } else {
                // The Add result goes through Convert.ToBoolean, so a numeric result counts as
                // success when it is nonzero.
                flag = Convert.ToBoolean(attributeBll.Add(attributeModel));
                strEvent = "新增";
            }

            // On success the action is logged under the event chosen above, the window closes and
            // the grid reloads. On failure the window stays open with its input, so the user can
            // retry.
            if (flag) {
                //记录OP_SYS_OPERATELOG
                Ixtalix.BLL.OperateLog OPSYSOPERATELOGBLL;
                Ixtalix.Model.OperateLog OPSYSOPERATELOGMODEL;
                OPSYSOPERATELOGBLL = new Ixtalix.BLL.OperateLog();
                OPSYSOPERATELOGMODEL = new Ixtalix.Model.OperateLog();
                OPSYSOPERATELOGMODEL.OL_Date = DateTime.Now;
                OPSYSOPERATELOGMODEL.OL_Event = strEvent;
                OPSYSOPERATELOGMODEL.OL_User = int.Parse(Session["currentUserID"].ToString());
                OPSYSOPERATELOGMODEL.OL_ParentObjectName = "系统管理";
                OPSYSOPERATELOGMODEL.OL_ObjectName = this.Page.Title;
                OPSYSOPERATELOGMODEL.OL_SQL = "";
                OPSYSOPERATELOGBLL.Add(OPSYSOPERATELOGMODEL);

                this.tb_prodinfo_Win.Hide();
                Ext.Net.X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_prodinfo_Grid.Reload();
            } else {
                Ext.Net.X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        /// <summary>
        /// Builds the export from the records carried in the ExcelGridData hidden field.
        /// StoreSubmitDataEventArgs turns that value into XML, and DataSet.ReadXml infers a table
        /// from it.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e) {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) {
                Response.Redirect("/View/Login.aspx");
            }
            string strData = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs submitData = new StoreSubmitDataEventArgs(strData, null);

            XmlNode xml = submitData.Xml;

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            // If the submitted data yields no table, nothing is exported and nothing is logged.
            if (ds.Tables.Count > 0) {
                DataTable dtTemp = ds.Tables[0];
                // The ID column is dropped from the sheet. Columns.Remove throws if the data has
                // no PI_ProdID column.
                dtTemp.Columns.Remove("PI_ProdID");
                dtTemp.AcceptChanges();
                // Known product columns get Chinese captions. Any other column keeps its default
                // caption, which is its column name.
                foreach(DataColumn col in dtTemp.Columns) {
                    switch (col.ColumnName) {
                        case "PI_Name":
                            col.Caption = "名称";
                            break;
                        case "PI_Abbr":
                            col.Caption = "别名";
                            break;
                        case "PI_Model":
                            col.Caption = "型号";
                            break;
                        case "PI_Factory":
                            col.Caption = "生产企业";
                            break;
                        case "PI_HandCode":
                            col.Caption = "手工编号";
                            break;
                        case "PI_Type":
                            col.Caption = "类型";
                            break;
                        case "PI_Unit":
                            col.Caption = "单位";
                            break;
                        case "PI_Spec":
                            col.Caption = "规格";
                            break;
                        case "PI_PackageSpec":
                            col.Caption = "包装规格";
                            break;
                        case "PI_BuyPrice":
                            col.Caption = "进货价";
                            break;
                        case "PI_BatchPrice":
                            col.Caption = "批发价";
                            break;
                        case "PI_SupplyPrice":
                            col.Caption = "供应价";
                            break;
                        case "PI_RetailPrice":
                            col.Caption = "零售价";
                            break;
                        case "PI_CostPrice":
                            col.Caption = "成本价";
                            break;
                        case "PI_StockBound":
                            col.Caption = "库存上下限";
                            break;
                        case "PI_Stock":
                            col.Caption = "当前库存";
                            break;
                        case "PI_Discount":
                            col.Caption = "折扣规范";
                            break;
                        case "PI_Specification":
                            col.Caption = "产品说明";
                            break;
                        case "PI_Technical":
                            col.Caption = "技术参数";
                            break;
                        case "PI_FAQ":
                            col.Caption = "常见问题";
                            break;
                        case "PI_Memo":
                            col.Caption = "备注";
                            break;
                    }
                }
                // The page title supplies the download name with .xls appended. An empty title
                // falls back to Export, giving Export.xls.
                string strFileName = this.Page.Title;
                if (strFileName == "") strFileName = "Export";
                UtilityExcel.ExportByWeb(dtTemp, strFileName, strFileName + ".xls");

                // The export is logged only after ExportByWeb returns.
                Ixtalix.BLL.OperateLog OPSYSOPERATELOGBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog OPSYSOPERATELOGMODEL = new Ixtalix.Model.OperateLog();
                OPSYSOPERATELOGMODEL.OL_Date = DateTime.Now;
                OPSYSOPERATELOGMODEL.OL_Event = "导出";
                OPSYSOPERATELOGMODEL.OL_User = int.Parse(Session["currentUserID"].ToString());
                OPSYSOPERATELOGMODEL.OL_ParentObjectName = "系统管理";
                OPSYSOPERATELOGMODEL.OL_ObjectName = this.Page.Title;
                OPSYSOPERATELOGMODEL.OL_SQL = "";
                OPSYSOPERATELOGBLL.Add(OPSYSOPERATELOGMODEL);
            }
        }
        #endregion
    }

    /// <summary>
    /// Serves one level of a lazy-loading Ext.Net tree. The client sends the ID of the expanded
    /// node as "node", and the handler answers with that node's children as JSON.
    /// </summary>
    public class CompanyTreeLoad : IHttpHandler {
        public void ProcessRequest(HttpContext context) {
            context.Response.ContentType = "text/json";
            string nodeID = context.Request["node"];
            if (!string.IsNullOrEmpty(nodeID)) {
                string PSNFlag = nodeID.Substring(0,1);
                // Leaf IDs are written below with a PSN prefix, so a request for a leaf starts
                // with P and gets an empty response. For the same reason, a catalog '1' row whose
                // ID starts with P could never list children.
                if (PSNFlag == "P") return;

                Ext.Net.TreeNodeCollection childNodes = new Ext.Net.TreeNodeCollection(false);
                Ixtalix.BLL.Dept attributeBLL = new Ixtalix.BLL.Dept();
                DataSet ds = attributeBLL.GetDeptAndPersonListByParent(nodeID);
                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                // Rows with catalog '1' become expandable AsyncTreeNodes keyed by their plain ID,
                // so expanding one calls this handler again with that ID.
                dv.RowFilter = "[catalog]='1'";
                foreach (DataRowView drV in dv) {
                    AsyncTreeNode node = new AsyncTreeNode();
                    node.Text = drV["name"].ToString();
                    node.NodeID = drV["id"].ToString();
                    node.Icon = Ext.Net.Icon.Building;
                    childNodes.Add(node);
                }
                dv.Table = ds.Tables[0];
                // Rows with catalog '2' are added after them as leaves with the PSN prefix. As a
                // result, the catalog '1' nodes come first whatever the data order.
                dv.RowFilter = "[catalog]='2'";
                Ext.Net.TreeNode tn;
                foreach (DataRowView drV in dv) {
                    tn = new Ext.Net.TreeNode();
                    tn.Text = drV["name"].ToString();
                    tn.NodeID = "PSN" + drV["id"].ToString();
                    tn.Leaf = true;
                    tn.Icon = Ext.Net.Icon.User;
                    childNodes.Add(tn);
                }
                context.Response.Write(childNodes.ToJson());
                // Response.End stops the request once the JSON is written. With an empty or
                // missing node parameter, nothing is written at all.
                context.Response.End();
            }
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this instance for another request.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
