using System;
using System.Data;
using Ext.Net;

namespace Ixtalix.Web.View.Assign
{
    public partial class TaskCreate : ParentPage
    {
        protected global::Ext.Net.TextField txtName;
        protected global::Ext.Net.DateField dtStartdate;
        protected global::Ext.Net.DateField dtEnddate;
        protected global::Ext.Net.ComboBox cbPriority;
        protected global::Ext.Net.ComboBox cbType;
        protected global::Ext.Net.TextField txtPerson;
        protected global::Ext.Net.Hidden HidPerson;
        protected global::Ext.Net.TextField txtCooperator;
        protected global::Ext.Net.Hidden HidCooperator;
        protected global::Ext.Net.Hidden HidType;
        protected global::Ext.Net.Hidden HidID;
        protected global::Ext.Net.TextArea taContent;
        protected global::Ext.Net.NumberField numWorkTime;
        protected global::Ext.Net.Store PopupPersonStore;
        protected global::Ext.Net.Button BtnSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            if (X.IsAjaxRequest)
            {
                return;
            }
            string strId = Request.QueryString["id"];
            string bRet = Request.QueryString["bRet"];
            if (string.IsNullOrEmpty(strId) || bRet == "3")
            {
                dtStartdate.Value = DateTime.Today;
                dtEnddate.Value = DateTime.Today.AddDays(7);
                cbPriority.Value = "2";
                cbType.Value = "1";
                return;
            }
            int nid = int.Parse(strId);
            Ixtalix.Model.Assign model = new Ixtalix.BLL.Assign().GetModel(nid);
            if (model == null)
            {
                return;
            }
            HidID.Value = nid.ToString();
            txtName.Text = model.TK_Name;
            dtStartdate.Value = model.TK_StartDate;
            dtEnddate.Value = model.TK_EndDate;
            cbPriority.Value = model.TK_Priority.ToString();
            cbType.Value = model.TK_Type.ToString();
            taContent.Text = model.TK_Content;
            numWorkTime.Value = model.TK_WorkTime;
            FillNames(new Ixtalix.BLL.AssignPerson().GetPersonListByTask(nid), txtPerson, HidPerson);
            FillNames(new Ixtalix.BLL.AssignCooperator().GetPersonListByTask(nid), txtCooperator, HidCooperator);
        }

        static void FillNames(DataSet ds, TextField names, Hidden codes)
        {
            string strNames = "", strCodes = "";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                strNames += (strNames == "" ? "" : ";") + dr["PS_Name"].ToString();
                strCodes += (strCodes == "" ? "" : ";") + dr["PS_Code"].ToString();
            }
            names.Text = strNames;
            codes.Value = strCodes;
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            string strPersons = HidPerson.Text.Trim();
            if (txtName.Text.Trim() == "" || strPersons == "" || dtStartdate.Value == null || dtEnddate.Value == null)
            {
                X.Msg.Alert("提示", "请填写任务名称、起止时间和执行人").Show();
                return;
            }
            DateTime dtStart = Convert.ToDateTime(dtStartdate.Value);
            DateTime dtEnd = Convert.ToDateTime(dtEnddate.Value);
            if (dtEnd < dtStart)
            {
                X.Msg.Alert("提示", "结束时间不能早于开始时间").Show();
                return;
            }
            Ixtalix.BLL.Assign mBLL = new Ixtalix.BLL.Assign();
            Ixtalix.Model.Assign model;
            int nid = 0;
            if (HidID.Text != "")
            {
                nid = int.Parse(HidID.Text);
                model = mBLL.GetModel(nid);
            }
            else
            {
                model = new Ixtalix.Model.Assign();
                model.TK_Status = 0;
                model.TK_Maker = int.Parse(Session["currentUserID"].ToString());
                model.TK_MakeDate = DateTime.Now;
                model.TK_IsActivate = 1;
                model.TK_IsNeedAudit = 1;
                model.TK_IsAudit = 0;
            }
            model.TK_Name = txtName.Text.Trim();
            model.TK_StartDate = dtStart;
            model.TK_TStartDate = dtStart;
            model.TK_EndDate = dtEnd;
            model.TK_DeadLine = dtEnd;
            model.TK_Priority = int.Parse(string.IsNullOrEmpty(cbPriority.Text) ? "2" : cbPriority.Text);
            model.TK_Type = int.Parse(string.IsNullOrEmpty(cbType.Text) ? "1" : cbType.Text);
            model.TK_Content = taContent.Text;
            model.TK_WorkTime = numWorkTime.Value == null || numWorkTime.Text.Trim() == "" ? 0m : Convert.ToDecimal(numWorkTime.Text);

            Ixtalix.BLL.AssignPerson mBLLPer = new Ixtalix.BLL.AssignPerson();
            Ixtalix.BLL.AssignCooperator mBLLCoop = new Ixtalix.BLL.AssignCooperator();
            if (nid == 0)
            {
                nid = mBLL.Add(model);
            }
            else
            {
                mBLL.Update(model);
                mBLLPer.DeleteAssignPerson(nid);
                mBLLCoop.DeleteAssignCooperator(nid);
            }
            foreach (string s in strPersons.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Ixtalix.Model.AssignPerson per = new Ixtalix.Model.AssignPerson();
                per.TP_Task = nid;
                per.TP_Person = int.Parse(s);
                mBLLPer.Add(per);
            }
            foreach (string s in HidCooperator.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Ixtalix.Model.AssignCooperator coop = new Ixtalix.Model.AssignCooperator();
                coop.TC_Task = nid;
                coop.TC_Person = int.Parse(s);
                mBLLCoop.Add(coop);
            }
            HidID.Value = nid.ToString();
            X.Msg.Notify("成功", "<font color='green'>任务已保存</font>").Show();
            X.AddScript("window.location.href = 'TaskOngoing.aspx';");
        }

        [DirectMethod]
        public void BuildSalesSet(string strCondition)
        {
            strCondition = string.IsNullOrEmpty(strCondition) ? "" : "PS_Name like '%" + strCondition.Replace("'", "''") + "%'";
            DataSet ds = new Ixtalix.BLL.Person().GetPersonDetailList(strCondition);
            PopupPersonStore.DataSource = ds.Tables[0];
            PopupPersonStore.DataBind();
        }

        [DirectMethod]
        public void QueryPopupWinInfo(string strCondition)
        {
            BuildSalesSet(strCondition);
        }
    }
}
