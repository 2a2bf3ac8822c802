using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    // Data dictionary, products, roles and their rights, users' roles.
    [Collection("db")]
    public class DictionaryRoleTests {
        readonly DatabaseFixture fixture;
        public DictionaryRoleTests(DatabaseFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Asserts the login redirects, then follows the redirect, so Html holds the page a
        /// logged-in user lands on, with its menu.
        /// </summary>
        Browser LogIn(string user, string password) {
            Browser b = new Browser(fixture.SiteUrl);
            Answer a = b.LogIn(user, password);
            Assert.True(a.Redirect != null, "login refused: " + a.Messages);
            b.Get(a.Redirect);
            return b;
        }

        Browser Open(string page, string user = "admin", string password = "admin") {
            Browser b = LogIn(user, password);
            b.Get(page);
            return b;
        }

        /// <summary>
        /// Also used to read a single id by name, as in AddRole.
        /// </summary>
        static int Count(string sql) { return Convert.ToInt32(DbHelperSQL.GetSingle(sql)); }

        /// <summary>
        /// The export posts the given rows back as JSON in ExcelGridData. The test checks the
        /// content type and the file's first four bytes.
        /// </summary>
        static void AssertExcel(Browser b, List<Dictionary<string, object>> rows) {
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
        }

        /// <summary>
        /// Extra entries are copied first, so the id always wins. When a "type" entry is present
        /// the id goes under "roleid" instead of "id". Example: Command("Delete", 1, {type:
        /// Delete}) gives {command: Delete, type: Delete, roleid: "1"}.
        /// </summary>
        static Dictionary<string, object> Command(string command, object id, Dictionary<string, object> more = null) {
            Dictionary<string, object> p = new Dictionary<string, object> { { "command", command } };
            foreach (KeyValuePair<string, object> m in more ?? new Dictionary<string, object>()) p[m.Key] = m.Value;
            p[p.ContainsKey("type") ? "roleid" : "id"] = Convert.ToString(id);
            return p;
        }

        [Fact]
        public void DictionaryEntriesAreAddedEditedDeletedAndExported() {
            Browser b = Open("/View/SystemAdmin/BaseInfoAdmin.aspx");
            Assert.Contains("\"text\":\"假期类型\"", b.Html);
            int total;
            // Group 7 has seven seeded entries. HidBaseID keeps the group so later saves add to
            // it.
            List<Dictionary<string, object>> leave = b.DirectMethod("RefreshStoreData", "7").Rows("tb_basedetail_MainStore", out total);
            Assert.Equal(7, leave.Count);
            Assert.Equal("7", b.Field("HidBaseID"));

            // Hid is cleared each time so the save inserts. With seven seeded rows, each new
            // entry's order equals the new row count: 8, then 9.
            foreach (string[] entry in new[] { new[] { "探亲假", "8" }, new[] { "陪产假", "9" } }) {
                b.Set("Hid", "");
                b.Set("Txtbd_value", entry[0]);
                b.Set("TxtNumbd_order", entry[1]);
                Answer saved = b.DirectEvent("BtnSave");
                Assert.Contains("操作成功", saved.Messages);
                Assert.Equal(int.Parse(entry[1]), saved.Rows("tb_basedetail_MainStore", out total).Count);
            }
            Assert.Equal(9, Count("select count(1) from TB_BaseDetail where BD_BaseID=7"));
            int id = Count("select BD_DetailCode from TB_BaseDetail where BD_Value='探亲假'");

            // The Edit command fills the form and shows the window. The save after it updates the
            // row, so the count stays 9.
            Answer edit = b.DirectEvent("tb_basedetail_Grid", "Command", Command("Edit", id));
            Assert.Equal("探亲假", edit.State("Txtbd_value", "value"));
            Assert.Equal("8", edit.State("TxtNumbd_order", "value"));
            Assert.True(edit.Has("show"));
            b.Set("Txtbd_value", "探亲假(已婚)");
            b.Set("TxtNumbd_order", "10");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("探亲假(已婚)", DbHelperSQL.GetSingle("select BD_Value from TB_BaseDetail where BD_DetailCode=" + id));
            Assert.Equal(9, Count("select count(1) from TB_BaseDetail where BD_BaseID=7"));

            // Deleting from the grid only asks: the answer carries a script calling
            // FS.DeleteSelectedBaseDetail, and the row goes only when that direct method runs.
            Answer ask = b.DirectEvent("tb_basedetail_Grid", "Command", Command("Delete", id));
            Assert.Contains("FS.DeleteSelectedBaseDetail(" + id + ")", new JavaScriptSerializer().Serialize(ask.Commands));
            List<Dictionary<string, object>> rows = b.DirectMethod("DeleteSelectedBaseDetail", id).Rows("tb_basedetail_MainStore", out total);
            Assert.Equal(8, rows.Count);
            Assert.Equal(0, Count("select count(1) from TB_BaseDetail where BD_DetailCode=" + id));

            int other = Count("select BD_DetailCode from TB_BaseDetail where BD_Value='陪产假'");
            // BtnDel deletes the selected row with no confirmation step, which brings group 7 back
            // to its seeded seven.
            b.Select("tb_basedetail_Grid", other);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(7, Count("select count(1) from TB_BaseDetail where BD_BaseID=7"));

            AssertExcel(b, b.DirectMethod("RefreshStoreData", "7").Rows("tb_basedetail_MainStore", out total));
        }

        [Fact]
        public void ProductsAreAddedEditedDeletedAndExported() {
            Browser b = Open("/View/SystemAdmin/ProductInfo.aspx");
            int before;
            // The count is read first so the checks hold whatever products other tests left
            // behind.
            b.Refresh("tb_prodinfo_MainStore").Rows("tb_prodinfo_MainStore", out before);
            foreach (string name in new[] { "激光打印机", "扫描仪" }) {
                b.Set("Hid", "");
                b.Set("Txtpi_name", name);
                b.Set("Txtpi_model", "M-" + name.Length);
                b.Set("Txtpi_retailprice", "1299.50");
                // An empty buy price is stored as 0, as asserted below.
                b.Set("Txtpi_buyprice", "");
                Answer saved = b.DirectEvent("BtnSave");
                Assert.Contains("操作成功", saved.Messages);
                Assert.True(saved.Has("reload"));
            }
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("tb_prodinfo_MainStore").Rows("tb_prodinfo_MainStore", out total);
            Assert.Equal(before + 2, total);
            Dictionary<string, object> printer = rows.Single(r => (string)r["PI_Name"] == "激光打印机");
            Assert.Equal(1299.50m, Convert.ToDecimal(printer["PI_RetailPrice"]));
            Assert.Equal(0m, Convert.ToDecimal(printer["PI_BuyPrice"]));

            int id = Convert.ToInt32(printer["PI_ProdID"]);
            // A non-empty Hid makes the save an update of that product.
            b.Set("Hid", id.ToString());
            b.Set("Txtpi_name", "彩色激光打印机");
            b.Set("Txtpi_retailprice", "1999");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("彩色激光打印机", DbHelperSQL.GetSingle("select PI_Name from TB_ProdInfo where PI_ProdID=" + id));
            Assert.Equal(1999m, Convert.ToDecimal(DbHelperSQL.GetSingle("select PI_RetailPrice from TB_ProdInfo where PI_ProdID=" + id)));

            AssertExcel(b, b.Refresh("tb_prodinfo_MainStore").Rows("tb_prodinfo_MainStore", out total));

            b.Select("tb_prodinfo_Grid", id);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(1) from TB_ProdInfo where PI_ProdID=" + id));
            b.Refresh("tb_prodinfo_MainStore").Rows("tb_prodinfo_MainStore", out total);
            // 扫描仪 is never deleted, hence one more than before.
            Assert.Equal(before + 1, total);
        }

        // Adds a role on RoleAdmin; returns its RI_Code.
        static int AddRole(Browser b, string name) {
            b.Set("Hid", "");
            b.Set("Txtri_name", name);
            b.Set("Txtri_memo", "测试");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            return Count("select RI_Code from TB_RoleInfo where RI_Name='" + name + "'");
        }

        // Opens the rights window of a role as the 授权 command does: the rows of group 1 come back.
        static List<Dictionary<string, object>> OpenRights(Browser b, int role) {
            b.Set("Hid", role.ToString());
            b.Set("HidRoleID", role.ToString());
            int total;
            return b.DirectEvent("menu_Win", "Show").Rows("StoreDetail", out total);
        }

        static Dictionary<string, object> Tick(Dictionary<string, object> row, params string[] rights) {
            Dictionary<string, object> r = new Dictionary<string, object>(row);
            foreach (string right in rights) r[right] = true;
            return r;
        }

        [Fact]
        public void RoleRightsAreSavedAndItsUserSeesOnlyThoseMenus() {
            Browser b = Open("/View/Permission/RoleAdmin.aspx");
            int role = AddRole(b, "前台文员");
            // A new role gets one TB_RoleMenu row per menu, with every right off.
            Assert.Equal(Count("select count(1) from TB_MenuInfo"), Count("select count(1) from TB_RoleMenu where RM_Permission='0000000' and RM_Role=" + role));
            int total;
            Assert.Contains(b.Refresh("tb_roleinfo_MainStore").Rows("tb_roleinfo_MainStore", out total), r => (string)r["RI_Name"] == "前台文员");

            List<Dictionary<string, object>> notices = OpenRights(b, role);
            Assert.Equal(5, notices.Count);
            Assert.All(notices, r => Assert.Equal("0", r["P_View"]));
            // Ticks are kept client-side until btnAuthSave. The tick in group 1 survives switching
            // to group 9 and is saved with it.
            b.Save("StoreDetail", Tick(notices.Single(r => (string)r["MI_Name"] == "浏览通知公告"), "P_View"));

            Answer system = b.Refresh("StoreDetail", new Dictionary<string, object> { { "set", "9" } });
            Assert.Equal("详细权限配置---系统管理", system.State("gpDetail", "title"));
            List<Dictionary<string, object>> admin = system.Rows("StoreDetail", out total);
            Assert.Contains(admin, r => (string)r["MI_Name"] == "数据字典");
            Assert.DoesNotContain(admin, r => (string)r["MI_Name"] == "浏览通知公告");
            b.Save("StoreDetail", Tick(admin.Single(r => (string)r["MI_Name"] == "数据字典"), "P_View", "P_New"),
                Tick(admin.Single(r => (string)r["MI_Name"] == "用户授权"), "P_Edit", "P_Exp"));

            Assert.Contains("操作成功", b.DirectEvent("btnAuthSave").Messages);
            string rights = "select RM_Permission from TB_RoleMenu R inner join TB_MenuInfo M on R.RM_Menu=M.MI_Code where R.RM_Role=" + role + " and M.MI_Flag=";
            // RM_Permission holds seven flags in the order View, New, Edit, Del, Imp, Exp, Prt.
            // View+New gives "1100000"; Edit+Exp gives "0010010".
            Assert.Equal("1000000", DbHelperSQL.GetSingle(rights + "'浏览通知公告'"));
            Assert.Equal("1100000", DbHelperSQL.GetSingle(rights + "'数据字典'"));
            Assert.Equal("0010010", DbHelperSQL.GetSingle(rights + "'用户授权'"));
            Assert.Equal(3, Count("select count(1) from TB_RoleMenu where RM_Permission<>'0000000' and RM_Role=" + role));

            // zhangsan (user 2) is put back to role 2 even on failure, so other tests see the
            // seeded roles.
            try {
                Browser users = Open("/View/Permission/UserPermission.aspx");
                // Page 0 with 200 rows fetches all user-role rows in one page.
                Dictionary<string, object> zhangsan = users.Refresh("tb_userrole_MainStore", 0, 200).Rows("tb_userrole_MainStore", out total)
                    .Single(r => (string)r["PS_User"] == "zhangsan");
                Assert.Contains(users.Refresh("Store_RoleCombo").Rows("Store_RoleCombo", out total), r => Convert.ToInt32(r["RI_Code"]) == role);
                Answer edit = users.DirectEvent("tb_userrole_Grid", "Command",
                    Command("Edit", zhangsan["UR_Code"], new Dictionary<string, object> { { "pCode", Convert.ToString(zhangsan["UR_User"]) } }));
                // Seeded state: user 2 holds role 2.
                Assert.Equal("2", edit.State("ComboBoxUser", "value"));
                Assert.Equal("2", edit.State("ComboBoxRole", "value"));
                users.Set("ComboBoxRole", role.ToString());
                Assert.Contains("操作成功", users.DirectEvent("BtnSave").Messages);
                Assert.Equal(role, Count("select UR_Role from TB_UserRole where UR_User=2"));

                string menu = LogIn("zhangsan", "123456").Html;
                Assert.Contains("id=\"miAnnView\"", menu);
                Assert.Contains("id=\"miDataDictonary\"", menu);
                foreach (string hidden in new[] { "miUser", "miAnnPublic", "miAnnAdmin", "miHPaperNew", "miOfficeLeave", "miRole", "miUserAdmin", "miLoginHistory" }) {
                    Assert.DoesNotContain("id=\"" + hidden + "\"", menu);
                }

                // The page's buttons follow the rights: 数据字典 may be viewed and added to, not edited, deleted or exported.
                Browser dict = Open("/View/SystemAdmin/BaseInfoAdmin.aspx", "zhangsan", "123456");
                Assert.Contains("id=\"BtnAdd\"", dict.Html);
                Assert.DoesNotContain("id=\"BtnSave\"", dict.Html);
                Assert.DoesNotContain("id=\"BtnDel\"", dict.Html);
                Assert.DoesNotContain("id=\"BtnToExcel\"", dict.Html);
            } finally {
                // Also undoes the role change if an assertion fails midway.
                DbHelperSQL.ExecuteSql("update TB_UserRole set UR_Role=2 where UR_User=2");
            }
        }

        [Fact]
        public void UsersAreGivenAndRemovedRoles() {
            Browser b = Open("/View/Permission/UserPermission.aspx");
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("tb_userrole_MainStore", 0, 200).Rows("tb_userrole_MainStore", out total);
            Assert.Equal(Count("select count(1) from TB_UserRole"), total);
            Dictionary<string, object> lisi = rows.Single(r => (string)r["PS_User"] == "lisi");
            Assert.Equal("普通员工", lisi["RI_Name"]);
            Assert.Contains(b.Refresh("Store_UserCombo").Rows("Store_UserCombo", out total), r => (string)r["PS_Name"] == "李四");
            try {
                // lisi is user 3, seeded with role 2 (普通员工). Role 1 shows the 角色 menu.
                b.DirectEvent("tb_userrole_Grid", "Command", Command("Edit", lisi["UR_Code"]));
                b.Set("ComboBoxRole", "1");
                Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
                Assert.Equal("系统管理员", b.Refresh("tb_userrole_MainStore", 0, 200).Rows("tb_userrole_MainStore", out total)
                    .Single(r => (string)r["PS_User"] == "lisi")["RI_Name"]);
                Assert.Contains("id=\"miRole\"", LogIn("lisi", "234567").Html);

                // As with roles, the grid command only asks. The row goes when DeleteSelectedRole
                // runs.
                Answer ask = b.DirectEvent("tb_userrole_Grid", "Command", Command("Delete", lisi["UR_Code"]));
                Assert.Contains("Ext.net.DirectMethods.DeleteSelectedRole(" + lisi["UR_Code"] + ")", new JavaScriptSerializer().Serialize(ask.Commands));
                Assert.True(b.DirectMethod("DeleteSelectedRole", lisi["UR_Code"]).Has("reload"));
                Assert.Equal(0, Count("select count(1) from TB_UserRole where UR_User=3"));
                string menu = LogIn("lisi", "234567").Html;
                Assert.DoesNotContain("id=\"miRole\"", menu);
                // A user with no role sees none of the checked menus.
                Assert.DoesNotContain("id=\"miAnnView\"", menu);
            } finally {
                // Deleting and then inserting restores lisi's role whether or not the delete step
                // ran. The row's UR_Code changes.
                DbHelperSQL.ExecuteSql("delete from TB_UserRole where UR_User=3");
                DbHelperSQL.ExecuteSql("insert into TB_UserRole(UR_User,UR_Role) values (3,2)");
            }
        }

        [Fact]
        public void AdministratorRoleCannotBeEditedDeletedOrReauthorized() {
            Browser b = Open("/View/Permission/RoleAdmin.aspx");
            b.Set("Hid", "1");
            b.Set("Txtri_name", "改名");
            Assert.Contains("不允许修改", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("系统管理员", DbHelperSQL.GetSingle("select RI_Name from TB_RoleInfo where RI_Code=1"));

            b.Select("tb_roleinfo_Grid", 1);
            Assert.Contains("不允许删除", b.DirectEvent("BtnDel").Messages);
            Answer command = b.DirectEvent("tb_roleinfo_Grid", "Command", Command("Delete", 1, new Dictionary<string, object> { { "type", "Delete" } }));
            Assert.Contains("不允许删除", command.Messages);
            Assert.DoesNotContain("RoleX.DoYes", new JavaScriptSerializer().Serialize(command.Commands));
            Assert.Equal(1, Count("select count(1) from TB_RoleInfo where RI_Code=1"));

            List<Dictionary<string, object>> rows = OpenRights(b, 1);
            Assert.All(rows, r => Assert.Equal("1", r["P_View"]));
            Dictionary<string, object> off = new Dictionary<string, object>(rows[0]);
            off["P_View"] = false;
            b.Save("StoreDetail", off);
            Assert.Contains("不允许更改", b.DirectEvent("btnAuthSave").Messages);
            Assert.Equal(0, Count("select count(1) from TB_RoleMenu where RM_Role=1 and RM_Permission<>'1111111'"));
        }

        [Fact]
        public void OtherRolesAreRenamedAndDeletedAfterConfirming() {
            // Unlike role 1, another role's grid Delete returns a RoleX.DoYes confirm script, and
            // the role stays until DoYes runs. DoYes also removes the role's TB_RoleMenu rows.
            Browser b = Open("/View/Permission/RoleAdmin.aspx");
            int role = AddRole(b, "临时角色");
            b.Set("Hid", role.ToString());
            b.Set("Txtri_name", "临时角色二");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("临时角色二", DbHelperSQL.GetSingle("select RI_Name from TB_RoleInfo where RI_Code=" + role));

            b.Set("Hid", role.ToString());
            Answer ask = b.DirectEvent("tb_roleinfo_Grid", "Command", Command("Delete", role, new Dictionary<string, object> { { "type", "Delete" } }));
            Assert.Contains("RoleX.DoYes(" + role + ")", new JavaScriptSerializer().Serialize(ask.Commands));
            Assert.Equal(1, Count("select count(1) from TB_RoleInfo where RI_Code=" + role));
            Assert.Contains("成功删除", b.DirectMethod("DoYes", role).Messages);
            Assert.Equal(0, Count("select count(1) from TB_RoleInfo where RI_Code=" + role));
            Assert.Equal(0, Count("select count(1) from TB_RoleMenu where RM_Role=" + role));

            int second = AddRole(b, "临时角色三");
            b.Select("tb_roleinfo_Grid", second);
            b.Set("Hid", second.ToString());
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(1) from TB_RoleInfo where RI_Code=" + second));
        }

        [Fact]
        public void MenuWithoutViewRightIsAbsentWhateverItsOtherRights() {
            Browser b = Open("/View/Permission/RoleAdmin.aspx");
            int role = AddRole(b, "只编辑不浏览");
            List<Dictionary<string, object>> notices = OpenRights(b, role);
            b.Save("StoreDetail", Tick(notices.Single(r => (string)r["MI_Name"] == "发布通知公告"), "P_New", "P_Edit", "P_Del", "P_Imp", "P_Exp", "P_Prt"),
                Tick(notices.Single(r => (string)r["MI_Name"] == "维护通知公告"), "P_View"));
            Assert.Contains("操作成功", b.DirectEvent("btnAuthSave").Messages);
            try {
                DbHelperSQL.ExecuteSql("update TB_UserRole set UR_Role=" + role + " where UR_User=2");
                string menu = LogIn("zhangsan", "123456").Html;
                Assert.DoesNotContain("id=\"miAnnPublic\"", menu);
                Assert.Contains("id=\"miAnnAdmin\"", menu);
            } finally {
                DbHelperSQL.ExecuteSql("update TB_UserRole set UR_Role=2 where UR_User=2");
            }
        }
    }
}
