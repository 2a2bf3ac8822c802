/*
 * Code-behind for an Ext.Net admin page that lists competitor records in a paged grid and lets
 * users add, edit, delete and export them to Excel. On the first non-Ajax load it hides buttons
 * according to a per-menu permission string kept in session, and it fills the level and
 * company-type combo stores. Later work arrives as Ajax direct events and direct methods. Saving
 * writes the competitor, then replaces its customer and product rows with those posted from two
 * client grids as serialized store data. Delete, save and export each write an OperateLog entry,
 * and each handler first checks the same three session keys for a login.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.Web.Utility;
using Ext.Net;
using Ixtalix.BLL;
using System.Xml;
using System.Collections.Generic;
using System.Web.SessionState;
using OLog = Ixtalix.Model.OperateLog;


namespace Ixtalix.Web.View.SalesAdmin
{
    public partial class CompetitorAdmin : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session keys must be present; if any one is missing the user is sent to
            // the login page, and the same check opens each handler below.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)//未登录或登录时间过长
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Permissions and combo data are set up only on the first full page request. Ext.Net
            // Ajax requests skip this block, so button visibility and the selected combo values
            // are not reset.
            if (!ExtNet.IsAjaxRequest)
            {
                //根据权限字符串，设置页面按钮权限
                Dictionary<string, string> dic = (Dictionary<string, string>)Session["MenuList"];
                if (dic != null)
                {
                    // Each menu entry maps to a string of '0'/'1' flags, one per right. The key
                    // must exist in the dictionary or the indexer throws. A non-empty string
                    // shorter than seven characters throws at the first index past its end.
                    string strRight = dic["竞争对手"];
                    if (!string.IsNullOrEmpty(strRight))
                    {
                        // Example: the value "1101111" has '0' only at index 2, so only BtnEdit
                        // and BtnSave are hidden. Positions 0, 4 and 6 are read but change nothing
                        // on this page.
                        char b0 = strRight[0]; //查看权限
                        if (b0.Equals('0'))
                        {
                            //浏览
                        }
                        char b1 = strRight[1]; //增加权限
                        if (b1.Equals('0'))
                        {
                            //增加
                            BtnAdd.Visible = false;
                        }
                        char b2 = strRight[2];//修改权限
                        if (b2.Equals('0'))
                        {
                            //修改
                            BtnEdit.Visible = false;
                            // BtnSave_Click serves both add and edit, so hiding BtnSave without
                            // the edit right also removes the save button for new records.
                            BtnSave.Visible = false;
                        }
                        char b3 = strRight[3];//删除权限
                        if (b3.Equals('0'))
                        {
                            //删除
                            BtnDel.Visible = false;
                        }
                        char b4 = strRight[4];//审核权限
                        if (b4.Equals('0'))
                        {
                            //审核
                        }
                        char b5 = strRight[5];//上传权限
                        if (b5.Equals('0'))
                        {
                            //上传
                            BtnToExcel.Visible = false;
                        }
                        char b6 = strRight[6];//打印权限
                        if (b6.Equals('0'))
                        {
                            //打印
                        }
                    }
                }

                // Filling the combo stores here also preselects their first items, which
                // BtnSave_Click later parses as integers.
                StoreLevel_DataBind();
                StoreProperty_DataBind();
            }
        }

        #region 数据绑定
        /// <summary>
        /// Store refresh handler for the main grid. The filter string stays empty, so both the
        /// record count and the page cover all competitors.
        /// </summary>
        protected void tb_competitor_DataBind(Object sender, StoreRefreshDataEventArgs e)
        {
            Competitor bll = new Competitor();

            string strWhere = "";

            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = "";
            }
            // e.Total gives the grid's pager the overall record count, separate from the rows
            // returned for this page.
            e.Total = bll.GetRecordCount(strWhere);
            // The page window is passed as a start index and an end index: Start 20 with Limit 20
            // gives 20 and 40.
            DataSet ds = bll.GetCompetitorListByPage(strWhere, "", e.Start, e.Start + e.Limit);
            tb_competitor_MainStore.DataSource = ds.Tables[0];
            tb_competitor_MainStore.DataBind();
        }

        #endregion

        #region 删除
        /// <summary>
        /// Deletes each row selected in the main grid with one call per row, and logs and notifies
        /// once per row. The grid is reloaded once, after the loop.
        /// </summary>
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)//未登录或登录时间过长
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Index 3 is the delete position, the same one Page_Load reads to hide BtnDel. Without
            // that right the handler returns before touching any row.
            if (!HasRight("竞争对手", 3))
            {
                return;
            }
            Competitor bll = new Competitor();
            RowSelectionModel sm = tb_competitor_Grid.SelectionModel.Primary as RowSelectionModel;
            int i = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID carries the grid record's id, which is parsed as the integer key. A
                // non-numeric id throws FormatException.
                i = int.Parse(row.RecordID);//include primary key
                if (bll.Delete(i))
                {
                    // Log entries on this page all use the same parent object name and the page
                    // title as object name, and OL_SQL is left empty.
                    OperateLog ologBLL = new OperateLog();
                    OLog ologModel = new OLog();
                    ologModel.OL_Date = System.DateTime.Now;
                    ologModel.OL_Event = "删除";
                    ologModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                    ologModel.OL_ParentObjectName = "客户销售";
                    ologModel.OL_ObjectName = Page.Title;
                    ologModel.OL_SQL = "";
                    ologBLL.Add(ologModel);
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }

            this.tb_competitor_Grid.Reload();
        }

        #endregion 

        #region 添加和修改竞争对手
        /// <summary>
        /// Handles both add and edit. A non-empty Hid holds the code of the competitor being
        /// edited; an empty Hid means a new record.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)//未登录或登录时间过长
            {
                Response.Redirect("/View/Login.aspx");
            }

            #region 竞争对手
            Competitor compBll = new Competitor();
            Model.Competitor compModel = new Ixtalix.Model.Competitor();
            if (Hid.Text.Length > 0)
            {
                // An edit starts from the stored model, so fields not set from the form keep their
                // saved values.
                compModel = compBll.GetModel(int.Parse(Hid.Text));
            }
            compModel.CM_Name = Txtcm_name.Text.Trim();
            compModel.CM_BrandBG = Txtcm_brandbg.Text.Trim();
            compModel.CM_Background = Txtcm_background.Text.Trim();
            compModel.CM_Development = Txtcm_development.Text.Trim();
            compModel.CM_Employees = Txtcm_employees.Text.Trim();
            compModel.CM_Website = Txtcm_website.Text.Trim();
            compModel.CM_Addr = Txtcm_addr.Text.Trim();
            compModel.CM_MarketShare = Txtcm_marketshare.Text.Trim();
            compModel.CM_AnnualSales = Txtcm_annualsales.Text.Trim();
            compModel.CM_Feature = Txtcm_feature.Text.Trim();
            compModel.CM_Leader = Txtcm_leader.Text.Trim();
            compModel.CM_BizRange = Txtcm_bizrange.Text.Trim();

            // Both combos need a selected item with a numeric value. The bind methods preselect
            // the first item when their lists are non-empty.
            compModel.CM_Level = int.Parse(CbLevel.SelectedItem.Value);
            compModel.CM_Property = int.Parse(CbProperty.SelectedItem.Value);

            compModel.CM_ContactName = Txtcm_contactname.Text.Trim();
            compModel.CM_ContactTP = Txtcm_contacttp.Text.Trim();
            compModel.CM_ContactFax = Txtcm_contactfax.Text.Trim();
            compModel.CM_ContactMail = Txtcm_contactmail.Text.Trim();
            compModel.CM_Memo = Txtcm_memo.Text.Trim();
            compModel.CM_Principal = txtPrincipal.Text.Trim();
            compModel.CM_SalesNum = txtSalesNum.Text.Trim();
            compModel.CM_PrincipalExperience = txtPrincipalExperience.Text.Trim();
            compModel.CM_Treatment = txtTreatment.Text.Trim();
            compModel.CM_CustomerImpression = txtCustomerImpression.Text.Trim();
            compModel.CM_Other = txtOther.Text.Trim();
            int j = 0;
            // For an edit the existing code is reused. For an add the competitor is inserted here,
            // before its children, and the returned value becomes the foreign key for its
            // customers and products below.
            int nCompetitor = Hid.Text.Length > 0 ? compModel.CM_Code : compBll.Add(compModel);
            #endregion

            #region 产品
            CompetitorProduct cpBll = new CompetitorProduct();
            Model.CompetitorProduct cpModel = null;
            // Child rows are replaced, not merged: on edit, all of the competitor's existing
            // products, and below its customers, are deleted before the posted rows are inserted.
            if (Hid.Text.Length > 0)//删除原来的详细产品
            {
                cpBll.DeleteByCompetitor(int.Parse(Hid.Text));
            }
            string strXml = "";
            StoreSubmitDataEventArgs eSubmit = null;
            XmlNode xml = null;
            DataSet dsTemp = new DataSet();
            strXml = CustomerGridData.Value.ToString();
            // The hidden field holds a client grid's submitted store data.
            // StoreSubmitDataEventArgs exposes it as XML, and ReadXml infers a table from it. An
            // empty grid yields no table, which the Tables.Count guard in each loop handles.
            eSubmit = new StoreSubmitDataEventArgs(strXml, null);
            xml = eSubmit.Xml;
            dsTemp.ReadXml(new XmlNodeReader(xml));

            #region 插入或修改用户客户
            CompetitorCustomer CustomerBll = new CompetitorCustomer();
            Model.CompetitorCustomer CustomerModel = null;
            if (Hid.Text.Length > 0)//删除原来的客户
            {
                CustomerBll.DeleteByCompetitor(int.Parse(Hid.Text));
            }
            j = 0;
            // Each posted row becomes one CompetitorCustomer tied to nCompetitor. Every named
            // column must be in the posted data, or the row indexer throws.
            for (; dsTemp.Tables.Count > 0 && j < dsTemp.Tables[0].Rows.Count; j++)
            {
                CustomerModel = new Model.CompetitorCustomer();
                CustomerModel.CC_Competitor = nCompetitor;
                CustomerModel.CC_Customer = dsTemp.Tables[0].Rows[j]["CC_Customer"].ToString();
                CustomerModel.CC_CustomerArea = dsTemp.Tables[0].Rows[j]["CC_CustomerArea"].ToString();
                CustomerModel.CC_CustomerDesc = dsTemp.Tables[0].Rows[j]["CC_CustomerDesc"].ToString();
                CustomerBll.Add(CustomerModel);
            }
            #endregion
            //添加
            strXml = ProductGridData.Value.ToString();
            eSubmit = new StoreSubmitDataEventArgs(strXml, null);
            xml = eSubmit.Xml;
            // A fresh DataSet is needed here. Reading the product XML into the customer DataSet
            // would keep the customer data in it, so Tables[0] could still hold customer rows.
            dsTemp = new DataSet();
            dsTemp.ReadXml(new XmlNodeReader(xml));
            j = 0;
            for (; dsTemp.Tables.Count > 0 && j < dsTemp.Tables[0].Rows.Count; j++)
            {
                cpModel = new Model.CompetitorProduct();
                cpModel.CP_Competitor = nCompetitor;
                cpModel.CP_Name = dsTemp.Tables[0].Rows[j]["CP_Name"].ToString();
                cpModel.CP_TimeMarket = dsTemp.Tables[0].Rows[j]["CP_TimeMarket"].ToString();
                cpModel.CP_Location = dsTemp.Tables[0].Rows[j]["CP_Location"].ToString();
                cpModel.CP_Condition = dsTemp.Tables[0].Rows[j]["CP_Condition"].ToString();
                cpModel.CP_IndustryRank = dsTemp.Tables[0].Rows[j]["CP_IndustryRank"].ToString();
                cpModel.CP_YearOutput = dsTemp.Tables[0].Rows[j]["CP_YearOutput"].ToString();
                cpModel.CP_Quote = dsTemp.Tables[0].Rows[j]["CP_Quote"].ToString();
                cpModel.CP_TranPrice = dsTemp.Tables[0].Rows[j]["CP_TranPrice"].ToString();
                cpModel.CP_Advantage = dsTemp.Tables[0].Rows[j]["CP_Advantage"].ToString();
                cpModel.CP_Feature = dsTemp.Tables[0].Rows[j]["CP_Feature"].ToString();
                cpModel.CP_Shortcoming = dsTemp.Tables[0].Rows[j]["CP_Shortcoming"].ToString();
                cpModel.CP_Promotion = dsTemp.Tables[0].Rows[j]["CP_Promotion"].ToString();
                cpModel.CP_Aim = dsTemp.Tables[0].Rows[j]["CP_Aim"].ToString();
                cpModel.CP_Quality = dsTemp.Tables[0].Rows[j]["CP_Quality"].ToString();
                cpModel.CP_Spec = dsTemp.Tables[0].Rows[j]["CP_Spec"].ToString();
                cpModel.CP_AfterService = dsTemp.Tables[0].Rows[j]["CP_AfterService"].ToString();
                cpModel.CP_Accident = dsTemp.Tables[0].Rows[j]["CP_Accident"].ToString();
                cpModel.CP_DealerReplace = dsTemp.Tables[0].Rows[j]["CP_DealerReplace"].ToString();
                cpBll.Add(cpModel);
            }
            #endregion

            bool IsSuccess = false;
            string strEvent = "";
            if (Hid.Text.Length > 0)
            {
                // On edit, success depends only on updating the competitor itself. The child rows
                // were already written above in either case.
                IsSuccess = compBll.Update(compModel);
                strEvent = "更新";
            }
            else
            {
                // On add, success means Add returned a non-zero value. For example, 0 gives false
                // and the failure notice, while 57 gives true.
                IsSuccess = Convert.ToBoolean(nCompetitor);
                strEvent = "新增";
            }

            if (true == IsSuccess)
            {
                OperateLog ologBLL = new OperateLog();
                OLog ologModel = new OLog();
                ologModel.OL_Date = System.DateTime.Now;
                ologModel.OL_Event = strEvent;
                ologModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                ologModel.OL_ParentObjectName = "客户销售";
                ologModel.OL_ObjectName = Page.Title;
                ologModel.OL_SQL = "";
                ologBLL.Add(ologModel);


                // The window is closed and the grid reloaded only on success, so after a failure
                // the entered form stays open.
                tb_competitor_Win.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.tb_competitor_Grid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion

        #region 导出
        /// <summary>
        /// Exports the rows posted from the client grid in ExcelGridData rather than running a new
        /// query, so the file holds what the client sent.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)//未登录或登录时间过长
            {
                Response.Redirect("/View/Login.aspx");
            }
            string strXml = ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(strXml, null);
            XmlNode xml = eSubmit.Xml;
            //Instantiate a DataSet.
            DataSet dsTemp = new DataSet();
            //Read the Xml into the Dataset
            dsTemp.ReadXml(new XmlNodeReader(xml));
            if (dsTemp.Tables.Count > 0)
            {
                //临时定义一个datatable，用于将datatable中的列与实际意义匹配，用以字眼的excel导出。
                DataTable dtTemp = dsTemp.Tables[0];

                // DataColumnCollection.Remove throws ArgumentException for a name that is not
                // present, so every listed column must be in the posted data.
                dtTemp.Columns.Remove("CM_Code");
                dtTemp.Columns.Remove("CM_BrandBG");
                dtTemp.Columns.Remove("CM_Background");
                dtTemp.Columns.Remove("CM_Development");
                dtTemp.Columns.Remove("CM_Addr");
                dtTemp.Columns.Remove("CM_Feature");
                dtTemp.Columns.Remove("CM_Leader");
                dtTemp.Columns.Remove("CM_BizRange");
                dtTemp.Columns.Remove("CM_Level");
                dtTemp.Columns.Remove("CM_Property");
                dtTemp.Columns.Remove("CM_ContactName");
                dtTemp.Columns.Remove("CM_ContactTP");
                dtTemp.Columns.Remove("CM_ContactFax");
                dtTemp.Columns.Remove("CM_ContactMail");
                dtTemp.Columns.Remove("CM_Memo");

                dtTemp.AcceptChanges();

                // A column's Caption defaults to its ColumnName, so unmatched columns keep their
                // field names. Captions are set for Level and Property because CM_Level and
                // CM_Property were removed above.
                foreach (DataColumn currentColumn in dtTemp.Columns)
                {
                    switch (currentColumn.ColumnName)
                    {
                        case "CM_Name":
                            currentColumn.Caption = "名称";
                            break;
                        case "Level":
                            currentColumn.Caption = "竞争级别";
                            break;
                        case "Property":
                            currentColumn.Caption = "公司性质";
                            break;
                        case "CM_Employees":
                            currentColumn.Caption = "员工数";
                            break;
                        case "CM_Website":
                            currentColumn.Caption = "公司主页";
                            break;
                        case "CM_MarketShare":
                            currentColumn.Caption = "市场份额";
                            break;
                        case "CM_AnnualSales":
                            currentColumn.Caption = "年销售额";
                            break;
                    }
                }
                #region 导出
                string fileName = this.Page.Title;
                // An empty page title falls back to "Export", which gives the file name
                // Export.xls.
                if (fileName == "")
                {
                    fileName = "Export";
                }
                UtilityExcel.ExportByWeb(dtTemp, fileName, fileName + ".xls");

                #region 操作日志记录
                // The log entry sits inside the table check, so a post with no table neither
                // exports nor logs.
                OperateLog ologBLL = new OperateLog();
                OLog ologModel = new OLog();
                ologModel.OL_Date = System.DateTime.Now;
                ologModel.OL_Event = "导出";
                ologModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                ologModel.OL_ParentObjectName = "客户销售";
                ologModel.OL_ObjectName = Page.Title;
                ologModel.OL_SQL = "";
                ologBLL.Add(ologModel);
                #endregion
                #endregion
            }
        }

        #endregion

        #region 级别数据绑定
        /// <summary>
        /// Fills the level combo from the base list with ID 16. When the list has rows it selects
        /// the first one, so BtnSave finds a level value to parse; an empty list leaves the
        /// selection unset. As a DirectMethod it can also be called from client script.
        /// </summary>
        [DirectMethod]
        public void StoreLevel_DataBind()
        {
            SysBaseDetail bll = new SysBaseDetail();
            DataSet ds = bll.GetListByBaseID(16);
            StoreLevel.DataSource = ds.Tables[0];
            StoreLevel.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                CbLevel.SelectedIndex = 0;
            }
        }

        #endregion

        #region 公司性质绑定
        /// <summary>
        /// Works like StoreLevel_DataBind but fills the company-type combo from base list ID 15,
        /// and its selected value is parsed into CM_Property on save.
        /// </summary>
        [DirectMethod]
        public void StoreProperty_DataBind()
        {
            SysBaseDetail bll = new SysBaseDetail();
            DataSet ds = bll.GetListByBaseID(15);
            StoreProperty.DataSource = ds.Tables[0];
            StoreProperty.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                CbProperty.SelectedIndex = 0;
            }
        }

        #endregion

        #region 产品信息绑定
        /// <summary>
        /// Loads rows 0 to 100 of the given competitor's products into the product grid store. A
        /// null or empty id does nothing and leaves the store as it was.
        /// </summary>
        [DirectMethod]
        public void StoreProduct_DataBind(string strCompetitorID)
        {
            if (!string.IsNullOrEmpty(strCompetitorID))
            {
                CompetitorProduct bll = new CompetitorProduct();
                DataSet ds = bll.GetListByCompetitorPage("", "", 0, 100, strCompetitorID);
                StoreProduct.DataSource = ds.Tables[0];
                StoreProduct.DataBind();
            }
        }

        #endregion

        #region 客户信息
        /// <summary>
        /// Follows the same pattern for customers: it loads rows 0 to 100 for the competitor, and
        /// does nothing for a null or empty id.
        /// </summary>
        [DirectMethod]
        public void StoreCustomer_DataBind(string strCompetitorID)
        {
            if (!string.IsNullOrEmpty(strCompetitorID))
            {
                CompetitorCustomer bll = new CompetitorCustomer();
                DataSet ds = bll.GetListByCompetitorPage("", "", 0, 100, strCompetitorID);
                StoreCustomer.DataSource = ds.Tables[0];
                StoreCustomer.DataBind();
            }
        }
        #endregion
    }
}
