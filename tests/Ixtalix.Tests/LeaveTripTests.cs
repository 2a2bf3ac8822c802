using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Ixtalix.Tests {
    // Leave requests and business trips: apply, edit, delete, approve or reject, count per department, export.
    [Collection("db")]
    public class LeaveTripTests {
        const string Leave = "/View/Office/Vacation/VacationApply.aspx", LeaveAudit = "/View/Office/Vacation/VacationAudit.aspx",
            LeaveCount = "/View/Office/Vacation/VacationDeptPsnCount.aspx", Trip = "/View/Office/BusinessTrip/BusinessTripApply.aspx",
            TripAudit = "/View/Office/BusinessTrip/BusinessTripAudit.aspx", TripCount = "/View/Office/BusinessTrip/BusinessTripDeptPsnCount.aspx";
        readonly DatabaseFixture fixture;
        public LeaveTripTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            // The main frame puts the user's menu rights (Session["MenuList"]) the pages read.
            b.Get("/View/backMgr.aspx");
            b.Get(page);
            return b;
        }

        static object Scalar(string sql, params object[] args) {
            return DbHelperSQL.GetSingle(sql, args.Select((a, i) => new SqlParameter("@p" + i, a)).ToArray());
        }
        static int Int(string sql, params object[] args) { return Convert.ToInt32(Scalar(sql, args)); }

        // A leave request saved from the open VacationApply page (Hid empty: a new one); returns its VAI_Code.
        static int SaveLeave(Browser b, string cause, string day, string days, string type = "12", string level = "2", string hid = "") {
            b.Set("Hid", hid);
            b.Set("dtStartDate", day);
            b.Set("tfStartDate", "09:00");
            b.Set("dtEndDate", day);
            b.Set("tfEndDate", "18:00");
            b.Set("NumDays", days);
            b.Set("NumHours", "0");
            b.Set("CbVType", type);
            b.Set("CbLevel", level);
            b.Set("TxtVAI_Cause", cause);
            Assert.Contains("成功", b.DirectEvent("BtnSave").Messages);
            return Int("select max(VAI_Code) from TB_VacationApplyInfo where VAI_Cause=@p0", cause);
        }

        int NewLeave(string cause, string day = "2030-06-03", string days = "1", string user = "zhangsan", string password = "123456") {
            return SaveLeave(Open(user, password, Leave), cause, day, days);
        }

        static int SaveTrip(Browser b, string cause, string start, string end, string hid = "") {
            b.Set("Hid", hid);
            b.Set("CbOutType", "52");
            b.Set("dtApplyDate", start);
            b.Set("dtStartDate", start);
            b.Set("tfStartDate", "08:30");
            b.Set("dtEndDate", end);
            b.Set("tfEndDate", "17:30");
            b.Set("TxtAddress", "上海");
            b.Set("TxtMoney", "1500");
            b.Set("TxtWork", "拜访客户");
            b.Set("TxtCause", cause);
            Assert.Contains("成功", b.DirectEvent("BtnSave").Messages);
            return Int("select max(BTA_Code) from TB_BusinessTripApply where BTA_Cause=@p0", cause);
        }

        int NewTrip(string cause, string start = "2030-07-01", string end = "2030-07-03", string user = "zhangsan", string password = "123456") {
            return SaveTrip(Open(user, password, Trip), cause, start, end);
        }

        static Dictionary<string, object> Row(Answer a, string store, string key, object id) {
            int total;
            return a.Rows(store, out total).FirstOrDefault(r => Convert.ToString(r[key]) == Convert.ToString(id));
        }

        static ISheet Sheet(byte[] file) { return new HSSFWorkbook(new MemoryStream(file)).GetSheetAt(0); }

        static List<string> Column(ISheet sheet, string header) {
            IRow head = sheet.GetRow(0);
            int col = Enumerable.Range(0, head.LastCellNum).First(j => head.GetCell(j).StringCellValue == header);
            return Enumerable.Range(1, sheet.LastRowNum).Select(i => sheet.GetRow(i).GetCell(col).StringCellValue).ToList();
        }

        // ---- jobs ----

        [Fact]
        public void LeaveRequestIsMadeWithATypeFromTheDictionaryAndAPickedPerson() {
            Browser b = Open("zhangsan", "123456", Leave);
            Assert.Contains("病假", b.Html);
            Assert.Equal("张三", b.Field("Txtvai_Person"));
            Assert.Equal("2", b.Field("HidSales"));
            Answer picked = b.DirectMethod("QueryPopupWinInfo", "李");
            Assert.Equal("3", Convert.ToString(Row(picked, "PopupPersonStore", "PS_Name", "李四")["PS_Code"]));
            int id = SaveLeave(b, "请假-新建", "2030-06-03", "1.5");
            Assert.Equal(2, Int("select VAI_Person from TB_VacationApplyInfo where VAI_Code=@p0", id));
            Dictionary<string, object> row = Row(b.Refresh("tb_vacationapplyinfo_MainStore", 0, 1000), "tb_vacationapplyinfo_MainStore", "VAI_Code", id);
            Assert.Equal("病假", row["vType"]);
            Assert.Equal("紧急", row["vLevel"]);
            Assert.Equal("待审批", row["vStatus"]);
            Assert.Equal("2030-06-03T09:00:00", row["VAI_StartDate"]);
            Assert.Equal(1.5m, Convert.ToDecimal(row["VAI_Days"]));
        }

        [Fact]
        public void LeaveRequestIsEditedInPlace() {
            int id = NewLeave("请假-修改前");
            Browser b = Open("zhangsan", "123456", Leave);
            Assert.Equal(id, SaveSameLeave(b, id, "请假-修改后", "3"));
            Assert.Equal(0, Int("select count(1) from TB_VacationApplyInfo where VAI_Cause='请假-修改前'"));
            Assert.Equal(3m, Convert.ToDecimal(Scalar("select VAI_Days from TB_VacationApplyInfo where VAI_Code=@p0", id)));
        }

        static int SaveSameLeave(Browser b, int id, string cause, string days) {
            return SaveLeave(b, cause, "2030-06-10", days, "13", "1", id.ToString());
        }

        [Fact]
        public void LeaveRequestIsDeleted() {
            int one = NewLeave("请假-删除一"), two = NewLeave("请假-删除二");
            Browser b = Open("zhangsan", "123456", Leave);
            Assert.Contains("成功", b.DirectMethod("DeleteVacation", one, 0).Messages);
            b.Select("tb_vacationapplyinfo_Grid", two);
            Assert.Contains("成功", b.DirectEvent("BtnDel", "Click", new Dictionary<string, object> { { "VaiStatus", "0" } }).Messages);
            Assert.Equal(0, Int("select count(1) from TB_VacationApplyInfo where VAI_Code in (@p0,@p1)", one, two));
        }

        [Fact]
        public void ApproverApprovesOneLeaveAndRejectsAnotherWithAnOpinion() {
            int yes = NewLeave("请假-同意"), no = NewLeave("请假-退回");
            Browser b = Open("admin", "admin", LeaveAudit);
            Answer pending = b.Refresh("StoreVacationApplyAuditing", 0, 1000);
            Assert.Equal("张三", Row(pending, "StoreVacationApplyAuditing", "VAI_Code", yes)["PS_Name"]);
            Assert.NotNull(Row(pending, "StoreVacationApplyAuditing", "VAI_Code", no));
            // A page of one row still tells the pager how many are pending.
            int total, all;
            b.Refresh("StoreVacationApplyAuditing", 0, 1).Rows("StoreVacationApplyAuditing", out total);
            Assert.Equal(pending.Rows("StoreVacationApplyAuditing", out all).Count, total);

            b.Set("Hid", yes.ToString());
            Answer a = b.DirectMethod("VacationApplyAgree");
            Assert.Contains("成功", a.Messages);
            Assert.True(a.Has("reload"));
            b.Set("Hid", no.ToString());
            b.Set("txtIdeaView", "本周人手不足");
            Assert.Contains("成功", b.DirectEvent("BtnAuditSubmit").Messages);

            Assert.Equal(8, Int("select VAI_Status from TB_VacationApplyInfo where VAI_Code=@p0", yes));
            Assert.Equal(9, Int("select VAI_Status from TB_VacationApplyInfo where VAI_Code=@p0", no));
            Assert.Equal("同意", Scalar("select VA_BillView from TB_VacationAudit where VA_BillCode=@p0 and VA_Auditor=1 and VA_AuditStatus=8", yes));
            Assert.Equal("本周人手不足", Scalar("select VA_BillView from TB_VacationAudit where VA_BillCode=@p0 and VA_AuditStatus=9", no));
            Answer done = b.Refresh("StoreVacationApplyAudited", 0, 1000);
            Assert.Equal("审批通过", Row(done, "StoreVacationApplyAudited", "VAI_Code", yes)["vStatus"]);
            Assert.Equal("审批未通过", Row(done, "StoreVacationApplyAudited", "VAI_Code", no)["vStatus"]);
        }

        [Fact]
        public void MyDepartmentsLeaveDaysAreCountedOverAPeriod() {
            NewLeave("请假-统计一", "2031-03-02", "1.5");
            NewLeave("请假-统计二", "2031-03-30", "2");
            NewLeave("请假-统计外", "2031-04-01", "5");
            Browser b = Open("zhangsan", "123456", LeaveCount);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-01"), b.Field("dtStartDate"));
            b.Set("dtStartDate", "2031-03-01");
            b.Set("dtEndDate", "2031-03-31");
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("StoreReport").Rows("StoreReport", out total);
            Assert.Equal(3.5m, Convert.ToDecimal(rows.Single(r => (string)r["PS_Name"] == "张三")["days"]));
        }

        [Fact]
        public void TripRequestIsMadeWithATypeFromTheDictionary() {
            Browser b = Open("zhangsan", "123456", Trip);
            Assert.Contains("拜访客户", b.Html);
            Assert.Equal("2", b.Field("HidPerson"));
            Assert.Equal("4", Convert.ToString(Row(b.DirectMethod("QueryPopupWinInfo", "王"), "PopupPersonStore", "PS_Name", "王五")["PS_Code"]));
            int id = SaveTrip(b, "外出-新建", "2030-07-01", "2030-07-03");
            Dictionary<string, object> row = Row(b.Refresh("tb_businesstripapply_MainStore", 0, 1000), "tb_businesstripapply_MainStore", "BTA_Code", id);
            Assert.Equal("拜访客户", row["OutTypeName"]);
            Assert.Equal("待审批", row["vSTATUS"]);
            Assert.Equal("张三", row["PS_Name"]);
            Assert.Equal("2030-07-03T17:30:00", row["BTA_EndDate"]);
            Assert.Equal(2, Int("select BTA_Filler from TB_BusinessTripApply where BTA_Code=@p0", id));
        }

        [Fact]
        public void TripRequestIsEditedInPlace() {
            int id = NewTrip("外出-修改前");
            Assert.Equal(id, SaveTrip(Open("zhangsan", "123456", Trip), "外出-修改后", "2030-07-05", "2030-07-06", id.ToString()));
            Assert.Equal(0, Int("select count(1) from TB_BusinessTripApply where BTA_Cause='外出-修改前'"));
        }

        [Fact]
        public void TripRequestIsDeleted() {
            int one = NewTrip("外出-删除一"), two = NewTrip("外出-删除二");
            Browser b = Open("zhangsan", "123456", Trip);
            Assert.Contains("成功", b.DirectMethod("DeleteTrip", one, 0).Messages);
            b.Select("tb_businesstripapply_Grid", two);
            Assert.Contains("成功", b.DirectEvent("BtnDel", "Click", new Dictionary<string, object> { { "BtaStatus", "0" } }).Messages);
            Assert.Equal(0, Int("select count(1) from TB_BusinessTripApply where BTA_Code in (@p0,@p1)", one, two));
        }

        [Fact]
        public void ApproverApprovesOneTripAndRejectsAnother() {
            int yes = NewTrip("外出-同意"), no = NewTrip("外出-不同意");
            Browser b = Open("admin", "admin", TripAudit);
            Assert.NotNull(Row(b.Refresh("StorebusinesstripAuditing", 0, 1000), "StorebusinesstripAuditing", "BTA_Code", yes));
            b.Set("Hid", yes.ToString());
            Assert.Contains("成功", b.DirectMethod("BusinessTripAgree").Messages);
            b.Set("Hid", no.ToString());
            Assert.Contains("成功", b.DirectMethod("BusinessTripReject").Messages);
            Assert.Equal(8, Int("select BTA_Status from TB_BusinessTripApply where BTA_Code=@p0", yes));
            Assert.Equal(9, Int("select BTA_Status from TB_BusinessTripApply where BTA_Code=@p0", no));
            Assert.Equal("不同意", Scalar("select BTA_BillView from TB_BusinessTripAudit where BTA_BillCode=@p0", no));
            Answer done = b.Refresh("StorebusinesstripAudited", 0, 1000);
            Assert.Equal("审批通过", Row(done, "StorebusinesstripAudited", "BTA_Code", yes)["vSTATUS"]);
            Assert.Equal("审批未通过", Row(done, "StorebusinesstripAudited", "BTA_Code", no)["vSTATUS"]);
        }

        [Fact]
        public void MyDepartmentsTripDaysAreCountedOverAPeriod() {
            NewTrip("外出-统计一", "2032-03-02", "2032-03-04");
            NewTrip("外出-统计二", "2032-03-31", "2032-04-01");
            NewTrip("外出-统计外", "2032-04-02", "2032-04-09");
            Browser b = Open("zhangsan", "123456", TripCount);
            b.Set("dtStartDate", "2032-03-01");
            b.Set("dtEndDate", "2032-03-31");
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("StoreReport").Rows("StoreReport", out total);
            Assert.Equal(5, Convert.ToInt32(rows.Single(r => (string)r["PS_Name"] == "张三")["days"]));
        }

        [Fact]
        public void ListsAreExportedToExcel() {
            int leave = NewLeave("请假-导出"), trip = NewTrip("外出-导出");
            string type;
            Browser b = Open("zhangsan", "123456", Leave);
            int total;
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(b.Refresh("tb_vacationapplyinfo_MainStore", 0, 1000).Rows("tb_vacationapplyinfo_MainStore", out total)));
            ISheet sheet = Sheet(b.PostBack("BtnToExcel", out type));
            Assert.Contains("ms-excel", type);
            Assert.Contains("请假-导出", Column(sheet, "请假原由"));
            Assert.Contains("2030-06-03 09:00:00", Column(sheet, "请假开始时间"));
            Assert.DoesNotContain("VAI_Status", Enumerable.Range(0, sheet.GetRow(0).LastCellNum).Select(j => sheet.GetRow(0).GetCell(j).StringCellValue));
            Assert.Contains("审批状态", Enumerable.Range(0, sheet.GetRow(0).LastCellNum).Select(j => sheet.GetRow(0).GetCell(j).StringCellValue));

            b = Open("zhangsan", "123456", Trip);
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(b.Refresh("tb_businesstripapply_MainStore", 0, 1000).Rows("tb_businesstripapply_MainStore", out total)));
            Assert.Contains("外出-导出", Column(Sheet(b.PostBack("BtnToExcel", out type)), "事由"));

            foreach (string page in new[] { LeaveCount, TripCount }) {
                b = Open("zhangsan", "123456", page);
                b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(b.Refresh("StoreReport").Rows("StoreReport", out total)));
                sheet = Sheet(b.PostBack("BtnToExcel", out type));
                Assert.Contains("张三", Column(sheet, "姓名"));
                Assert.Equal(2, sheet.GetRow(0).LastCellNum);
            }
        }

        [Fact]
        public void DeletingAnApprovedLeaveIsRefused() {
            int id = NewLeave("请假-已审删");
            Browser a = Open("admin", "admin", LeaveAudit);
            a.Set("Hid", id.ToString());
            a.DirectMethod("VacationApplyAgree");
            Browser b = Open("zhangsan", "123456", Leave);
            Assert.Contains("不允许删除", b.DirectMethod("DeleteVacation", id, 8).Messages);
            b.Select("tb_vacationapplyinfo_Grid", id);
            Assert.Contains("不允许删除", b.DirectEvent("BtnDel", "Click", new Dictionary<string, object> { { "VaiStatus", "8" } }).Messages);
            Assert.Equal(1, Int("select count(1) from TB_VacationApplyInfo where VAI_Code=@p0", id));
        }

        [Fact]
        public void BackMgrMenuOpensEveryLeaveAndTripPage() {
            Browser b = Open("admin", "admin", "/View/backMgr.aspx");
            string menu = b.Html;
            foreach (string page in new[] { Leave, LeaveAudit, LeaveCount, Trip, TripAudit, TripCount }) {
                Assert.Contains(page.Substring("/View/".Length), menu);
                Assert.Contains("<form", b.Get(page));
                Assert.Equal(page, b.Url);
            }
        }

        // ---- audit status rules ----

        [Fact]
        public void PendingListHoldsOnlyPendingBillsOfManagedDepartmentsAndNotOwnOnes() {
            int lisi = NewLeave("请假-李四待批", user: "lisi", password: "234567");
            int own = NewLeave("请假-管理员自己", user: "admin", password: "admin");
            Browser admin = Open("admin", "admin", LeaveAudit);
            Answer pending = admin.Refresh("StoreVacationApplyAuditing", 0, 1000);
            Assert.NotNull(Row(pending, "StoreVacationApplyAuditing", "VAI_Code", lisi));
            Assert.Null(Row(pending, "StoreVacationApplyAuditing", "VAI_Code", own));
            Assert.All(pending.Rows("StoreVacationApplyAuditing", out int _), r => Assert.Equal("待审批", r["vStatus"]));

            // zhangsan manages 行政部 only: lisi (销售部) is not his to approve.
            Browser zhangsan = Open("zhangsan", "123456", LeaveAudit);
            Assert.Null(Row(zhangsan.Refresh("StoreVacationApplyAuditing", 0, 1000), "StoreVacationApplyAuditing", "VAI_Code", lisi));

            admin.Set("Hid", lisi.ToString());
            admin.DirectMethod("VacationApplyAgree");
            Assert.Null(Row(admin.Refresh("StoreVacationApplyAuditing", 0, 1000), "StoreVacationApplyAuditing", "VAI_Code", lisi));
            Assert.NotNull(Row(admin.Refresh("StoreVacationApplyAudited", 0, 1000), "StoreVacationApplyAudited", "VAI_Code", lisi));
        }

        [Fact]
        public void RejectWithoutOpinionSetsStatusNineAndAuditingAgainUpdatesTheSameAuditRecord() {
            int id = NewLeave("请假-再审");
            Browser b = Open("admin", "admin", LeaveAudit);
            b.Set("Hid", id.ToString());
            b.DirectMethod("VacationApplyReject");
            Assert.Equal(9, Int("select VAI_Status from TB_VacationApplyInfo where VAI_Code=@p0", id));
            Assert.Equal("拒绝", Scalar("select VA_BillView from TB_VacationAudit where VA_BillCode=@p0", id));
            b.DirectMethod("VacationApplyAgree");
            Assert.Equal(8, Int("select VAI_Status from TB_VacationApplyInfo where VAI_Code=@p0", id));
            Assert.Equal(1, Int("select count(1) from TB_VacationAudit where VA_BillCode=@p0", id));
            Assert.Equal(8, Int("select VA_AuditStatus from TB_VacationAudit where VA_BillCode=@p0", id));

            int trip = NewTrip("外出-再审");
            b.Get(TripAudit);
            b.Set("Hid", trip.ToString());
            b.DirectMethod("BusinessTripAgree");
            b.Set("txtIdeaView", "预算不足");
            b.DirectEvent("BtnAuditSubmit");
            Assert.Equal(9, Int("select BTA_Status from TB_BusinessTripApply where BTA_Code=@p0", trip));
            Assert.Equal(1, Int("select count(1) from TB_BusinessTripAudit where BTA_BillCode=@p0", trip));
            Assert.Equal("预算不足", Scalar("select BTA_BillView from TB_BusinessTripAudit where BTA_BillCode=@p0", trip));
        }

        [Fact]
        public void AuditWithNoBillChosenChangesNothing() {
            int before = Int("select count(1) from TB_VacationAudit") + Int("select count(1) from TB_BusinessTripAudit");
            Browser b = Open("admin", "admin", LeaveAudit);
            b.Set("Hid", "");
            Assert.Empty(b.DirectMethod("VacationApplyAgree").Messages);
            Assert.Empty(b.DirectEvent("BtnAuditSubmit").Messages);
            b.Get(TripAudit);
            b.Set("Hid", "");
            Assert.Empty(b.DirectMethod("BusinessTripReject").Messages);
            Assert.Equal(before, Int("select count(1) from TB_VacationAudit") + Int("select count(1) from TB_BusinessTripAudit"));
        }

        [Fact]
        public void AuditedBillsCannotBeDeletedButSavingOneAgainPutsItBackToPending() {
            int trip = NewTrip("外出-已审");
            Browser a = Open("admin", "admin", TripAudit);
            a.Set("Hid", trip.ToString());
            a.DirectMethod("BusinessTripReject");
            Browser b = Open("zhangsan", "123456", Trip);
            Assert.Contains("不允许删除", b.DirectMethod("DeleteTrip", trip, 9).Messages);
            b.Select("tb_businesstripapply_Grid", trip);
            Assert.Contains("不允许删除", b.DirectEvent("BtnDel", "Click", new Dictionary<string, object> { { "BtaStatus", "9" } }).Messages);
            Assert.Equal(1, Int("select count(1) from TB_BusinessTripApply where BTA_Code=@p0", trip));

            // The save handler checks no status: an edited bill is submitted again as pending.
            SaveTrip(b, "外出-已审改", "2030-07-01", "2030-07-02", trip.ToString());
            Assert.Equal(0, Int("select BTA_Status from TB_BusinessTripApply where BTA_Code=@p0", trip));

            int leave = NewLeave("请假-已审");
            a.Get(LeaveAudit);
            a.Set("Hid", leave.ToString());
            a.DirectMethod("VacationApplyAgree");
            SaveSameLeave(Open("zhangsan", "123456", Leave), leave, "请假-已审改", "2");
            Assert.Equal(0, Int("select VAI_Status from TB_VacationApplyInfo where VAI_Code=@p0", leave));
        }

        [Fact]
        public void CountsLeaveOutRejectedBillsAndCountTripDaysInclusively() {
            int kept = NewLeave("请假-统计保留", "2033-05-05", "2"), rejected = NewLeave("请假-统计退回", "2033-05-06", "4");
            NewTrip("外出-统计当天", "2033-05-05", "2033-05-05");
            int tripRejected = NewTrip("外出-统计退回", "2033-05-07", "2033-05-09");
            Browser a = Open("admin", "admin", LeaveAudit);
            a.Set("Hid", rejected.ToString());
            a.DirectMethod("VacationApplyReject");
            a.Get(TripAudit);
            a.Set("Hid", tripRejected.ToString());
            a.DirectMethod("BusinessTripReject");

            int total;
            Browser b = Open("zhangsan", "123456", LeaveCount);
            b.Set("dtStartDate", "2033-05-01");
            b.Set("dtEndDate", "2033-05-31");
            Assert.Equal(2m, Convert.ToDecimal(b.Refresh("StoreReport").Rows("StoreReport", out total).Single(r => (string)r["PS_Name"] == "张三")["days"]));
            b.Get(TripCount);
            b.Set("dtStartDate", "2033-05-01");
            b.Set("dtEndDate", "2033-05-31");
            Assert.Equal(1, Convert.ToInt32(b.Refresh("StoreReport").Rows("StoreReport", out total).Single(r => (string)r["PS_Name"] == "张三")["days"]));
            b.Set("dtStartDate", "2033-05-06");
            Assert.Equal(0, Convert.ToInt32(b.Refresh("StoreReport").Rows("StoreReport", out total).Single(r => (string)r["PS_Name"] == "张三")["days"]));
        }

        [Fact]
        public void TripListShowsEveryonesBillsWhileLeaveListShowsOnlyMine() {
            int lisiTrip = NewTrip("外出-李四的", user: "lisi", password: "234567");
            int lisiLeave = NewLeave("请假-李四的", user: "lisi", password: "234567");
            Browser b = Open("zhangsan", "123456", Trip);
            Assert.NotNull(Row(b.Refresh("tb_businesstripapply_MainStore", 0, 1000), "tb_businesstripapply_MainStore", "BTA_Code", lisiTrip));
            b.Get(Leave);
            Answer mine = b.Refresh("tb_vacationapplyinfo_MainStore", 0, 1000);
            Assert.Null(Row(mine, "tb_vacationapplyinfo_MainStore", "VAI_Code", lisiLeave));
            Assert.All(mine.Rows("tb_vacationapplyinfo_MainStore", out int _), r => Assert.Equal("张三", r["PS_Name"]));
        }
    }
}
