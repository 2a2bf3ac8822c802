using System;
using System.Data;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Ixtalix.Web.Utility;

namespace Ixtalix.Web.View.Tasks
{
    /// <summary>
    /// 新建/修改/查看任务: TaskCreate.aspx?bRet=3 新建, bRet=1&amp;id= 查看, bRet=2&amp;id= 修改
    /// </summary>
    public partial class TaskCreate : ParentPage
    {
        protected HtmlForm MainForm;
        protected ResourceManager MainResourceMgr;
        protected Hidden HidTask;
        protected Store StorePerson;
        protected Viewport MainViewPort;
        protected FormPanel fpEdit;
        protected TextField txtName;
        protected DateField dtStartdate;
        protected DateField dtEnddate;
        protected DateField dtDeadline;
        protected NumberField NumWorktime;
        protected ComboBox CbPriority;
        protected ComboBox CbType;
        protected TextArea taContent;
        protected GridPanel GridPerson;
        protected CheckboxSelectionModel SelPerson;
        protected GridPanel GridCooperator;
        protected CheckboxSelectionModel SelCooperator;
        protected Label lblPerson;
        protected Label lblCooperator;
        protected Button BtnSave;
        protected Button BtnReturn;

        /// <summary>
        /// bRet=1 hides the save button. A request with no id starts a new task, and an id loads
        /// that task for editing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            // Ajax events (save, return) must not rebind the store or overwrite what the user has
            // typed.
            if (X.IsAjaxRequest)
            {
                return;
            }
            Ixtalix.BLL.Person psn = new Ixtalix.BLL.Person();
            // All persons are loaded, and both the executer and cooperator grids pick from this
            // store.
            StorePerson.DataSource = psn.GetList("").Tables[0];
            StorePerson.DataBind();
            string strId = Request.QueryString["id"];
            // With no id this is a new task: it starts today, ends and is due tomorrow, with
            // priority 2 and type 1.
            if (string.IsNullOrEmpty(strId))
            {
                dtStartdate.SelectedDate = DateTime.Today;
                dtEnddate.SelectedDate = DateTime.Today.AddDays(1);
                dtDeadline.SelectedDate = DateTime.Today.AddDays(1);
                CbPriority.Value = "2";
                CbType.Value = "1";
                return;
            }
            // A non-numeric id throws here.
            int nTask = int.Parse(strId);
            Ixtalix.Model.Tasks model = new Ixtalix.BLL.Tasks().GetModel(nTask);
            // An unknown id leaves HidTask empty, so saving will insert a new task.
            if (null == model)
            {
                return;
            }
            // HidTask carries the id to BtnSave_Click; an empty value means insert.
            HidTask.Text = strId;
            txtName.Text = model.TK_Name;
            dtStartdate.SelectedDate = model.TK_StartDate;
            dtEnddate.SelectedDate = model.TK_EndDate;
            if (model.TK_DeadLine.HasValue) dtDeadline.SelectedDate = model.TK_DeadLine.Value;
            if (model.TK_WorkTime.HasValue) NumWorktime.Value = model.TK_WorkTime.Value;
            CbPriority.Value = model.TK_Priority.ToString();
            CbType.Value = model.TK_Type.ToString();
            taContent.Text = model.TK_Content;
            lblPerson.Text = "执行人: " + PersonNames(new Ixtalix.BLL.TaskPerson().GetPersonListByTask(nTask));
            lblCooperator.Text = "协作人: " + PersonNames(new Ixtalix.BLL.TaskCooperator().GetPersonListByTask(nTask));
            // bRet=1 is view mode: the fields are filled, but there is no save.
            if ("1" == Request.QueryString["bRet"])
            {
                BtnSave.Hidden = true;
            }
        }

