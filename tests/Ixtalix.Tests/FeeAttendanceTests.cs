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
    // Loans and expense claims (made, approved, rejected, exported) and sign-ins (mine by month, a subordinate's by person, everyone's by day).
    [Collection("db")]
    public class FeeAttendanceTests {
        const string Loan = "/View/Office/Fee/FeeApply.aspx", LoanAudit = "/View/Office/Fee/FeeApplyAudit.aspx",
            Claim = "/View/Office/Fee/FeeClaim.aspx", ClaimAudit = "/View/Office/Fee/FeeClaimAudit.aspx",
            MyAttend = "/View/Office/DailyAttend/MyDailyAttendance.aspx", ByPsn = "/View/Office/DailyAttend/DailyAttendanceByPsn.aspx",
            ByDay = "/View/Office/DailyAttend/DailyAttendanceByDay.aspx";
        readonly DatabaseFixture fixture;
        public FeeAttendanceTests(DatabaseFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Loads the main frame before the page, the path a signed-in user takes. With page null
        /// the browser stays on the frame, so Html is the menu. The assertion requires LogIn to
        /// answer with a redirect.
        /// </summary>
        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get("/View/backMgr.aspx");
            if (page != null) b.Get(page);
            return b;
        }

        static object Scalar(string sql, params object[] args) {
            return DbHelperSQL.GetSingle(sql, args.Select((a, i) => new SqlParameter("@p" + i, a)).ToArray());
        }
        static int Int(string sql, params object[] args) { return Convert.ToInt32(Scalar(sql, args)); }

        static List<Dictionary<string, object>> Rows(Answer a, string store) {
            int total;
            return a.Rows(store, out total);
        }

        /// <summary>
        /// Ids are compared as strings so a code matches whether the store sends it as a number or
        /// as text. The result is null when the row is not on the returned page, which the tests
        /// use to assert that a bill is absent.
        /// </summary>
        static Dictionary<string, object> Row(Answer a, string store, string key, object id) {
            return Rows(a, store).FirstOrDefault(r => Convert.ToString(r[key]) == Convert.ToString(id));
        }

        // A loan saved from the open FeeApply page (for 张三 unless another person is picked) with 李四 as guarantor; returns its FA_Code.
        static int SaveLoan(Browser b, string cause, string amount = "3000", string hid = "", string person = "2") {
            // An empty Hid saves a new loan, and an existing FA_Code in Hid updates that loan in
            // place. The guarantor is always person 3, set by both code and display name.
            b.Set("Hid", hid);
            b.Set("HidPerson", person);
            b.Set("HidGuarantor", "3");
            b.Set("TxtGuarantor", "李四");
            b.Set("dtApplyDate", "2030-08-01");
            b.Set("NumAmount", amount);
            b.Set("TxtNumfa_usetime", "30");
            b.Set("Txtfa_cause", cause);
            Assert.Contains("成功", b.DirectEvent("BtnSave").Messages);
            // Each test passes its own cause, so this finds the row just saved. If a cause were
            // reused, the newest row would be taken. An edit changes the cause, so the edited row
            // is found under its new cause.
            return Int("select max(FA_Code) from TB_FeeApply where FA_Cause=@p0", cause);
        }

        int NewLoan(string cause) { return SaveLoan(Open("zhangsan", "123456", Loan), cause); }

        // A claim saved from the open FeeClaim page for 张三, fee type 交通费 (22); returns its FC_Code.
        static int SaveClaim(Browser b, string cause, string amount = "120.5") {
            // Fee type 22 is set only after the fee-type store is bound, the list a user would
            // pick it from.
            b.DirectMethod("StoreFeeType_DataBind");
            b.Set("Hid", "");
            b.Set("HidSales", "2");
            b.Set("Txtfc_Person", "张三");
            b.Set("CbFeeType", "22");
            b.Set("dtStartDate", "2030-08-01");
            b.Set("dtEndDate", "2030-08-03");
            b.Set("NumAmount", amount);
            b.Set("TxtFC_Cause", cause);
            Assert.Contains("成功", b.DirectEvent("BtnSave").Messages);
            return Int("select max(FC_Code) from TB_FeeClaim where FC_Cause=@p0", cause);
        }

        int NewClaim(string cause) { return SaveClaim(Open("zhangsan", "123456", Claim), cause); }

        /// <summary>
        /// Writes a sign-in row directly so a test can place it at any time. The fixed IP is what
        /// the export test reads back under 签到IP.
        /// </summary>
        static void SignIn(int person, string time) {
            DbHelperSQL.ExecuteSql("insert into TB_DailyAttendance (DA_AttendPerson, DA_SignInTime, DA_SignInIP) values (@p0, @p1, '10.0.0.1')",
                new SqlParameter("@p0", person), new SqlParameter("@p1", DateTime.Parse(time)));
        }

        /// <summary>
        /// Sign-in times come as the store sends them, in the form yyyy-MM-ddTHH:mm:ss. The Excel
        /// export writes the same value with a space instead of the T.
        /// </summary>
        static List<string> Times(Answer a) {
            return Rows(a, "DailyAttendance_MainStore").Select(r => Convert.ToString(r["DA_SignInTime"])).ToList();
        }

        /// <summary>
        /// Posts the store's rows (up to 1000) as JSON in ExcelGridData, the way the page hands its
        /// grid to the export button. Then it reads the first sheet of the returned .xls workbook.
        /// </summary>
        static ISheet Export(Browser b, string store) {
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(Rows(b.Refresh(store, 0, 1000), store)));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            return new HSSFWorkbook(new MemoryStream(file)).GetSheetAt(0);
        }

        /// <summary>
        /// Row 0 holds the column titles. NPOI's LastCellNum is one past the last cell index, so
        /// the range covers every title.
        /// </summary>
        static List<string> Headers(ISheet sheet) {
            IRow head = sheet.GetRow(0);
            return Enumerable.Range(0, head.LastCellNum).Select(j => head.GetCell(j).StringCellValue).ToList();
        }

        /// <summary>
        /// LastRowNum is the index of the last row, not a count. A title row and two data rows give
        /// LastRowNum 2, which selects rows 1 and 2. The title must be present in row 0.
        /// </summary>
        static List<string> Column(ISheet sheet, string header) {
            int col = Headers(sheet).IndexOf(header);
            return Enumerable.Range(1, sheet.LastRowNum).Select(i => sheet.GetRow(i).GetCell(col).StringCellValue).ToList();
        }

        // ---- jobs ----

        [Fact]
        public void AdminsMenuOpensEveryLoanClaimAndAttendancePage() {
            Browser b = Open("admin", "admin", null);
            string menu = b.Html;
            foreach (string page in new[] { Loan, LoanAudit, Claim, ClaimAudit, MyAttend, ByPsn, ByDay }) {
                // The menu links each page by its path below /View/. An x-grid element in the page
                // shows its grid was rendered.
                Assert.Contains(page.Substring("/View/".Length), menu);
                Assert.Contains("x-grid", b.Get(page));
            }
        }

        [Fact]
        public void LoanRequestIsMadeWithAPickedPersonAndGuarantorAndEdited() {
            Browser b = Open("zhangsan", "123456", Loan);
            // The popup search returns person 3, the code SaveLoan puts in HidGuarantor.
            Assert.Equal("3", Convert.ToString(Row(b.DirectMethod("QueryPopupWinInfo", "李"), "PopupPersonStore", "PS_Name", "李四")["PS_Code"]));
            int id = SaveLoan(b, "借款-新建");
            Dictionary<string, object> row = Row(b.Refresh("tb_feeapply_MainStore", 0, 1000), "tb_feeapply_MainStore", "FA_Code", id);
            Assert.Equal("张三", row["PS_Name"]);
            Assert.Equal("李四", row["Guarantor"]);
            Assert.Equal("待审批", row["vSTATUS"]);
            Assert.Equal(3000m, Convert.ToDecimal(row["FA_Amount"]));
            Assert.Equal(2, Int("select FA_Filler from TB_FeeApply where FA_Code=@p0", id));

            // Saving with the loan's own code in Hid keeps that code, and the old cause no longer
            // exists anywhere.
            Assert.Equal(id, SaveLoan(b, "借款-修改后", "4500", id.ToString()));
            Assert.Equal(4500m, Convert.ToDecimal(Scalar("select FA_Amount from TB_FeeApply where FA_Code=@p0", id)));
            Assert.Equal(0, Int("select count(1) from TB_FeeApply where FA_Cause='借款-新建'"));
        }

        [Fact]
        public void ExpenseClaimIsMadeWithATypeFromTheDictionary() {
            Browser b = Open("zhangsan", "123456", Claim);
            // The dictionary lookup confirms the code-to-name pairing SaveClaim relies on.
            Assert.Equal("交通费", Row(b.DirectMethod("StoreFeeType_DataBind"), "StoreFeeType", "BD_DetailCode", 22)["BD_Value"]);
            int id = SaveClaim(b, "报销-新建");
            Dictionary<string, object> row = Row(b.Refresh("tb_feeclaim_MainStore", 0, 1000), "tb_feeclaim_MainStore", "FC_Code", id);
            Assert.Equal("交通费", row["FeeType"]);
            Assert.Equal("待审批", row["vStatus"]);
            // The end date comes back as a date at midnight.
            Assert.Equal("2030-08-03T00:00:00", row["FC_PayEndDate"]);
            Assert.Equal(120.5m, Convert.ToDecimal(row["FC_Amount"]));
        }

        [Fact]
        public void LoanAndClaimAreDeleted() {
            // Both bills are saved in their own sessions before the lists are opened, so each grid
            // already holds the row to select.
            int loan = NewLoan("借款-删除"), claim = NewClaim("报销-删除");
            Browser b = Open("zhangsan", "123456", Loan);
            b.Select("tb_feeapply_Grid", loan);
            Assert.Contains("成功", b.DirectEvent("BtnDel").Messages);
            b = Open("zhangsan", "123456", Claim);
            b.Select("tb_feeclaim_Grid", claim);
            Assert.Contains("成功", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Int("select count(1) from TB_FeeApply where FA_Code=@p0", loan));
            Assert.Equal(0, Int("select count(1) from TB_FeeClaim where FC_Code=@p0", claim));
        }

        [Fact]
        public void ApproverApprovesOneLoanAndRejectsAnother() {
            int yes = NewLoan("借款-同意"), no = NewLoan("借款-退回");
            Browser b = Open("admin", "admin", LoanAudit);
            Answer pending = b.Refresh("StorefeeapplyAuditing", 0, 1000);
            Assert.Equal("行政部", Row(pending, "StorefeeapplyAuditing", "FA_Code", yes)["DE_DeptName"]);
            Assert.NotNull(Row(pending, "StorefeeapplyAuditing", "FA_Code", no));

            // Hid carries the bill the next audit call acts on, so it is set again before each
            // call.
            b.Set("Hid", yes.ToString());
            Assert.Contains("成功", b.DirectMethod("FeeApplyAgree").Messages);
            b.Set("Hid", no.ToString());
            Assert.Contains("成功", b.DirectMethod("FeeApplyReject").Messages);

            // Status 8 is approved and 9 is rejected. The audited list shows them as 审批通过 and
            // 审批未通过.
            Assert.Equal(8, Int("select FA_Status from TB_FeeApply where FA_Code=@p0", yes));
            Assert.Equal(9, Int("select FA_Status from TB_FeeApply where FA_Code=@p0", no));
            Assert.Null(Row(b.Refresh("StorefeeapplyAuditing", 0, 1000), "StorefeeapplyAuditing", "FA_Code", yes));
            Answer done = b.Refresh("StorefeeapplyAudited", 0, 1000);
            Assert.Equal("审批通过", Row(done, "StorefeeapplyAudited", "FA_Code", yes)["vSTATUS"]);
            Assert.Equal("审批未通过", Row(done, "StorefeeapplyAudited", "FA_Code", no)["vSTATUS"]);
        }

        [Fact]
        public void ApproverApprovesOneClaimAndRejectsAnother() {
            int yes = NewClaim("报销-同意"), no = NewClaim("报销-退回");
            Browser b = Open("admin", "admin", ClaimAudit);
            Assert.Equal("交通费", Row(b.Refresh("StorefeeclaimAuditing", 0, 1000), "StorefeeclaimAuditing", "FC_Code", yes)["FeeType"]);
            b.Set("Hid", yes.ToString());
            Assert.Contains("成功", b.DirectMethod("FeeClaimAgree").Messages);
            b.Set("Hid", no.ToString());
            Assert.Contains("成功", b.DirectMethod("FeeClaimReject").Messages);

            Assert.Equal(8, Int("select FC_Status from TB_FeeClaim where FC_Code=@p0", yes));
            Assert.Equal(9, Int("select FC_Status from TB_FeeClaim where FC_Code=@p0", no));
            Answer done = b.Refresh("StorefeeclaimAudited", 0, 1000);
            Assert.Equal("审批通过", Row(done, "StorefeeclaimAudited", "FC_Code", yes)["vStatus"]);
            Assert.Equal("审批未通过", Row(done, "StorefeeclaimAudited", "FC_Code", no)["vStatus"]);
        }

        [Fact]
        public void AgreeingWithNoBillChosenChangesNothing() {
            // The pairs cover both an agree on the loan page and a reject on the claim page. With
            // Hid empty, each call returns no message, adds no audit record and leaves the new
            // loan at status 0.
            int loan = NewLoan("借款-未选"), audits = Int("select count(1) from TB_FeeAudit");
            foreach (string[] page in new[] { new[] { LoanAudit, "FeeApplyAgree" }, new[] { ClaimAudit, "FeeClaimReject" } }) {
                Browser b = Open("admin", "admin", page[0]);
                b.Set("Hid", "");
                Assert.Equal("", b.DirectMethod(page[1]).Messages);
            }
            Assert.Equal(audits, Int("select count(1) from TB_FeeAudit"));
            Assert.Equal(0, Int("select FA_Status from TB_FeeApply where FA_Code=@p0", loan));
        }

        [Fact]
        public void LoanAndClaimListsAreExportedToExcel() {
            NewLoan("借款-导出");
            NewClaim("报销-导出");
            ISheet loans = Export(Open("zhangsan", "123456", Loan), "tb_feeapply_MainStore");
            Assert.Contains("借款-导出", Column(loans, "借款原因"));
            // The export writes dates as yyyy-MM-dd HH:mm:ss. Its titles are display names, so raw
            // field names such as the code must not appear.
            Assert.Contains("2030-08-01 00:00:00", Column(loans, "借款日期"));
            Assert.Contains("李四", Column(loans, "保证人"));
            Assert.DoesNotContain("FA_Code", Headers(loans));
            ISheet claims = Export(Open("zhangsan", "123456", Claim), "tb_feeclaim_MainStore");
            Assert.Contains("报销-导出", Column(claims, "报销原由"));
            Assert.Contains("交通费", Column(claims, "费用类型"));
            Assert.DoesNotContain("FC_Status", Headers(claims));
        }

        [Fact]
        public void MySignInsAreListedByMonth() {
            Browser b = Open("lisi", "234567", null);
            // The frame's sign-in button records the current time for person 3. The row inserted
            // next lies in another year, to exercise the month filter.
            Assert.Contains("签到成功", b.DirectEvent("btnSign").Messages);
            SignIn(3, "2031-05-20 08:55:00");
            b.Get(MyAttend);
            Assert.Equal(DateTime.Now.Month.ToString(), b.Field("numQryMonth"));
            Answer all = b.Refresh("DailyAttendance_MainStore", 0, 1000);
            int total;
            List<Dictionary<string, object>> rows = all.Rows("DailyAttendance_MainStore", out total);
            Assert.True(rows.All(r => (string)r["PS_Name"] == "李四"));
            // Before Find is pressed, the list holds all of person 3's sign-ins, including the one
            // in the other year, even though the month field already shows the current month.
            Assert.Equal(Int("select count(1) from TB_DailyAttendance where DA_AttendPerson=3"), total);

            b.Set("numQryYear", "2031");
            b.Set("numQryMonth", "5");
            // Find answers with a reload instruction. The filtered rows come from the store
            // refresh that follows.
            Assert.True(b.DirectEvent("BtnFind").Has("reload"));
            Assert.Equal(new[] { "2031-05-20T08:55:00" }, Times(b.Refresh("DailyAttendance_MainStore")));
            b.Set("numQryYear", DateTime.Now.Year.ToString());
            b.Set("numQryMonth", DateTime.Now.Month.ToString());
            b.DirectEvent("BtnFind");
            Assert.Contains(Times(b.Refresh("DailyAttendance_MainStore")), t => t.StartsWith(DateTime.Now.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void MonthLeftEmptyListsJanuary() {
            // Two sign-ins a month apart: with the month left empty, only the January one is
            // listed.
            SignIn(3, "2032-01-15 09:00:00");
            SignIn(3, "2032-02-15 09:00:00");
            Browser b = Open("lisi", "234567", MyAttend);
            b.Set("numQryYear", "2032");
            b.Set("numQryMonth", "");
            b.DirectEvent("BtnFind");
            Assert.Equal(new[] { "2032-01-15T09:00:00" }, Times(b.Refresh("DailyAttendance_MainStore")));
        }

        [Fact]
        public void SubordinatesSignInsAreListedByPersonFromTheStaffTree() {
            SignIn(4, "2031-06-10 09:00:00");
            SignIn(3, "2031-06-11 09:00:00");
            Browser b = Open("admin", "admin", ByPsn);
            // Staff tree node ids have the form PSN plus the person code. Picking PSN4 puts 4 in
            // Hid and reloads the list for that person alone.
            Assert.Contains("\"PSN4\"", b.Html);
            b.Set("nfYear", "2031");
            b.Set("nfMonth", "6");
            Assert.True(b.DirectMethod("SearchEvent", "PSN4").Has("reload"));
            Assert.Equal("4", b.Field("Hid"));
            Answer a = b.Refresh("DailyAttendance_MainStore");
            Assert.Equal(new[] { "2031-06-10T09:00:00" }, Times(a));
            Assert.Equal("王五", Rows(a, "DailyAttendance_MainStore")[0]["PS_Name"]);
        }

        [Fact]
        public void EveryonesSignInsAreListedByDay() {
            // Each test signs in on days no other test uses, so date-filtered lists on the shared
            // database see only its rows.
            SignIn(2, "2031-07-08 08:30:00");
            SignIn(4, "2031-07-08 09:10:00");
            SignIn(4, "2031-07-09 09:10:00");
            Browser b = Open("admin", "admin", ByDay);
            b.Set("daDatePicker", "2031-07-08");
            Assert.True(b.DirectEvent("daDatePicker", "Select").Has("reload"));
            Answer a = b.Refresh("DailyAttendance_MainStore");
            // Newest first: the 09:10 sign-in comes before the 08:30 one, and the next day's row
            // is left out.
            Assert.Equal(new[] { "王五", "张三" }, Rows(a, "DailyAttendance_MainStore").Select(r => (string)r["PS_Name"]));
        }

        [Fact]
        public void SignInListsAreExportedToExcel() {
            SignIn(4, "2031-08-08 08:30:00");
            Browser b = Open("admin", "admin", ByDay);
            b.Set("daDatePicker", "2031-08-08");
            b.DirectEvent("daDatePicker", "Select");
            ISheet sheet = Export(b, "DailyAttendance_MainStore");
            Assert.Equal(new[] { "王五" }, Column(sheet, "签到人"));
            Assert.Equal(new[] { "2031-08-08 08:30:00" }, Column(sheet, "签到时间"));
            Assert.DoesNotContain("DA_Code", Headers(sheet));

            b = Open("admin", "admin", ByPsn);
            b.Set("nfYear", "2031");
            b.Set("nfMonth", "8");
            b.DirectMethod("SearchEvent", "PSN4");
            // The IP column carries the value SignIn writes.
            Assert.Equal(new[] { "10.0.0.1" }, Column(Export(b, "DailyAttendance_MainStore"), "签到IP"));

            b = Open("wangwu", "345678", MyAttend);
            b.Set("numQryYear", "2031");
            b.Set("numQryMonth", "8");
            b.DirectEvent("BtnFind");
            // The wangwu login is person 4 and sees its own sign-in on the monthly page.
            Assert.Equal(new[] { "王五" }, Column(Export(b, "DailyAttendance_MainStore"), "签到人"));
        }

        // ---- rules ----

        [Fact]
        public void PendingBillsAreOthersInDepartmentsTheApproverManages() {
            // Person 1 is picked explicitly for the admin's own loan, since SaveLoan defaults to
            // person 2.
            int zhang = NewLoan("借款-张三待审"), own = SaveLoan(Open("admin", "admin", Loan), "借款-管理员自己", person: "1"), claim = NewClaim("报销-张三待审");
            // The admin's pending list holds the other person's loan but not the admin's own.
            Answer admin = Open("admin", "admin", LoanAudit).Refresh("StorefeeapplyAuditing", 0, 1000);
            Assert.NotNull(Row(admin, "StorefeeapplyAuditing", "FA_Code", zhang));
            Assert.Null(Row(admin, "StorefeeapplyAuditing", "FA_Code", own));
            // 李四 manages 销售部 only: 张三 (行政部) is not his to approve; he has audited nothing.
            Func<System.Data.DataSet, string, List<string>> codes = (ds, key) => ds.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r[key])).ToList();
            Assert.DoesNotContain(zhang.ToString(), codes(new Ixtalix.BLL.FeeApply().GetAuditingListByPage("3", "", 0, 1000), "FA_Code"));
            Assert.DoesNotContain(claim.ToString(), codes(new Ixtalix.BLL.FeeClaim().GetAuditingListByPage("3", "", 0, 1000), "FC_Code"));
            Assert.Contains(claim.ToString(), codes(new Ixtalix.BLL.FeeClaim().GetAuditingListByPage("1", "", 0, 1000), "FC_Code"));
            Assert.Empty(codes(new Ixtalix.BLL.FeeApply().GetAuditedListByPage("3", "", 0, 1000), "FA_Code"));
        }

        [Fact]
        public void ApprovalPagesAreRefusedWithoutTheRight() {
            // The seeded role of 张三/李四/王五 has no right to 借款单审批 or 报销单审批 (0000000): the pages fail rather than show the bills.
            foreach (string page in new[] { LoanAudit, ClaimAudit }) {
                string html = Open("lisi", "234567", page).Html;
                Assert.DoesNotContain("feeApplyAuditing_Grid", html);
                Assert.DoesNotContain("feeClaimAuditing_Grid", html);
            }
            // The same login still opens the loan request page, so the refusal comes from the
            // audit pages, not from the account.
            Assert.Contains("tb_feeapply_Grid", Open("lisi", "234567", Loan).Html);
        }

        [Fact]
        public void AuditingAgainChangesTheStatusAndKeepsOneAuditRecord() {
            int loan = NewLoan("借款-重审");
            Browser b = Open("admin", "admin", LoanAudit);
            b.Set("Hid", loan.ToString());
            b.DirectMethod("FeeApplyReject");
            // Reject, then agree: the single audit record for the bill is updated each time rather
            // than a second one being added.
            Assert.Equal(9, Int("select FA_AuditStatus from TB_FeeAudit where FA_BillCode=@p0", loan));
            b.DirectMethod("FeeApplyAgree");
            Assert.Equal(1, Int("select count(1) from TB_FeeAudit where FA_BillCode=@p0", loan));
            Assert.Equal(8, Int("select FA_AuditStatus from TB_FeeAudit where FA_BillCode=@p0", loan));
            Assert.Equal(8, Int("select FA_Status from TB_FeeApply where FA_Code=@p0", loan));
            // An edit by its owner puts the loan back to pending.
            SaveLoan(Open("zhangsan", "123456", Loan), "借款-重审改", "100", loan.ToString());
            Assert.Equal(0, Int("select FA_Status from TB_FeeApply where FA_Code=@p0", loan));
            // The reopened loan is listed again as pending for the approver.
            Assert.NotNull(Row(b.Refresh("StorefeeapplyAuditing", 0, 1000), "StorefeeapplyAuditing", "FA_Code", loan));
        }

        [Fact]
        public void MonthRangeTakesItsFirstAndLastDayWhole() {
            // The four sign-ins are one second before the month, its first midnight, an evening on
            // its last day and the next month's first midnight. Only the two inside are listed,
            // newest first.
            foreach (string t in new[] { "2031-09-30 23:59:59", "2031-10-01 00:00:00", "2031-10-31 18:00:00", "2031-11-01 00:00:00" }) SignIn(4, t);
            Browser b = Open("admin", "admin", ByPsn);
            b.Set("nfYear", "2031");
            b.Set("nfMonth", "10");
            b.DirectMethod("SearchEvent", "PSN4");
            Assert.Equal(new[] { "2031-10-31T18:00:00", "2031-10-01T00:00:00" }, Times(b.Refresh("DailyAttendance_MainStore")));

            // The monthly page of the wangwu login (person 4) applies the same bounds.
            b = Open("wangwu", "345678", MyAttend);
            b.Set("numQryYear", "2031");
            b.Set("numQryMonth", "10");
            b.DirectEvent("BtnFind");
            Assert.Equal(new[] { "2031-10-31T18:00:00", "2031-10-01T00:00:00" }, Times(b.Refresh("DailyAttendance_MainStore")));
        }

        [Fact]
        public void DayRangeRunsFromMidnightToTheLastSecond() {
            // Midnight and 23:59:59 of the chosen day are both included. The last second before it
            // and the next midnight are excluded.
            foreach (string t in new[] { "2031-11-19 23:59:59", "2031-11-20 00:00:00", "2031-11-20 23:59:59", "2031-11-21 00:00:00" }) SignIn(4, t);
            Browser b = Open("admin", "admin", ByDay);
            b.Set("daDatePicker", "2031-11-20");
            b.DirectEvent("daDatePicker", "Select");
            Assert.Equal(new[] { "2031-11-20T23:59:59", "2031-11-20T00:00:00" }, Times(b.Refresh("DailyAttendance_MainStore")));
        }

        [Fact]
        public void SignInListsShowOnlyTheViewerAndTheDepartmentsBelow() {
            SignIn(4, "2031-12-05 09:00:00");
            SignIn(2, "2031-12-05 09:05:00");
            Browser b = Open("zhangsan", "123456", ByDay);
            b.Set("daDatePicker", "2031-12-05");
            b.DirectEvent("daDatePicker", "Select");
            // zhangsan (person 2) sees only their own sign-in, not person 4's. The staff tree
            // offers PSN2 but not PSN4.
            Assert.Equal(new[] { "2031-12-05T09:05:00" }, Times(b.Refresh("DailyAttendance_MainStore")));
            b = Open("zhangsan", "123456", ByPsn);
            Assert.Contains("\"PSN2\"", b.Html);
            Assert.DoesNotContain("\"PSN4\"", b.Html);
            // Paging past the end of a short list shows its first page.
            b = Open("admin", "admin", ByDay);
            b.Set("daDatePicker", "2031-12-05");
            b.DirectEvent("daDatePicker", "Select");
            Assert.Equal(2, Times(b.Refresh("DailyAttendance_MainStore", 40, 20)).Count);
        }
    }
}
