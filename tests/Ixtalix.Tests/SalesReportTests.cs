using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Ixtalix.Tests {
    // Sales reports (Report/Sales): sales summed by customer organisation or by salesman over a year, a quarter
    // or a month, ranked by amount, exported; on sales of their own organisations in 2047 and 2048, years no
    // other test uses.
    [Collection("db")]
    public class SalesReportTests {
        readonly DatabaseFixture fixture;
        public SalesReportTests(DatabaseFixture fixture) { this.fixture = fixture; Seed(); }

        const string A = "报表甲公司", B = "报表乙公司", C = "报表丙公司";
        const int Zhang = 2, Li = 3, Wang = 4;
        static readonly object seedLock = new object();
        static bool seeded;

        // The sales, as SaleQuanAdmin stores them (through the BLL): one a side of each bound tested below.
        static void Seed() {
            lock (seedLock) {
                if (seeded) return;
                Dictionary<string, int> org = new[] { A, B, C }.ToDictionary(n => n, n => new Ixtalix.BLL.CustomerOrg().Add(new Ixtalix.Model.CustomerOrg { EP_Name = n }));
                foreach (object[] s in new[] {
                    new object[] { "2046-12-31", A, Zhang, 1m }, new object[] { "2047-01-01", A, Zhang, 100m },
                    new object[] { "2047-02-01", B, Li, 20m }, new object[] { "2047-02-28", C, Wang, 7m },
                    new object[] { "2047-03-01", B, Li, 40m }, new object[] { "2047-03-31", C, Wang, 3m },
                    new object[] { "2047-04-01", C, Zhang, 500m }, new object[] { "2047-12-31", B, Li, 9m },
                    new object[] { "2048-01-01", A, Zhang, 1000m }, new object[] { "2048-02-29", A, Wang, 11m } }) {
                    new Ixtalix.BLL.CustomerOrgSales().Add(new Ixtalix.Model.CustomerOrgSales {
                        COS_SaleDate = DateTime.Parse((string)s[0]), COS_Organize = org[(string)s[1]], COS_Sales = (int)s[2],
                        COS_SaleQuan = 1, COS_Price = (decimal)s[3], COS_Amount = (decimal)s[3], COS_Maker = 1, COS_MakeDate = DateTime.Now });
                }
                seeded = true;
            }
        }

        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get("/View/Report/Sales/" + page + ".aspx");
            return b;
        }

        // Chooses the period as a user does: the year, the kind (the combo's change shows the quarter or
        // month box), then the quarter or month.
        static Answer Period(Browser b, string year, string type, string part = null) {
            b.Set("txtYear", year);
            b.Set("cbDateType", type);
            Answer shown = b.DirectEvent("cbDateType", "Change");
            if (type == "2") b.Set("cbQuarter", part);
            if (type == "3") b.Set("cbMonth", part);
            return shown;
        }

        // The rows the 统计 button shows (BtnSearch_Click), as name → amount in the order shown.
        static List<KeyValuePair<string, decimal>> Search(Browser b, string nameField) {
            int total;
            return Pairs(b.DirectEvent("btnSearch").Rows("StoreReport", out total), nameField);
        }

        // The rows the store's own refresh shows (RefreshGridData: page load, reload).
        static List<KeyValuePair<string, decimal>> Reload(Browser b, string nameField) {
            int total;
            return Pairs(b.Refresh("StoreReport", 0, 20).Rows("StoreReport", out total), nameField);
        }

        static List<KeyValuePair<string, decimal>> Pairs(List<Dictionary<string, object>> rows, string nameField) {
            return rows.Select(r => new KeyValuePair<string, decimal>((string)r[nameField], Convert.ToDecimal(r["Amount"]))).ToList();
        }

        static List<KeyValuePair<string, decimal>> Expect(params object[] nameAmount) {
            List<KeyValuePair<string, decimal>> l = new List<KeyValuePair<string, decimal>>();
            for (int i = 0; i < nameAmount.Length; i += 2) l.Add(new KeyValuePair<string, decimal>((string)nameAmount[i], Convert.ToDecimal(nameAmount[i + 1])));
            return l;
        }

        // The export of what the grid shows: an .xls with the code's captions and the rows.
        static ISheet Export(Browser b, List<KeyValuePair<string, decimal>> shown, string nameField) {
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(shown.Select(p => new Dictionary<string, object> { { nameField, p.Key }, { "Amount", p.Value } })));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            return new HSSFWorkbook(new MemoryStream(file)).GetSheetAt(0);
        }

        // A whole job on one report: the year, a quarter and a month of 2047, then the month exported.
        void Job(string page, string nameField, string caption, List<KeyValuePair<string, decimal>> year,
            List<KeyValuePair<string, decimal>> quarter1, List<KeyValuePair<string, decimal>> february) {
            Browser b = Open(page);
            Assert.Equal(DateTime.Now.Year.ToString(), b.Field("txtYear"));
            Period(b, "2047", "1");
            Assert.Equal(year, Search(b, nameField));
            Answer toQuarter = Period(b, "2047", "2", "1");
            Assert.Equal(false, toQuarter.State("cbQuarter", "hidden"));
            Assert.Equal(quarter1, Search(b, nameField));
            Answer toMonth = Period(b, "2047", "3", "2");
            Assert.Equal(true, toMonth.State("cbQuarter", "hidden"));
            Assert.Equal(false, toMonth.State("cbMonth", "hidden"));
            List<KeyValuePair<string, decimal>> shown = Search(b, nameField);
            Assert.Equal(february, shown);
            ISheet sheet = Export(b, shown, nameField);
            Assert.Equal(caption, sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("金额", sheet.GetRow(0).GetCell(1).StringCellValue);
            Assert.Equal(shown.Count, sheet.LastRowNum);
            Assert.Equal(shown[0].Key, sheet.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal(shown[0].Value.ToString("0.##"), sheet.GetRow(1).GetCell(1).StringCellValue);
        }

        static readonly List<KeyValuePair<string, decimal>> OrgYear = Expect(C, 510, A, 100, B, 69), OrgQ1 = Expect(A, 100, B, 60, C, 10), OrgFeb = Expect(B, 20, C, 7);
        static readonly List<KeyValuePair<string, decimal>> PsnYear = Expect("张三", 600, "李四", 69, "王五", 10), PsnQ1 = Expect("张三", 100, "李四", 60, "王五", 10), PsnFeb = Expect("李四", 20, "王五", 7);

        [Fact]
        public void SalesByOrganisationForAYearAQuarterAndAMonthAreExported() {
            Job("rptOrgSaleStat", "OrgName", "单位名称", OrgYear, OrgQ1, OrgFeb);
        }

        // 部门销售排名's code is 单位销售统计's: it ranks the customer organisations.
        [Fact]
        public void DepartmentSalesRankShowsTheOrganisationsRankedAndIsExported() {
            Job("rptDeptSaleRank", "OrgName", "单位名称", OrgYear, OrgQ1, OrgFeb);
        }

        [Fact]
        public void SalesmenAreRankedForAYearAQuarterAndAMonthAndExported() {
            Job("rptSaleRank", "SalesName", "姓名", PsnYear, PsnQ1, PsnFeb);
        }

        // The target-reach reports' code sums the sales as the others do (targets are not read).
        [Fact]
        public void OrganisationTargetReachShowsTheOrganisationsSalesAndIsExported() {
            Job("rptOrgTargetReach", "OrgName", "单位名称", OrgYear, OrgQ1, OrgFeb);
        }

        [Fact]
        public void DepartmentTargetReachShowsTheOrganisationsSalesAndIsExported() {
            Job("rptDeptTargetReach", "OrgName", "单位名称", OrgYear, OrgQ1, OrgFeb);
        }

        [Fact]
        public void SalesmanTargetReachShowsTheSalesmensSalesAndIsExported() {
            Job("rptSaleTargetReach", "SalesName", "姓名", PsnYear, PsnQ1, PsnFeb);
        }

        // An empty year: the code builds no check; by year it finds nothing, by month its int.Parse fails and the
        // error is shown; the page then works again.
        [Fact]
        public void AnEmptyYearFindsNothingByYearAndIsRefusedByMonth() {
            Browser b = Open("rptOrgSaleStat");
            Period(b, "", "1");
            Assert.Empty(Search(b, "OrgName"));
            Period(b, "", "3", "2");
            Assert.Contains("FormatException", Assert.Throws<InvalidOperationException>(() => Search(b, "OrgName")).Message);
            Period(b, "2047", "3", "2");
            Assert.Equal(OrgFeb, Search(b, "OrgName"));
        }

        [Fact]
        public void TheMainMenuOpensEverySalesReport() {
            Browser b = Open("rptSaleTrend");
            b.Get("/View/backMgr.aspx");
            string menu = b.Html;
            foreach (string page in new[] { "rptOrgSaleStat", "rptDeptSaleRank", "rptSaleRank", "rptOrgTargetReach", "rptDeptTargetReach",
                "rptSaleTargetReach", "rptSaleTrend", "rptOrgSaleTrend", "rptDeptSaleTrend" }) {
                Assert.Contains("Report/Sales/" + page + ".aspx", menu);
                Assert.Contains("<form", b.Get("/View/Report/Sales/" + page + ".aspx"));
                Assert.Equal("/View/Report/Sales/" + page + ".aspx", b.Url);
            }
        }

        // Rules: a year runs from 1 January to 31 December inclusive.
        [Fact]
        public void AYearHoldsItsFirstAndLastDayOnly() {
            Browser b = Open("rptOrgSaleStat");
            Period(b, "2048", "1");
            Assert.Equal(Expect(A, 1011), Search(b, "OrgName"));
            Assert.Equal(Expect(A, 1011), Reload(b, "OrgName"));
            Period(b, "2046", "1");
            Assert.Equal(Expect(A, 1), Search(b, "OrgName"));
        }

        // Quarters are January–March, April–June, July–September and October–December, both ends inclusive.
        [Fact]
        public void EachQuarterHoldsItsThreeMonths() {
            Browser b = Open("rptSaleRank");
            List<KeyValuePair<string, decimal>>[] expected = { PsnQ1, Expect("张三", 500), Expect(), Expect("李四", 9) };
            for (int q = 1; q <= 4; q++) {
                Period(b, "2047", "2", q.ToString());
                Assert.Equal(expected[q - 1], Search(b, "SalesName"));
                Assert.Equal(expected[q - 1], Reload(b, "SalesName"));
            }
        }

        // A month runs from its first to its last day, a leap February to the 29th; the month's dates go to the
        // database as the zh-CN short date (yyyy/M/d) or as yyyy-M-01, and both compare as dates.
        [Fact]
        public void AMonthHoldsItsFirstToItsLastDay() {
            foreach (string page in new[] { "rptOrgSaleStat", "rptDeptTargetReach" }) {
                Browser b = Open(page);
                foreach (object[] m in new[] { new object[] { "2047", "1", Expect(A, 100) }, new object[] { "2047", "2", OrgFeb },
                    new object[] { "2047", "3", Expect(B, 40, C, 3) }, new object[] { "2047", "12", Expect(B, 9) },
                    new object[] { "2048", "2", Expect(A, 11) }, new object[] { "2047", "7", Expect() } }) {
                    Period(b, (string)m[0], "3", (string)m[1]);
                    Assert.Equal((List<KeyValuePair<string, decimal>>)m[2], Search(b, "OrgName"));
                    Assert.Equal((List<KeyValuePair<string, decimal>>)m[2], Reload(b, "OrgName"));
                }
            }
        }
    }
}
