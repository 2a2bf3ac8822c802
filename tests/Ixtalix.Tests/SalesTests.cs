using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Ixtalix.Tests {
    // Sales quantities and targets (SalesAdmin): kept by hand with the salesman, organisation and product pickers,
    // and imported from an .xls file (uploaded to Sales/FileUpload.ashx, checked, written by year). Dates are in
    // 2050-2053, years no other test uses, since an import replaces a whole year.
    [Collection("db")]
    public class SalesTests {
        readonly DatabaseFixture fixture;
        readonly int prodA, prodB, orgA, orgB;

        public SalesTests(DatabaseFixture fixture) {
            this.fixture = fixture;
            // CreateDirectory does nothing when the directory already exists, and xUnit runs this
            // constructor for every test.
            Directory.CreateDirectory(Path.Combine(fixture.WebRoot, "view", "tempFile"));
            prodA = Product("销售测试胶囊", 12.5m);
            prodB = Product("销售测试片剂", 8m);
            orgA = Org("销售测试医院", "SLT-A");
            orgB = Org("销售测试诊所", "SLT-B");
        }

        /// <summary>
        /// Looks the product up first so that repeated constructor runs reuse one row per name. The
        /// supply price feeds the import amounts, for example 200 × 12.5 = 2500.
        /// </summary>
        static int Product(string name, decimal price) {
            object id = DbHelperSQL.GetSingle("select PI_ProdID from TB_ProdInfo where PI_Name=@n", new SqlParameter("@n", name));
            if (id != null) return Convert.ToInt32(id);
            DbHelperSQL.ExecuteSql("insert into TB_ProdInfo (PI_Name,PI_SupplyPrice) values (@n,@p)", new SqlParameter("@n", name), new SqlParameter("@p", price));
            return Convert.ToInt32(DbHelperSQL.GetSingle("select PI_ProdID from TB_ProdInfo where PI_Name=@n", new SqlParameter("@n", name)));
        }

        /// <summary>
        /// Keyed by EP_UserNo, the hand number the import names organisations by, not by EP_Code.
        /// </summary>
        static int Org(string name, string userNo) {
            object id = DbHelperSQL.GetSingle("select EP_Code from TB_CustomerOrg where EP_UserNo=@u", new SqlParameter("@u", userNo));
            if (id != null) return Convert.ToInt32(id);
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrg (EP_Name,EP_UserNo) values (@n,@u)", new SqlParameter("@n", name), new SqlParameter("@u", userNo));
            return Convert.ToInt32(DbHelperSQL.GetSingle("select EP_Code from TB_CustomerOrg where EP_UserNo=@u", new SqlParameter("@u", userNo)));
        }

        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get("/View/SalesAdmin/" + page + ".aspx");
            return b;
        }

        static int Count(string sql) { return Convert.ToInt32(DbHelperSQL.GetSingle(sql)); }

        // The add / edit / delete / export job of SaleQuanAdmin and SaleTargetAdmin (p = cos or cot).
        void KeepByHand(string page, string table, string p, string quan, string date, string store, string grid) {
            // "cos" gives the COS_ prefix with COS_SaleQuan and COS_SaleDate. "cot" gives the COT_
            // prefix with COT_TargetQuan and COT_TargetDate.
            string P = p.ToUpperInvariant(), quanField = P + "_" + (p == "cos" ? "SaleQuan" : "TargetQuan"), dateField = P + "_" + (p == "cos" ? "SaleDate" : "TargetDate");
            Browser b = Open(page);
            int total;
            Assert.Contains(b.DirectMethod("BuildProductSet", "").Rows("PopupProductStore", out total), r => (string)r["PI_Name"] == "销售测试片剂");
            // HidType chooses what QueryPopupWinInfo searches: "3" for products, "2" for
            // organisations.
            b.Set("HidType", "3");
            Assert.Contains(b.DirectMethod("QueryPopupWinInfo", "销售测试").Rows("PopupProductStore", out total), r => Convert.ToInt32(r["PI_ProdID"]) == prodA);
            b.Set("HidType", "2");
            Assert.Contains(b.DirectMethod("QueryPopupWinInfo", "销售测试").Rows("PopupOrgStore", out total), r => Convert.ToInt32(r["EP_Code"]) == orgB);
            Assert.Contains(b.DirectMethod("BuildSalesSet", "").Rows("PopupPersonStore", out total), r => (string)r["PS_Name"] == "李四");

            // Each row holds product, organisation, salesman, quantity, price, amount and date.
            // The amount is quantity × price: 100 × 12.5 = 1250 and 40 × 8 = 320.
            foreach (object[] row in new[] { new object[] { prodA, orgA, 3, "100", "12.5", "1250", "2050-03-05" }, new object[] { prodB, orgB, 2, "40", "8", "320", "2050-04-10" } }) {
                // An empty Hid saves a new row, and a code in Hid updates that row.
                b.Set("Hid", "");
                b.Set("HidProduct", row[0].ToString());
                b.Set("HidOrg", row[1].ToString());
                b.Set("HidSales", row[2].ToString());
                b.Set(quan, (string)row[3]);
                b.Set("Num" + p + "_price", (string)row[4]);
                b.Set("Num" + p + "_amount", (string)row[5]);
                b.Set(date, (string)row[6]);
                Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            }
            List<Dictionary<string, object>> rows = b.Refresh(store).Rows(store, out total);
            // Dates come back with a time part, hence the prefix match.
            Dictionary<string, object> second = rows.Single(r => (string)r["PI_Name"] == "销售测试片剂" && ((string)r[dateField]).StartsWith("2050-04-10"));
            Assert.Equal("销售测试诊所", second["EP_Name"]);
            // Salesman 2 is shown as 张三.
            Assert.Equal("张三", second["PS_Name"]);

            b.Set("Hid", second[P + "_Code"].ToString());
            b.Set(quan, "55");
            // The amount is posted along with the new quantity: 55 × 8 = 440.
            b.Set("Num" + p + "_amount", "440");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal(55m, Convert.ToDecimal(DbHelperSQL.GetSingle("select " + quanField + " from " + table + " where " + P + "_Code=" + second[P + "_Code"])));

            rows = b.Refresh(store).Rows(store, out total);
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] xls = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            ISheet sheet = new HSSFWorkbook(new MemoryStream(xls)).GetSheetAt(0);
            // Reads the exported workbook back with NPOI and looks for the organisation in any
            // cell.
            Assert.Contains(Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i)).SelectMany(r => r.Cells).Select(c => c.ToString()), t => t == "销售测试诊所");

            b.Select(grid, second[P + "_Code"]);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(1) from " + table + " where " + P + "_Code=" + second[P + "_Code"]));
            // Removes every 2050 row, including the first one, so a later run starts with none.
            DbHelperSQL.ExecuteSql("delete from " + table + " where year(" + dateField + ")=2050");
        }

        [Fact]
        public void SaleQuantitiesAreAddedEditedExportedAndDeleted() {
            KeepByHand("SaleQuanAdmin", "TB_CustomerOrgSales", "cos", "Numcos_salequan", "dtSaledate", "tb_customerorgsales_MainStore", "tb_customerorgsales_Grid");
        }

        [Fact]
        public void SaleTargetsAreAddedEditedExportedAndDeleted() {
            KeepByHand("SaleTargetAdmin", "TB_CustomerOrgTarget", "cot", "Numcot_targetquan", "DtTargetdate", "tb_customerorgtarget_MainStore", "tb_customerorgtarget_Grid");
        }

        // An .xls as the import expects it: a header row, then month, organisation hand number, salesman, product, quantity.
        static byte[] Xls(params object[][] rows) {
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sh = wb.CreateSheet("Sheet1");
            string[] head = { "月份", "客户单位", "业务员", "商品", "数量" };
            IRow h = sh.CreateRow(0);
            for (int i = 0; i < head.Length; i++) h.CreateCell(i).SetCellValue(head[i]);
            for (int r = 0; r < rows.Length; r++) {
                IRow row = sh.CreateRow(r + 1);
                for (int i = 0; i < rows[r].Length; i++) {
                    // Strings become text cells and everything else becomes numeric. Month 1 in
                    // year 2051 is stored as 2051-01-01.
                    if (rows[r][i] is string) row.CreateCell(i).SetCellValue((string)rows[r][i]);
                    else row.CreateCell(i).SetCellValue(Convert.ToDouble(rows[r][i]));
                }
            }
            MemoryStream ms = new MemoryStream();
            wb.Write(ms);
            return ms.ToArray();
        }

        // What the page's swfu does with the chosen file: posts it (field Filedata) to Sales/FileUpload.ashx in the
        // page's session, then marks a new file.
        void Upload(Browser b, byte[] content) {
            // Returns the stored file name, and the file must land in UploadFile under the web
            // root.
            string name = b.Upload("/View/Sales/FileUpload.ashx", "import.xls", content);
            Assert.EndsWith(".xls", name);
            Assert.True(File.Exists(Path.Combine(fixture.WebRoot, "UploadFile", name)));
            // HidCheck "0" drops any earlier pass, so the next check runs on this file.
            b.Set("HidNewFile", "1");
            b.Set("HidCheck", "0");
        }

        // Presses a button and then polls the TaskManager's tasks as the client does, each until it stops itself;
        // returns the messages shown along the way.
        static string RunTasks(Browser b, string button) {
            StringBuilder messages = new StringBuilder();
            Answer a = b.DirectEvent(button);
            messages.Append(a.Messages);
            string task = NextTask(a, null);
            // Polls at most 200 times, 100 ms apart, which is about 20 s. Assert.Null fails if a
            // task is still running after that.
            for (int i = 0; task != null && i < 200; i++) {
                Thread.Sleep(100);
                a = b.DirectEvent("tmWriteTDZ", task);
                messages.Append(a.Messages);
                // A task ends when the answer contains stopTask for it. A startTask in that same
                // answer names the next task.
                if (Scripts(a).Contains("stopTask('" + task + "')")) task = NextTask(a, task);
            }
            Assert.Null(task);
            return messages.ToString();
        }

        static string Scripts(Answer a) {
            return string.Join("\n", a.Commands.Where(c => (string)c["type"] == "script").Select(c => (string)c["script"]));
        }

        static string NextTask(Answer a, string current) {
            Match m = Regex.Match(Scripts(a), @"startTask\('(\w+)'\)");
            // A startTask that names the current task is not a new task. If none is found, the
            // chain ends.
            return m.Success && m.Groups[1].Value != current ? m.Groups[1].Value : null;
        }

        [Fact]
        public void TargetsAreImportedFromAnXlsFile() {
            // The target of 999 made here for 2051 must be gone afterwards, because the import
            // replaces the whole year.
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrgTarget (COT_ProdNo,COT_Organize,COT_TargetQuan,COT_TargetDate,COT_Sales) values (" + prodA + "," + orgA + ",999,'2051-06-01',2)");
            Browser b = Open("SaleTargetImport");
            b.Set("txtYear", "2051");
            Upload(b, Xls(new object[] { 1, "SLT-A", 3, prodA, 200 }, new object[] { 2, "SLT-B", 2, prodB, 80 }));
            RunTasks(b, "btnImport");
            Assert.Equal("数据已导入！", b.Field("txtStatus"));
            Assert.Equal(0, Count("select count(1) from TB_CustomerOrgTarget where COT_TargetQuan=999"));
            Assert.Equal(2, Count("select count(1) from TB_CustomerOrgTarget where year(COT_TargetDate)=2051"));
            // Amount is quantity × supply price: 200 × 12.5 = 2500 and 80 × 8 = 640.
            Assert.Equal(2500m, Convert.ToDecimal(DbHelperSQL.GetSingle("select COT_Amount from TB_CustomerOrgTarget where COT_Organize=" + orgA + " and COT_TargetDate='2051-01-01' and COT_Sales=3")));
            Assert.Equal(640m, Convert.ToDecimal(DbHelperSQL.GetSingle("select COT_Amount from TB_CustomerOrgTarget where COT_Organize=" + orgB + " and COT_TargetDate='2051-02-01' and COT_ProdNo=" + prodB)));
        }

        [Fact]
        public void QuantitiesAreImportedFromAnXlsFile() {
            int targets = Count("select count(1) from TB_CustomerOrgTarget");
            Browser b = Open("SaleQuanImport");
            b.Set("txtYear", "2052");
            Upload(b, Xls(new object[] { 3, "SLT-A", 3, prodA, 30 }, new object[] { 4, "SLT-B", 2, prodB, 12 }));
            RunTasks(b, "btnImport");
            Assert.Equal("数据已导入！", b.Field("txtStatus"));
            // 30 × 12.5 = 375. Importing quantities must leave the target count unchanged.
            Assert.Equal(375m, Convert.ToDecimal(DbHelperSQL.GetSingle("select COS_Amount from TB_CustomerOrgSales where COS_Organize=" + orgA + " and COS_SaleDate='2052-03-01'")));
            Assert.Equal(12m, Convert.ToDecimal(DbHelperSQL.GetSingle("select COS_SaleQuan from TB_CustomerOrgSales where COS_Organize=" + orgB + " and COS_SaleDate='2052-04-01'")));
            Assert.Equal(targets, Count("select count(1) from TB_CustomerOrgTarget"));
        }

        [Fact]
        public void FailedCheckReportDownloads() {
            Browser b = Open("SaleTargetImport");
            // Before any check there is no report to download.
            Assert.Contains("无结果报告", b.DirectEvent("btnReportDownload").Messages);
            b.Set("txtYear", "2053");
            Upload(b, Xls(new object[] { 1, "SLT-A", 3, prodA, 10 }, new object[] { 2, "SLT-NONE", 2, prodB, 5 }));
            Assert.Contains("数据验证失败", RunTasks(b, "btnCheck"));
            Assert.Equal("数据验证失败！", b.Field("txtStatus"));
            // A failed check writes nothing for 2053.
            Assert.Equal(0, Count("select count(1) from TB_CustomerOrgTarget where year(COT_TargetDate)=2053"));
            Answer download = b.DirectEvent("btnReportDownload");
            string url = (string)download.Commands.Single(c => (string)c["type"] == "redirect")["url"];
            Assert.Contains("SLT-NONE有误", b.Get(url));
        }

        // The check looks organisations up by the hand number the import writes by: a row naming one by its code
        // fails, and a check passed once is not run again until a new file comes.
        [Fact]
        public void CheckUsesHandNumbersAndRemembersAPass() {
            Browser b = Open("SaleQuanImport");
            b.Set("txtYear", "2053");
            // orgA.ToString() is an EP_Code, not a hand number, so this row fails. The next file
            // fails on salesman 99999.
            Upload(b, Xls(new object[] { 1, orgA.ToString(), 3, prodA, 10 }));
            Assert.Contains("数据验证失败", RunTasks(b, "btnCheck"));
            Upload(b, Xls(new object[] { 1, "SLT-A", 99999, prodA, 10 }));
            Assert.Contains("数据验证失败", RunTasks(b, "btnCheck"));
            Upload(b, Xls(new object[] { 1, "SLT-A", 3, prodA, 10 }));
            Assert.Contains("已验证通过", RunTasks(b, "btnCheck"));
            Assert.Equal("1", b.Field("HidCheck"));
            // With HidCheck at "1" and no new file, the check answers at once without running
            // tasks.
            Assert.Contains("已验证通过", b.DirectEvent("btnCheck").Messages);
            // Checking never writes rows, even when it passes.
            Assert.Equal(0, Count("select count(1) from TB_CustomerOrgSales where year(COS_SaleDate)=2053"));
        }

        [Fact]
        public void MenuOpensEachSalesPage() {
            Browser b = Open("SaleQuanAdmin");
            string menu = b.Get("/View/backMgr.aspx");
            foreach (string page in new[] { "SaleQuanAdmin", "SaleTargetAdmin", "SaleQuanImport", "SaleTargetImport" }) {
                Assert.Contains("SalesAdmin/" + page + ".aspx", menu);
                string html = b.Get("/View/SalesAdmin/" + page + ".aspx");
                // The URL still ending in the page's name shows there was no redirect away from
                // it.
                Assert.EndsWith(page + ".aspx", b.Url);
                Assert.Contains("MainResourceMgr", html);
            }
        }
    }
}
