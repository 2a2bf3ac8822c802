using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    // Work-report and task reports (Report/rpt*): submissions per person for a period, task counts by status, exports.
    // Reports and tasks are entered in 2034 (or this month), so rows of other tests don't count.
    [Collection("db")]
    public class ReportTests {
        readonly DatabaseFixture fixture;
        public ReportTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get("/View/backMgr.aspx");
            b.Get(page);
            return b;
        }

        /// <summary>
        /// Only the first 100 rows of StoreReport are read.
        /// </summary>
        static List<Dictionary<string, object>> Rows(Browser b) {
            int total;
            return b.Refresh("StoreReport", 0, 100).Rows("StoreReport", out total);
        }

        /// <summary>
        /// Single throws if the name is missing or appears twice, so each person must have exactly
        /// one row.
        /// </summary>
        static Dictionary<string, object> Person(List<Dictionary<string, object>> rows, string name) {
            return rows.Single(r => (string)r["PS_Name"] == name);
        }

        static int N(Dictionary<string, object> row, string column) { return Convert.ToInt32(row[column]); }

        static void Day(int person, string date) {
            new Ixtalix.BLL.BulletinReportDay().Add(new Ixtalix.Model.BulletinReportDay { BRD_Person = person, BRD_BulletinDate = DateTime.Parse(date), BRD_Summarize = "报表测试", BRD_FinishedStatus = 0, BRD_BulletinStatus = 0 });
        }

        /// <summary>
        /// A week report runs from the given Monday to the Sunday six days later.
        /// </summary>
        static void Week(int person, string monday) {
            DateTime d = DateTime.Parse(monday);
            new Ixtalix.BLL.BulletinReportWeek().Add(new Ixtalix.Model.BulletinReportWeek { BRW_Person = person, BRW_StartDate = d, BRW_EndDate = d.AddDays(6), BRW_FinishedStatus = 0, BRW_BulletinStatus = 0 });
        }

        /// <summary>
        /// A month report runs from the first to the last day: 2034-07-01 gives 2034-07-31.
        /// </summary>
        static void Month(int person, string first) {
            DateTime d = DateTime.Parse(first);
            new Ixtalix.BLL.BulletinReportMonth().Add(new Ixtalix.Model.BulletinReportMonth { BRM_Person = person, BRM_StartDate = d, BRM_EndDate = d.AddMonths(1).AddDays(-1), BRM_FinishedStatus = 0, BRM_BulletinStatus = 0 });
        }

        // admin gives a task to wangwu (4) on TaskCreate; returns its TK_Code.
        int Task(string name, string start, string end) {
            Browser b = Open("admin", "admin", "/View/Tasks/TaskCreate.aspx?bRet=3");
            b.Set("txtName", name);
            b.Set("dtStartdate", start);
            b.Set("dtEnddate", end);
            b.Set("dtDeadline", end);
            b.Set("taContent", name);
            b.Select("GridPerson", 4);
            Assert.Contains("任务已保存", b.DirectEvent("BtnSave").Messages);
            // max(TK_Code) picks the newest task of that name if the name was entered before.
            return Convert.ToInt32(DbHelperSQL.GetSingle("select max(TK_Code) from TB_Tasks where TK_Name='" + name + "'"));
        }

        /// <summary>
        /// These are static because xUnit makes a new instance for each test. The lock and the flag
        /// keep the four tasks from being entered twice in one run.
        /// </summary>
        static readonly object tasksLock = new object();
        static bool tasksEntered;
        // wangwu's tasks of 2034: two new ones (Feb, May), one accepted (Mar 31) and one cancelled (Apr 1).
        void WangwuTasks() {
            lock (tasksLock) {
                if (tasksEntered) return;
                Task("报表任务二月", "2034-02-06", "2034-02-10");
                Task("报表任务五月", "2034-05-08", "2034-05-12");
                // The accepted task ends on 31 March and the cancelled one starts on 1 April. They
                // sit on the two sides of the Q1/Q2 and March/April boundaries that
                // TaskPeriodIsAYearAQuarterOrAMonth checks.
                int accepted = Task("报表任务季末", "2034-03-27", "2034-03-31");
                int cancelled = Task("报表任务季初", "2034-04-01", "2034-04-05");
                Browser w = Open("wangwu", "345678", "/View/Tasks/TaskWaitingRecord.aspx");
                Assert.Contains("成功接受", w.DirectEvent("BtnAccept", "Click", new Dictionary<string, object> { { "id", accepted.ToString() }, { "command", "Accept" }, { "srcType", "1" } }).Messages);
                // The stop answer is not checked; only the cancel that follows has to succeed.
                w.DirectEvent("BtnStop", "Click", new Dictionary<string, object> { { "id", cancelled.ToString() }, { "command", "Stop" }, { "srcType", "1" } });
                Assert.Contains("成功作废", w.DirectMethod("CancelSelectedTask", cancelled).Messages);
                tasksEntered = true;
            }
        }

        /// <summary>
        /// A status with no tasks has no row, so it is absent from the dictionary. A status
        /// repeated in two rows would make ToDictionary throw.
        /// </summary>
        static Dictionary<string, int> ByStatus(List<Dictionary<string, object>> rows) {
            return rows.ToDictionary(r => (string)r["TStatus"], r => N(r, "num"));
        }

        static void AssertExported(Browser b, List<Dictionary<string, object>> rows) {
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            // On failure the message holds the URL and the body read as UTF-8 text.
            Assert.True(type.Contains("ms-excel"), b.Url + " " + System.Text.Encoding.UTF8.GetString(file));
            // The content type can be set on any body, so the leading bytes of the file are
            // compared too.
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
        }

        [Fact]
        public void DayReportSubmissionsAreCountedPerPersonForAWeek() {
            // 2034-03-06 is a Monday, so 03-06 to 03-12 has 5 weekdays.
            Day(2, "2034-03-06");
            Day(2, "2034-03-07");
            Day(3, "2034-03-08");
            // 2034-03-11 is a Saturday, yet it still counts as submitted. Missing is weekdays
            // minus submitted: 5 - 2 = 3 for both persons 2 and 3.
            Day(3, "2034-03-11");
            Browser b = Open("admin", "admin", "/View/Report/rptBulletinSubmitDay.aspx");
            b.Set("dtStartDate", "2034-03-06");
            b.Set("dtEndDate", "2034-03-12");
            List<Dictionary<string, object>> rows = Rows(b);
            Assert.Equal(new[] { 2, 3 }, new[] { N(Person(rows, "张三"), "DaySubmitedNum"), N(Person(rows, "张三"), "DaySubmitNum") });
            Assert.Equal(new[] { 2, 3 }, new[] { N(Person(rows, "李四"), "DaySubmitedNum"), N(Person(rows, "李四"), "DaySubmitNum") });
            // Nobody else reported that week: 0 submitted and all 5 missing.
            Assert.Equal(new[] { 0, 5 }, new[] { N(Person(rows, "王五"), "DaySubmitedNum"), N(Person(rows, "王五"), "DaySubmitNum") });
            Assert.Equal(new[] { 0, 5 }, new[] { N(Person(rows, "系统管理员"), "DaySubmitedNum"), N(Person(rows, "系统管理员"), "DaySubmitNum") });
        }

        [Fact]
        public void WeekReportSubmissionsAreCountedPerPersonForAMonth() {
            // May 2034 has 5 Mondays (1, 8, 15, 22 and 29). Two reports leave 3 missing, and one
            // leaves 4.
            Week(2, "2034-05-01");
            Week(2, "2034-05-15");
            Week(4, "2034-05-29");
            Browser b = Open("admin", "admin", "/View/Report/rptBulletinSubmitWeek.aspx");
            b.Set("dtStartDate", "2034-05-01");
            b.Set("dtEndDate", "2034-05-31");
            List<Dictionary<string, object>> rows = Rows(b);
            Assert.Equal(new[] { 2, 3 }, new[] { N(Person(rows, "张三"), "WeekSubmitedNum"), N(Person(rows, "张三"), "WeekSubmitNum") });
            Assert.Equal(new[] { 1, 4 }, new[] { N(Person(rows, "王五"), "WeekSubmitedNum"), N(Person(rows, "王五"), "WeekSubmitNum") });
            Assert.Equal(new[] { 0, 5 }, new[] { N(Person(rows, "李四"), "WeekSubmitedNum"), N(Person(rows, "李四"), "WeekSubmitNum") });
        }

        [Fact]
        public void MonthReportSubmissionsAreCountedPerPersonFromMonthToMonth() {
            // July to September is 3 months, so two reports leave 1 missing. The October report
            // falls outside the range.
            Month(3, "2034-07-01");
            Month(3, "2034-09-01");
            Month(2, "2034-10-01");
            Browser b = Open("admin", "admin", "/View/Report/rptBulletinSubmitMonth.aspx");
            // Before anything is set, the page offers the current year and the current month.
            Assert.Equal(DateTime.Now.Year.ToString(), b.Field("numStartYear"));
            Assert.Equal(DateTime.Now.Month.ToString(), b.Field("cbEndMonth"));
            b.Set("numStartYear", "2034");
            b.Set("cbStartMonth", "7");
            b.Set("numEndYear", "2034");
            b.Set("cbEndMonth", "9");
            List<Dictionary<string, object>> rows = Rows(b);
            Assert.Equal(new[] { 2, 1 }, new[] { N(Person(rows, "李四"), "MonthSubmitedNum"), N(Person(rows, "李四"), "MonthSubmitNum") });
            Assert.Equal(new[] { 0, 3 }, new[] { N(Person(rows, "张三"), "MonthSubmitedNum"), N(Person(rows, "张三"), "MonthSubmitNum") });
        }

        [Fact]
        public void SubmittedAndMissingReportsOfTheChosenYearOrMonthAreShownForEachKind() {
            Day(4, "2035-01-09");
            Week(4, "2035-01-08");
            Week(4, "2035-01-15");
            Week(4, "2035-03-05");
            Month(4, "2035-01-01");
            Browser b = Open("admin", "admin", "/View/Report/rptBulletinFinish.aspx");
            Assert.Equal(DateTime.Today.Year.ToString(), b.Field("txtYear"));
            b.Set("txtYear", "2035");
            // Submitted and missing day, week and month reports: 2035-01 has 23 weekdays and 5 Mondays,
            // 2035-03 has 22 and 4, the year 261 and 53.
            b.Set("cbDateType", "3");
            b.Set("cbMonth", "1");
            // January: 23 - 1 = 22 days, 5 - 2 = 3 weeks and 1 - 1 = 0 months missing.
            Assert.Equal(new[] { 1, 22, 2, 3, 1, 0 }, Counts(Person(Rows(b), "王五")));
            b.Set("cbMonth", "3");
            Assert.Equal(new[] { 0, 22, 1, 3, 0, 1 }, Counts(Person(Rows(b), "王五")));
            b.Set("cbDateType", "1");
            // For the whole year: 261 - 1 days, 53 - 3 weeks and 12 - 1 months missing.
            Assert.Equal(new[] { 1, 260, 3, 50, 1, 11 }, Counts(Person(Rows(b), "王五")));
        }

        /// <summary>
        /// The column order matches the six numbers the tests expect: day, week, then month, with
        /// submitted before missing in each.
        /// </summary>
        static int[] Counts(Dictionary<string, object> row) {
            return new[] { "DaySubmitedNum", "DaySubmitNum", "WeekSubmitedNum", "WeekSubmitNum", "MonthSubmitedNum", "MonthSubmitNum" }.Select(c => N(row, c)).ToArray();
        }

        [Fact]
        public void MyTaskCountsByStatusAreShownForAYear() {
            WangwuTasks();
            Browser b = Open("wangwu", "345678", "/View/Report/rptTaskFinish.aspx");
            Assert.Equal(DateTime.Now.Year.ToString(), b.Field("txtYear"));
            b.Set("txtYear", "2034");
            List<Dictionary<string, object>> rows = Rows(b);
            Assert.All(rows, r => Assert.Equal("王五", r["PS_Name"]));
            // All four tasks of 2034 belong to person 4: 2 new, 1 accepted and 1 cancelled.
            Assert.Equal(new Dictionary<string, int> { { "新建", 2 }, { "已接受", 1 }, { "作废", 1 } }, ByStatus(rows));
            b.Set("txtYear", "2033");
            // A year with no tasks gives no rows at all, not rows of zero.
            Assert.Empty(Rows(b));
        }

        [Fact]
        public void EachReportIsExported() {
            WangwuTasks();
            // Each of the four submission reports opens with its default period and must list 张三.
            foreach (string page in new[] { "rptBulletinSubmitDay", "rptBulletinSubmitWeek", "rptBulletinSubmitMonth", "rptBulletinFinish" }) {
                Browser b = Open("admin", "admin", "/View/Report/" + page + ".aspx");
                List<Dictionary<string, object>> rows = Rows(b);
                Assert.Contains(rows, r => (string)r["PS_Name"] == "张三");
                AssertExported(b, rows);
            }
            Browser t = Open("wangwu", "345678", "/View/Report/rptTaskFinish.aspx");
            t.Set("txtYear", "2034");
            List<Dictionary<string, object>> tasks = Rows(t);
            Assert.NotEmpty(tasks);
            AssertExported(t, tasks);
        }

        [Fact]
        public void EmptyYearOrDateCountsFromTheFirstOfThisMonthOrOverAllTasks() {
            WangwuTasks();
            DateTime today = DateTime.Today;
            int weekdays = 0;
            // Counts weekdays from the first of this month to today, both ends included. If the
            // 1st is a Monday and today is the 3rd, that makes 3.
            for (DateTime d = new DateTime(today.Year, today.Month, 1); d <= today; d = d.AddDays(1)) {
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) weekdays++;
            }
            Browser day = Open("admin", "admin", "/View/Report/rptBulletinSubmitDay.aspx");
            day.Set("dtStartDate", "");
            day.Set("dtEndDate", today.ToString("yyyy-MM-dd"));
            // With no start date, the day report counts from the first of this month. Someone who
            // sent more reports than there were weekdays still gets 0, never less.
            Assert.All(Rows(day), r => Assert.Equal(Math.Max(weekdays - N(r, "DaySubmitedNum"), 0), N(r, "DaySubmitNum")));

            // Gives person 3 a report for this month, so at least one row has a submission.
            Month(3, new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("yyyy-MM-dd"));
            Browser m = Open("admin", "admin", "/View/Report/rptBulletinSubmitMonth.aspx");
            m.Set("numStartYear", "");
            m.Set("cbStartMonth", "1");
            List<Dictionary<string, object>> rows = Rows(m);
            Assert.True(N(Person(rows, "李四"), "MonthSubmitedNum") >= 1);
            // With no start year only this month counts, whatever start month is set. One report
            // or more leaves 0 missing, and none leaves 1.
            Assert.All(rows, r => Assert.Equal(N(r, "MonthSubmitedNum") >= 1 ? 0 : 1, N(r, "MonthSubmitNum")));

            Browser t = Open("wangwu", "345678", "/View/Report/rptTaskFinish.aspx");
            t.Set("txtYear", "");
            Dictionary<string, int> all = ByStatus(Rows(t));
            int mine = Convert.ToInt32(DbHelperSQL.GetSingle("select count(*) from TB_TaskPerson where TP_Person=4"));
            // An empty year covers all of person 4's tasks, so the per-status sums add up to every
            // TB_TaskPerson row of that person.
            Assert.Equal(mine, all.Values.Sum());
        }

        [Fact]
        public void BackMgrMenuOpensEveryReport() {
            Browser b = Open("admin", "admin", "/View/backMgr.aspx");
            foreach (string page in new[] { "rptBulletinSubmitDay", "rptBulletinSubmitWeek", "rptBulletinSubmitMonth", "rptBulletinFinish", "rptBulletinReview", "rptTaskFinish", "rptTaskPerformance" }) {
                // Every report must be linked from the menu and must render its report grid.
                Assert.Contains("Report/" + page + ".aspx", b.Html);
                Browser p = Open("admin", "admin", "/View/Report/" + page + ".aspx");
                Assert.Contains("GridPanelReport", p.Html);
            }
        }

        [Fact]
        public void DayReportsAreDueOnWeekdaysOnly() {
            Day(4, "2034-06-10");
            Day(4, "2034-06-12");
            Browser b = Open("admin", "admin", "/View/Report/rptBulletinSubmitDay.aspx");
            b.Set("dtStartDate", "2034-06-10");
            b.Set("dtEndDate", "2034-06-11");
            // 2034-06-10 and 06-11 are a Saturday and a Sunday, so nothing is due. The Saturday
            // report does not push missing below 0.
            Dictionary<string, object> weekend = Person(Rows(b), "王五");
            Assert.Equal(new[] { 1, 0 }, new[] { N(weekend, "DaySubmitedNum"), N(weekend, "DaySubmitNum") });
            b.Set("dtEndDate", "2034-06-12");
            Dictionary<string, object> monday = Person(Rows(b), "王五");
            // Adding Monday 06-12 makes 1 day due against 2 reports, which still leaves 0 missing.
            Assert.Equal(new[] { 2, 0 }, new[] { N(monday, "DaySubmitedNum"), N(monday, "DaySubmitNum") });
            b.Set("dtStartDate", "2034-06-13");
            b.Set("dtEndDate", "2034-06-16");
            Dictionary<string, object> after = Person(Rows(b), "王五");
            // Tuesday 06-13 to Friday 06-16 has 4 days due and none sent.
            Assert.Equal(new[] { 0, 4 }, new[] { N(after, "DaySubmitedNum"), N(after, "DaySubmitNum") });
        }

        [Fact]
        public void ReportsListOnlyMeAndPeopleOfMyDepartmentTree() {
            // A plain user sees only himself and the people of his department tree.
            Browser z = Open("zhangsan", "123456", "/View/Report/rptBulletinSubmitWeek.aspx");
            List<string> names = Rows(z).Select(r => (string)r["PS_Name"]).ToList();
            Assert.Contains("张三", names);
            Assert.DoesNotContain("李四", names);
            Assert.DoesNotContain("系统管理员", names);
            Browser a = Open("admin", "admin", "/View/Report/rptBulletinSubmitWeek.aspx");
            // Assert.Subset takes the superset first, so all four names must be among admin's
            // rows.
            Assert.Subset(new HashSet<string>(Rows(a).Select(r => (string)r["PS_Name"])), new HashSet<string> { "系统管理员", "张三", "李四", "王五" });
        }

        [Fact]
        public void TaskPeriodIsAYearAQuarterOrAMonth() {
            WangwuTasks();
            Browser b = Open("wangwu", "345678", "/View/Report/rptTaskFinish.aspx");
            b.Set("txtYear", "2034");
            b.Set("cbDateType", "2");
            Answer shown = b.DirectEvent("cbDateType", "Change");
            // Switching to quarters shows cbQuarter. cbDateType "2" is a quarter and "3" a month.
            Assert.Equal(false, shown.State("cbQuarter", "hidden"));
            // Q1 holds the February task and the one ending 31 March. Q2 holds the 1 April task
            // and the May task. Q3 holds none.
            b.Set("cbQuarter", "1");
            Assert.Equal(new Dictionary<string, int> { { "新建", 1 }, { "已接受", 1 } }, ByStatus(Rows(b)));
            b.Set("cbQuarter", "2");
            Assert.Equal(new Dictionary<string, int> { { "新建", 1 }, { "作废", 1 } }, ByStatus(Rows(b)));
            b.Set("cbQuarter", "3");
            Assert.Empty(Rows(b));

            b.Set("cbDateType", "3");
            Answer month = b.DirectEvent("cbDateType", "Change");
            Assert.Equal(true, month.State("cbQuarter", "hidden"));
            Assert.Equal(false, month.State("cbMonth", "hidden"));
            b.Set("cbMonth", "3");
            Assert.Equal(new Dictionary<string, int> { { "已接受", 1 } }, ByStatus(Rows(b)));
            b.Set("cbMonth", "4");
            Assert.Equal(new Dictionary<string, int> { { "作废", 1 } }, ByStatus(Rows(b)));
            b.Set("cbMonth", "5");
            Assert.Equal(new Dictionary<string, int> { { "新建", 1 } }, ByStatus(Rows(b)));
        }

        [Fact]
        public void WeekAndMonthReportsAreDueOnMondaysAndFirsts() {
            // 2034-08-07 is a Monday. The range 08-08 to 08-13 contains no Monday, so nothing is
            // due and the report of the 7th falls outside.
            Week(3, "2034-08-07");
            Browser w = Open("admin", "admin", "/View/Report/rptBulletinSubmitWeek.aspx");
            w.Set("dtStartDate", "2034-08-08");
            w.Set("dtEndDate", "2034-08-13");
            Dictionary<string, object> none = Person(Rows(w), "李四");
            Assert.Equal(new[] { 0, 0 }, new[] { N(none, "WeekSubmitedNum"), N(none, "WeekSubmitNum") });
            w.Set("dtStartDate", "2034-08-07");
            Dictionary<string, object> one = Person(Rows(w), "李四");
            // Starting from 08-07 makes one Monday due, and the report covers it.
            Assert.Equal(new[] { 1, 0 }, new[] { N(one, "WeekSubmitedNum"), N(one, "WeekSubmitNum") });

            Browser m = Open("admin", "admin", "/View/Report/rptBulletinSubmitMonth.aspx");
            m.Set("numStartYear", "2034");
            m.Set("cbStartMonth", "11");
            m.Set("numEndYear", "2035");
            m.Set("cbEndMonth", "2");
            Dictionary<string, object> wangwu = Person(Rows(m), "王五");
            // November 2034 to February 2035 crosses the year boundary and counts as 4 months.
            Assert.Equal(new[] { 0, 4 }, new[] { N(wangwu, "MonthSubmitedNum"), N(wangwu, "MonthSubmitNum") });
        }

        [Fact]
        public void CopiedSalesReportsSumOrganisationSalesInThePeriod() {
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrg (EP_Name) values (N'报表测试甲公司')");
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrg (EP_Name) values (N'报表测试乙公司')");
            // max(EP_Code) picks the organisation just inserted when the same name is left over
            // from an earlier run.
            int a = Convert.ToInt32(DbHelperSQL.GetSingle("select max(EP_Code) from TB_CustomerOrg where EP_Name=N'报表测试甲公司'"));
            int c = Convert.ToInt32(DbHelperSQL.GetSingle("select max(EP_Code) from TB_CustomerOrg where EP_Name=N'报表测试乙公司'"));
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrgSales (COS_Organize,COS_Amount,COS_SaleDate) values (" + a + ",100,'2034-03-31')");
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrgSales (COS_Organize,COS_Amount,COS_SaleDate) values (" + a + ",50,'2034-04-01')");
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrgSales (COS_Organize,COS_Amount,COS_SaleDate) values (" + c + ",70,'2034-03-01')");
            foreach (string page in new[] { "rptBulletinReview", "rptTaskPerformance" }) {
                Browser b = Open("admin", "admin", "/View/Report/" + page + ".aspx");
                // sums re-reads the grid on every call, keeps only the test organisations, and
                // keys them by name.
                Func<Dictionary<string, decimal>> sums = () => Rows(b).Where(r => ((string)r["OrgName"]).StartsWith("报表测试")).ToDictionary(r => (string)r["OrgName"], r => Convert.ToDecimal(r["Amount"]));
                b.Set("txtYear", "2034");
                // Year 2034: 甲 has 100 + 50 = 150 and 乙 has 70.
                Assert.Equal(new Dictionary<string, decimal> { { "报表测试甲公司", 150 }, { "报表测试乙公司", 70 } }, sums());
                b.Set("cbDateType", "2");
                b.Set("cbQuarter", "1");
                // Q1 ends on 31 March, so 甲 keeps only the 100. 乙's 70 from 1 March stays.
                Assert.Equal(new Dictionary<string, decimal> { { "报表测试甲公司", 100 }, { "报表测试乙公司", 70 } }, sums());
                b.Set("cbDateType", "3");
                b.Set("cbMonth", "4");
                // April holds only 甲's 50. 乙 has no sales that month and gets no row.
                Assert.Equal(new Dictionary<string, decimal> { { "报表测试甲公司", 50 } }, sums());
                b.Set("txtYear", "2035");
                // With April still chosen, 2035 has no sales at all.
                Assert.Empty(sums());
            }
        }
    }
}
