/*
 * Lists, adds, edits, deletes and exports training teachers through an Ext.Net grid backed by the
 * TrainTeacher BLL. The store's refresh event pages data through teacherDataBind, and the toolbar
 * buttons post direct events to the save and delete handlers. Those handlers reload the grid
 * afterwards. Every handler except the refresh first requires the currentUserID, userpwd and role
 * session values. Each successful delete, add, update or export writes an OperateLog entry
 * attributed to currentUserID under the "培训管理" parent object.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Train
{
    public partial class TrainTeacher : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three session values must be present; if any is missing, the browser is
            // redirected to the login page.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }

 
        /// <summary>
        /// Grid filter parameters are turned into a WHERE fragment. The total count is taken with
        /// that same filter so the paging toolbar's page count matches the rows returned.
        /// </summary>
        protected void teacherDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.TrainTeacher BLL = new Ixtalix.BLL.TrainTeacher();
            string param = Ixtalix.Web.Utility.UtilityFilter.ToWhere(e.Parameters[teacherFilter.ParamPrefix]);
            // A null fragment is normalized to an empty string so the BLL receives "no filter"
            // rather than null.
            if (string.IsNullOrEmpty(param))
            {
                param = "";
            }

            e.Total = BLL.GetRecordCount(param);
            // Rows are requested from e.Start to e.Start + e.Limit; for example, the second page
            // with a limit of 20 asks for 20 to 40.
            DataSet ds = BLL.GetListDetailByPage(param, "", e.Start, e.Start + e.Limit);
            teacherStore.DataSource = ds.Tables[0];
            teacherStore.DataBind();
        }

        protected void BtnDel_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.TrainTeacher BLL = new Ixtalix.BLL.TrainTeacher();
            RowSelectionModel sm = teacherGrid.SelectionModel.Primary as RowSelectionModel;
            int id=0;
            // Each selected row is deleted on its own, so one notification appears per row, and a
            // failure on one row does not stop the rest.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // RecordID must be the numeric teacher id; int.Parse throws on anything else.
                id = int.Parse(row.RecordID);
                if (BLL.Delete(id))
                {
                    //记录删除日志
                    Ixtalix.BLL.OperateLog bll_Log = new Ixtalix.BLL.OperateLog();
                    Ixtalix.Model.OperateLog log_model = new Ixtalix.Model.OperateLog();
                    log_model.OL_Date = System.DateTime.Now;
                    log_model.OL_Event = "删除";
                    // currentUserID must parse as an int, or logging throws after the delete has
                    // already succeeded.
                    log_model.OL_User = int.Parse(Session["currentUserID"].ToString());
                    log_model.OL_ParentObjectName = "培训管理";
                    log_model.OL_ObjectName = this.Page.Title;
                    log_model.OL_SQL = "";
                    bll_Log .Add (log_model);

                    ExtNet.Msg.Notify ("成功","<font color='green'>已经成功删除选中的记录</font>").Show ();

                }
                else
                {
                    ExtNet.Msg.Notify("失败", "<font color='green'>删除记录失败，请您重试！</font>").Show();                  
                }
            }

            // The grid is reloaded once, after all deletions, to show the remaining rows.
            this.teacherGrid.Reload();
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            Ixtalix.BLL.TrainTeacher BLL = new Ixtalix.BLL.TrainTeacher();
            Ixtalix.Model.TrainTeacher  model = new Ixtalix.Model.TrainTeacher ();
            // Hid holds the id of the teacher being edited. When it is set, the stored record is
            // loaded so that fields not on the form keep their values; when it is empty, a blank
            // model is created for an insert.
            if (this.Hid.Text.Length > 0)
            {
                model = BLL.GetModel(int.Parse (this.Hid.Text));
            }
           
            model.TT_Name = this.txtName.Text;
            model.TT_Overover = this.txtOverview.Text;
            // The combo's selected value must be an integer string; with no parseable selection,
            // int.Parse throws before anything is saved.
            model.TT_Sex = int.Parse(this.CbSex.SelectedItem.Value);
            model.TT_HP = this.txtHP.Text;
            model.TT_Tele = this.txtTelephone.Text;
            model.TT_Memo = this.txtMemo.Text;
            bool flag = false;
            string strEvent = "";
            if (this.Hid.Text.Length > 0)
            {
                flag = BLL.Update(model);
                strEvent = "更新";
            }
            else
            {
                // The result of Add goes through Convert.ToBoolean, so a numeric result of 0
                // counts as failure.
                flag = Convert.ToBoolean(BLL.Add(model));
                strEvent = "新增";
            }
            if (flag)
            {
                //记录新增或更新的日志
                Ixtalix.BLL.OperateLog bll_Log = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog log_model = new Ixtalix.Model.OperateLog();
                log_model.OL_Date = System.DateTime.Now;
                log_model.OL_Event = strEvent;
                log_model.OL_User = int.Parse(Session["currentUserID"].ToString());
                log_model.OL_ParentObjectName = "培训管理";
                log_model.OL_ObjectName = this.Page.Title;
                log_model.OL_SQL = "";
                bll_Log.Add(log_model);

                // The window is hidden and the grid reloaded only on success, so a failed save
                // leaves the form open for another try.
                this.teacherWin.Hide();
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.teacherGrid.Reload();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            // ExcelGridData carries the grid rows submitted from the client.
            // StoreSubmitDataEventArgs turns them into XML, from which ReadXml infers a table.
            string allData = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(allData, null);
            XmlNode xml = eSubmit.Xml;
            DataSet result = new DataSet();
            result.ReadXml(new XmlNodeReader(xml));
            // When the submitted data yields no table, nothing is exported or logged.
            if (result.Tables.Count > 0)
            {
                DataTable dtModel = result.Tables[0];
                // DataColumnCollection.Remove throws if a column is absent, so the submitted rows
                // must contain both TT_Code and TT_Sex; TT_SexName stays as the readable sex
                // value.
                dtModel.Columns.Remove ("TT_Code");
                dtModel.Columns.Remove("TT_Sex");

                dtModel.AcceptChanges();
                // Only the listed columns get Chinese captions; any other column keeps its default
                // caption, which is its column name.
                foreach (DataColumn col in dtModel.Columns)
                {
                    switch(col.ColumnName)
                    {
                        case "TT_Name":
                            col.Caption="姓名";
                            break;
                         case "TT_SexName":
                             col.Caption="性别";
                            break;
                         case "TT_Overover":
                             col.Caption="简介";
                            break;
                         case "TT_HP":
                             col.Caption="手机";
                            break;
                         case "TT_Tele":
                             col.Caption="电话";
                            break;
                         case "TT_Memo":
                             col.Caption="备注";
                            break;    
                    }
                    

                }
                string windowTitle = this.Page.Title;
                // An empty page title would give a nameless file, so "Export" is used instead,
                // producing Export.xls.
                if(windowTitle=="")
                {
                    windowTitle="Export";
                }
                UtilityExcel.ExportByWeb(dtModel, windowTitle, windowTitle + ".xls");

                //记录导出日志
                Ixtalix.BLL.OperateLog bll_Log = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog log_model = new Ixtalix.Model.OperateLog();
                log_model.OL_Date = System.DateTime.Now;
                log_model.OL_Event = "导出";
                log_model.OL_User = int.Parse(Session["currentUserID"].ToString());
                log_model.OL_ParentObjectName = "培训管理";
                log_model.OL_ObjectName = this.Page.Title;
                log_model.OL_SQL = "";
                bll_Log.Add(log_model);
            }
        }
    }
}
