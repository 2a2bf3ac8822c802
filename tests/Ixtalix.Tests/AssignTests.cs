using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class AssignTests {
        readonly DatabaseFixture fixture;
        public AssignTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get(page);
            return b;
        }

        // admin assigns a task to zhangsan (2) with lisi (3) cooperating, on TaskCreate; returns its TK_Code.
        int Create(string name, string end) {
            Browser b = Open("admin", "admin", "/View/Assign/TaskCreate.aspx?bRet=3");
            b.Set("txtName", name);
            b.Set("dtStartdate", "2025-05-01");
            b.Set("dtEnddate", end);
            b.Set("cbPriority", "3");
            b.Set("numWorkTime", "8");
            b.Set("taContent", name + " 内容");
            b.Set("HidPerson", "2");
            b.Set("HidCooperator", "3");
            Assert.Contains("任务已保存", b.DirectEvent("BtnSave").Messages);
            return Convert.ToInt32(DbHelperSQL.GetSingle("select max(TK_Code) from TB_Assign where TK_Name='" + name + "'"));
        }

        static int Status(int id) { return Convert.ToInt32(DbHelperSQL.GetSingle("select TK_Status from TB_Assign where TK_Code=" + id)); }

        static List<Dictionary<string, object>> Rows(Browser b) {
            int total;
            return b.Refresh("MainStoreMyTasks", 0, 100).Rows("MainStoreMyTasks", out total);
        }

        static bool Lists(Browser b, int id) { return Rows(b).Any(r => Convert.ToInt32(r["TK_Code"]) == id); }

        // The assignee (zhangsan) accepts and completes it on Tasks/TaskWaitingRecord, where assignments are source 2.
        void Complete(int id) {
            Browser b = Open("zhangsan", "123456", "/View/Tasks/TaskWaitingRecord.aspx");
            Assert.Contains(Rows(b), r => Convert.ToInt32(r["TK_Code"]) == id && Convert.ToString(r["SrcType"]) == "2");
            // A completion record of another assignment, numbered as this one, keeps its state when this one is accepted.
            if (Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_AssignAccomplish where TA_Code=" + id)) == 0) {
                DbHelperSQL.ExecuteSql("insert into TB_AssignAccomplish(TA_Code,TA_Task,TA_Status) values (" + id + ",0,3)");
            }
            object other = DbHelperSQL.GetSingle("select TA_Status from TB_AssignAccomplish where TA_Code=" + id);
            Answer acc = b.DirectEvent("BtnAccept", "Click", new Dictionary<string, object> { { "id", id.ToString() }, { "command", "Accept" }, { "srcType", "2" } });
            Assert.Contains("成功接受", acc.Messages);
            Assert.Equal(1, Status(id));
            Assert.Equal(other, DbHelperSQL.GetSingle("select TA_Status from TB_AssignAccomplish where TA_Code=" + id));
            b.Set("HidSrcType", "2");
            b.DirectMethod("FinishTask", id);
            b.Set("dtStartdate", "2025-05-01");
            b.Set("tfStartdate", "09:00");
            b.Set("dtEnddate", "2025-05-02");
            b.Set("tfEnddate", "17:30");
            b.Set("NumWorktime", "6");
            b.Set("NumPercent", "100");
            b.Set("taContent", "做完了");
            Assert.Contains("操作成功", b.DirectEvent("BtnRecord").Messages);
            Assert.Equal(3, Status(id));
        }

        [Fact]
        public void AssignmentIsCreatedShownAsOngoingAndEdited() {
            int id = Create("交办-新建", "2099-01-01");
            Assert.Equal(0, Status(id));
            Assert.Equal(2, Convert.ToInt32(DbHelperSQL.GetSingle("select TP_Person from TB_AssignPerson where TP_Task=" + id)));
            Assert.Equal(3, Convert.ToInt32(DbHelperSQL.GetSingle("select TC_Person from TB_AssignCooperator where TC_Task=" + id)));
            Assert.True(Lists(Open("admin", "admin", "/View/Assign/TaskOngoing.aspx"), id));

            Browser e = Open("admin", "admin", "/View/Assign/TaskCreate.aspx?bRet=2&id=" + id);
            Assert.Equal("交办-新建", e.Field("txtName"));
            Assert.Equal("2", e.Field("HidPerson"));
            e.Set("txtName", "交办-改名");
            e.Set("HidPerson", "4");
            Assert.Contains("任务已保存", e.DirectEvent("BtnSave").Messages);
            Assert.Equal("交办-改名", DbHelperSQL.GetSingle("select TK_Name from TB_Assign where TK_Code=" + id));
            Assert.Equal(4, Convert.ToInt32(DbHelperSQL.GetSingle("select TP_Person from TB_AssignPerson where TP_Task=" + id)));
            Assert.Equal(1, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_AssignPerson where TP_Task=" + id)));
        }

        [Fact]
        public void CompletedAssignmentIsScoredAndRescored() {
            int id = Create("交办-评分", "2099-01-01");
            Complete(id);
            Browser q = Open("admin", "admin", "/View/Assign/TaskQuarantine.aspx");
            Assert.True(Lists(q, id));
            Answer show = q.DirectEvent("MyTasksGrid", "RowDblClick", new Dictionary<string, object> { { "RowViewID1", id.ToString() } });
            Assert.True(show.Has("show"), string.Join(";", show.Commands.Select(c => (string)c["type"])) + show.Messages);
            q.Set("NumWorktime", "5");
            q.Set("NumPercent", "90");
            q.Check("rdQuality3", false);
            q.Check("rdQuality1", true);
            q.Set("taEvaluation", "很好");
            q.DirectEvent("BtnScore");
            Assert.Equal(4, Status(id));
            Assert.Equal(1, Convert.ToInt32(DbHelperSQL.GetSingle("select TA_LeaderQuality from TB_AssignAccomplish where TA_Task=" + id)));
            Assert.False(Lists(q, id));

            Browser c = Open("admin", "admin", "/View/Assign/TaskChecked.aspx");
            Assert.True(Lists(c, id));
            c.DirectEvent("MyTasksGrid", "RowDblClick", new Dictionary<string, object> { { "RowViewID1", id.ToString() } });
            c.Check("rdEvaGrade3", false);
            c.Check("rdEvaGrade5", true);
            c.Set("taEvaluation", "再评");
            c.DirectEvent("BtnScore");
            Assert.Equal(5, Convert.ToInt32(DbHelperSQL.GetSingle("select TA_EvaluationGrade from TB_AssignAccomplish where TA_Task=" + id)));
            Assert.Equal("再评", DbHelperSQL.GetSingle("select TA_Evaluation from TB_AssignAccomplish where TA_Task=" + id));
        }

        [Fact]
        public void AssignmentIsCancelledAndListedCancelled() {
            int id = Create("交办-作废", "2099-01-01");
            Browser b = Open("admin", "admin", "/View/Assign/TaskOngoing.aspx");
            b.Select("MyTasksGrid", id);
            Assert.Contains("作废", b.DirectEvent("BtnCanceled").Messages);
            Assert.Equal(6, Status(id));
            Assert.False(Lists(b, id));
            Assert.True(Lists(Open("admin", "admin", "/View/Assign/TaskCanceled.aspx"), id));

            int id2 = Create("交办-作废2", "2099-01-01");
            Answer ask = b.DirectEvent("MyTasksGrid", "Command", new Dictionary<string, object> { { "id", id2.ToString() }, { "command", "Stop" } });
            Assert.Contains("作废本任务", ask.Messages);
            Assert.Contains("成功作废", b.DirectMethod("CancelSelectedTask", id2).Messages);
            Assert.Equal(6, Status(id2));
        }

        [Fact]
        public void AssignmentPastItsEndIsListedOverdue() {
            int id = Create("交办-逾期", "2025-05-02");
            Create("交办-逾期2", "2025-05-03");
            Browser b = Open("admin", "admin", "/View/Assign/TaskOverdue.aspx");
            Assert.True(Lists(b, id));
            // A page of one row still tells the pager how many there are.
            int total;
            b.Refresh("MainStoreMyTasks", 0, 1).Rows("MainStoreMyTasks", out total);
            Assert.Equal(Rows(b).Count, total);
            Assert.True(b.DirectEvent("MyTasksGrid", "RowDblClick", new Dictionary<string, object> { { "RowViewID1", id.ToString() } }).Has("show"));
        }

        [Fact]
        public void HomePageLinkOpensTheAssignment() {
            int id = Create("交办-查看", "2099-01-01");
            Browser b = Open("zhangsan", "123456", "/View/Welcome.aspx");
            Assert.Contains("Assign/TaskView.aspx?bRet=2&id=" + id + "'", b.Html);
            b.Get("/View/Assign/TaskView.aspx?bRet=2&id=" + id);
            Assert.Contains("交办-查看", b.Html);
            Assert.Contains("张三", b.Html);
            Assert.Contains("交办-查看 内容", b.Html);
        }

        [Fact]
        public void ListsAreExported() {
            Create("交办-导出", "2099-01-01");
            foreach (string page in new[] { "TaskOngoing", "TaskQuarantine", "TaskChecked", "TaskOverdue", "TaskCanceled" }) {
                Browser b = Open("admin", "admin", "/View/Assign/" + page + ".aspx");
                List<Dictionary<string, object>> rows = Rows(b);
                if (rows.Count == 0) rows.Add(new Dictionary<string, object> { { "TK_Code", 1 }, { "TK_Name", "x" }, { "TK_StartDate", "2025-05-01T00:00:00" }, { "TK_EndDate", "2025-05-02T00:00:00" }, { "TK_Status", 0 }, { "TK_IsActivate", 1 }, { "TK_Priority", 2 }, { "TK_Content", "" }, { "TK_IsAudit", 0 }, { "TK_WorkTime", 0 } });
                b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
                string type;
                byte[] file = b.PostBack("BtnToExcel", out type);
                Assert.True(type.Contains("ms-excel"), page + ": " + type + " " + System.Text.Encoding.UTF8.GetString(file.Take(400).ToArray()));
            }
        }
    }
}
