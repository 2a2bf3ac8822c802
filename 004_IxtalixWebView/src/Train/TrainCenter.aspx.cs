/*
 * Backs a training page with two paged grids. trainStore lists training records filtered by the
 * HidStatus value, and fileStore lists the files of the training whose ID is in Hid. Both refresh
 * handlers get the total by fetching and counting the full list, then fetch only the requested
 * page. Page_Load checks the login session keys and reads this menu's permission string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Ext.Net;

namespace Ixtalix.Web.View.Train
{
    public partial class TrainCenter : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e) {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) {
                Response.Redirect("/View/Login.aspx");
            }
            if (!Ext.Net.X.IsAjaxRequest) {
                Dictionary<string, string> dic = (Dictionary<string, string>)Session["MenuList"];
                if (dic != null) {
                    // The 培训中心 key must be present, and a non-empty value must be at least seven
                    // characters long, or the lookups throw. No flag changes the page.
                    string sHas = dic["培训中心"];
                    if (!string.IsNullOrEmpty(sHas)) {
                        if (sHas[0].Equals('0')) { }
                        if (sHas[1].Equals('0')) { }
                        if (sHas[2].Equals('0')) { }
                        if (sHas[3].Equals('0')) { }
                        if (sHas[4].Equals('0')) { }
                        if (sHas[5].Equals('0')) { }
                        if (sHas[6].Equals('0')) { }
                    }
                }
            }
        }

        /// <summary>
        /// 获取培训报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void trainDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e) {
            Ixtalix.BLL.TrainInfo bll = new Ixtalix.BLL.TrainInfo();
            // The WHERE clause is always empty here, so filtering comes only from HidStatus.
            string strWhere = "";
            if (string.IsNullOrEmpty(strWhere)) {
                strWhere = "";
            }
            // The total comes from an extra query over bounds 0 to int.MaxValue whose rows are
            // counted. Each refresh therefore reads every matching row once, plus the page itself.
            // With Start 10 and Limit 10, the page query gets 10 and 20.
            e.Total = bll.GetListDetailByPage(strWhere, "", 0, int.MaxValue, this.HidStatus.Text, "").Tables[0].Rows.Count;
            DataSet ds = bll.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit,this.HidStatus.Text, "");
            this.trainStore.DataSource = ds.Tables[0];
            this.trainStore.DataBind();
        }

        /// <summary>
        /// 获取培训文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void fileDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e) {
            Ixtalix.BLL.TrainLessonDocAttach bll = new Ixtalix.BLL.TrainLessonDocAttach();
            string strWhere = "";
            if (string.IsNullOrEmpty(strWhere)) {
                strWhere = "";
            }
            // Hid.Text supplies the training ID. Counting and paging work as in trainDataBind.
            e.Total = bll.GetListDetailByTrainID(strWhere, "", 0, int.MaxValue, this.Hid.Text).Tables[0].Rows.Count;
            DataSet ds = bll.GetListDetailByTrainID(strWhere, "", e.Start, e.Start + e.Limit, this.Hid.Text);
            this.fileStore.DataSource = ds.Tables[0];
            this.fileStore.DataBind();
        }
    }
}
