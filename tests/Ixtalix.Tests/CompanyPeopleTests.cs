using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Ixtalix.Tests {
    // System administration: company, departments and people (CompanyAdmin, PersonInfo), system data import and the logo.
    [Collection("db")]
    public class CompanyPeopleTests {
        readonly DatabaseFixture fixture;
        public CompanyPeopleTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get(page);
            return b;
        }

        static object Single(string sql, params SqlParameter[] ps) { return DbHelperSQL.GetSingle(sql, ps); }

        // An .xls sheet as the import expects it: a header row, then one row per person.
        static byte[] PeopleSheet(params string[][] rows) {
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet("人员");
            // Cells are filled by position, so each row array must follow this column order; a
            // shorter row leaves its last cells out.
            string[] head = { "姓名", "所属部门", "性别", "生日", "用户名", "默认密码", "职务", "手机", "电子邮件", "固定电话", "QQ", "权限组" };
            IRow r = sheet.CreateRow(0);
            for (int i = 0; i < head.Length; i++) r.CreateCell(i).SetCellValue(head[i]);
            for (int k = 0; k < rows.Length; k++) {
                IRow row = sheet.CreateRow(k + 1);
                for (int i = 0; i < rows[k].Length; i++) row.CreateCell(i).SetCellValue(rows[k][i]);
            }
            using (MemoryStream ms = new MemoryStream()) {
                // HSSFWorkbook writes the binary .xls format, the one the uploaded file name
                // claims.
                wb.Write(ms);
                return ms.ToArray();
            }
        }

        // Fills PersonInfo's person window as for a new person and saves it.
        static Answer SaveNewPerson(Browser b, string name, string user, string password, string dept, string role) {
            b.DirectMethod("StoreRoleDataBind");
            // An empty Hid makes the save create a person; when editing, it holds the person code.
            b.Set("Hid", "");
            b.Set("Txtps_name", name);
            b.Set("Txtps_user", user);
            b.Set("Txtps_password", password);
            b.Set("CbSex", "2");
            b.Set("dtPS_birth", "1991-03-04");
            b.Set("HidDept", dept);
            b.Set("cbRole", role);
            // Derived from the user name so each person gets a distinct address.
            b.Set("Txtps_email", user + "@ixtalix.local");
            return b.DirectEvent("BtnSave");
        }

        static int PersonCode(string user) {
            // Convert.ToInt32 turns a null result into 0, so an unknown user gives 0 rather than
            // an exception.
            return Convert.ToInt32(Single("select PS_Code from TB_Person where PS_User=@u", new SqlParameter("@u", user)));
        }

        [Fact]
        public void CompanyDetailsAreEdited() {
            Browser b = Open("/View/SystemAdmin/CompanyAdmin.aspx");
            Assert.Equal("示范科技有限公司", b.Field("Txtep_name"));
            // The page pushes the company name as the text of tree node 0.
            Assert.Contains("\"op\":\"text\",\"node\":\"0\",\"text\":\"示范科技有限公司\"", b.Html);
            b.Set("Txtep_website", "www.shifan.example");
            b.Set("Txtep_memo", "年检已完成");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave1").Messages);
            Assert.Equal("www.shifan.example", Single("select EP_WebSite from TB_Company where EP_Code=1"));
            Assert.Equal("年检已完成", Single("select EP_Memo from TB_Company where EP_Code=1"));
            // Saving the other fields must leave the name as it was.
            Assert.Equal("示范科技有限公司", Single("select EP_Name from TB_Company where EP_Code=1"));
        }

        [Fact]
        public void DepartmentsAreAddedRenamedAndDeleted() {
            Browser b = Open("/View/SystemAdmin/CompanyAdmin.aspx");
            string top = b.Get("/View/SystemAdmin/CompanyTreeLoad.ashx?node=0");
            Assert.Contains("总公司", top);
            string staff = b.Get("/View/SystemAdmin/CompanyTreeLoad.ashx?node=1");
            Assert.Contains("行政部", staff);
            Assert.Contains("\"PSN1\"", staff);
            // Reload CompanyAdmin so the following events go to that page rather than to the
            // handler response.
            b.Get("/View/SystemAdmin/CompanyAdmin.aspx");

            b.DirectMethod("RefreshPageData", "1");
            // HidType 1 marks the selected node as a department, so the new department gets parent
            // 1.
            Assert.Equal("1", b.Field("HidType"));
            Assert.Equal("总公司", b.Field("Txtde_deptname"));
            b.Set("TxtNewDeptNameValue", "质检部");
            b.Set("TxtNewDeptDesc", "质量检验");
            Answer added = b.DirectEvent("btnNewDeptSave");
            Assert.Contains("操作成功", added.Messages);
            // The N prefix keeps the Chinese literal intact in SQL Server.
            int id = Convert.ToInt32(Single("select DE_DeptID from TB_Dept where DE_DeptName=N'质检部'"));
            Assert.Equal(1, Convert.ToInt32(Single("select DE_ParentDept from TB_Dept where DE_DeptID=" + id)));
            Assert.Contains(added.Commands, c => (string)c["type"] == "tree" && (string)c["op"] == "append" && (string)c["node"] == "1");
            Assert.Contains("质检部", b.Get("/View/SystemAdmin/CompanyTreeLoad.ashx?node=1"));
            b.Get("/View/SystemAdmin/CompanyAdmin.aspx");

            b.DirectMethod("RefreshPageData", id.ToString());
            b.Set("Txtde_deptname", "质检二部");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave2").Messages);
            Assert.Equal("质检二部", Single("select DE_DeptName from TB_Dept where DE_DeptID=" + id));

            // Deletes the department selected by RefreshPageData above; the answer also removes
            // its tree node.
            Answer deleted = b.DirectEvent("btnDel2");
            Assert.Contains("成功删除", deleted.Messages);
            Assert.Contains(deleted.Commands, c => (string)c["type"] == "tree" && (string)c["op"] == "remove" && (string)c["node"] == id.ToString());
            Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_Dept where DE_DeptID=" + id)));
        }

        [Fact]
        public void DepartmentWithStaffIsRefused() {
            Browser b = Open("/View/SystemAdmin/CompanyAdmin.aspx");
            b.DirectMethod("RefreshPageData", "2");
            Assert.Equal("行政部", b.Field("Txtde_deptname"));
            // Both the toolbar button and the form's delete button must refuse a department that
            // still has people.
            foreach (string button in new[] { "toolbarDelDept", "btnDel2" }) {
                Assert.Contains("请先删除本部门所属人员", b.DirectEvent(button).Messages);
            }
            Assert.Equal(1, Convert.ToInt32(Single("select count(1) from TB_Dept where DE_DeptID=2")));
        }

        [Fact]
        public void PersonIsAddedWithARoleEditedAndLogsIn() {
            Browser b = Open("/View/SystemAdmin/PersonInfo.aspx");
            Answer roles = b.DirectMethod("StoreRoleDataBind");
            Assert.Contains("普通员工", (string)roles.State("cbRole", "options"));
            // In the seeded data, department 3 is 销售部 and role 2 is 普通员工.
            Assert.Contains("操作成功", SaveNewPerson(b, "钱一", "qianyi", "qy123", "3", "2").Messages);
            int code = PersonCode("qianyi");
            Assert.Equal(2, Convert.ToInt32(Single("select UR_Role from TB_UserRole where UR_User=" + code)));
            Assert.Equal(3, Convert.ToInt32(Single("select PS_Dept from TB_Person where PS_Code=" + code)));
            // A new person also gets a TB_PersonSystemConfigure row.
            Assert.NotNull(Single("select PSC_System from TB_PersonSystemConfigure where PSC_Code=" + code));
            int total;
            Assert.Contains(b.Refresh("tb_person_MainStore").Rows("tb_person_MainStore", out total), r => (string)r["PS_Name"] == "钱一" && (string)r["DE_DeptName"] == "销售部");

            Answer edit = b.DirectEvent("tb_person_Grid", "Command", new Dictionary<string, object> { { "id", code.ToString() }, { "command", "Edit" }, { "deptName", "销售部" } });
            Assert.True(edit.Has("show"));
            Assert.Equal("钱一", b.Field("Txtps_name"));
            Assert.Equal("2", b.Field("cbRole"));
            Assert.Equal(code.ToString(), b.Field("Hid"));
            b.Set("Txtps_position", "销售主管");
            b.Set("Txtps_password", "qy456");
            b.Set("cbRole", "1");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("销售主管", Single("select PS_Position from TB_Person where PS_Code=" + code));
            // Changing the role replaces the old TB_UserRole row instead of adding a second one.
            Assert.Equal(1, Convert.ToInt32(Single("select count(1) from TB_UserRole where UR_User=" + code)));
            Assert.Equal(1, Convert.ToInt32(Single("select UR_Role from TB_UserRole where UR_User=" + code)));

            Browser person = new Browser(fixture.SiteUrl);
            // The old password stops working once the new one is saved.
            Assert.Null(person.LogIn("qianyi", "qy123").Redirect);
            Answer ok = person.LogIn("qianyi", "qy456");
            // On failure the message text is shown as the assertion reason.
            Assert.True(ok.Redirect != null, ok.Messages);
            Assert.Contains("欢迎您：钱一", person.Get(ok.Redirect));

            // Saving the person again with the password as loaded keeps it.
            b.DirectEvent("tb_person_Grid", "Command", new Dictionary<string, object> { { "id", code.ToString() }, { "command", "Edit" }, { "deptName", "销售部" } });
            b.Set("Txtps_position", "销售经理");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.NotNull(new Browser(fixture.SiteUrl).LogIn("qianyi", "qy456").Redirect);
        }

        [Fact]
        public void DeletedPersonCannotLogIn() {
            Browser b = Open("/View/SystemAdmin/PersonInfo.aspx");
            // Department 4 is 技术部.
            SaveNewPerson(b, "李二", "lier", "le123", "4", "2");
            SaveNewPerson(b, "刘三", "liusan", "ls123", "4", "2");
            int lier = PersonCode("lier"), liusan = PersonCode("liusan");
            Assert.NotNull(new Browser(fixture.SiteUrl).LogIn("lier", "le123").Redirect);

            // PersonInfo: the row's delete command asks first, its yes deletes.
            Answer ask = b.DirectEvent("tb_person_Grid", "Command", new Dictionary<string, object> { { "id", lier.ToString() }, { "command", "Delete" }, { "deptName", "技术部" } });
            Assert.Contains("您确认删除该人员吗", ask.Messages);
            // The Delete command only asks, and the row stays until DeleteSelectedPerson is
            // called.
            Assert.Equal(1, Convert.ToInt32(Single("select count(1) from TB_Person where PS_Code=" + lier)));
            Answer yes = b.DirectMethod("DeleteSelectedPerson", lier);
            Assert.Contains("成功删除", yes.Messages);
            Assert.True(yes.Has("reload"));

            // CompanyAdmin: the person's node, then delete.
            Browser c = Open("/View/SystemAdmin/CompanyAdmin.aspx");
            // CompanyAdmin addresses a person node as PSN plus the person code.
            c.DirectMethod("RefreshPageData", "PSN" + liusan);
            Assert.Equal("刘三", c.Field("Txtps_name"));
            Assert.Contains("成功删除", c.DirectEvent("toolbarDelPerson").Messages);

            foreach (string user in new[] { "lier", "liusan" }) {
                Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_Person where PS_User=@u", new SqlParameter("@u", user))));
                // Each user tries the password they were saved with, so the refusal comes from the
                // deletion.
                Answer refused = new Browser(fixture.SiteUrl).LogIn(user, user == "lier" ? "le123" : "ls123");
                Assert.Null(refused.Redirect);
                Assert.Contains("登录失败", refused.Messages);
            }
        }

        [Fact]
        public void PeopleAreImportedFromAnXlsFileAndExported() {
            Browser b = Open("/View/SystemAdmin/PersonInfo.aspx");
            byte[] sheet = PeopleSheet(
                new[] { "周八", "技术部", "男", "1988-02-03", "zhouba", "zb123", "工程师", "13900000008", "zhouba@ixtalix.local", "010-1234", "888", "普通员工" },
                new[] { "吴九", "行政部", "女", "", "wujiu", "wj123", "文员", "", "wujiu@ixtalix.local", "", "", "系统管理员" });
            Answer a = b.DirectEvent("SaveButton", "UploadOrgPsnFile", "people.xls", sheet);
            Assert.Contains("人员数据初始化成功", a.Messages);
            Assert.True(a.Has("reload"));
            int zhouba = PersonCode("zhouba"), wujiu = PersonCode("wujiu");
            Assert.Equal(4, Convert.ToInt32(Single("select PS_Dept from TB_Person where PS_Code=" + zhouba)));
            Assert.Equal(2, Convert.ToInt32(Single("select PS_Sex from TB_Person where PS_Code=" + wujiu)));
            Assert.Equal("工程师", Single("select PS_Position from TB_Person where PS_Code=" + zhouba));
            Assert.Equal(2, Convert.ToInt32(Single("select UR_Role from TB_UserRole where UR_User=" + zhouba)));
            // The permission group is matched by name: 普通员工 gives role 2 and 系统管理员 gives role 1.
            Assert.Equal(1, Convert.ToInt32(Single("select UR_Role from TB_UserRole where UR_User=" + wujiu)));

            int total;
            List<Dictionary<string, object>> rows = b.Refresh("tb_person_MainStore").Rows("tb_person_MainStore", out total);
            Assert.Contains(rows, r => (string)r["PS_Name"] == "周八" && (string)r["DE_DeptName"] == "技术部");
            // Export builds the file from the grid rows posted as JSON in ExcelGridData.
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            // The file must start with the compound-document signature of a binary .xls workbook.
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
        }

        [Fact]
        public void ImportWithUnknownNamesOrAWrongFileIsRefused() {
            Browser b = Open("/View/SystemAdmin/PersonInfo.aspx");
            int before = Convert.ToInt32(Single("select count(1) from TB_Person"));
            byte[] sheet = PeopleSheet(
                new[] { "郑十", "不存在部", "男", "", "zhengshi", "zs1", "", "", "", "", "", "普通员工" },
                new[] { "", "技术部", "未知", "", "nobody", "nb1", "", "", "", "", "", "管理员" });
            // Every bad row is reported in one message, numbered from 1 after the header row.
            string msg = b.DirectEvent("SaveButton", "UploadOrgPsnFile", "bad.xls", sheet).Messages;
            Assert.Contains("第 1 行的所属部门项非法", msg);
            Assert.Contains("第 2 行的姓名项为空", msg);
            Assert.Contains("第 2 行的性别项非法", msg);
            Assert.Contains("第 2 行的权限组项非法", msg);
            // A file name without an .xls or .xlsx extension is refused.
            Assert.Contains("请选择XLS,XLSX格式", b.DirectEvent("SaveButton", "UploadOrgPsnFile", "people.txt", new byte[] { 1, 2, 3 }).Messages);
            // A sheet with errors adds nobody.
            Assert.Equal(before, Convert.ToInt32(Single("select count(1) from TB_Person")));
        }

        [Fact]
        public void SystemDataIsImported() {
            Browser b = Open("/View/SystemAdmin/SystemInit.aspx");
            byte[] sheet = PeopleSheet(new[] { "陈一", "技术部", "男", "", "chenyi", "cy1", "", "", "", "", "", "普通员工" });
            string saved = Path.Combine(fixture.WebRoot, "UploadFile/SystemData");
            int before = Directory.Exists(saved) ? Directory.GetFiles(saved).Length : 0;
            Assert.Contains("组织结构和人员数据初始化成功", b.DirectEvent("SaveButton", "UploadOrgPsnFile", "init.xls", sheet).Messages);
            // Earlier runs may leave files in the folder, so the saved copy is found by its bytes.
            Assert.Contains(Directory.GetFiles(saved, "*.xls"), f => File.ReadAllBytes(f).SequenceEqual(sheet));
            Assert.Equal("技术部", Single("select DE_DeptName from TB_Person inner join TB_Dept on PS_Dept=DE_DeptID where PS_User='chenyi'"));
            Assert.Equal("普通员工", Single("select RI_Name from TB_Person inner join TB_UserRole on UR_User=PS_Code inner join TB_RoleInfo on RI_Code=UR_Role where PS_User='chenyi'"));
            Assert.Contains("请选择XLS,XLSX格式", b.DirectEvent("SaveButton", "UploadOrgPsnFile", "init.csv", new byte[] { 65, 66 }).Messages);
            // Only the accepted .xls was kept; the refused .csv added no file.
            Assert.Equal(before + 1, Directory.GetFiles(saved).Length);

            int people = Convert.ToInt32(Single("select count(1) from TB_Person"));
            // A sheet with an error must not add anyone, even after a successful import.
            string msg = b.DirectEvent("SaveButton", "UploadOrgPsnFile", "init.xls", PeopleSheet(new[] { "", "技术部", "男", "", "noname", "nn1", "", "", "", "", "", "普通员工" })).Messages;
            Assert.Contains("第 1 行的姓名项为空", msg);
            Assert.DoesNotContain("初始化成功", msg);
            Assert.Equal(people, Convert.ToInt32(Single("select count(1) from TB_Person")));
        }

        [Fact]
        public void LogoIsUploadedAndAFileOverTheLimitIsRefused() {
            // The test site's View is the checkout's: keep its logo as it was.
            string logo = Path.Combine(DatabaseFixture.Root, "004_IxtalixWebView/View/images/logo.jpg");
            byte[] original = File.ReadAllBytes(logo);
            try {
                Browser b = Open("/View/SystemAdmin/SysInterfaceStyle.aspx");
                // 400 KB is over the 300K limit named in the refusal.
                byte[] big = new byte[400 * 1024];
                big[0] = 0xFF; big[1] = 0xD8;
                Assert.Contains("上传文件大于300K", b.DirectEvent("SaveButton", "UploadFile", "big.jpg", big).Messages);
                Assert.Contains("请选择GIF,JPG格式", b.DirectEvent("SaveButton", "UploadFile", "logo.png", new byte[] { 0x89, 0x50 }).Messages);
                // Refused uploads leave the logo file untouched.
                Assert.Equal(original, File.ReadAllBytes(logo));

                byte[] image = new byte[2000];
                image[0] = 0xFF; image[1] = 0xD8; image[2] = 0x42;
                Assert.Contains("文件上传成功", b.DirectEvent("SaveButton", "UploadFile", "newlogo.jpg", image).Messages);
                // Whatever name is uploaded, the image is served as /View/images/logo.jpg.
                using (WebClient c = new WebClient()) Assert.Equal(image, c.DownloadData(fixture.SiteUrl + "/View/images/logo.jpg"));
                Assert.Contains("images/logo.jpg", Open("/View/backMgr.aspx").Html);
            } finally {
                // Puts the checkout's logo back even when an assertion failed.
                File.WriteAllBytes(logo, original);
            }
        }

        [Fact]
        public void AddingPeoplePastTheLicenceIsRefused() {
            // BLL/Person.GetValidUserCount is (staff on the job and not locked) - 101; the pages refuse new people above 10.
            int valid = Convert.ToInt32(Single("select count(1) from TB_Person where PS_IsOnJob=1 and PS_Lock=0"));
            try {
                // Tops up on-job, unlocked staff to 111, making the count 111 - 101 = 10, the
                // highest still accepted. The first save then passes and the next one is over the
                // limit. Nothing is inserted when 111 or more are already there.
                for (int i = valid; i < 111; i++) {
                    DbHelperSQL.ExecuteSql("insert into TB_Person(PS_Name,PS_User,PS_Password,PS_IsOnJob,PS_Lock,PS_Dept) values (@n,@n,'x',1,0,4)",
                        new SqlParameter("@n", "许可" + i));
                }
                Browser b = Open("/View/SystemAdmin/PersonInfo.aspx");
                Assert.Contains("操作成功", SaveNewPerson(b, "许可最后", "licencelast", "ll1", "4", "2").Messages);
                Assert.Contains("允许用户数已经超过", SaveNewPerson(b, "许可超出", "licenceover", "lo1", "4", "2").Messages);
                Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_Person where PS_User='licenceover'")));

                Browser c = Open("/View/SystemAdmin/CompanyAdmin.aspx");
                c.DirectMethod("RefreshPageData", "4");
                c.Set("txtNewPersonName", "许可超出");
                c.Set("txtNewPersonUser", "licenceover");
                c.Set("txtNewPersonPsw", "lo1");
                // CompanyAdmin's quick add applies the same limit.
                Assert.Contains("允许用户数已经超过", c.DirectEvent("btnNewPersonSave").Messages);
                Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_Person where PS_User='licenceover'")));
            } finally {
                // Role and configuration rows are found through TB_Person, so they must be deleted
                // before the persons themselves.
                DbHelperSQL.ExecuteSql("delete from TB_UserRole where UR_User in (select PS_Code from TB_Person where PS_User like N'许可%' or PS_User like 'licence%')");
                DbHelperSQL.ExecuteSql("delete from TB_PersonSystemConfigure where PSC_Code in (select PS_Code from TB_Person where PS_User like 'licence%')");
                DbHelperSQL.ExecuteSql("delete from TB_Person where PS_User like N'许可%' or PS_User like 'licence%'");
            }
        }
    }
}
