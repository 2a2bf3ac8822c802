using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class TaskTests {
        readonly DatabaseFixture fixture;
        public TaskTests(DatabaseFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Requires a successful login, then loads the page whose controls the test drives.
        /// </summary>
        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get(page);
            return b;
        }

        // admin gives a task to zhangsan (2) and lisi (3) on TaskCreate; returns its TK_Code.
        int Create(string name, string end) {
            // bRet=3 is passed the same way for every task created here.
            Browser b = Open("admin", "admin", "/View/Tasks/TaskCreate.aspx?bRet=3");
            b.Set("txtName", name);
            // Start is fixed, and only the end and deadline vary. Tests that need the current
            // period move the start afterwards with SQL.
            b.Set("dtStartdate", "2025-05-01");
            b.Set("dtEnddate", end);
            b.Set("dtDeadline", end);
            b.Set("CbPriority", "3");
            b.Set("taContent", name + " 内容");
            b.Select("GridPerson", 2, 3);
            Answer a = b.DirectEvent("BtnSave");
            Assert.Contains("任务已保存", a.Messages);
            // Names can repeat when the tests run again on the same database, so the highest code
            // with this name is the task just saved.
            return Convert.ToInt32(DbHelperSQL.GetSingle("select max(TK_Code) from TB_Tasks where TK_Name='" + name + "'"));
        }

        /// <summary>
        /// Loads the first 100 rows. The total is not needed by these tests.
        /// </summary>
        static List<Dictionary<string, object>> Rows(Browser b, string store) {
            int total;
            return b.Refresh(store, 0, 100).Rows(store, out total);
        }

        [Fact]
        public void TaskCreatedForTwoPeopleShowsInTheirPendingList() {
            int id = Create("任务甲", "2099-05-10");
            // Ordered, so the comparison with { 2, 3 } does not depend on insert order.
            DataTable persons = DbHelperSQL.Query("select TP_Person from TB_TaskPerson where TP_Task=" + id + " order by TP_Person").Tables[0];
            Assert.Equal(new[] { 2, 3 }, persons.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray());
            // A new task starts at status 0 until someone accepts it.
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select TK_Status from TB_Tasks where TK_Code=" + id)));
            foreach (var u in new[] { new[] { "zhangsan", "123456" }, new[] { "lisi", "234567" } }) {
                Browser b = Open(u[0], u[1], "/View/Tasks/TaskWaitingRecord.aspx");
                Assert.Contains(Rows(b, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id && (string)r["TK_Name"] == "任务甲");
            }
            // wangwu was not chosen as an executor, so the task must not appear in his list.
            Browser w = Open("wangwu", "345678", "/View/Tasks/TaskWaitingRecord.aspx");
            Assert.DoesNotContain(Rows(w, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
        }

        [Fact]
        public void TaskWithoutNameOrExecutorIsRefused() {
            Browser b = Open("admin", "admin", "/View/Tasks/TaskCreate.aspx?bRet=3");
            b.Set("dtStartdate", "2025-05-01");
            b.Set("dtEnddate", "2025-05-02");
            // The first save has an executor but no name. The second has a name but no selected
            // rows, so each refusal is hit on its own.
            b.Select("GridPerson", 2);
            Assert.Contains("请输入任务名称", b.DirectEvent("BtnSave").Messages);
            b.Set("txtName", "无人任务");
            b.Select("GridPerson");
            Assert.Contains("请选择执行人", b.DirectEvent("BtnSave").Messages);
            // Neither refused save may leave a row behind.
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_Tasks where TK_Name='无人任务'")));
        }

        [Fact]
        public void TaskIsAcceptedRecordedFinishedAndListedDone() {
            int id = Create("任务乙", "2099-06-10");
            Browser b = Open("zhangsan", "123456", "/View/Tasks/TaskWaitingRecord.aspx");
            // The extra parameters are the ones the grid command sends: the task, the command name
            // and the source type.
            Answer acc = b.DirectEvent("BtnAccept", "Click", new Dictionary<string, object> { { "id", id.ToString() }, { "command", "Accept" }, { "srcType", "1" } });
            Assert.Contains("成功接受", acc.Messages);
            Assert.Equal(1, Convert.ToInt32(DbHelperSQL.GetSingle("select TK_Status from TB_Tasks where TK_Code=" + id)));

            // The hidden source type is set as in the accept call before the finish dialog is
            // loaded.
            b.Set("HidSrcType", "1");
            Answer fin = b.DirectMethod("FinishTask", id);
            Assert.Equal("任务乙", fin.State("txtName", "value"));
            b.Set("dtStartdate", "2025-06-01");
            b.Set("tfStartdate", "09:00");
            b.Set("dtEnddate", "2025-06-02");
            b.Set("tfEnddate", "17:30");
            // Date and time fields are set separately, for example 2025-06-01 and 09:00 for the
            // start.
            b.Set("NumWorktime", "8");
            b.Set("NumPercent", "100");
            b.Set("taContent", "已完成");
            Answer rec = b.DirectEvent("BtnRecord");
            Assert.Contains("操作成功", rec.Messages);
            // After a record at 100 percent the status is 3, the record is saved for zhangsan
            // (person 2), and the task leaves the pending list.
            Assert.Equal(3, Convert.ToInt32(DbHelperSQL.GetSingle("select TK_Status from TB_Tasks where TK_Code=" + id)));
            Assert.Equal("已完成", DbHelperSQL.GetSingle("select TA_Content from TB_TaskAccomplish where TA_Task=" + id + " and TA_Person=2"));
            Assert.DoesNotContain(Rows(b, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);

            Browser done = Open("zhangsan", "123456", "/View/Tasks/TaskRecorded.aspx");
            Assert.Contains(Rows(done, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
        }
        [Fact]
        public void TaskIsCancelledAndListedCancelled() {
            int id = Create("任务丙", "2099-07-10");
            Browser b = Open("lisi", "234567", "/View/Tasks/TaskWaitingRecord.aspx");
            // The Stop click only answers with a prompt and changes no status. The cancel itself
            // is the direct method that follows.
            Answer ask = b.DirectEvent("BtnStop", "Click", new Dictionary<string, object> { { "id", id.ToString() }, { "command", "Stop" }, { "srcType", "1" } });
            Assert.Contains("作废本任务", ask.Messages);
            Answer stop = b.DirectMethod("CancelSelectedTask", id);
            Assert.Contains("成功作废", stop.Messages);
            Assert.Equal(6, Convert.ToInt32(DbHelperSQL.GetSingle("select TK_Status from TB_Tasks where TK_Code=" + id)));
            Assert.DoesNotContain(Rows(b, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
            Browser c = Open("lisi", "234567", "/View/Tasks/TaskCanceled.aspx");
            Assert.Contains(Rows(c, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
        }

        [Fact]
        public void TaskPastItsEndIsListedOverdue() {
            // Both tasks go to zhangsan. Only the one whose end is in the past belongs in the
            // overdue list.
            int late = Create("任务丁", "2020-01-10");
            int open = Create("任务戊", "2099-01-10");
            Browser b = Open("zhangsan", "123456", "/View/Tasks/TaskOverdue.aspx");
            List<Dictionary<string, object>> rows = Rows(b, "MainStoreMyTasks");
            Assert.Contains(rows, r => Convert.ToInt32(r["TK_Code"]) == late);
            Assert.DoesNotContain(rows, r => Convert.ToInt32(r["TK_Code"]) == open);
            Answer d = b.DirectEvent("BtnDetail", "Click", new Dictionary<string, object> { { "id", late.ToString() }, { "command", "Detail" } });
            Assert.Equal("任务丁", d.State("txtName", "value"));
        }

        [Fact]
        public void TaskIsViewedFromTheHomePageLink() {
            int id = Create("任务己", "2099-08-10");
            Browser home = Open("zhangsan", "123456", "/View/Welcome.aspx");
            // The trailing quote ends the URL, so id 12 cannot match a link to task 123.
            Assert.Contains("Tasks/TaskView.aspx?bRet=2&id=" + id + "'", home.Html);
            Browser b = Open("zhangsan", "123456", "/View/Tasks/TaskView.aspx?bRet=2&id=" + id);
            Assert.Contains("任务己", b.Html);
            Assert.Contains("任务己 内容", b.Html);
            // Executors are listed by name, each followed by ';', in the order they were chosen.
            Assert.Contains("张三;李四;", b.Html);
            Assert.Contains("重要", b.Html);
        }
        [Fact]
        public void TasksIGaveAreListedEditedAndDeleted() {
            int id = Create("任务庚", "2099-09-10");
            Browser b = Open("admin", "admin", "/View/Tasks/TasksMaintenance.aspx");
            Assert.Contains(Rows(b, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
            // Edit only puts the edit page into the popup's html. The edit itself is done by
            // loading that page.
            Answer edit = b.DirectEvent("BtnEdit", "Click", new Dictionary<string, object> { { "Editid", id.ToString() } });
            Assert.Contains("MyTasksEdit.aspx?id=" + id, Convert.ToString(edit.State("PopupWin", "html")));

            Browser e = Open("admin", "admin", "/View/Tasks/MyTasksEdit.aspx?id=" + id);
            Assert.Equal("任务庚", e.Field("txtName"));
            e.Set("txtName", "任务庚改");
            e.Set("CbPriority", "4");
            e.Select("GridCooperator", 4);
            Assert.Contains("任务已保存", e.DirectEvent("BtnSave").Messages);
            Assert.Equal("任务庚改", DbHelperSQL.GetSingle("select TK_Name from TB_Tasks where TK_Code=" + id));
            Assert.Equal(4, Convert.ToInt32(DbHelperSQL.GetSingle("select TK_Priority from TB_Tasks where TK_Code=" + id)));
            // Editing cooperators leaves both executors in place.
            Assert.Equal(2, Convert.ToInt32(DbHelperSQL.GetSingle("select count(*) from TB_TaskPerson where TP_Task=" + id)));
            Assert.Equal(4, Convert.ToInt32(DbHelperSQL.GetSingle("select TC_Person from TB_TaskCooperator where TC_Task=" + id)));

            Browser v = Open("admin", "admin", "/View/Tasks/MyTasksView.aspx?id=" + id);
            Assert.Contains("任务庚改", v.Html);
            Assert.Contains("王五;", v.Html);

            // Deleting needs the row selected in the grid. TB_TaskPerson rows must go with the
            // task.
            b.Select("MyTasksGrid", id);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(*) from TB_Tasks where TK_Code=" + id)));
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(*) from TB_TaskPerson where TP_Task=" + id)));
        }

        [Fact]
        public void TaskListsAreExported() {
            // A future task fills the pending and maintenance lists, and a past one fills the
            // overdue list, so no export runs on an empty grid.
            Create("任务辛", "2099-10-10");
            Create("任务壬", "2020-10-10");
            foreach (var page in new[] { "/View/Tasks/TaskWaitingRecord.aspx", "/View/Tasks/TasksMaintenance.aspx", "/View/Tasks/TaskOverdue.aspx" }) {
                // The maintenance page lists tasks the user gave, so admin opens it. The other
                // lists are zhangsan's as executor.
                bool mine = page.Contains("Maintenance");
                Browser b = mine ? Open("admin", "admin", page) : Open("zhangsan", "123456", page);
                List<Dictionary<string, object>> rows = Rows(b, "MainStoreMyTasks");
                Assert.NotEmpty(rows);
                // The export writes the rows the client sends in ExcelGridData, so they are posted
                // as JSON like the page would send them.
                b.Set("ExcelGridData", new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows));
                string type;
                byte[] file = b.PostBack("BtnToExcel", out type);
                // On failure the message shows the answer body, which then holds the server's
                // error page instead of a file.
                Assert.True(type.Contains("ms-excel"), page + " " + System.Text.Encoding.UTF8.GetString(file));
                // Checks the leading bytes, so the answer is a real workbook and not only labelled
                // as one.
                Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
            }
        }
        [Fact]
        public void TaskManagementListsByPeriodAndOpensEditOrView() {
            // The end is tomorrow and the start is moved to today, so the task falls in the
            // current period the page lists by default.
            int id = Create("任务癸", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
            DbHelperSQL.ExecuteSql("update TB_Tasks set TK_StartDate='" + DateTime.Today.ToString("yyyy-MM-dd") + "' where TK_Code=" + id);
            Browser b = Open("admin", "admin", "/View/Tasks/Tasks.aspx");
            Assert.Contains(Rows(b, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
            Answer edit = b.DirectEvent("BtnEdit", "Click", new Dictionary<string, object> { { "Editid", id.ToString() } });
            Assert.Contains("MyTasksEdit.aspx?id=" + id, Convert.ToString(edit.State("PopupWin", "html")));
            // On the week tab the same button opens the view page instead of the edit page.
            b.Set("HidTabStripID", "TSWeek");
            Assert.Contains(Rows(b, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
            Answer view = b.DirectEvent("BtnEdit", "Click", new Dictionary<string, object> { { "Editid", id.ToString() } });
            Assert.Contains("MyTasksView.aspx?id=" + id, Convert.ToString(view.State("PopupWin", "html")));
            Browser z = Open("zhangsan", "123456", "/View/Tasks/Tasks.aspx");
            // zhangsan sees the task on the all tab as one of its executors.
            z.Set("HidTabStripID", "TSAll");
            Assert.Contains(Rows(z, "MainStoreMyTasks"), r => Convert.ToInt32(r["TK_Code"]) == id);
        }
    }
}
