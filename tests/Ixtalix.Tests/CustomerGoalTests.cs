using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    // Competitors, customer organisations, customers, staff goals and my goals, through the running site.
    [Collection("db")]
    public class CustomerGoalTests {
        readonly DatabaseFixture fixture;
        public CustomerGoalTests(DatabaseFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Every key the product store carries. Product starts each row with all of them set to
        /// empty strings, so the posted JSON always has the full set.
        /// </summary>
        static readonly string[] ProductFields = { "CP_Name", "CP_TimeMarket", "CP_Location", "CP_Condition", "CP_IndustryRank", "CP_YearOutput", "CP_Quote", "CP_TranPrice", "CP_Advantage", "CP_Feature", "CP_Shortcoming", "CP_Promotion", "CP_Aim", "CP_Quality", "CP_Spec", "CP_AfterService", "CP_Accident", "CP_DealerReplace" };

        /// <summary>
        /// Fails at once if the login is not accepted (no redirect), rather than later on a page
        /// that sent the browser to Login.aspx.
        /// </summary>
        Browser Open(string page, string user = "admin", string pwd = "admin") {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, pwd).Redirect);
            b.Get(page);
            return b;
        }

        static string Json(object o) { return new JavaScriptSerializer().Serialize(o); }

        /// <summary>
        /// Posts the rows as export grid data and expects a spreadsheet back. The content type must
        /// name ms-excel and the first four bytes must match a fixed header, so an HTML page sent
        /// under that type still fails.
        /// </summary>
        static void AssertExcel(Browser b, List<Dictionary<string, object>> rows) {
            b.Set("ExcelGridData", Json(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
        }

        static int Count(string sql, params SqlParameter[] ps) { return Convert.ToInt32(DbHelperSQL.GetSingle(sql, ps)); }
        static int Id(string sql, string name) { return Convert.ToInt32(DbHelperSQL.GetSingle(sql, new SqlParameter("@n", name))); }

        // A product row as the product grid posts it: every field of its store.
        static Dictionary<string, object> Product(string name, string quote, string tranPrice = "") {
            Dictionary<string, object> r = ProductFields.ToDictionary(f => f, f => (object)"");
            r["CP_Code"] = null;
            r["CP_Name"] = name;
            r["CP_Quote"] = quote;
            r["CP_TranPrice"] = tranPrice;
            return r;
        }

        static Dictionary<string, object> CompetitorCustomer(string customer, string area) {
            return new Dictionary<string, object> { { "CC_Code", null }, { "CC_Customer", customer }, { "CC_CustomerArea", area }, { "CC_CustomerDesc", "" } };
        }

        void FillCompetitor(Browser b, string hid, string name, object[] products, object[] customers) {
            b.Set("Hid", hid);
            b.Set("Txtcm_name", name);
            // 41 and 32 are the codes the main grid must show as 主要竞争对手 and 民营企业.
            b.Set("CbLevel", "41");
            b.Set("CbProperty", "32");
            b.Set("Txtcm_employees", "300");
            b.Set("Txtcm_marketshare", "15%");
            b.Set("txtPrincipal", "刘总");
            b.Set("ProductGridData", Json(products));
            b.Set("CustomerGridData", Json(customers));
        }

        [Fact]
        public void CompetitorIsAddedWithProductsAndCustomersEditedExportedAndDeleted() {
            Browser b = Open("/View/SalesAdmin/CompetitorAdmin.aspx");
            // An empty Hid adds a new competitor with two products and one customer.
            FillCompetitor(b, "", "远大测试科技", new object[] { Product("远大一号", "1000"), Product("远大二号", "2000") }, new object[] { CompetitorCustomer("华东机械", "上海") });
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            int id = Id("select CM_Code from TB_Competitor where CM_Name=@n", "远大测试科技");
            Assert.Equal(2, Count("select count(*) from TB_CompetitorProduct where CP_Competitor=" + id));
            Assert.Equal(1, Count("select count(*) from TB_CompetitorCustomer where CC_Competitor=" + id));

            int total;
            // The grid row must carry the display names for the level and property codes, not the
            // codes themselves.
            Dictionary<string, object> row = b.Refresh("tb_competitor_MainStore").Rows("tb_competitor_MainStore", out total).Single(r => Convert.ToInt32(r["CM_Code"]) == id);
            Assert.Equal("主要竞争对手", row["Level"]);
            Assert.Equal("民营企业", row["Property"]);
            Assert.Equal("刘总", row["CM_Principal"]);

            // Editing shows its products and customers, and saves the changed lists in their place.
            List<Dictionary<string, object>> products = b.DirectMethod("StoreProduct_DataBind", id.ToString()).Rows("StoreProduct", out total);
            // Products come back in the order they were added.
            Assert.Equal(new[] { "远大一号", "远大二号" }, products.Select(r => (string)r["CP_Name"]).ToArray());
            Assert.Equal("华东机械", b.DirectMethod("StoreCustomer_DataBind", id.ToString()).Rows("StoreCustomer", out total).Single()["CC_Customer"]);
            // Saving with the id replaces both lists: products go from 2 to 1 and customers from 1
            // to 2. The competitor itself is updated, not added again, as the single row by name
            // below shows.
            FillCompetitor(b, id.ToString(), "远大测试科技", new object[] { Product("远大一号", "1000", "900") }, new object[] { CompetitorCustomer("华东机械", "上海"), CompetitorCustomer("南方贸易", "广州") });
            b.Set("Txtcm_annualsales", "5亿");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("5亿", DbHelperSQL.GetSingle("select CM_AnnualSales from TB_Competitor where CM_Code=" + id));
            Assert.Equal("900", DbHelperSQL.GetSingle("select CP_TranPrice from TB_CompetitorProduct where CP_Competitor=" + id));
            Assert.Equal(1, Count("select count(*) from TB_CompetitorProduct where CP_Competitor=" + id));
            Assert.Equal(2, Count("select count(*) from TB_CompetitorCustomer where CC_Competitor=" + id));
            Assert.Equal(1, Count("select count(*) from TB_Competitor where CM_Name=N'远大测试科技'"));

            AssertExcel(b, b.Refresh("tb_competitor_MainStore").Rows("tb_competitor_MainStore", out total));

            b.Select("tb_competitor_Grid", id);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(*) from TB_Competitor where CM_Code=" + id));
        }

        [Fact]
        public void CustomerOrgIsAddedWithDeptAndContactsEditedAndOnlyOneWithoutDeptsDeleted() {
            Browser b = Open("/View/CustomerAdmin/CustomerOrgAdmin.aspx");
            // An empty Hid adds the organisation together with two contacts. Each contact's
            // department is given as text and must become a department of this organisation, which
            // the join on DE_CompanyID checks.
            b.Set("Hid", "");
            b.Set("Txtep_name", "华东测试机械有限公司");
            b.Set("Txtep_shortname", "华东测试");
            b.Set("Txtcu_name", "赵经理");
            b.Set("CbSex", "1");
            b.Set("cbDept", "采购部");
            b.Set("cbDept_SelectedText", "采购部");
            b.Set("Txtcu_mobile", "13900000001");
            b.Set("Txtcu_name2", "钱助理");
            b.Set("CbSex2", "2");
            b.Set("cbDept2", "财务部");
            b.Set("cbDept2_SelectedText", "财务部");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            int org = Id("select EP_Code from TB_CustomerOrg where EP_Name=@n", "华东测试机械有限公司");
            DataTable contacts = DbHelperSQL.Query("select CU_Name, CU_Gender, DE_DeptName from TB_Customer, TB_CustomerDept where CU_Dept=DE_DeptID and CU_Company=" + org + " and DE_CompanyID=" + org + " order by CU_Code").Tables[0];
            // Contacts are read in insert order as name, gender code and department.
            Assert.Equal(new[] { "赵经理|1|采购部", "钱助理|2|财务部" }, contacts.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]).ToArray());

            // Editing changes the organisation only.
            b.Get("/View/CustomerAdmin/CustomerOrgAdmin.aspx");
            // Editing posts no contact fields, and both contacts must survive the save.
            b.Set("Hid", org.ToString());
            b.Set("Txtep_name", "华东测试机械有限公司");
            b.Set("Txtep_address", "上海市浦东大道1号");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("上海市浦东大道1号", DbHelperSQL.GetSingle("select EP_Address from TB_CustomerOrg where EP_Code=" + org));
            Assert.Equal(2, Count("select count(*) from TB_Customer where CU_Company=" + org));

            int total;
            List<Dictionary<string, object>> rows = b.Refresh("tb_customerorg_MainStore").Rows("tb_customerorg_MainStore", out total);
            Assert.Contains(rows, r => (string)r["EP_Name"] == "华东测试机械有限公司" && (string)r["EP_Address"] == "上海市浦东大道1号");
            AssertExcel(b, rows);

            // One with departments is refused; one without is deleted.
            b.Select("tb_customerorg_Grid", org);
            // The departments created with its contacts still exist, so deletion is refused and
            // the row stays.
            Assert.Contains("请先删除本单位所属部门", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(1, Count("select count(*) from TB_CustomerOrg where EP_Code=" + org));
            // This organisation is inserted directly so it has no departments and can be deleted.
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrg(EP_Name) values (N'无部门测试单位')");
            int bare = Id("select EP_Code from TB_CustomerOrg where EP_Name=@n", "无部门测试单位");
            b.Select("tb_customerorg_Grid", bare);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(*) from TB_CustomerOrg where EP_Code=" + bare));
        }

        [Fact]
        public void CustomersAreAddedEditedExportedAndDeleted() {
            // The organisation and one department are seeded directly so the page's pickers have
            // something to find.
            DbHelperSQL.ExecuteSql("insert into TB_CustomerOrg(EP_Name) values (N'客户测试单位')");
            int org = Id("select EP_Code from TB_CustomerOrg where EP_Name=@n", "客户测试单位");
            DbHelperSQL.ExecuteSql("insert into TB_CustomerDept(DE_DeptName, DE_CompanyID) values (N'采购部', " + org + ")");
            int dept = Id("select DE_DeptID from TB_CustomerDept where DE_CompanyID=" + org + " and DE_DeptName=@n", "采购部");

            Browser b = Open("/View/CustomerAdmin/CustomerAdmin.aspx");
            int total;
            // The organisation is picked from the popup's search, then its departments are offered.
            List<Dictionary<string, object>> orgs = b.DirectMethod("BuildOrgSet", "客户测试").Rows("PopupOrgStore", out total);
            Assert.Equal(org, Convert.ToInt32(orgs.Single()["EP_Code"]));
            Assert.NotEmpty(b.DirectMethod("StoreCulture_DataBind").Rows("StoreCulture", out total));
            b.Set("Hid", "");
            b.Set("HidOrg", org.ToString());
            // StoreDept lists only the departments of the organisation in HidOrg, which here is
            // just the seeded one.
            Assert.Equal("采购部", b.Refresh("StoreDept").Rows("StoreDept", out total).Single()["DE_DeptName"]);
            b.Set("Txtcu_name", "孙采购");
            b.Set("cbDept", dept.ToString());
            b.Set("cbDept_SelectedText", "采购部");
            b.Set("CbSex", "2");
            b.Set("Dtcu_birth", "1985-06-01");
            b.Set("CbCulture", "26");
            b.Set("CbMarriage", "2");
            b.Set("CbHealth", "1");
            b.Set("CbHouse", "1");
            b.Set("CbVehicle", "0");
            b.Set("Txtcu_mobile", "13700000009");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);

            // A second one with a department typed in (a new department of the organisation) and nothing else chosen.
            b.Get("/View/CustomerAdmin/CustomerAdmin.aspx");
            b.Set("HidOrg", org.ToString());
            b.Set("Txtcu_name", "周工程师");
            // Here cbDept carries text instead of an id. This must add a second department to the
            // organisation, so the count goes from 1 to 2.
            b.Set("cbDept", "技术中心");
            b.Set("cbDept_SelectedText", "技术中心");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal(2, Count("select count(*) from TB_CustomerDept where DE_CompanyID=" + org));

            List<Dictionary<string, object>> rows = b.Refresh("tb_customer_MainStore", 0, 100).Rows("tb_customer_MainStore", out total);
            Dictionary<string, object> sun = rows.Single(r => (string)r["CU_Name"] == "孙采购");
            // Codes come back as names. Sex 2, culture 26, marriage 2, health 1, house 1 and
            // vehicle 0 become the values listed here.
            Assert.Equal("客户测试单位|采购部|女|本科|已婚|健康|有|无", string.Join("|", new[] { "EP_Name", "DE_DeptName", "Sex", "CultureName", "Marriage", "Health", "HouseName", "VehicleName" }.Select(f => sun[f])));
            Assert.StartsWith("1985-06-01", (string)sun["CU_Birth"]);
            Dictionary<string, object> zhou = rows.Single(r => (string)r["CU_Name"] == "周工程师");
            Assert.Equal("技术中心", zhou["DE_DeptName"]);
            // With no birth date or culture chosen, the saved row holds 1900-01-01 and culture 20.
            Assert.StartsWith("1900-01-01", (string)zhou["CU_Birth"]);
            Assert.Equal(20, Convert.ToInt32(zhou["CU_Culture"]));
            AssertExcel(b, rows);

            // Editing keeps the chosen department.
            int sunId = Convert.ToInt32(sun["CU_Code"]);
            b.Get("/View/CustomerAdmin/CustomerAdmin.aspx");
            b.Set("Hid", sunId.ToString());
            b.Set("HidOrg", org.ToString());
            b.Set("Txtcu_name", "孙采购");
            b.Set("Txtcu_jobposition", "采购经理");
            // The department id is posted again. The check below expects CU_Dept unchanged and
            // only the job position added.
            b.Set("cbDept", dept.ToString());
            b.Set("cbDept_SelectedText", "采购部");
            b.Set("CbSex", "2");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("采购经理|" + dept, DbHelperSQL.Query("select CU_JobPosition, CU_Dept from TB_Customer where CU_Code=" + sunId).Tables[0].Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).Single());

            b.Select("tb_customer_Grid", sunId);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(*) from TB_Customer where CU_Code=" + sunId));
        }

        [Fact]
        public void StaffGoalsAreSetForAYearAndMyGoalActualsRecorded() {
            int year = DateTime.Now.Year;
            Browser b = Open("/View/Goal/StaffGoal.aspx");
            Assert.Equal(year.ToString(), b.Field("HidYear"));
            int total;
            List<Dictionary<string, object>> staff = b.Refresh("StoreStaffGoalList").Rows("StoreStaffGoalList", out total);
            // PID 2 is 张三, the person who logs in as zhangsan on MyGoal below.
            Assert.Contains(staff, r => Convert.ToInt32(r["PID"]) == 2 && (string)r["Name"] == "张三");

            // A person without goals this year is offered twelve empty months.
            b.Set("HidPsn", "2");
            b.Set("HidName", "张三");
            List<Dictionary<string, object>> months = b.Refresh("StoreStaffGoal").Rows("StoreStaffGoal", out total);
            // A person with no goals for the year still gets months 1 to 12, in order.
            Assert.Equal(Enumerable.Range(1, 12), months.Select(r => Convert.ToInt32(r["OPG_Month"])));
            foreach (Dictionary<string, object> m in months) {
                int month = Convert.ToInt32(m["OPG_Month"]);
                // Goals grow with the month so the sums below can be checked. Quantity is
                // 10·(1+…+12) = 10·78 = 780, and amount is 1000·78 = 78000.
                m["OPG_GoalQuan"] = 10 * month;
                m["OPG_GoalAmount"] = 1000 * month;
                m["OPG_GoalCustomers"] = 2;
                m["OPG_GoalMS"] = 0.5;
            }
            b.Set("AllotGridData", Json(months));
            Answer saved = b.DirectEvent("btnSave");
            Assert.Contains("操作成功", saved.Messages);
            // A successful save asks the page to reload. With no one chosen it must not (see
            // GoalsSavedOrRecordedWithNoOneChosenChangeNothing).
            Assert.True(saved.Has("reload"));
            Assert.Equal(12, Count("select count(*) from TB_OrgPsnGoal where OPG_IsPerson=1 and OPG_Object=2 and OPG_Year=" + year));
            Dictionary<string, object> zhang = b.Refresh("StoreStaffGoalList").Rows("StoreStaffGoalList", out total).Single(r => Convert.ToInt32(r["PID"]) == 2);
            Assert.Equal(780m, Convert.ToDecimal(zhang["OPG_GoalQuan"]));
            Assert.Equal(78000m, Convert.ToDecimal(zhang["OPG_GoalAmount"]));
            AssertExcel(b, b.Refresh("StoreStaffGoalList").Rows("StoreStaffGoalList", out total));

            // Saving the year again replaces its months.
            months = b.Refresh("StoreStaffGoal").Rows("StoreStaffGoal", out total);
            // Reloaded months carry the saved goals, so March is 10·3 = 30.
            Assert.Equal(30m, Convert.ToDecimal(months.Single(r => Convert.ToInt32(r["OPG_Month"]) == 3)["OPG_GoalQuan"]));
            b.Set("AllotGridData", Json(months));
            Assert.Contains("操作成功", b.DirectEvent("btnSave").Messages);
            // There are still twelve rows, so the second save replaced the year's months instead
            // of adding twelve more.
            Assert.Equal(12, Count("select count(*) from TB_OrgPsnGoal where OPG_IsPerson=1 and OPG_Object=2 and OPG_Year=" + year));

            // 张三 records what he reached in March.
            Browser mine = Open("/View/Goal/MyGoal.aspx", "zhangsan", "123456");
            List<Dictionary<string, object>> goals = mine.Refresh("StorePsnGoal").Rows("StorePsnGoal", out total);
            Assert.Equal(12, goals.Count);
            // The YM label is the year followed by 年3月 for March.
            Dictionary<string, object> march = goals.Single(r => (string)r["YM"] == year + "年3月");
            mine.Set("Hid", Convert.ToString(march["OPG_Code"]));
            mine.Set("txtFactQuan", "28");
            mine.Set("txtFactAmount", "3100.5");
            mine.Set("txtFactCustomers", "3");
            mine.Set("txtFactMS", "0.45");
            mine.Set("txtRisk", "竞争加剧");
            Assert.Contains("操作成功", mine.DirectEvent("btnFinish").Messages);
            DataRow fact = DbHelperSQL.Query("select * from TB_OrgPsnGoal where OPG_Code=" + march["OPG_Code"]).Tables[0].Rows[0];
            Assert.Equal(28m, Convert.ToDecimal(fact["OPG_FactQuan"]));
            Assert.Equal(3100.5m, Convert.ToDecimal(fact["OPG_FactAmount"]));
            Assert.Equal("竞争加剧", fact["OPG_Risk"]);
            // Recording actuals must leave March's goal at 30.
            Assert.Equal(30m, Convert.ToDecimal(fact["OPG_GoalQuan"]));
            AssertExcel(mine, mine.Refresh("StorePsnGoal").Rows("StorePsnGoal", out total));
        }

        [Fact]
        public void ACompetitorWithoutProductsOrCustomersIsSavedOnce() {
            Browser b = Open("/View/SalesAdmin/CompetitorAdmin.aspx");
            FillCompetitor(b, "", "空白测试对手", new object[0], new object[0]);
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal(1, Count("select count(*) from TB_Competitor where CM_Name=N'空白测试对手'"));
        }

        [Fact]
        public void GoalsSavedOrRecordedWithNoOneChosenChangeNothing() {
            int before = Count("select count(*) from TB_OrgPsnGoal");
            Browser b = Open("/View/Goal/StaffGoal.aspx");
            b.Set("HidPsn", "");
            // These values would be saved if a person were chosen. With HidPsn empty, nothing may
            // be written.
            b.Set("AllotGridData", Json(new object[] { new Dictionary<string, object> { { "OPG_Month", 1 }, { "OPG_GoalQuan", 5 }, { "OPG_GoalAmount", 5 }, { "OPG_GoalCustomers", 5 }, { "OPG_GoalMS", 5 } } }));
            Answer none = b.DirectEvent("btnSave");
            // No message and no reload, so an empty HidPsn is ignored silently.
            Assert.Equal("", none.Messages);
            Assert.False(none.Has("reload"));
            Browser mine = Open("/View/Goal/MyGoal.aspx", "zhangsan", "123456");
            // An empty Hid on MyGoal likewise records nothing, so no row may end up holding 99.
            mine.Set("Hid", "");
            mine.Set("txtFactQuan", "99");
            Assert.Equal("", mine.DirectEvent("btnFinish").Messages);
            Assert.Equal(before, Count("select count(*) from TB_OrgPsnGoal"));
            Assert.Equal(0, Count("select count(*) from TB_OrgPsnGoal where OPG_FactQuan=99"));
        }

        [Fact]
        public void StaffAreThePeopleOfTheDepartmentsTheUserManages() {
            Browser admin = Open("/View/Goal/StaffGoal.aspx");
            int total;
            List<int> all = admin.Refresh("StoreStaffGoalList").Rows("StoreStaffGoalList", out total).Select(r => Convert.ToInt32(r["PID"])).ToList();
            // admin sees people 2, 3 and 4 but never person 1.
            Assert.Subset(new HashSet<int>(all), new HashSet<int> { 2, 3, 4 });
            Assert.DoesNotContain(1, all);
            // 张三 manages 行政部 only: neither himself nor people of 销售部 and 技术部.
            Browser zhang = Open("/View/Goal/StaffGoal.aspx", "zhangsan", "123456");
            List<Dictionary<string, object>> his = zhang.Refresh("StoreStaffGoalList").Rows("StoreStaffGoalList", out total);
            Assert.DoesNotContain(his, r => new[] { 1, 2, 3, 4 }.Contains(Convert.ToInt32(r["PID"])));
            Assert.All(his, r => Assert.Equal("行政部", r["DeptName"]));
            // Another year has no goals yet.
            admin.Set("HidYear", "2001");
            // A year with no goals still lists the people, each with a goal quantity of 0.
            Assert.All(admin.Refresh("StoreStaffGoalList").Rows("StoreStaffGoalList", out total), r => Assert.Equal(0m, Convert.ToDecimal(r["OPG_GoalQuan"])));
        }

        [Fact]
        public void TheMenuOpensThePagesAndThePagesNeedALogin() {
            Browser b = Open("/View/backMgr.aspx");
            string menu = b.Html;
            foreach (string page in new[] { "CustomerAdmin/CustomerAdmin.aspx", "CustomerAdmin/CustomerOrgAdmin.aspx", "SalesAdmin/CompetitorAdmin.aspx", "Goal/MyGoal.aspx", "Goal/StaffGoal.aspx" }) {
                Assert.Contains(page, menu);
                b.Get("/View/" + page);
                // Once logged in, each page must open at its own address rather than redirecting.
                Assert.Equal("/View/" + page, b.Url);
            }
            Browser anonymous = new Browser(fixture.SiteUrl);
            anonymous.Get("/View/Goal/StaffGoal.aspx");
            // Without a login, the page sends the browser to Login.aspx.
            Assert.Contains("Login.aspx", anonymous.Url);
        }
    }
}
