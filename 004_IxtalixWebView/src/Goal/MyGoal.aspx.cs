/*
 * Code-behind for a page where the signed-in user views and completes their own goal records for
 * the current year. Every handler first checks three session keys and redirects to the login page
 * when any is missing; Response.Redirect with one argument ends the request, so later code runs
 * only for a signed-in session. StorePsnGoalDataBind pages the goals into the grid store.
 * btnFinishClick writes the actual figures and risk text back to one goal picked through a hidden
 * field. BtnSaveToExcel turns grid data posted from the client into a spreadsheet download and
 * records an export log entry.
 */
namespace Ixtalix.Web.View.Goal
{
    using Ext.Net;
    using Ixtalix.BLL;
    using Ixtalix.Model;
    using Ixtalix.Web.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;

    public partial class MyGoal : ParentPage
    {
        public string strContent = "";
        protected void btnFinishClick(object sender, DirectEventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Hid carries the ID of the goal chosen on the client; an empty value means no row was
            // picked, so nothing is saved and no message is shown.
            string id = Hid.Text;
            if (id.Length == 0)
            {
                return;
            }
            Ixtalix.BLL.OrgPsnGoal orgPsnGoalBll = new Ixtalix.BLL.OrgPsnGoal();
            Ixtalix.Model.OrgPsnGoal orgPsnGoalModel = new Ixtalix.Model.OrgPsnGoal();
            if (id.Length > 0)
            {
                orgPsnGoalModel = orgPsnGoalBll.GetModel(int.Parse(id));
                // The stored record is updated only when it is a personal goal (OPG_IsPerson equal
                // to 1) whose OPG_Object matches the session user ID; any other ID in the hidden
                // field makes the handler return silently.
                if (orgPsnGoalModel.OPG_IsPerson != 1 || orgPsnGoalModel.OPG_Object != int.Parse(Session["currentUserID"].ToString()))
                {
                    return;
                }
            }

            // Only the actual figures and risk text are copied onto the loaded model; the goal
            // targets and other fields keep their stored values when Update writes the model back.
            orgPsnGoalModel.OPG_FactQuan = Convert.ToDecimal(txtFactQuan.Value);
            orgPsnGoalModel.OPG_FactAmount = Convert.ToDecimal(txtFactAmount.Value);
            orgPsnGoalModel.OPG_FactCustomers = Convert.ToDecimal(txtFactCustomers.Value);
            orgPsnGoalModel.OPG_FactMS = Convert.ToDecimal(txtFactMS.Value);
            orgPsnGoalModel.OPG_Risk = txtRisk.Text;

            // Update reports success as a bool: on true the edit window closes, on false it stays
            // open so the user can retry.
            bool rows = orgPsnGoalBll.Update(orgPsnGoalModel);
            if (rows == true)
            {
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                this.GoalOPWin.Hide();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }

        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            // ExcelGridData holds the grid records posted from the client;
            // StoreSubmitDataEventArgs converts them to XML so DataSet.ReadXml can infer a table
            // with one column per field.
            string strValues = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs gs = new StoreSubmitDataEventArgs(strValues, null);
            DataSet ds = new DataSet();
            ds.ReadXml(new System.Xml.XmlNodeReader(gs.Xml));
            // If the posted data yields no table, no file is sent and no log entry is written.
            if (ds.Tables.Count > 0)
            {
                DataTable oTable = ds.Tables[0];
                // DataColumnCollection.Remove throws when a name is missing, so the posted records
                // must contain these three fields; they are left out of the export while YM stays.
                oTable.Columns.Remove("OPG_Code");
                oTable.Columns.Remove("OPG_Year");
                oTable.Columns.Remove("OPG_Month");
                oTable.AcceptChanges();

                // Known field names get display captions; any other column keeps its default
                // caption, which equals its column name.
                foreach (DataColumn col in oTable.Columns)
                {
                    switch (col.ColumnName)
                    {
                        case "YM":
                            col.Caption = "目标时间";
                            break;
                        case "OPG_GoalQuan":
                            col.Caption = "目标销售数量";
                            break;
                        case "OPG_GoalAmount":
                            col.Caption = "目标销售金额";
                            break;
                        case "OPG_GoalCustomers":
                            col.Caption = "目标新增客户数";
                            break;
                        case "OPG_GoalMS":
                            col.Caption = "目标市场占有率";
                            break;
                        case "OPG_FactQuan":
                            col.Caption = "实际销售数量";
                            break;
                        case "OPG_FactAmount":
                            col.Caption = "实际销售金额";
                            break;
                        case "OPG_FactCustomers":
                            col.Caption = "实际新增客户数";
                            break;
                        case "OPG_FactMS":
                            col.Caption = "实际市场占有率";
                            break;
                        case "OPG_Risk":
                            col.Caption = "风险";
                            break;
                    }
                }
                
                //Excel 导出方法
                string fileName = this.Page.Title;
                // The title is passed both as the second argument and as the file name base, so a
                // page titled T exports T.xls and an untitled page exports Export.xls.
                if (fileName == "")
                {
                    fileName = "Export";
                }
                UtilityExcel.ExportByWeb(oTable, fileName, fileName + ".xls");

                //记录导出日志      
                Ixtalix.BLL.OperateLog opBll = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog opModel = new Ixtalix.Model.OperateLog();
                opModel.OL_Date = DateTime.Now;
                opModel.OL_Event = "导出";
                opModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                opModel.OL_ParentObjectName = "目标管理";
                opModel.OL_ObjectName = this.Page.Title;
                opModel.OL_SQL = "";
                opBll.Add(opModel);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
        }

        protected void StorePsnGoalDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            if ((((Session["currentUserID"] == null) || (Session["userpwd"] == null)) || (Session["role"] == null)))
            {
                Response.Redirect("/View/Login.aspx");
            }
            string psnId = Session["currentUserID"].ToString();
            Ixtalix.BLL.OrgPsnGoal myBll = new Ixtalix.BLL.OrgPsnGoal();

            // Goals are filtered to the session user and the current calendar year and sorted by
            // month; paging is passed as start and end, e.g. Start 20 with Limit 10 asks for 20 to
            // 30.
            DataSet ds = myBll.GetMyGoalListByPage("", "OPG_Month asc", e.Start, e.Start + e.Limit, psnId, DateTime.Now.Year, 0, 0, 0, 0, 0);
            this.StorePsnGoal.DataSource = ds.Tables[0];
            this.StorePsnGoal.DataBind();
        }
    }
}