        /// <summary>
        /// Names are joined with commas, as in "A,B". Without a PS_Name column the first column is
        /// used. A null set or one with no tables gives "".
        /// </summary>
        static string PersonNames(DataSet ds)
        {
            string s = "";
            if (ds == null || ds.Tables.Count == 0) return s;
            DataTable dt = ds.Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                s += (s.Length > 0 ? "," : "") + (dt.Columns.Contains("PS_Name") ? dr["PS_Name"].ToString() : dr[0].ToString());
            }
            return s;
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            // The session is checked again because a direct event can arrive after it has expired.
            if (null == Session["currentUserID"] || null == Session["userpwd"] || null == Session["role"])
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                X.Msg.Alert("提示", "请输入任务名称").Show();
                return;
            }
            bool bNew = string.IsNullOrEmpty(HidTask.Text);
            // Executers are required only for a new task. On edit, an empty selection keeps the
            // stored ones.
            if (bNew && SelPerson.SelectedRows.Count == 0)
            {
                X.Msg.Alert("提示", "请选择执行人").Show();
                return;
            }
            int nUser = int.Parse(Session["currentUserID"].ToString());
            Ixtalix.BLL.Tasks bll = new Ixtalix.BLL.Tasks();
            // An edit reloads the stored row, so fields not on the form keep their values.
            Ixtalix.Model.Tasks model = bNew ? new Ixtalix.Model.Tasks() : bll.GetModel(int.Parse(HidTask.Text));
            model.TK_Name = txtName.Text.Trim();
            model.TK_StartDate = dtStartdate.SelectedDate;
            // TK_TStartDate is reset to the start date on every save.
            model.TK_TStartDate = dtStartdate.SelectedDate;
            model.TK_EndDate = dtEnddate.SelectedDate;
            // An empty deadline takes the end date.
            model.TK_DeadLine = null == dtDeadline.Value ? dtEnddate.SelectedDate : dtDeadline.SelectedDate;
            // An empty work time is stored as 0, and the unit is always 1.
            model.TK_WorkTime = string.IsNullOrEmpty(NumWorktime.Text.Trim()) ? 0 : Convert.ToDecimal(NumWorktime.Text.Trim());
            model.TK_WorkTimeUnit = 1;
            model.TK_Priority = string.IsNullOrEmpty(CbPriority.Text) ? (int)TaskPrority.TASK_NORMAL : int.Parse(CbPriority.Text);
            model.TK_Type = string.IsNullOrEmpty(CbType.Text) ? 1 : int.Parse(CbType.Text);
            model.TK_Content = taContent.Text;
            int nTask;
            // Status, maker and flags are set only on insert, so an edit never resets them.
            if (bNew)
            {
                model.TK_Status = (int)TaskStatus.TASK_NEW;
                model.TK_Maker = nUser;
                model.TK_MakeDate = DateTime.Now;
                model.TK_IsActivate = 1;
                model.TK_IsNeedAudit = 0;
                model.TK_IsAudit = 0;
                model.TK_TempOrder = 0;
                // Add returns the new code, which the person links below use.
                nTask = bll.Add(model);
            }
            else
            {
                nTask = model.TK_Code;
                bll.Update(model);
            }
            // A non-empty selection replaces all links: the old rows are deleted, then the
            // selected ones added. An empty selection leaves the links untouched.
            if (SelPerson.SelectedRows.Count > 0)
            {
                Ixtalix.BLL.TaskPerson tp = new Ixtalix.BLL.TaskPerson();
                tp.DeleteTaskPerson(nTask);
                foreach (SelectedRow row in SelPerson.SelectedRows)
                {
                    Ixtalix.Model.TaskPerson m = new Ixtalix.Model.TaskPerson();
                    m.TP_Task = nTask;
                    // RecordID must be a numeric person code, or int.Parse throws after the task
                    // was already saved.
                    m.TP_Person = int.Parse(row.RecordID);
                    tp.Add(m);
                }
            }
            if (SelCooperator.SelectedRows.Count > 0)
            {
                Ixtalix.BLL.TaskCooperator tc = new Ixtalix.BLL.TaskCooperator();
                tc.DeleteTaskCooperator(nTask);
                foreach (SelectedRow row in SelCooperator.SelectedRows)
                {
                    Ixtalix.Model.TaskCooperator m = new Ixtalix.Model.TaskCooperator();
                    m.TC_Task = nTask;
                    m.TC_Person = int.Parse(row.RecordID);
                    tc.Add(m);
                }
            }
            // The code is kept so a second save on this page updates instead of inserting again.
            HidTask.Text = nTask.ToString();
            X.Msg.Notify("成功", "<font color='green'>任务已保存</font>").Show();
            // Navigation happens on the client after the notify is queued.
            X.AddScript("window.location.href = '" + ReturnUrl() + "';");
        }

        /// <summary>
        /// This returns the "from" query value, or TaskWaitingRecord.aspx when it is absent.
        /// MyTasksEdit overrides it.
        /// </summary>
        protected virtual string ReturnUrl()
        {
            string r = Request.QueryString["from"];
            return string.IsNullOrEmpty(r) ? "TaskWaitingRecord.aspx" : r;
        }

        protected void BtnReturn_Click(object sender, DirectEventArgs e)
        {
            X.AddScript("window.location.href = '" + ReturnUrl() + "';");
        }
    }
}
