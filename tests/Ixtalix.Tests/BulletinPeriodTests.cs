using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    // Weekly and monthly work reports: written, edited, deleted, reviewed by the superior (admin, whose
    // department holds everyone's), exported; and the week and month periods they are filed under.
    [Collection("db")]
    public class BulletinPeriodTests {
        readonly DatabaseFixture fixture;
        public BulletinPeriodTests(DatabaseFixture fixture) { this.fixture = fixture; }

        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get(page);
            return b;
        }

        static List<Dictionary<string, object>> Rows(Browser b, string store) {
            int total;
            return b.Refresh(store, 0, 100).Rows(store, out total);
        }

        static bool Refused(Answer a) { return a.Commands.Any(c => (string)c["type"] == "error"); }

        static object Scalar(string sql) { return DbHelperSQL.GetSingle(sql); }

        static Dictionary<string, object> RecRow(string date, string info, bool finished, string follow) {
            return new Dictionary<string, object> { { "BRWR_Date", date }, { "BRWR_TaskInfo", info }, { "BRWR_IsFinished", finished },
                { "BRWR_Performance", "" }, { "BRWR_LeftProblem", "" }, { "BRWR_FollowInfo", follow } };
        }

        static Dictionary<string, object> PlanRow(string date, string info) {
            return new Dictionary<string, object> { { "BRWP_Date", date }, { "BRWP_TaskInfo", info } };
        }

        // Saves a weekly report on MyBulletinWeekEdit (query: "" for a new one) as the grids post it.
        static Answer SaveWeek(Browser b, string start, IEnumerable<Dictionary<string, object>> recs, IEnumerable<Dictionary<string, object>> plans, string problem) {
            b.Set("dtStartDate", start);
            b.Set("brwrGridData", Json.Serialize(recs));
            b.Set("brwpGridData", Json.Serialize(plans));
            b.Set("txtProblem", problem);
            b.Set("txtSuggest", problem + "-建议");
            return b.DirectEvent("btnSave");
        }

        int WeekOf(int person, string monday) {
            object v = Scalar("select max(BRW_Code) from TB_BulletinReportWeek where BRW_Person=" + person + " and BRW_StartDate='" + monday + "'");
            return v == null || v is DBNull ? 0 : Convert.ToInt32(v);
        }

        // The client's row for a record or plan added in the month page's window (the store's AddRecord).
        static Dictionary<string, object> Added(Answer a) {
            Dictionary<string, object> c = a.Commands.Last(x => (string)x["type"] == "addrec");
            return (Dictionary<string, object>)c["row"];
        }

        static Dictionary<string, object> AddMonthRec(Browser b, string date, string info, int principal) {
            b.Set("HidrChild", "");
            b.Set("dtRecDate", date);
            b.Set("txtRecTaskInfo", info);
            b.Set("HidrPrincipal", principal.ToString());
            b.Check("ckIsFinished", true);
            b.Set("txtRecFollowInfo", info + "-跟进");
            return Added(b.DirectEvent("Button7"));
        }

        static Dictionary<string, object> AddMonthPlan(Browser b, string info, int principal) {
            b.Set("HidpChild", "");
            b.Set("txtPlanTaskInfo", info);
            b.Set("HidpPrincipal", principal.ToString());
            return Added(b.DirectEvent("Button6"));
        }

        static Answer SaveMonth(Browser b, DateTime month, IEnumerable<Dictionary<string, object>> recs, IEnumerable<Dictionary<string, object>> plans, string problem) {
            b.Set("cbMonthYear", month.Year.ToString());
            b.Set("cbMonthMonth", month.Month.ToString());
            b.Set("brmrGridData", Json.Serialize(recs));
            b.Set("brmpGridData", Json.Serialize(plans));
            b.Set("txtProblem", problem);
            b.Set("txtSuggest", problem + "-建议");
            return b.DirectEvent("btnSave");
        }

        int MonthOf(int person, DateTime month) {
            object v = Scalar("select max(BRM_Code) from TB_BulletinReportMonth where BRM_Person=" + person + " and BRM_StartDate='" + month.ToString("yyyy-MM-01") + "'");
            return v == null || v is DBNull ? 0 : Convert.ToInt32(v);
        }

        // A month this year or last (the page offers last, this and next year) that no other test uses.
        static DateTime Month(int monthsBack) {
            DateTime now = DateTime.Today;
            return new DateTime(now.Year, now.Month, 1).AddMonths(-monthsBack);
        }

        [Fact]
        public void WeeklyReportIsWrittenFromMyTasksWithPlanAndRecordRows() {
            Browser admin = Open("admin", "admin", "/View/Tasks/TaskCreate.aspx?bRet=3");
            admin.Set("txtName", "周报来源任务");
            admin.Set("dtStartdate", "2025-03-01");
            admin.Set("dtEnddate", "2099-03-31");
            admin.Set("dtDeadline", "2099-03-31");
            admin.Set("CbPriority", "3");
            admin.Set("taContent", "周报来源任务内容");
            admin.Select("GridPerson", 2);
            Assert.Contains("任务已保存", admin.DirectEvent("BtnSave").Messages);

            Browser b = Open("zhangsan", "123456", "/View/Bulletin/MyBulletinWeek.aspx");
            Assert.EndsWith("MyBulletinWeekEdit.aspx", b.DirectEvent("BtnAdd").Redirect);
            b.Get("/View/Bulletin/MyBulletinWeekEdit.aspx");
            int total;
            Assert.Contains(b.DirectMethod("BuildSalesSet", "李").Rows("PopupPersonStore", out total), r => (string)r["PS_Name"] == "李四");
            string task = Rows(b, "StoreTask").Select(r => (string)r["TK_Name"]).Single(n => n == "周报来源任务");
            Answer a = SaveWeek(b, "2025-03-12",
                new[] { RecRow("2025-03-11", task, true, "已交付"), RecRow("2025-03-13", "整理档案", false, "") },
                new[] { PlanRow("2025-03-17", task + "验收") }, "周报甲");
            Assert.Contains("操作成功", a.Messages);

            int id = WeekOf(2, "2025-03-10");
            Assert.NotEqual(0, id);
            Assert.Equal("2025-03-16", Convert.ToDateTime(Scalar("select BRW_EndDate from TB_BulletinReportWeek where BRW_Code=" + id)).ToString("yyyy-MM-dd"));
            DataTable recs = DbHelperSQL.Query("select BRWR_TaskInfo, BRWR_Weekday, BRWR_IsFinished from TB_BulletinReportWeekRec where BRWR_Main=" + id + " order by BRWR_Date").Tables[0];
            Assert.Equal(new[] { "周报来源任务|2|1", "整理档案|4|0" }, recs.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]).ToArray());
            Assert.Equal("周报来源任务验收", Scalar("select BRWP_TaskInfo from TB_BulletinReportWeekPlan where BRWP_Main=" + id));

            Browser list = Open("zhangsan", "123456", "/View/Bulletin/MyBulletinWeek.aspx");
            Assert.Contains(Rows(list, "brwStore"), r => Convert.ToInt32(r["BRW_Code"]) == id && (string)r["BRW_Problem"] == "周报甲");
        }

        [Fact]
        public void WeeklyReportIsEditedThenDeleted() {
            Browser b = Open("lisi", "234567", "/View/Bulletin/MyBulletinWeekEdit.aspx");
            SaveWeek(b, "2025-05-07", new[] { RecRow("2025-05-06", "拜访客户", false, "") }, new[] { PlanRow("2025-05-12", "签约") }, "周报乙");
            int id = WeekOf(3, "2025-05-05");

            Browser list = Open("lisi", "234567", "/View/Bulletin/MyBulletinWeek.aspx");
            Answer open = list.DirectEvent("brwGrid", "RowDblClick", new Dictionary<string, object> { { "id", id.ToString() }, { "dt", "2025-05-05T00:00:00" } });
            Assert.Contains("MyBulletinWeekEdit.aspx?id=" + id + "&dt=2025-05-05T00:00:00&ed=", open.Redirect);
            Browser e = Open("lisi", "234567", "/View/Bulletin/MyBulletinWeekEdit.aspx?id=" + id + "&dt=2025-05-05T00:00:00&ed=1");
            List<Dictionary<string, object>> recs = Rows(e, "brwrStore");
            Assert.Equal("拜访客户", (string)Assert.Single(recs)["BRWR_TaskInfo"]);
            Assert.Equal("签约", (string)Assert.Single(Rows(e, "brwpStore"))["BRWP_TaskInfo"]);
            Assert.Equal("周报乙", e.Field("txtProblem"));

            Answer a = SaveWeek(e, "2025-05-05", new[] { RecRow("2025-05-06", "拜访客户并报价", true, "等回复"), RecRow("2025-05-08", "参加展会", true, "") }, new Dictionary<string, object>[0], "周报乙改");
            Assert.Contains("操作成功", a.Messages);
            Assert.Equal(id, WeekOf(3, "2025-05-05"));
            Assert.Equal("周报乙改", Scalar("select BRW_Problem from TB_BulletinReportWeek where BRW_Code=" + id));
            Assert.Equal(2, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportWeekRec where BRWR_Main=" + id)));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportWeekPlan where BRWP_Main=" + id)));

            Answer ask = list.DirectEvent("brwGrid", "Command", new Dictionary<string, object> { { "id", id.ToString() }, { "command", "PageDelete" }, { "Editdt", "2025-05-05T00:00:00" }, { "srcStatus", "0" } });
            Assert.Contains("确认删除", ask.Messages);
            Assert.Contains("成功删除", list.DirectMethod("DeleteSelectedBulletin", id).Messages);
            Assert.Equal(0, WeekOf(3, "2025-05-05"));
        }

        [Fact]
        public void WeeklyReportIsReviewedBySuperiorAndExported() {
            Browser b = Open("wangwu", "345678", "/View/Bulletin/MyBulletinWeekEdit.aspx");
            SaveWeek(b, "2025-06-04", new[] { RecRow("2025-06-03", "修复缺陷", true, "") }, new[] { PlanRow("2025-06-09", "发布版本") }, "周报丙");
            int id = WeekOf(4, "2025-06-02");

            Browser r = Open("admin", "admin", "/View/Bulletin/MyBulletinWeekReview.aspx");
            r.Set("dtStartDate", "2025-06-02");
            r.Set("dtEndDate", "2025-06-08");
            List<Dictionary<string, object>> rows = Rows(r, "bbrwStore");
            Dictionary<string, object> row = rows.Single(x => Convert.ToInt32(x["BRW_Code"]) == id);
            Assert.Equal("王五", row["PS_Name"]);
            r.Set("Hid", id.ToString());
            r.Set("HidSel", id.ToString());
            r.Set("taContent", "进度正常");
            Assert.Contains("操作成功", r.DirectEvent("BtnReview").Messages);
            Assert.Equal(5, Convert.ToInt32(Scalar("select BRW_BulletinStatus from TB_BulletinReportWeek where BRW_Code=" + id)));
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportReview where BRR_Bulletin=" + id + " and BRR_ScoreStatus=1 and BRR_Scorer=1 and BRR_ScoreInfo=N'进度正常'")));

            Browser mine = Open("wangwu", "345678", "/View/Bulletin/MyBulletinWeek.aspx");
            Assert.Equal("进度正常", Rows(mine, "brwStore").Single(x => Convert.ToInt32(x["BRW_Code"]) == id)["BRR_ScoreInfo"]);

            r.Set("ExcelGridData", Json.Serialize(Rows(r, "bbrwStore")));
            string type;
            byte[] file = r.PostBack("BtnToExcel", out type);
            Assert.True(type.Contains("ms-excel"), type + " " + System.Text.Encoding.UTF8.GetString(file.Take(400).ToArray()));
        }

        [Fact]
        public void MonthlyReportIsWrittenEditedWithLastMonthShownAndASecondForTheMonthRefused() {
            DateTime last = Month(1), current = Month(0);
            Browser b = Open("zhangsan", "123456", "/View/Bulletin/MyBulletinMonthEdit.aspx");
            Assert.Contains("本月（", b.Html);
            int total;
            Assert.Contains(b.DirectMethod("BuildSalesSet", "李").Rows("PopupPersonStore", out total), r => (string)r["PS_Name"] == "李四");
            Dictionary<string, object> oldRec = AddMonthRec(b, last.AddDays(9).ToString("yyyy-MM-dd"), "上月整理合同", 2);
            Dictionary<string, object> oldPlan = AddMonthPlan(b, "本月完成审计", 3);
            Assert.Contains("操作成功", SaveMonth(b, last, new[] { oldRec }, new[] { oldPlan }, "上月").Messages);

            b.Get("/View/Bulletin/MyBulletinMonthEdit.aspx");
            Dictionary<string, object> rec = AddMonthRec(b, current.AddDays(4).ToString("yyyy-MM-dd"), "本月审计初稿", 2);
            Dictionary<string, object> plan = AddMonthPlan(b, "下月召开年会", 3);
            Assert.Equal("已完成", rec["BRMR_IsFinishedVal"]);
            Assert.Contains("操作成功", SaveMonth(b, current, new[] { rec }, new[] { plan }, "本月").Messages);
            int id = MonthOf(2, current);
            Assert.NotEqual(0, id);

            Answer again = SaveMonth(b, current, new[] { rec }, new[] { plan }, "本月重复");
            Assert.True(Refused(again));
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportMonth where BRM_Person=2 and BRM_StartDate='" + current.ToString("yyyy-MM-01") + "'")));

            string dt = current.ToString("yyyy-MM-dd") + "T00:00:00";
            Browser list = Open("zhangsan", "123456", "/View/Bulletin/MyBulletinMonth.aspx");
            Assert.Contains(Rows(list, "brmStore"), r => Convert.ToInt32(r["BRM_Code"]) == id);
            Assert.Contains("MyBulletinMonthEdit.aspx?id=" + id + "&dt=" + dt, list.DirectEvent("brmGrid", "RowDblClick", new Dictionary<string, object> { { "id", id.ToString() }, { "dt", dt } }).Redirect);

            Browser e = Open("zhangsan", "123456", "/View/Bulletin/MyBulletinMonthEdit.aspx?id=" + id + "&dt=" + dt);
            Assert.Equal(current.Month.ToString(), e.Field("cbMonthMonth"));
            Assert.Equal("上月整理合同", (string)Assert.Single(Rows(e, "brmrStoreOld"))["BRMR_TaskInfo"]);
            Assert.Equal("本月完成审计", (string)Assert.Single(Rows(e, "brmpStoreOld"))["BRMP_TaskInfo"]);
            Dictionary<string, object> planRow = Assert.Single(Rows(e, "brmpStore"));
            Assert.Equal("李四", planRow["BRMP_PrincipalVal"]);

            e.Set("HidpChild", Convert.ToString(planRow["BRMP_ID"]));
            e.Set("txtPlanTaskInfo", "下月召开年会并表彰");
            e.Set("HidpPrincipal", "4");
            Answer edit = e.DirectEvent("Button6");
            Dictionary<string, object> edited = new Dictionary<string, object>(planRow);
            foreach (Dictionary<string, object> c in edit.Commands.Where(c => (string)c["type"] == "setfield")) {
                Assert.Equal(Convert.ToString(planRow["BRMP_ID"]), c["rec"]);
                Assert.True(edited.ContainsKey((string)c["field"]), "a field the store lacks: " + c["field"]);
                edited[(string)c["field"]] = c["value"] ?? current.ToString("yyyy-MM-dd");
            }
            Assert.Contains("操作成功", SaveMonth(e, current, Rows(e, "brmrStore"), new[] { edited }, "本月改").Messages);
            Assert.Equal(id, MonthOf(2, current));
            Assert.Equal("下月召开年会并表彰|4", DbHelperSQL.Query("select BRMP_TaskInfo, BRMP_Principal from TB_BulletinReportMonthPlan where BRMP_Main=" + id).Tables[0].Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).Single());
            Assert.Equal("本月审计初稿", Scalar("select BRMR_TaskInfo from TB_BulletinReportMonthRec where BRMR_Main=" + id));

            Answer move = SaveMonth(e, last, Rows(e, "brmrStore"), new[] { edited }, "挪到上月");
            Assert.True(Refused(move));
            Assert.Equal("本月改", Scalar("select BRM_Problem from TB_BulletinReportMonth where BRM_Code=" + id));

            // Two selected plan rows are removed from the last, so the first one's index still points at it.
            e.Select("brmpGrid", "1", "2");
            Assert.Equal(new[] { 1, 0 }, e.DirectEvent("BtnDel").Commands.Where(c => (string)c["type"] == "removeat").Select(c => Convert.ToInt32(c["index"])).ToArray());
        }

        [Fact]
        public void MonthlyReportIsReviewedBySuperiorExportedAndDeleted() {
            DateTime month = Month(3);
            Browser b = Open("lisi", "234567", "/View/Bulletin/MyBulletinMonthEdit.aspx");
            Dictionary<string, object> rec = AddMonthRec(b, month.AddDays(2).ToString("yyyy-MM-dd"), "开拓新客户", 3);
            Assert.Contains("操作成功", SaveMonth(b, month, new[] { rec }, new Dictionary<string, object>[0], "月报丁").Messages);
            int id = MonthOf(3, month);

            Browser r = Open("admin", "admin", "/View/Bulletin/MyBulletinMonthReview.aspx");
            r.Set("dtStartDate", month.ToString("yyyy-MM-dd"));
            r.Set("dtEndDate", month.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"));
            Dictionary<string, object> row = Rows(r, "bbrmStore").Single(x => Convert.ToInt32(x["BRM_Code"]) == id);
            Assert.Null(row["BRR_Code"]);
            r.Set("Hid", id.ToString());
            r.Set("HidSel", "");
            r.Set("taContent", "客户名单再补充");
            Assert.Contains("操作成功", r.DirectEvent("BtnReview").Messages);
            Assert.Equal("客户名单再补充", Scalar("select BRR_ScoreInfo from TB_BulletinReportReview where BRR_Bulletin=" + id + " and BRR_ScoreStatus=2"));
            Assert.Equal(1, Convert.ToInt32(Scalar("select BRM_BulletinStatus from TB_BulletinReportMonth where BRM_Code=" + id)));

            row = Rows(r, "bbrmStore").Single(x => Convert.ToInt32(x["BRM_Code"]) == id);
            Assert.Equal("客户名单再补充", row["BRR_ScoreInfo"]);
            r.Set("HidSel", Convert.ToString(row["BRR_Code"]));
            r.Set("taContent", "客户名单已补充");
            Assert.Contains("操作成功", r.DirectEvent("BtnReview").Messages);
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportReview where BRR_Bulletin=" + id + " and BRR_ScoreStatus=2")));
            Assert.Equal(1, Convert.ToInt32(Scalar("select BRM_BulletinStatus from TB_BulletinReportMonth where BRM_Code=" + id)));

            r.Set("ExcelGridData", Json.Serialize(Rows(r, "bbrmStore")));
            string type;
            byte[] file = r.PostBack("BtnToExcel", out type);
            Assert.True(type.Contains("ms-excel"), type + " " + System.Text.Encoding.UTF8.GetString(file.Take(400).ToArray()));

            Browser list = Open("lisi", "234567", "/View/Bulletin/MyBulletinMonth.aspx");
            Assert.Equal("客户名单已补充", Rows(list, "brmStore").Single(x => Convert.ToInt32(x["BRM_Code"]) == id)["BRR_ScoreInfo"]);
            list.Select("brmGrid", id);
            Assert.Contains("成功删除", list.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, MonthOf(3, month));
        }

        [Theory]
        [InlineData("2025-07-07", "2025-07-07", "2025-07-13")]
        [InlineData("2025-07-16", "2025-07-14", "2025-07-20")]
        [InlineData("2025-07-27", "2025-07-21", "2025-07-27")]
        public void WeekRunsFromItsMondayToItsSunday(string day, string monday, string sunday) {
            Browser b = Open("wangwu", "345678", "/View/Bulletin/MyBulletinWeekEdit.aspx");
            b.Set("dtStartDate", day);
            Assert.Equal(DateTime.Parse(day).AddDays(6).ToString("yyyy-MM-dd"), b.DirectEvent("dtStartDate", "Change").State("dtEndDate", "value"));
            Assert.Contains("操作成功", SaveWeek(b, day, new[] { RecRow(day, "周期" + day, true, "") }, new Dictionary<string, object>[0], "周期").Messages);
            int id = WeekOf(4, monday);
            Assert.NotEqual(0, id);
            Assert.Equal(sunday, Convert.ToDateTime(Scalar("select BRW_EndDate from TB_BulletinReportWeek where BRW_Code=" + id)).ToString("yyyy-MM-dd"));
        }

        [Fact]
        public void ASecondReportForTheSameWeekIsRefusedButTheNextWeekIsTaken() {
            Browser b = Open("zhangsan", "123456", "/View/Bulletin/MyBulletinWeekEdit.aspx");
            Assert.Contains("不能重复填写", b.Html);
            Assert.Contains("操作成功", SaveWeek(b, "2025-08-13", new[] { RecRow("2025-08-13", "周三", true, "") }, new Dictionary<string, object>[0], "八月").Messages);
            b.Get("/View/Bulletin/MyBulletinWeekEdit.aspx");
            Answer same = SaveWeek(b, "2025-08-15", new[] { RecRow("2025-08-15", "周五", true, "") }, new Dictionary<string, object>[0], "八月重复");
            Assert.True(Refused(same));
            Assert.Equal(new DateTime(2025, 8, 11), DateTime.Parse(same.Messages, CultureInfo.InvariantCulture));
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportWeek where BRW_Person=2 and BRW_StartDate between '2025-08-11' and '2025-08-17'")));
            Assert.Contains("操作成功", SaveWeek(b, "2025-08-18", new[] { RecRow("2025-08-18", "下周一", true, "") }, new Dictionary<string, object>[0], "八月下周").Messages);
            Assert.NotEqual(0, WeekOf(2, "2025-08-18"));
        }

        [Fact]
        public void MonthRunsFromItsFirstToItsLastDayAndASecondForItIsRefused() {
            DateTime month = new DateTime(DateTime.Today.Year - 1, 2, 1);
            Browser b = Open("wangwu", "345678", "/View/Bulletin/MyBulletinMonthEdit.aspx");
            Assert.Contains("操作成功", SaveMonth(b, month, new Dictionary<string, object>[0], new Dictionary<string, object>[0], "二月").Messages);
            int id = MonthOf(4, month);
            Assert.NotEqual(0, id);
            Assert.Equal(new DateTime(month.Year, 2, DateTime.DaysInMonth(month.Year, 2)), Convert.ToDateTime(Scalar("select BRM_EndDate from TB_BulletinReportMonth where BRM_Code=" + id)));

            Answer same = SaveMonth(b, month, new Dictionary<string, object>[0], new Dictionary<string, object>[0], "二月重复");
            Assert.True(Refused(same));
            Assert.Equal(month, DateTime.Parse(same.Messages, CultureInfo.InvariantCulture));
            Assert.Contains("操作成功", SaveMonth(b, month.AddMonths(1), new Dictionary<string, object>[0], new Dictionary<string, object>[0], "三月").Messages);
            Assert.Equal(new DateTime(month.Year, 3, 31), Convert.ToDateTime(Scalar("select BRM_EndDate from TB_BulletinReportMonth where BRM_Code=" + MonthOf(4, month.AddMonths(1)))));
        }

        [Fact]
        public void ReviewListsStepToThePreviousAndNextWeekOrMonth() {
            Browser w = Open("admin", "admin", "/View/Bulletin/MyBulletinWeekReview.aspx");
            w.Set("dtStartDate", "2025-04-09");
            Answer prev = w.DirectEvent("btnQryPrev");
            Assert.Equal("2025-03-31", prev.State("dtStartDate", "value"));
            Assert.Equal("2025-04-06", prev.State("dtEndDate", "value"));
            w.Set("dtStartDate", "2025-04-13");
            Answer next = w.DirectEvent("btnQryNext");
            Assert.Equal("2025-04-14", next.State("dtStartDate", "value"));
            Assert.Equal("2025-04-20", next.State("dtEndDate", "value"));

            Browser m = Open("admin", "admin", "/View/backMgr.aspx");
            m.Get("/View/Bulletin/MyBulletinMonthReview.aspx");
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            Assert.Equal(first.ToString("yyyy-MM-dd"), m.Field("dtStartDate"));
            Assert.Equal(first.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"), m.Field("dtEndDate"));
            m.Set("dtStartDate", "2025-03-15");
            Answer mp = m.DirectEvent("btnQryPrev");
            Assert.Equal("2025-02-01", mp.State("dtStartDate", "value"));
            Assert.Equal("2025-02-28", mp.State("dtEndDate", "value"));
            m.Set("dtStartDate", "2025-03-15");
            Answer mn = m.DirectEvent("btnQryNext");
            Assert.Equal("2025-04-01", mn.State("dtStartDate", "value"));
            Assert.Equal("2025-04-30", mn.State("dtEndDate", "value"));
        }
    }
}
