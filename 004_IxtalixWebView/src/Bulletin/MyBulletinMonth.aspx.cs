/*
 * Serves the page where a user lists, deletes and opens their monthly reports. Page_Load reads a
 * permission string for the 月报管理 menu from session and hides buttons to match. brmDataBind fills
 * brmStore one page at a time under the grid's filter. BtnDel_Click deletes the selected rows that
 * belong to the current user and logs each deletion. The add, edit and double-click handlers
 * redirect to MyBulletinMonthEdit.aspx, with the edit paths passing id and dt from the client.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using Ixtalix.Web.Utility;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ext.Net;


namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinMonth : ParentPage
    {
        #region Page Load
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }
            // Permissions are applied only on the first full load, not on Ext.Net ajax requests.
            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> mylist = (Dictionary<string, string>)Session["MenuList"];
                if (mylist != null)
                {
                    // A null MenuList skips this step, but the dictionary indexer throws
                    // KeyNotFoundException if MenuList has no entry for this key.
                    string mystr = mylist["月报管理"];
                    if (!string.IsNullOrEmpty(mystr))
                    {
                        // Each character is a flag for one position: a '0' at index 0 or 1 hides
                        // BtnAdd, a '0' at index 3 hides BtnDel, and a '0' at 2, 4, 5 or 6 changes
                        // nothing; the loop stops after index 6. For 1110111 only BtnDel is
                        // hidden.
                        for (int i = 0; i < mystr.Length; i++)
                        {
                            if (i == 0 && mystr[i].Equals('0'))
                            {
                                BtnAdd.Visible = false;
                            }
                            else if (i == 1 && mystr[i].Equals('0'))
                            {
                                BtnAdd.Visible = false;
                            }
                            else if (i == 2 && mystr[i].Equals('0'))
                            {

                            }
                            else if (i == 3 && mystr[i].Equals('0'))
                            {
                                BtnDel.Visible = false;
                            }
                            else if (i == 4 && mystr[i].Equals('0'))
                            {

                            }
                            else if (i == 5 && mystr[i].Equals('0'))
                            {

                            }
                            else if (i == 6 && mystr[i].Equals('0'))
                            {

                            }
                            else if (i > 6)
                            {
                                break;
                            }
                        }
                    }
                }
            }


        }
        #endregion


        #region brmStore_OnRefreshData
        protected void brmDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            Ixtalix.BLL.BulletinReportMonth target = new Ixtalix.BLL.BulletinReportMonth();

            // The grid filter's parameters become a where-clause string; a null result is replaced
            // with an empty string so both BLL calls get a string.
            string filterCondition = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[this.brmFilter.ParamPrefix]);
            if (string.IsNullOrEmpty(filterCondition))
            {
                filterCondition = "";
            }

            // The paging total counts rows matching the filter alone, while the page query below
            // also receives the current user id.
            e.Total = target.GetRecordCount(filterCondition);


            // Start and Start plus Limit are passed, for example 0 and 25 for a first page of 25
            // rows.
            DataSet ds = target.GetListDetailByPage(filterCondition, "", e.Start, e.Start + e.Limit, Session["currentUserID"].ToString());

            brmStore.DataSource = ds.Tables[0];
            brmStore.DataBind();
        }
        #endregion





        #region BtnDel_Click
        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }


            Ixtalix.BLL.OperateLog ol = new Ixtalix.BLL.OperateLog();

            Ixtalix.BLL.BulletinReportMonth Target = new Ixtalix.BLL.BulletinReportMonth();

            //取得此次要删除的ID号
            RowSelectionModel sm = this.brmGrid.SelectionModel.Primary as RowSelectionModel;
            int delID = 0;

            // Each selected row is handled on its own, so one notification appears per row and
            // some rows can succeed while others fail; with nothing selected, only the reload
            // runs.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                delID = int.Parse(row.RecordID);
                // The count check limits deletion to records whose BRM_Person is the current user,
                // and && short-circuits, so Delete runs only when that count is above zero.
                // RecordID must parse as an int.
                if (Target.GetRecordCount("BRM_Code=" + delID + " and BRM_Person=" + int.Parse(Session["currentUserID"].ToString())) > 0 && Target.Delete(delID))
                {
                    Ixtalix.Model.OperateLog olmodle = new Ixtalix.Model.OperateLog();
                    olmodle.OL_Date = DateTime.Now;
                    olmodle.OL_Event = "删除";
                    olmodle.OL_User = int.Parse(Session["currentUserID"].ToString());
                    olmodle.OL_ParentObjectName = "简报中心";
                    olmodle.OL_ObjectName = this.Page.Title;
                    olmodle.OL_SQL = "";


                    ol.Add(olmodle);


                    X.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();

                }
                else
                {
                    X.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();

                }
            }
            // Reloading runs brmDataBind again, so the grid no longer shows the deleted rows.
            this.brmGrid.Reload();
        }

        #endregion

        #region 新增
        protected void BtnAdd_Click(object sender, DirectEventArgs e)
        {
            // Redirects without id or dt, unlike the two edit paths below.
            Response.Redirect("MyBulletinMonthEdit.aspx");
        }
        #endregion

        #region 编辑
        protected void BtnEdit_Click(object sender, DirectEventArgs e)
        {
            // Both Editid and Editdt must be present in ExtraParams; they reach the edit page as
            // id and dt.
            Response.Redirect("MyBulletinMonthEdit.aspx?id=" + e.ExtraParams["Editid"].ToString() + "&dt=" + e.ExtraParams["Editdt"].ToString());
        }
        #endregion

        #region 双击编辑
        protected void Grid_DBClick(object sender, DirectEventArgs e)
        {
            // Same target page as BtnEdit_Click, reading the row's id and dt keys instead.
            Response.Redirect("MyBulletinMonthEdit.aspx?id=" + e.ExtraParams["id"].ToString() + "&dt=" + e.ExtraParams["dt"].ToString());
        }

        #endregion
    }
}
