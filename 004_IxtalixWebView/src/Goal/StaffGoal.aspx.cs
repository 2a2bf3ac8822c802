/*
 * Serves a page for setting the monthly sales goals of staff for a chosen year. Page_Load puts the
 * current year into txtYear and HidYear. StoreStaffGoalListDataBind lists the staff available to
 * the current user for the year in HidYear, and StoreStaffGoalDataBind loads the goal rows of the
 * person in HidPsn, adding twelve blank months when there are none. btnSaveClick checks that this
 * person is in the current user's list, then replaces the person's goals for the year with the
 * rows posted in AllotGridData. BtnSaveToExcel exports posted grid rows and logs the export.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using Ext.Net;
using NPOI.HSSF.UserModel;
using Ixtalix.Web.Utility;
using Ixtalix.BLL;
using Ixtalix.Model;


namespace Ixtalix.Web.View.Goal
{
    public partial class StaffGoal : ParentPage
    {
        #region Page_load
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            // Defaults are set only on the first full load; later ajax requests keep whatever year
            // HidYear then holds.
            if (!X.IsAjaxRequest)
            {
                Dictionary<string, string> mylist = (Dictionary<string, string>)Session["MenuList"];
                this.txtYear.Text = System.DateTime.Now.Year.ToString();
                this.HidYear.Text = System.DateTime.Now.Year.ToString();
            }
        }
        #endregion


        #region 人员列表查询
        protected void StoreStaffGoalListDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }


            string thisUser = Session["currentUserID"].ToString();



            Ixtalix.BLL.OrgPsnGoal tb = new Ixtalix.BLL.OrgPsnGoal();

            // HidYear must hold an integer, or int.Parse throws before any query runs.
            DataSet ds = tb.GetStaffGoalListByPage(e.Start, e.Start + e.Limit,thisUser , int.Parse(this.HidYear.Text));

            this.StoreStaffGoalList.DataSource = ds.Tables[0];
            this.StoreStaffGoalList.DataBind();
        }
        #endregion
        #region 人员列表查询
        protected void StoreStaffGoalDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }


            // HidPsn holds the person picked on the client; the value must be numeric, because the
            // placeholder rows below parse it.
            string operateUser = this.HidPsn.Text;

            Ixtalix.BLL.OrgPsnGoal tb = new Ixtalix.BLL.OrgPsnGoal();

            DataSet ds = new DataSet();
            ds = tb.GetMyGoalListByPage("","",e.Start, e.Start + e.Limit, operateUser, int.Parse(this.HidYear.Text),0,0,0,0,0);

            //假如此用户没有设置目标数据，则要初始化12个月的数据
            DataTable dt = ds.Tables[0];
            // With no saved goals, twelve placeholder rows are added: for i = 2 the row gets
            // OPG_Code 2, OPG_Month 3, a YM of the year followed by 年3月, and all four goals set to
            // 0.
            if (dt.Rows.Count == 0)
            {
                DataRow dr = null;
                for (int i = 0; i < 12; i++)
                {
                    dr = dt.NewRow();

                    dr["OPG_Code"] = i;
                    dr["PID"] =int.Parse(operateUser);
                    dr["Name"] = this.HidName.Text;
                    dr["OPG_Month"] = i + 1;
                    dr["YM"] = this.HidYear.Text + "年" + (i + 1).ToString() + "月";
                    dr["OPG_GoalQuan"] = 0;
                    dr["OPG_GoalAmount"] = 0;
                    dr["OPG_GoalCustomers"] = 0;
                    dr["OPG_GoalMS"] = 0;

                    dt.Rows.Add(dr);
                }

            }

            // AcceptChanges sets every row to Unchanged, so the placeholder rows are not left in
            // the Added state.
            dt.AcceptChanges();


            this.StoreStaffGoal.DataSource = dt;
            this.StoreStaffGoal.DataBind();
        }
        #endregion
        #region 窗口 BtnSaveToExcel_Click(导出Grid的数据到Excel)
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            // The posted grid string becomes XML and then a DataSet, as in btnSaveClick; if no
            // table results, nothing is exported and nothing is logged.
            string data = this.ExcelGridData.Value.ToString();
            StoreSubmitDataEventArgs se = new StoreSubmitDataEventArgs(data, null);
            XmlNode xml = se.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));
            if (ds.Tables.Count > 0)
            {
                // Removing PID throws ArgumentException if the posted rows lack that column.
                DataTable dt = ds.Tables[0];
                //没用的字段删除
               
                dt.Columns.Remove("PID");
                dt.AcceptChanges();
                // Six columns get Excel captions; any other column keeps its name, since Caption
                // defaults to ColumnName.
                foreach (DataColumn col in dt.Columns)
                {
                    switch (col.ColumnName)
                    {
                        case "Name":
                            col.Caption = "姓名";
                            break;
                        case "DeptName":
                            col.Caption = "部门";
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



                    }


                }


                string titile = this.Page.Title;
                // An empty page title falls back to Export, used both as the second argument and
                // as the file name Export.xls.
                if (titile == "") { titile = "Export"; }
                UtilityExcel.ExportByWeb(dt, titile, titile + ".xls");
                //添加系统日志
                Ixtalix.BLL.OperateLog ol = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog olmodle = new Ixtalix.Model.OperateLog();
                olmodle.OL_Date = DateTime.Now;
                olmodle.OL_Event = "导出";
                olmodle.OL_User = int.Parse(Session["currentUserID"].ToString());
                olmodle.OL_ParentObjectName = "目标管理";
                olmodle.OL_ObjectName = this.Page.Title;
                olmodle.OL_SQL = "";
                ol.Add(olmodle);

            }
        }
        #endregion

        #region After Ajax Edit Method
        /// <summary>
        /// Callable from the client as an Ext.Net direct method; it ignores every argument, and
        /// calling CommitChanges on StoreStaffGoal is its only effect.
        /// </summary>
        [DirectMethod]
        public void AfterEdit(int id, string field, string oldValue, string newValue, object customer)
        {
        
            StoreStaffGoal.CommitChanges();
        }

        #endregion
        #region 保存
        protected void btnSaveClick(object sender, DirectEventArgs e)
        {
            //判断有没有登陆
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");

            }

            bool isSucceed = false;

            //得到年份
            string year = this.HidYear.Text;

            //取得选中的人员
            string opg_Person = this.HidPsn.Text;
            // With no person selected, nothing is saved and no message is shown.
            if (opg_Person.Length == 0)
            {
                return;
            }

            //得到当前操作用户
            string user = Session["currentUserID"].ToString();

            Ixtalix.BLL.OrgPsnGoal ol = new Ixtalix.BLL.OrgPsnGoal();
            // The person must appear in the current user's staff list for the year: the whole list
            // is fetched with start 1 and end int.MaxValue, then filtered with a DataTable
            // expression such as PID=17. If there is no match, the handler returns silently.
            if (ol.GetStaffGoalListByPage(1, int.MaxValue, user, int.Parse(year)).Tables[0].Select("PID=" + int.Parse(opg_Person)).Length == 0)
            {
                return;
            }
            Ixtalix.Model.OrgPsnGoal olmodle = null;
            List<Ixtalix.Model.OrgPsnGoal> goals = new List<Ixtalix.Model.OrgPsnGoal>();

            //循环插入新数据
            string store = this.AllotGridData.Value.ToString();
            StoreSubmitDataEventArgs data = new StoreSubmitDataEventArgs(store, null);
            XmlNode xml = data.Xml;
            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(xml));


            // All rows are converted before anything is deleted, so a bad value throws here while
            // the old goals are still in place; Convert.ToDecimal throws FormatException on an
            // empty cell.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {

                // Each goal is stored under the selected person, the year from HidYear, the month
                // from the posted row and the current user as maker.
                olmodle = new Ixtalix.Model.OrgPsnGoal();

                olmodle.OPG_Object = Convert.ToInt32(opg_Person);

                olmodle.OPG_IsPerson = 1;
                //年目标
                olmodle.OPG_Year =Convert.ToInt32( year);
                //月目标
                olmodle.OPG_Month = Convert.ToInt32(dr["OPG_Month"].ToString());
                //目标时间性质：1长期目标，2短期目标
                olmodle.OPG_TimeFlag = 2;
                //制作人
                olmodle.OPG_Maker =Convert.ToInt32(user);
                olmodle.OPG_MakeDate = System.DateTime.Now;
                olmodle.OPG_GoalQuan = Convert.ToDecimal(dr["OPG_GoalQuan"].ToString());
                olmodle.OPG_GoalAmount = Convert.ToDecimal(dr["OPG_GoalAmount"].ToString());
                olmodle.OPG_GoalCustomers = Convert.ToDecimal(dr["OPG_GoalCustomers"].ToString());
                olmodle.OPG_GoalMS = Convert.ToDecimal(dr["OPG_GoalMS"].ToString());
                goals.Add(olmodle);
            }

            //先删除该人员此年的目标数据
            ol.DeleteGialByUserAndYear(opg_Person,year);

            // Inserts run after the delete and stop at the first failure, keeping the rows added
            // so far; any Add result that Convert.ToBoolean reads as false counts as failure. With
            // no posted rows the loop never runs and isSucceed stays false, so the failure message
            // shows even though the delete has already run.
            foreach (Ixtalix.Model.OrgPsnGoal goal in goals)
            {
                isSucceed = Convert.ToBoolean(ol.Add(goal));
                if (!isSucceed)
                {
                    break;
                }
            }

            if (isSucceed == true)
            {
                // On success the window closes and the staff grid reloads; on failure the window
                // stays open with the edited rows.
                X.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                //关数据窗口
                this.GoalAllotWin.Hide();
                //重新查询
                this.StaffGoalGrid.Reload();
            }
            else
            {
                X.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }


        #endregion
    }
}
