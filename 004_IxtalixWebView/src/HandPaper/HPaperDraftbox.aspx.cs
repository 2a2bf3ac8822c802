using System;
using Ext.Net;
using System.Data;
using Ixtalix.BLL;
using Ixtalix.Model;

namespace Ixtalix.Web.View.HandPaper
{
    /// <summary>
    /// 群发纸条草稿箱管理
    /// </summary>
    public partial class HPaperDraftbox : Ixtalix.Web.ParentPage
    {
        /// <summary>
        /// 用户首次载入页面时，绑定相关数据及权限控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!ExtNet.IsAjaxRequest)
            {
                ///取权限列表
                System.Collections.Generic.Dictionary<string, string> MenuList = (System.Collections.Generic.Dictionary<string, string>)Session["MenuList"];
                //获取二级菜单列表
                if (MenuList != null)
                {
                    string rigetStr = MenuList["纸条草稿箱"];
                    if (!string.IsNullOrEmpty(rigetStr))
                    {
                        //自定义权限
                        String custom4 = rigetStr.Substring(3, 1);
                        if (custom4.Equals("0"))
                        {
                            BtnDel.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查询草稿箱的所有手机纸条列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void draftboxDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            Ixtalix.BLL.HandPaperMain bll = new Ixtalix.BLL.HandPaperMain();
            string strWhere = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[draftboxFilter.ParamPrefix]);
            if (String.IsNullOrEmpty(strWhere))
                strWhere = "";
            DataSet allDs = bll.GetListDetailByPage(strWhere, "Edittime", 0, int.MaxValue, Session["currentUserID"].ToString(), "3", Session["usertruename"].ToString()+";");
            e.Total = allDs.Tables[0].Rows.Count;
            DataSet ds = bll.GetListDetailByPage(strWhere, "Edittime", e.Start, (e.Start + e.Limit), Session["currentUserID"].ToString(), "3", Session["usertruename"].ToString()+";");
            draftboxStore.DataSource = ds.Tables[0];
            draftboxStore.DataBind();
        }

        /// <summary>
        /// 草稿箱中删除选中的所有记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnDel_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            if (!HasRight("纸条草稿箱", 3))
            {
                return;
            }

            Ixtalix.BLL.OperateLog logbll = new Ixtalix.BLL.OperateLog();
            Ixtalix.BLL.HandPaperMain handbll = new Ixtalix.BLL.HandPaperMain();
            Ixtalix.Model.HandPaperMain model = null;
            RowSelectionModel sm = this.draftboxGrid.SelectionModel.Primary as RowSelectionModel;

            int id = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                id = int.Parse(row.RecordID);
                //记录删除   
                model = handbll.GetModel(id);
                if (model == null || model.Sender != Session["currentUserID"].ToString())
                {
                    continue;
                }
                model.FolderID = -4;
                if (handbll.Update(model))
                {
                    Ixtalix.Model.OperateLog log = new Ixtalix.Model.OperateLog();
                    log.OL_Date = System.DateTime.Now;
                    log.OL_Event = "删除";
                    log.OL_User = int.Parse(Session["currentUserID"].ToString());
                    log.OL_ParentObjectName = "纸条管理";
                    log.OL_ObjectName = this.Page.Title;
                    log.OL_SQL = "";
                    logbll.Add(log);
                    ExtNet.Msg.Notify("成功", "<font color='green'>已经成功删除选中的记录</font>").Show();
                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();
                }
            }
            draftboxGrid.Reload();
        }
    }
}
