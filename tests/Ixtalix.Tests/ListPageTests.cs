using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    /// <summary>
    /// xUnit runs the tests of one collection one after another, and they share the fixture's
    /// database, so other tests' rows may already be in the tables these pages list.
    /// </summary>
    [Collection("db")]
    public class ListPageTests {
        readonly DatabaseFixture fixture;
        public ListPageTests(DatabaseFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Logs in as admin and opens the page directly; the login redirect is only checked to
        /// exist, not followed.
        /// </summary>
        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get(page);
            return b;
        }

        /// <summary>
        /// The grid rows go to the server as JSON in ExcelGridData, so the export is built from
        /// exactly the rows passed in. The answer must carry an ms-excel content type and start
        /// with these four bytes.
        /// </summary>
        static void AssertExcel(Browser b, List<Dictionary<string, object>> rows) {
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
        }

        [Fact]
        public void LoginHistoryIsPagedFilteredAndExported() {
            // Logins of user 4 fall on 2 to 26 March, one a day at 09:00.
            for (int i = 1; i <= 25; i++) {
                DbHelperSQL.ExecuteSql("insert into TB_LoginHistory(LH_User,LH_LoginTime,LH_ExitTime) values (4,@t,@t)",
                    new SqlParameter("@t", new DateTime(2025, 3, 1, 9, 0, 0).AddDays(i)));
            }
            Browser b = Open("/View/Safe/LoginHistory.aspx");
            int total;
            // Refresh takes the start row and the page size: rows 0 to 19 here, the rest from row
            // 20 on.
            List<Dictionary<string, object>> page1 = b.Refresh("tb_loginhistory_MainStore", 0, 20).Rows("tb_loginhistory_MainStore", out total);
            Assert.True(total >= 25);
            Assert.Equal(20, page1.Count);
            Assert.NotEmpty(b.Refresh("tb_loginhistory_MainStore", 20, 20).Rows("tb_loginhistory_MainStore", out total));

            b.Set("TxtNumlh_user", "王五");
            // Of the 25 logins, those of 10 to 14 March match, five in all. The total of 5 holds
            // only if the end date takes in the whole of its day, since the last login is at 09:00
            // on the 14th, and if no other login of this user falls in that range.
            b.Set("Dtlh_logintime", "2025-03-10");
            b.Set("Dtlh_endLogintime", "2025-03-14");
            Answer find = b.DirectEvent("BtnFind");
            // The find answer only tells the store to reload; the filtered rows come from the
            // separate Refresh that follows.
            Assert.True(find.Has("reload"));
            List<Dictionary<string, object>> found = b.Refresh("tb_loginhistory_MainStore", 0, 20).Rows("tb_loginhistory_MainStore", out total);
            Assert.Equal(5, total);
            Assert.All(found, r => Assert.Equal("王五", r["PS_Name"]));
            AssertExcel(b, found);
        }

        [Fact]
        public void OperateLogIsFilteredAndExported() {
            // Rows on 2, 3 and 20 May; the 1 to 10 May filter keeps the first two, so the total is
            // 2.
            foreach (int day in new[] { 2, 3, 20 }) {
                DbHelperSQL.ExecuteSql("insert into TB_OperateLog(OL_Date,OL_User,OL_ObjectName,OL_ParentObjectName,OL_Event,OL_SQL) values (@d,3,'我的信息','我的系统','更新','')",
                    new SqlParameter("@d", new DateTime(2025, 5, day, 10, 0, 0)));
            }
            Browser b = Open("/View/Safe/OperateLog.aspx");
            int total;
            b.Refresh("tb_operatelog_MainStore").Rows("tb_operatelog_MainStore", out total);
            Assert.True(total >= 3);
            b.Set("txtUser", "李四");
            b.Set("dtStartDate", "2025-05-01");
            b.Set("dtEndDate", "2025-05-10");
            Assert.True(b.DirectEvent("BtnFind").Has("reload"));
            List<Dictionary<string, object>> rows = b.Refresh("tb_operatelog_MainStore").Rows("tb_operatelog_MainStore", out total);
            Assert.Equal(2, total);
            Assert.All(rows, r => Assert.Equal("李四", r["PS_Name"]));
            AssertExcel(b, rows);
        }

        [Fact]
        public void LoginHistoryWithNoDatesFindsAllTheUsersLogins() {
            DbHelperSQL.ExecuteSql("insert into TB_LoginHistory(LH_User,LH_LoginTime,LH_ExitTime) values (2,@t,@t)",
                new SqlParameter("@t", new DateTime(2024, 6, 3, 9, 0, 0)));
            Browser b = Open("/View/Safe/LoginHistory.aspx");
            b.Set("TxtNumlh_user", "张三");
            b.Set("Dtlh_logintime", "");
            b.Set("Dtlh_endLogintime", "");
            // With both dates blank no date bound applies, so the 2024 login counts and the total
            // equals every login of user 2 in the table.
            b.DirectEvent("BtnFind");
            int total;
            List<Dictionary<string, object>> found = b.Refresh("tb_loginhistory_MainStore", 0, 100).Rows("tb_loginhistory_MainStore", out total);
            Assert.Equal(Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_LoginHistory where LH_User=2")), total);
            Assert.All(found, r => Assert.Equal("张三", r["PS_Name"]));
        }

        [Fact]
        public void OperateLogWithNoDatesOrTodayFindsWhatWasDoneToday() {
            // A random suffix makes this row's object name unique, so finding it shows that this
            // very row came back.
            string name = "今日" + Guid.NewGuid().ToString("N").Substring(0, 6);
            DbHelperSQL.ExecuteSql("insert into TB_OperateLog(OL_Date,OL_User,OL_ObjectName,OL_ParentObjectName,OL_Event,OL_SQL) values (@d,3,@n,'我的系统','更新','')",
                new SqlParameter("@d", DateTime.Now), new SqlParameter("@n", name));
            Browser b = Open("/View/Safe/OperateLog.aspx");
            // Both a blank range and a range of just today must include a row stamped now. A page
            // size of 100000 keeps the row from falling onto a later page.
            foreach (string day in new[] { "", DateTime.Today.ToString("yyyy-MM-dd") }) {
                b.Set("txtUser", "李四");
                b.Set("dtStartDate", day);
                b.Set("dtEndDate", day);
                b.DirectEvent("BtnFind");
                int total;
                Assert.Contains(b.Refresh("tb_operatelog_MainStore", 0, 100000).Rows("tb_operatelog_MainStore", out total), r => (string)r["OL_ObjectName"] == name);
            }
        }

        [Fact]
        public void MyInformationIsSaved() {
            Browser b = Open("/View/MySystem/UserCenter.aspx");
            Assert.Equal("127.0.0.1", b.Field("txtSmtp"));
            b.Set("txtEMail", "admin2@ixtalix.local");
            b.Set("txtGoogleAccount", "admin@gmail.example");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            // Saving writes two tables: the Google account to the configuration row and the e-mail
            // to the person row, both with code 1.
            Assert.Equal("admin@gmail.example", DbHelperSQL.GetSingle("select PSC_GoogleAccount from TB_PersonSystemConfigure where PSC_Code=1"));
            Assert.Equal("admin2@ixtalix.local", DbHelperSQL.GetSingle("select PS_EMail from TB_Person where PS_Code=1"));
        }

        [Fact]
        public void AreasAreListedSearchedAndExported() {
            Browser b = Open("/View/SystemAdmin/AreaInfo.aspx");
            int all;
            b.Refresh("tb_areainfo_MainStore").Rows("tb_areainfo_MainStore", out all);
            Assert.Equal(8, all);
            // A search with an empty name answers with a hide instruction and leaves the list at
            // all 8 rows.
            Answer empty = b.DirectEvent("BtnFind");
            Assert.True(empty.Has("hide"));
            int total;
            b.Refresh("tb_areainfo_MainStore").Rows("tb_areainfo_MainStore", out total);
            Assert.Equal(all, total);
            b.Set("Txtai_name", "广");
            b.DirectEvent("BtnFind");
            List<Dictionary<string, object>> rows = b.Refresh("tb_areainfo_MainStore").Rows("tb_areainfo_MainStore", out total);
            // Two areas match. They are sorted here so the check does not depend on the grid's
            // order.
            Assert.Equal(new[] { "广东省", "广州市" }, rows.Select(r => (string)r["AI_Name"]).OrderBy(n => n).ToArray());
            AssertExcel(b, rows);
        }
    }
}
