using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    // Announcements (publish to all / to chosen people, read, sign, republish) and memos (send, draft, reply, forward, delete).
    [Collection("db")]
    public class AnnouncementMemoTests {
        readonly DatabaseFixture fixture;
        public AnnouncementMemoTests(DatabaseFixture fixture) { this.fixture = fixture; }

        static readonly byte[] Note = Encoding.UTF8.GetBytes("会议纪要\n");

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Answer login = b.LogIn(user, password);
            Assert.NotNull(login.Redirect);
            b.Get(login.Redirect);
            b.Get(page);
            return b;
        }

        static string Unique(string title) { return title + Guid.NewGuid().ToString("N").Substring(0, 6); }

        static DataRow Row(string sql) { return DbHelperSQL.Query(sql).Tables[0].Rows[0]; }

        static List<string> Column(string sql) {
            return DbHelperSQL.Query(sql).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
        }

        int Publish(string title, string people, bool sign, bool attach) {
            Browser b = Open("admin", "admin", "/View/Announcement/AnnouncementNew.aspx");
            b.Set("txtTitle", title);
            b.Set("txtEditor", "<p>" + title + "</p>");
            b.Set("HidSetPsn", people);
            // Current at whatever hour the tests run: the page's default is today 08:00 to 23:59.
            b.Set("tfStartDate", "00:00");
            b.Set("dtEndDate", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
            b.Check("chkNeedSign", sign);
            Answer a = attach ? b.DirectEvent("BtnSave", "File1", "纪要.txt", Note) : b.DirectEvent("BtnSave");
            Assert.Contains("操作成功", a.Messages);
            return Convert.ToInt32(DbHelperSQL.GetSingle("select AN_Code from TB_Announcement where AN_Title='" + title + "'"));
        }

        [Fact]
        public void AnnouncementToEveryoneIsStoredWithAttachmentAndShownOnHomePages() {
            string title = Unique("全员通知");
            int id = Publish(title, "", false, true);
            DataRow ann = Row("select * from TB_Announcement where AN_Code=" + id);
            Assert.Equal(1, Convert.ToInt32(ann["AN_IsAllPerson"]));
            Assert.Equal(1, Convert.ToInt32(ann["AN_Maker"]));
            DataRow file = Row("select * from TB_AnnouncementAttach where AA_Announcement=" + id);
            Assert.Equal("纪要.txt", file["AA_FileName"]);
            Assert.Equal(Note, File.ReadAllBytes(fixture.WebRoot + (string)file["AA_FilePath"]));
            // Editing the notice keeps its attachment.
            Browser edit = Open("admin", "admin", "/View/Announcement/AnnouncementNew.aspx?bRet=1&id=" + id);
            edit.Set("txtTitle", title + "改");
            Assert.Contains("操作成功", edit.DirectEvent("BtnSave").Messages);
            Assert.Equal("纪要.txt", Row("select * from TB_AnnouncementAttach where AA_Announcement=" + id)["AA_FileName"]);
            Assert.Contains(title, Open("wangwu", "345678", "/View/Welcome.aspx").Html);
        }

        [Fact]
        public void AnnouncementToChosenPeopleIsReadAndSigned() {
            // The person window: the department tree, then the people of a department.
            Browser admin = Open("admin", "admin", "/View/Announcement/AnnouncementNew.aspx");
            Assert.Contains("行政部", admin.Get("/View/Announcement/DeptTreeLoad.ashx?node=1"));
            admin.Get("/View/Announcement/AnnouncementNew.aspx");
            admin.Set("HidDeptID", "2");
            int total;
            Assert.Contains(admin.Refresh("setPsnStore", 0, 100).Rows("setPsnStore", out total), r => (string)r["PS_Name"] == "张三");

            string title = Unique("部分通知");
            int id = Publish(title, "2;3;", true, false);
            Assert.Equal(new[] { "2", "3" }, Column("select AR_Receiver from TB_AnnouncementReceiver where AR_Announce=" + id + " order by AR_Receiver"));
            Assert.Equal(new[] { "2", "3" }, Column("select AS_Signer from TB_AnnouncementSigner where AS_Announce=" + id + " order by AS_Signer"));
            Assert.DoesNotContain(title, Open("wangwu", "345678", "/View/Welcome.aspx").Html);

            Browser zs = Open("zhangsan", "123456", "/View/Welcome.aspx");
            Assert.Contains("Announcement/AnnouncementView.aspx?bRet=2&id=" + id + "&bRd=0", zs.Html.Replace("&amp;", "&"));
            Assert.Contains(title, zs.Get("/View/Announcement/AnnouncementView.aspx?bRet=2&id=" + id + "&bRd=0"));
            // Once read, the notice leaves his to-do list, not the other receiver's.
            Assert.DoesNotContain(title, zs.Get("/View/Welcome.aspx"));
            Assert.Contains(title, Open("lisi", "234567", "/View/Welcome.aspx").Html);
            zs.Get("/View/Announcement/AnnouncementSign.aspx?id=" + id);
            Assert.Contains("操作成功", zs.DirectEvent("BtnSave").Messages);

            admin.Get("/View/Announcement/AnnouncementReadList.aspx?all=0&id=" + id);
            List<Dictionary<string, object>> read = admin.Refresh("AnnStore").Rows("AnnStore", out total);
            Assert.Equal(new[] { "张三:已读", "李四:未读" }, read.Select(r => r["PName"] + ":" + r["IsRead"]).OrderBy(s => s, StringComparer.Ordinal).ToArray());
            // The pager counts the notice's readers, as it does its signers below.
            Assert.Equal(2, total);
            admin.Get("/View/Announcement/AnnouncementSignList.aspx?all=0&id=" + id);
            List<Dictionary<string, object>> signed = admin.Refresh("AnnStore").Rows("AnnStore", out total);
            Assert.Equal("已读", signed.Single(r => (string)r["PName"] == "张三")["IsRead"]);
            Assert.Equal("未读", signed.Single(r => (string)r["PName"] == "李四")["IsRead"]);
            Assert.Equal(2, total);
        }

        [Fact]
        public void AnnouncementIsRepublishedWithItsReceivers() {
            int id = Publish(Unique("再发通知"), "3;", false, false);
            Browser b = Open("admin", "admin", "/View/Announcement/AnnouncementNew.aspx?bRet=1&id=" + id);
            Assert.Equal("3;", b.Field("HidSetPsn"));
            string title = Unique("再发通知改");
            b.Set("txtTitle", title);
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal(title, DbHelperSQL.GetSingle("select AN_Title from TB_Announcement where AN_Code=" + id));
            Assert.Equal(new[] { "3" }, Column("select AR_Receiver from TB_AnnouncementReceiver where AR_Announce=" + id));
        }

        Answer Memo(Browser b, string to, string subject, string button, bool attach) {
            b.Set("txtRecv", to);
            b.Set("txtTitle", subject);
            b.Set("txtEditor", "<p>" + subject + "</p>");
            return attach ? b.DirectEvent(button, "File1", "纪要.txt", Note) : b.DirectEvent(button);
        }

        List<string> Subjects(Browser b, string page, string store) {
            b.Get(page);
            int total;
            return b.Refresh(store).Rows(store, out total).Select(r => (string)r["Subject"]).ToList();
        }

        int MemoId(string subject) { return Convert.ToInt32(DbHelperSQL.GetSingle("select ID from TB_HandPaperMain where Subject='" + subject + "'")); }

        [Fact]
        public void MemoIsSentToTwoPeopleWithAttachmentAndOpenedFromHomePage() {
            string subject = Unique("纸条");
            Assert.Contains("操作成功", Memo(Open("admin", "admin", "/View/HandPaper/HPaperNew.aspx"), "张三;李四;", subject, "BtnSend2", true).Messages);
            int id = MemoId(subject);
            Assert.Equal(-3, Convert.ToInt32(DbHelperSQL.GetSingle("select FolderID from TB_HandPaperMain where ID=" + id)));
            DataRow file = Row("select * from TB_HandPaperAttachment where HPA_MainID=" + id);
            Assert.Equal(Note, File.ReadAllBytes(fixture.WebRoot + (string)file["HPA_Path"]));

            Assert.Contains(subject, Subjects(Open("lisi", "234567", "/View/Welcome.aspx"), "/View/HandPaper/Handpaper.Inbox.aspx", "inboxStore"));
            Browser zs = Open("zhangsan", "123456", "/View/Welcome.aspx");
            Assert.Contains("HandPaper/HPaperBrowse.aspx?bRet=0&id=" + id, zs.Html.Replace("&amp;", "&"));
            string page = zs.Get("/View/HandPaper/HPaperBrowse.aspx?bRet=0&id=" + id);
            Assert.Contains(subject, page);
            Assert.Contains("系统管理员", page);
            Assert.Contains("纪要.txt", page);
            Assert.Contains(subject, Subjects(Open("admin", "admin", "/View/Welcome.aspx"), "/View/HandPaper/HPaperOutbox.aspx", "outboxStore"));
        }

        [Fact]
        public void MemoIsRepliedToAndForwarded() {
            string subject = Unique("询问");
            Memo(Open("admin", "admin", "/View/HandPaper/HPaperNew.aspx"), "张三;", subject, "BtnSend2", false);
            int id = MemoId(subject);

            Browser zs = Open("zhangsan", "123456", "/View/HandPaper/HPaperNew.aspx?id=" + id + "&ty=1");
            Assert.Equal("系统管理员;", zs.Field("txtRecv"));
            Assert.Equal("答复：" + subject, zs.Field("txtTitle"));
            Assert.Contains("<p>" + subject + "</p>", zs.Field("txtEditor"));
            Assert.Contains("操作成功", zs.DirectEvent("BtnSend2").Messages);
            Assert.Contains("答复：" + subject, Subjects(Open("admin", "admin", "/View/Welcome.aspx"), "/View/HandPaper/Handpaper.Inbox.aspx", "inboxStore"));

            zs.Get("/View/HandPaper/HPaperNew.aspx?id=" + id + "&ty=2");
            Assert.Equal("转发：" + subject, zs.Field("txtTitle"));
            zs.Set("txtRecv", "王五;");
            Assert.Contains("操作成功", zs.DirectEvent("BtnSend2").Messages);
            Assert.Contains("转发：" + subject, Subjects(Open("wangwu", "345678", "/View/Welcome.aspx"), "/View/HandPaper/Handpaper.Inbox.aspx", "inboxStore"));
        }

        [Fact]
        public void DraftStaysInDraftsAndDeleteMovesMemosOn() {
            Browser b = Open("admin", "admin", "/View/HandPaper/HPaperNew.aspx");
            string draft = Unique("草稿");
            Assert.Contains("操作成功", Memo(b, "李四;", draft, "BtnSave", false).Messages);
            Assert.Contains(draft, Subjects(b, "/View/HandPaper/HPaperDraftbox.aspx", "draftboxStore"));
            Assert.DoesNotContain(draft, Subjects(Open("lisi", "234567", "/View/Welcome.aspx"), "/View/HandPaper/Handpaper.Inbox.aspx", "inboxStore"));

            b.Get("/View/HandPaper/HPaperNew.aspx");
            string sent = Unique("待删");
            Memo(b, "王五;", sent, "BtnSend2", false);
            int id = MemoId(sent);
            Assert.Contains(sent, Subjects(b, "/View/HandPaper/HPaperOutbox.aspx", "outboxStore"));
            b.Select("outboxGrid", id);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.DoesNotContain(sent, Subjects(b, "/View/HandPaper/HPaperOutbox.aspx", "outboxStore"));
            Assert.Contains(sent, Subjects(b, "/View/HandPaper/HPaperTrash.aspx", "trashStore"));
            b.Select("trashGrid", id);
            Assert.Contains("成功删除", b.DirectEvent("BtnDel").Messages);
            Assert.DoesNotContain(sent, Subjects(b, "/View/HandPaper/HPaperTrash.aspx", "trashStore"));

            // The receiver deletes it from the inbox.
            Browser ww = Open("wangwu", "345678", "/View/Welcome.aspx");
            ww.Get("/View/HandPaper/Handpaper.Inbox.aspx");
            int total;
            Dictionary<string, object> row = ww.Refresh("inboxStore").Rows("inboxStore", out total).Single(r => (string)r["Subject"] == sent);
            ww.Select("inboxGrid", row["ID"]);
            Assert.Contains("成功删除", ww.DirectEvent("BtnDel").Messages);
            Assert.DoesNotContain(sent, Subjects(ww, "/View/HandPaper/Handpaper.Inbox.aspx", "inboxStore"));
        }

        [Fact]
        public void MemoWithoutReceiverIsRefused() {
            string subject = Unique("无收件人");
            Answer a = Memo(Open("admin", "admin", "/View/HandPaper/HPaperNew.aspx"), "", subject, "BtnSend2", false);
            Assert.Contains("请首先设置收件人", a.Messages);
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_HandPaperMain where Subject='" + subject + "'")));
        }
    }
}
