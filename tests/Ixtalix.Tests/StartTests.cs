using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class StartTests {
        readonly DatabaseFixture fixture;
        public StartTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser LogIn(string user, string password) {
            Browser b = new Browser(fixture.SiteUrl);
            Answer a = b.LogIn(user, password);
            Assert.True(a.Redirect != null, "login refused: " + a.Messages);
            Assert.EndsWith("/view/backMgr.aspx", a.Redirect);
            b.Get(a.Redirect);
            return b;
        }

        [Fact]
        public void AdminLogsInToTheMainFrame() {
            Browser b = LogIn("admin", "admin");
            Assert.Contains("欢迎您：系统管理员", b.Html);
            Assert.Contains("Welcome.aspx", b.Html);
        }

        [Fact]
        public void LoginChecksEmptyFieldsAndCountsWrongPasswords() {
            Browser b = new Browser(fixture.SiteUrl);
            b.Get("/View/Login.aspx");
            b.Set("TxtUserName", "lisi");
            Assert.Contains("用户名和密码不能为空", b.DirectEvent("BtnLogin").Messages);
            b.Set("TxtPwd", "wrong");
            Assert.Contains("还有 4 次机会", b.DirectEvent("BtnLogin").Messages);
            Assert.Contains("还有 3 次机会", b.DirectEvent("BtnLogin").Messages);
            Assert.Equal(2, Convert.ToInt32(DbHelperSQL.GetSingle("select PS_TryFails from TB_Person where PS_User='lisi'")));
            b.Set("TxtPwd", "234567");
            Assert.NotNull(b.DirectEvent("BtnLogin").Redirect);
        }

        [Fact]
        public void MainFrameShowsOnlyTheMenusTheRoleGrants() {
            string admin = LogIn("admin", "admin").Html;
            string staff = LogIn("zhangsan", "123456").Html;
            Assert.Contains("id=\"miUserAdmin\"", admin);
            Assert.Contains("id=\"miAnnView\"", staff);
            Assert.DoesNotContain("id=\"miUserAdmin\"", staff);
            Assert.DoesNotContain("id=\"miAnnPublic\"", staff);
        }

        [Fact]
        public void ChangedPasswordIsTheOneThatLogsIn() {
            Browser b = LogIn("wangwu", "345678");
            b.Set("TxtOldPwd", "bad");
            b.Set("TxtNewPwd", "newpass1");
            b.Set("TxtSurePwd", "newpass1");
            Assert.Contains("旧密码错误", b.DirectEvent("BtnSave").Messages);
            b.Set("TxtOldPwd", "345678");
            b.Set("TxtSurePwd", "other");
            Assert.Contains("两次新密码输入不一致", b.DirectEvent("BtnSave").Messages);
            b.Set("TxtSurePwd", "newpass1");
            Assert.Contains("密码修改成功", b.DirectEvent("BtnSave").Messages);
            Browser again = LogIn("wangwu", "newpass1");
            again.Set("TxtOldPwd", "newpass1");
            again.Set("TxtNewPwd", "345678");
            again.Set("TxtSurePwd", "345678");
            Assert.Contains("密码修改成功", again.DirectEvent("BtnSave").Messages);
        }

        [Fact]
        public void SigningInRecordsTheDaysAttendance() {
            Browser b = LogIn("admin", "admin");
            int before = Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_DailyAttendance where DA_AttendPerson=1"));
            Assert.Contains("签到成功", b.DirectEvent("btnSign").Messages);
            Assert.Equal(before + 1, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_DailyAttendance where DA_AttendPerson=1")));
        }

        [Fact]
        public void MySettingsStoreTheMailPasswordEncrypted() {
            Browser b = LogIn("zhangsan", "123456");
            Answer shown = b.DirectEvent("MenuItem5");
            Assert.Equal(false, shown.State("MyInfoSetupWin", "hidden"));
            Assert.Equal("123456", b.Field("txtMailPassword"));
            b.Set("txtGoogleAccount", "zhangsan@gmail.example");
            b.Set("txtMailPassword", "mailpw");
            Answer saved = b.DirectEvent("Button1");
            Assert.Contains("操作成功", saved.Messages);
            Assert.Equal(true, saved.State("MyInfoSetupWin", "hidden"));
            object stored = DbHelperSQL.GetSingle("select PSC_MailPassword from TB_PersonSystemConfigure where PSC_Code=2");
            Assert.NotEqual("mailpw", stored);
            Assert.Equal("mailpw", DESEncrypt.Decrypt((string)stored));
            Assert.Equal("zhangsan@gmail.example", DbHelperSQL.GetSingle("select PSC_GoogleAccount from TB_PersonSystemConfigure where PSC_Code=2"));
        }

        [Fact]
        public void HomePageListsTheUsersAnnouncementsAndTasks() {
            int ann = Convert.ToInt32(DbHelperSQL.GetSingle("insert into TB_Announcement(AN_Title,AN_Type,AN_StartDate,AN_ExpDate,AN_Maker,AN_MakeDate,AN_IsAllPerson) values ('首页公告',1,getdate(),dateadd(day,5,getdate()),1,getdate(),1);select @@IDENTITY"));
            DbHelperSQL.ExecuteSql("insert into TB_AnnouncementReceiver(AR_Announce,AR_Receiver) values (" + ann + ",3)");
            Browser b = LogIn("lisi", "234567");
            string home = b.Get("/View/Welcome.aspx");
            Assert.Contains("Announcement/AnnouncementView.aspx?bRet=2&id=" + ann, home);
            Assert.Contains("【通知】首页公告", home);
        }

        [Fact]
        public void UploadedImageIsHandedToTheParentPage() {
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x42 };
            Browser b = new Browser(fixture.SiteUrl);
            b.Get("/View/upimg.aspx");
            // The answer calls the parent's upimg with one JavaScript string: the img tag.
            Match call = Regex.Match(b.Submit("Button1", "FU_indexIMG", "pic.png", png), @"window\.parent\.upimg\('([^'\\]*)'\);");
            Assert.True(call.Success);
            Match img = Regex.Match(call.Groups[1].Value, "^<img src=\"(/UploadFile/[0-9]+\\.png)\"/>$");
            Assert.True(img.Success, call.Groups[1].Value);
            using (WebClient c = new WebClient()) Assert.Equal(png, c.DownloadData(fixture.SiteUrl + img.Groups[1].Value));
            // A vector image, which can carry script, is not taken.
            b.Get("/View/upimg.aspx");
            Assert.DoesNotContain("window.parent.upimg(", b.Submit("Button1", "FU_indexIMG", "pic.svg", System.Text.Encoding.UTF8.GetBytes("<svg xmlns=\"http://www.w3.org/2000/svg\"/>")));
        }

        [Fact]
        public void ExitStampsTheLoginHistory() {
            Browser b = LogIn("admin", "admin");
            int id = Convert.ToInt32(DbHelperSQL.GetSingle("select max(LH_Code) from TB_LoginHistory where LH_User=1"));
            Answer a = b.DirectEvent("BtnSafeExit");
            Assert.EndsWith("/View/Login.aspx", a.Redirect);
            Assert.NotNull(DbHelperSQL.GetSingle("select LH_ExitTime from TB_LoginHistory where LH_Code=" + id));
        }
    }
}
