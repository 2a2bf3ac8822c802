using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Ixtalix.Tests {
    // Work reports: my reports (write with a type and an attachment, edit, view, delete, text from my tasks),
    // the report centre (subordinates' reports reviewed), daily reports reviewed over a week, exports.
    [Collection("db")]
    public class BulletinTests {
        const string Mine = "/View/Bulletin/MyBulletin.aspx", Edit = "/View/Bulletin/MyBulletinEdit.aspx", View = "/View/Bulletin/MyBulletinView.aspx",
            Centre = "/View/Bulletin/BulletinCenter.aspx", DayReview = "/View/Bulletin/MyBulletinDayReview.aspx";
        readonly DatabaseFixture fixture;
        public BulletinTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get("/View/backMgr.aspx");
            b.Get(page);
            return b;
        }

        static object Scalar(string sql, params object[] args) {
            return DbHelperSQL.GetSingle(sql, args.Select((a, i) => new SqlParameter("@p" + i, a)).ToArray());
        }
        static DataRow Row(string sql, params object[] args) {
            return DbHelperSQL.Query(sql, args.Select((a, i) => new SqlParameter("@p" + i, a)).ToArray()).Tables[0].Rows.Cast<DataRow>().Single();
        }
        static string Unique(string s) { return s + Guid.NewGuid().ToString("N").Substring(0, 8); }

        // A report saved from MyBulletinEdit (type 31 日报 ... 35 年报), with an attachment when one is given; returns its BR_Code.
        static int SaveReport(Browser edit, string name, string type, string start, string end, string content, string file = null) {
            edit.Set("TxtBR_Name", name);
            edit.Set("CbType", type);
            edit.Set("Dtbr_startdate", start);
            edit.Set("Dtbr_enddate", end);
            edit.Set("numBR_EstPrecent", "80");
            edit.Set("numBR_AuditPrecent", "60");
            edit.Set("TxtBR_Summarize", "概述" + name);
            Dictionary<string, object> editor = new Dictionary<string, object> { { "myGetEditor", new JavaScriptSerializer().Serialize(content) } };
            Answer a = file == null ? edit.DirectEvent("BtnSave", "Click", editor) : edit.DirectEvent("BtnSave", "File1", file, Encoding.UTF8.GetBytes("附件"), editor);
            Assert.Contains("成功", a.Messages);
            return Convert.ToInt32(Scalar("select max(BR_Code) from TB_BulletinReport where BR_Name=@p0", name));
        }

        static int DayReport(int person, string date, string summary) {
            DbHelperSQL.ExecuteSql("insert into TB_BulletinReportDay (BRD_BulletinDate,BRD_Person,BRD_Summarize,BRD_SubmitDate,BRD_FinishedStatus,BRD_BulletinStatus) values (@p0,@p1,@p2,@p0,0,0)",
                new SqlParameter("@p0", DateTime.Parse(date, CultureInfo.InvariantCulture)), new SqlParameter("@p1", person), new SqlParameter("@p2", summary));
            return Convert.ToInt32(Scalar("select max(BRD_Code) from TB_BulletinReportDay where BRD_Summarize=@p0", summary));
        }

        static List<Dictionary<string, object>> Rows(Browser b, string store) {
            int total;
            return b.Refresh(store, 0, 1000).Rows(store, out total);
        }

        static ISheet Export(Browser b, string store) {
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(Rows(b, store)));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            return new HSSFWorkbook(new MemoryStream(file)).GetSheetAt(0);
        }

        static List<string> Texts(IRow row) { return Enumerable.Range(0, row.LastCellNum).Select(j => row.GetCell(j).StringCellValue).ToList(); }

        [Fact]
        public void ReportIsWrittenWithTypeAndAttachmentEditedAndDeleted() {
            string name = Unique("日报");
            Browser edit = Open("zhangsan", "123456", Edit);
            int id = SaveReport(edit, name, "31", "2026-03-02", "2026-03-02", "<p>今天拜访了客户</p>", "visit.txt");
            DataRow r = Row("select BR_Type,BR_Maker,BR_StartDate,BR_EstPrecent,BR_IsAudit from TB_BulletinReport where BR_Code=@p0", id);
            Assert.Equal(31, Convert.ToInt32(r["BR_Type"]));
            Assert.Equal(2, Convert.ToInt32(r["BR_Maker"]));
            Assert.Equal(new DateTime(2026, 3, 2), Convert.ToDateTime(r["BR_StartDate"]));
            Assert.Equal(80m, Convert.ToDecimal(r["BR_EstPrecent"]));
            Assert.Equal("<p>今天拜访了客户</p>", Scalar("select BRC_Content from TB_BulletinReportContent where BRC_Code=@p0", id));
            DataRow att = Row("select BPA_FileName,BPA_FilePath from TB_BulletinReportAttachment where BPA_Bulletin=@p0", id);
            Assert.Equal("visit.txt", att["BPA_FileName"]);
            Assert.True(File.Exists(Path.Combine(fixture.WebRoot, att["BPA_FilePath"].ToString().TrimStart('/'))));

            // Opened again, the report shows its own type (not the new report's default) and keeps it when saved.
            edit.Get(Edit + "?id=" + id);
            Assert.Equal(name, edit.Field("TxtBR_Name"));
            Assert.Equal("31", edit.Field("CbType"));
            Assert.Contains("今天拜访了客户", edit.Html);
            edit.Set("TxtBR_Name", name + "改");
            Assert.Contains("成功", edit.DirectEvent("BtnSave", "Click", new Dictionary<string, object> { { "myGetEditor", "\"改过的内容\"" } }).Messages);
            r = Row("select BR_Name,BR_Type from TB_BulletinReport where BR_Code=@p0", id);
            Assert.Equal(name + "改", r["BR_Name"]);
            Assert.Equal(31, Convert.ToInt32(r["BR_Type"]));
            Assert.Equal("改过的内容", Scalar("select BRC_Content from TB_BulletinReportContent where BRC_Code=@p0", id));
            // Saved again without a new file, it keeps its attachment until the attachment is marked for removal.
            int attId = Convert.ToInt32(Scalar("select BRA_Code from TB_BulletinReportAttachment where BPA_Bulletin=@p0", id));
            edit.Set("HidDelData", attId + ";");
            Assert.Contains("成功", edit.DirectEvent("BtnSave", "Click", new Dictionary<string, object> { { "myGetEditor", "\"改过的内容\"" } }).Messages);
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportAttachment where BPA_Bulletin=@p0", id)));
            Assert.False(File.Exists(Path.Combine(fixture.WebRoot, att["BPA_FilePath"].ToString().TrimStart('/'))));

            Browser list = Open("zhangsan", "123456", Mine);
            Dictionary<string, object> row = Rows(list, "tb_bulletinreport_MainStore").Single(x => Convert.ToInt32(x["BR_Code"]) == id);
            Assert.Equal("日报", row["TypeName"]);
            Assert.Contains("MyBulletinEdit.aspx?id=" + id, list.DirectEvent("BtnEdit", "Click", new Dictionary<string, object> { { "Editid", id.ToString() } }).State("PopupWin", "html").ToString());
            list.Select("tb_bulletinreport_Grid", id);
            Assert.Contains("成功", list.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReport where BR_Code=@p0", id)));
        }

        [Fact]
        public void EditButtonFollowsTheEditRight() {
            Assert.Contains("id=\"BtnEdit\"", Open("wangwu", "345678", Mine).Html);
            DbHelperSQL.ExecuteSql("update TB_RoleMenu set RM_Permission='1101010' where RM_Role=2 and RM_Menu=24");
            try {
                Assert.DoesNotContain("id=\"BtnEdit\"", Open("wangwu", "345678", Mine).Html);
            } finally {
                DbHelperSQL.ExecuteSql("update TB_RoleMenu set RM_Permission='1111010' where RM_Role=2 and RM_Menu=24");
            }
        }

        [Fact]
        public void ReportIsViewed() {
            string name = Unique("周报");
            int id = SaveReport(Open("zhangsan", "123456", Edit), name, "32", "2026-03-02", "2026-03-08", "<b>本周完成三项工作</b>");
            Browser view = Open("admin", "admin", View + "?id=" + id);
            Assert.Equal(name, view.Field("TxtBR_Name"));
            Assert.Equal("32", view.Field("CbType"));
            Assert.Equal("2026-03-08", view.Field("Dtbr_enddate"));
            Assert.Contains("<b>本周完成三项工作</b>", view.Html);
        }

        [Fact]
        public void ReportTextIsGeneratedFromMyTasks() {
            string task = Unique("生成任务");
            DbHelperSQL.ExecuteSql("insert into TB_Tasks (TK_Name,TK_StartDate,TK_EndDate,TK_Status,TK_Maker) values (@p0,'2031-05-06 09:00:00','2031-05-08 18:00:00',0,4)",
                new SqlParameter("@p0", task));
            int tk = Convert.ToInt32(Scalar("select max(TK_Code) from TB_Tasks where TK_Name=@p0", task));
            DbHelperSQL.ExecuteSql("insert into TB_TaskPerson (TP_Task,TP_Person) values (" + tk + ",4)");

            Browser edit = Open("wangwu", "345678", Edit);
            // A daily report takes the tasks still running in its dates ...
            edit.Set("CbType", "31");
            edit.Set("CbType_SelectedText", "日报");
            edit.Set("Dtbr_startdate", "2031-05-07");
            edit.Set("Dtbr_enddate", "2031-05-07");
            Assert.Equal(task + "<br/>", edit.DirectEvent("btnGenerate").State("HidText", "value"));
            // ... a weekly report the tasks that started in them.
            edit.Set("CbType", "32");
            edit.Set("CbType_SelectedText", "周报");
            Assert.Equal("", edit.DirectEvent("btnGenerate").State("HidText", "value") ?? "");
            edit.Set("Dtbr_startdate", "2031-05-04");
            edit.Set("Dtbr_enddate", "2031-05-10");
            Assert.Equal(task + "<br/>", edit.DirectEvent("btnGenerate").State("HidText", "value"));
        }

        [Fact]
        public void EmptyDatesAndPercentsAreSavedAsDefaults() {
            string name = Unique("空日期");
            Browser edit = Open("zhangsan", "123456", Edit);
            edit.Set("TxtBR_Name", name);
            edit.Set("CbType", "33");
            edit.Set("Dtbr_startdate", "");
            edit.Set("Dtbr_enddate", "");
            edit.Set("numBR_EstPrecent", "");
            edit.Set("numBR_AuditPrecent", "");
            Assert.Contains("成功", edit.DirectEvent("BtnSave", "Click", new Dictionary<string, object> { { "myGetEditor", "" } }).Messages);
            DataRow r = Row("select BR_StartDate,BR_EndDate,BR_EstPrecent,BR_AuditPrecent from TB_BulletinReport where BR_Name=@p0", name);
            Assert.Equal(new DateTime(1900, 1, 1), Convert.ToDateTime(r["BR_StartDate"]));
            Assert.Equal(new DateTime(1900, 1, 1), Convert.ToDateTime(r["BR_EndDate"]));
            Assert.Equal(0m, Convert.ToDecimal(r["BR_EstPrecent"]));
            Assert.Equal(0m, Convert.ToDecimal(r["BR_AuditPrecent"]));
        }

        [Fact]
        public void SubordinateReportIsReviewedFromReportCentre() {
            string name = Unique("下属日报");
            int id = SaveReport(Open("zhangsan", "123456", Edit), name, "31", "2026-03-03", "2026-03-03", "内容");
            Browser centre = Open("admin", "admin", Centre);
            Dictionary<string, object> row = Rows(centre, "tb_bulletinreport_MainStore").Single(x => Convert.ToInt32(x["BR_Code"]) == id);
            Assert.Equal("张三", row["PS_Name"]);
            Assert.Contains("MyBulletinView.aspx?id=" + id, centre.DirectEvent("BtnView", "Click", new Dictionary<string, object> { { "Viewid", id.ToString() } }).State("PopupWin", "html").ToString());

            centre.Set("HidSelectID", id.ToString());
            centre.Set("taContent", "已阅，写得清楚");
            Answer a = centre.DirectEvent("BtnReview");
            Assert.Contains("成功", a.Messages);
            Assert.True(a.Has("reload"));
            DataRow r = Row("select BR_IsAudit,BR_Evaluation,BR_Evaluater,BR_Name,BR_Type from TB_BulletinReport where BR_Code=@p0", id);
            Assert.Equal(1, Convert.ToInt32(r["BR_IsAudit"]));
            Assert.Equal("已阅，写得清楚", r["BR_Evaluation"]);
            Assert.Equal(1, Convert.ToInt32(r["BR_Evaluater"]));
            Assert.Equal(name, r["BR_Name"]);
            // The writer sees the review in his own list.
            Assert.Equal("已阅，写得清楚", Rows(Open("zhangsan", "123456", Mine), "tb_bulletinreport_MainStore").Single(x => Convert.ToInt32(x["BR_Code"]) == id)["BR_Evaluation"]);
        }

        [Fact]
        public void ReportCentreListsOnlyReportsOfPeopleInMyDepartmentTree() {
            int zhangsan = SaveReport(Open("zhangsan", "123456", Edit), Unique("张三的"), "31", "2026-03-04", "2026-03-04", "");
            int lisi = SaveReport(Open("lisi", "234567", Edit), Unique("李四的"), "31", "2026-03-04", "2026-03-04", "");
            int admin = SaveReport(Open("admin", "admin", Edit), Unique("管理员的"), "31", "2026-03-04", "2026-03-04", "");
            // admin heads 总公司, over 行政部 (zhangsan) and 销售部 (lisi); his own report is not his to review.
            List<int> ids = Rows(Open("admin", "admin", Centre), "tb_bulletinreport_MainStore").Select(x => Convert.ToInt32(x["BR_Code"])).ToList();
            Assert.Contains(zhangsan, ids);
            Assert.Contains(lisi, ids);
            Assert.DoesNotContain(admin, ids);
            // zhangsan's 行政部 has nobody else: his centre shows neither lisi's nor admin's reports, nor his own.
            ids = Rows(Open("zhangsan", "123456", Centre), "tb_bulletinreport_MainStore").Select(x => Convert.ToInt32(x["BR_Code"])).ToList();
            Assert.DoesNotContain(lisi, ids);
            Assert.DoesNotContain(admin, ids);
            Assert.DoesNotContain(zhangsan, ids);
            // My reports are only mine.
            ids = Rows(Open("lisi", "234567", Mine), "tb_bulletinreport_MainStore").Select(x => Convert.ToInt32(x["BR_Code"])).ToList();
            Assert.Contains(lisi, ids);
            Assert.DoesNotContain(zhangsan, ids);
        }

        [Fact]
        public void DailyReportsAreReviewedOverAWeekWithPreviousAndNext() {
            string tag = Unique("日报");
            int before = DayReport(2, "2025-03-02", tag + "上周日");
            int monday = DayReport(2, "2025-03-03", tag + "周一");
            int sunday = DayReport(3, "2025-03-09", tag + "周日");
            int next = DayReport(3, "2025-03-10", tag + "下周一");
            int own = DayReport(1, "2025-03-05", tag + "自己的");
            Browser b = Open("admin", "admin", DayReview);
            Func<List<int>> shown = () => Rows(b, "bbrdStore").Where(r => ((string)r["BRD_Summarize"] ?? "").StartsWith(tag)).Select(r => Convert.ToInt32(r["BRD_Code"])).OrderBy(x => x).ToList();

            b.Set("dtStartDate", "2025-03-03");
            b.Set("dtEndDate", "2025-03-09");
            Assert.Equal(new List<int> { monday, sunday }, shown());

            Answer prev = b.DirectEvent("btnQryPrev");
            Assert.Equal("2025-02-24", prev.State("dtStartDate", "value"));
            Assert.Equal("2025-03-02", prev.State("dtEndDate", "value"));
            Assert.Equal(new List<int> { before }, shown());
            b.DirectEvent("btnQryNext");
            b.DirectEvent("btnQryNext");
            Assert.Equal("2025-03-10", b.Field("dtStartDate"));
            Assert.Equal("2025-03-16", b.Field("dtEndDate"));
            Assert.Equal(new List<int> { next }, shown());

            // The query button fills the grid for the dates typed.
            b.Set("dtStartDate", "2025-03-03");
            b.Set("dtEndDate", "2025-03-09");
            Answer q = b.DirectEvent("btnFormQuery");
            int total;
            Assert.Equal(new List<int> { monday, sunday }, q.Rows("bbrdStore", out total).Where(r => ((string)r["BRD_Summarize"] ?? "").StartsWith(tag)).Select(r => Convert.ToInt32(r["BRD_Code"])).OrderBy(x => x).ToList());
            Assert.DoesNotContain(own, shown());

            // Reviewed: a review is stored and the day report counts as reviewed.
            b.Set("Hid", monday.ToString());
            b.Set("HidSel", "");
            b.Set("taContent", tag + "批阅");
            Assert.Contains("成功", b.DirectEvent("BtnReview").Messages);
            DataRow rv = Row("select BRR_Code,BRR_Bulletin,BRR_Scorer,BRR_IsScore from TB_BulletinReportReview where BRR_ScoreInfo=@p0", tag + "批阅");
            Assert.Equal(monday, Convert.ToInt32(rv["BRR_Bulletin"]));
            Assert.Equal(1, Convert.ToInt32(rv["BRR_Scorer"]));
            Assert.Equal(1, Convert.ToInt32(Scalar("select BRD_BulletinStatus from TB_BulletinReportDay where BRD_Code=@p0", monday)));
            Dictionary<string, object> row = Rows(b, "bbrdStore").Single(r => Convert.ToInt32(r["BRD_Code"]) == monday);
            Assert.Equal(tag + "批阅", row["BRR_ScoreInfo"]);

            // Reviewed again, the same review is changed.
            b.Set("HidSel", rv["BRR_Code"].ToString());
            b.Set("taContent", tag + "再批");
            Assert.Contains("成功", b.DirectEvent("BtnReview").Messages);
            Assert.Equal(tag + "再批", Scalar("select BRR_ScoreInfo from TB_BulletinReportReview where BRR_Code=@p0", rv["BRR_Code"]));
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(1) from TB_BulletinReportReview where BRR_Bulletin=@p0", monday)));
        }

        [Fact]
        public void DayReviewOpensOnLastWeekAndStartDateMovesTheEnd() {
            Browser b = Open("admin", "admin", DayReview);
            DateTime today = DateTime.Today;
            // Monday of the week before (Sunday counts as the week's first day) to the Sunday after it.
            DateTime start = today.AddDays(1 - (int)today.DayOfWeek - 7);
            Assert.Equal(start.ToString("yyyy-MM-dd"), b.Field("dtStartDate"));
            Assert.Equal(start.AddDays(6).ToString("yyyy-MM-dd"), b.Field("dtEndDate"));
            Assert.Equal(DayOfWeek.Monday, start.DayOfWeek);

            b.Set("dtStartDate", "2025-06-04");
            Assert.Equal("2025-06-11", b.DirectEvent("dtStartDate", "Change").State("dtEndDate", "value"));
            // Previous from a mid-week date goes to the Monday of the week before it.
            Assert.Equal("2025-05-26", b.DirectEvent("btnQryPrev").State("dtStartDate", "value"));
        }

        [Fact]
        public void ListsAreExported() {
            string name = Unique("导出");
            int id = SaveReport(Open("zhangsan", "123456", Edit), name, "32", "2026-03-09", "2026-03-15", "内容");
            ISheet mine = Export(Open("zhangsan", "123456", Mine), "tb_bulletinreport_MainStore");
            List<string> head = Texts(mine.GetRow(0));
            Assert.Contains("简报标题", head);
            Assert.Contains("类型", head);
            Assert.DoesNotContain("BR_Code", head);
            Assert.DoesNotContain("BRC_Content", head);
            Assert.Contains(Enumerable.Range(1, mine.LastRowNum).Select(i => Texts(mine.GetRow(i))), t => t.Contains(name) && t.Contains("周报") && t.Contains("2026-03-09 00:00:00"));

            ISheet centre = Export(Open("admin", "admin", Centre), "tb_bulletinreport_MainStore");
            Assert.Contains("姓名", Texts(centre.GetRow(0)));
            Assert.DoesNotContain("BR_Evaluation", Texts(centre.GetRow(0)));
            Assert.Contains(Enumerable.Range(1, centre.LastRowNum).Select(i => Texts(centre.GetRow(i))), t => t.Contains(name) && t.Contains("张三"));

            string tag = Unique("导出日报");
            DayReport(3, "2025-04-08", tag);
            Browser day = Open("admin", "admin", DayReview);
            day.Set("dtStartDate", "2025-04-07");
            day.Set("dtEndDate", "2025-04-13");
            ISheet days = Export(day, "bbrdStore");
            Assert.Contains("姓名", Texts(days.GetRow(0)));
            Assert.Contains(Enumerable.Range(1, days.LastRowNum).Select(i => Texts(days.GetRow(i))), t => t.Contains(tag) && t.Contains("李四"));
        }
    }
}
