using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    // E-mail: compose and send by SMTP, receive by POP3, open, reply, forward, trash; the mail server stand-in runs with the site.
    [Collection("db")]
    public class MailTests {
        readonly DatabaseFixture fixture;
        public MailTests(DatabaseFixture fixture) { this.fixture = fixture; }

        static readonly byte[] Report = Encoding.UTF8.GetBytes("第一季度销售数据\n");

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Answer login = b.LogIn(user, password);
            Assert.NotNull(login.Redirect);
            b.Get(login.Redirect);
            b.Get(page);
            return b;
        }

        static Dictionary<string, object> Editor(string html) {
            return new Dictionary<string, object> { { "myGetEditor", new JavaScriptSerializer().Serialize(html) } };
        }

        // The send time of a mail is its Date header, to the second; the inbox takes only mail newer than the newest it holds.
        static Answer Send(Browser b, string to, string cc, string title, string html, bool attach) {
            Thread.Sleep(1100);
            b.Set("txtRecv", to);
            b.Set("txtCopyer", cc);
            b.Set("txtTitle", title);
            return attach ? b.DirectEvent("BtnSave", "File1", "季度报告.txt", Report, Editor(html)) : b.DirectEvent("BtnSave", "Click", Editor(html));
        }

        // zhangsan sends a mail with an attachment to lisi and wangwu, copied to admin.
        string SendFromZhangsan(string title) {
            Browser b = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailNew.aspx");
            Answer a = Send(b, "lisi@ixtalix.local;wangwu@ixtalix.local", "admin@ixtalix.local", title, "<p>请查收附件。</p>", true);
            Assert.Contains("邮件已经成功发送", a.Messages);
            return title;
        }

        static int InboxId(int user, string title) {
            return Convert.ToInt32(DbHelperSQL.GetSingle("select MI_Code from TB_MailInbox where MI_Sender=" + user + " and MI_Title='" + title + "'"));
        }

        static List<string> Column(string sql) {
            return DbHelperSQL.Query(sql).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
        }

        [Fact]
        public void ComposedMailIsSentWithRecipientsCopiesAndAttachment() {
            Browser b = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailNew.aspx");
            Assert.Equal("zhangsan@ixtalix.local", b.Field("txtSender"));
            Answer a = Send(b, "lisi@ixtalix.local;wangwu@ixtalix.local", "admin@ixtalix.local", "发送测试", "<p>请查收附件。</p>", true);
            Assert.Contains("邮件已经成功发送", a.Messages);
            Assert.Contains("操作成功", a.Messages);

            DataRow mail = DbHelperSQL.Query("select * from TB_MailOutbox where MO_Sender=2 and MO_Title='发送测试'").Tables[0].Rows[0];
            int id = Convert.ToInt32(mail["MO_Code"]);
            Assert.Equal("<p>请查收附件。</p>", mail["MO_Content"]);
            Assert.Equal(new[] { "lisi@ixtalix.local", "wangwu@ixtalix.local" }, Column("select MR_RecvAddr from TB_MailRecvAddr where MR_Type=2 and MR_MainID=" + id + " order by MR_Code"));
            Assert.Equal(new[] { "admin@ixtalix.local" }, Column("select MC_CopyAddr from TB_MailCopyAddr where MC_Type=2 and MC_MainID=" + id));
            DataRow file = DbHelperSQL.Query("select * from TB_MailAttachment where MA_Type=2 and MA_MainID=" + id).Tables[0].Rows[0];
            Assert.Equal("季度报告.txt", file["MA_Name"]);
            Assert.Equal(Report, File.ReadAllBytes(fixture.WebRoot + (string)file["MA_Path"]));

            // The mail server holds it in each recipient's mailbox, attachment included.
            foreach (string box in new[] { "lisi", "wangwu", "admin" }) {
                Assert.Contains(Directory.GetFiles(Path.Combine(fixture.MailDir, box + "@ixtalix.local")), f => File.ReadAllText(f).Contains(Convert.ToBase64String(Report)));
            }

            Browser outbox = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailOutbox.aspx");
            int total;
            Dictionary<string, object> row = outbox.Refresh("tb_mailoutbox_MainStore").Rows("tb_mailoutbox_MainStore", out total).Single(r => (string)r["MO_Title"] == "发送测试");
            Assert.Equal("lisi@ixtalix.local;wangwu@ixtalix.local", row["MailRecvAddrs"]);
            Assert.Equal("admin@ixtalix.local", row["MailCopyAddrs"]);
        }

        [Fact]
        public void SendingWithoutRecipientIsRefused() {
            Browser b = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailNew.aspx");
            Answer a = Send(b, "", "", "没有收件人", "<p>x</p>", false);
            Assert.Contains("请首先设置收件人", a.Messages);
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailOutbox where MO_Title='没有收件人'")));
        }

        [Fact]
        public void RecipientListEndingInASemicolonIsSent() {
            Browser b = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailNew.aspx");
            Assert.Contains("邮件已经成功发送", Send(b, "lisi@ixtalix.local; ", "wangwu@ixtalix.local;", "分号结尾", "<p>x</p>", false).Messages);
        }

        [Fact]
        public void ReceiverGetsTheMailByPop3Once() {
            SendFromZhangsan("接收测试");
            Browser b = Open("lisi", "234567", "/View/Message/Mail/MsgMailInbox.aspx");
            b.DirectEvent("BtnRecvMail");
            int id = InboxId(3, "接收测试");
            DataRow mail = DbHelperSQL.Query("select * from TB_MailInbox where MI_Code=" + id).Tables[0].Rows[0];
            Assert.Equal("\"张三\" <zhangsan@ixtalix.local>", mail["MI_SendAddr"]);
            Assert.Equal("<p>请查收附件。</p>", mail["MI_Content"]);
            Assert.Equal(new[] { "lisi@ixtalix.local", "wangwu@ixtalix.local" }, Column("select MR_RecvAddr from TB_MailRecvAddr where MR_Type=1 and MR_MainID=" + id + " order by MR_Code"));
            Assert.Equal(new[] { "admin@ixtalix.local" }, Column("select MC_CopyAddr from TB_MailCopyAddr where MC_Type=1 and MC_MainID=" + id));
            DataRow file = DbHelperSQL.Query("select * from TB_MailAttachment where MA_Type=1 and MA_MainID=" + id).Tables[0].Rows[0];
            Assert.Equal("季度报告.txt", file["MA_Name"]);
            Assert.StartsWith("/UploadFile/MailDir/", (string)file["MA_Path"]);
            Assert.Equal(Report, File.ReadAllBytes(fixture.WebRoot + (string)file["MA_Path"]));

            // Mail already taken is not taken again.
            b.DirectEvent("BtnRecvMail");
            Assert.Equal(1, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailInbox where MI_Sender=3 and MI_Title='接收测试'")));
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("mailinbox_MainStore").Rows("mailinbox_MainStore", out total);
            Assert.Contains(rows, r => (string)r["MI_Title"] == "接收测试" && (string)r["MailCopyAddrs"] == "admin@ixtalix.local");
        }

        [Fact]
        public void OpenedMailShowsSenderRecipientsCopiesAndAttachment() {
            SendFromZhangsan("查看测试");
            Browser inbox = Open("wangwu", "345678", "/View/Message/Mail/MsgMailInbox.aspx");
            inbox.DirectEvent("BtnRecvMail");
            int id = InboxId(4, "查看测试");
            Answer dbl = inbox.DirectEvent("tb_mailinbox_Grid", "RowDblClick", new Dictionary<string, object> { { "id", id.ToString() } });
            Assert.Contains("MsgMailContent.aspx?id=" + id + "&ty=1", (string)dbl.State("PanelMain", "html"));

            Browser b = Open("wangwu", "345678", "/View/Message/Mail/MsgMailContent.aspx?id=" + id + "&ty=1");
            Assert.Contains("value=\"&quot;张三&quot; &lt;zhangsan@ixtalix.local>\"", b.Html);
            Assert.Equal("lisi@ixtalix.local;wangwu@ixtalix.local", b.Field("txtRecvAddr"));
            Assert.Equal("admin@ixtalix.local", b.Field("txtCopyAddr"));
            Assert.Equal("查看测试", b.Field("txtTitle"));
            Assert.Contains("<p>请查收附件。</p>", b.Html);
            Assert.Contains(">季度报告.txt</a>", b.Html);

            int sent = Convert.ToInt32(DbHelperSQL.GetSingle("select MO_Code from TB_MailOutbox where MO_Sender=2 and MO_Title='查看测试'"));
            Browser own = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailContent.aspx?id=" + sent + "&ty=2");
            Assert.Equal("lisi@ixtalix.local;wangwu@ixtalix.local", own.Field("txtRecvAddr"));
            Assert.Contains(">季度报告.txt</a>", own.Html);
            // Another user's mail is not shown.
            Assert.Contains("邮件不存在", Open("wangwu", "345678", "/View/Message/Mail/MsgMailContent.aspx?id=" + sent + "&ty=2").Html);
        }

        [Fact]
        public void ReceivedMailIsRepliedAndForwarded() {
            SendFromZhangsan("答复测试");
            Browser inbox = Open("lisi", "234567", "/View/Message/Mail/MsgMailInbox.aspx");
            inbox.DirectEvent("BtnRecvMail");
            int id = InboxId(3, "答复测试");

            Browser reply = Open("lisi", "234567", "/View/Message/Mail/MsgMailNew.aspx?id=" + id + "&ty=1");
            Assert.Equal("答复：答复测试", reply.Field("txtTitle"));
            // The sender's address (with its display name) is the recipient; the helper's form reader stops at its '>'.
            Assert.Contains("name=\"txtRecv\" value=\"&quot;张三&quot; &lt;zhangsan@ixtalix.local>\"", reply.Html);
            reply.Set("txtRecv", "\"张三\" <zhangsan@ixtalix.local>");
            Assert.Contains("<p>请查收附件。</p>", reply.Field("myEditor"));
            Thread.Sleep(1100);
            Assert.Contains("邮件已经成功发送", reply.DirectEvent("BtnSave", "Click", Editor("<p>收到。</p>" + reply.Field("myEditor"))).Messages);
            Browser zhangsan = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailInbox.aspx");
            zhangsan.DirectEvent("BtnRecvMail");
            Assert.Contains("<p>收到。</p>", (string)DbHelperSQL.GetSingle("select MI_Content from TB_MailInbox where MI_Code=" + InboxId(2, "答复：答复测试")));

            Browser forward = Open("lisi", "234567", "/View/Message/Mail/MsgMailNew.aspx?id=" + id + "&ty=2");
            Assert.Equal("转发：答复测试", forward.Field("txtTitle"));
            Assert.Contains(">季度报告.txt</a>", forward.Html);
            Thread.Sleep(1100);
            forward.Set("txtRecv", "wangwu@ixtalix.local");
            Assert.Contains("邮件已经成功发送", forward.DirectEvent("BtnSave", "Click", Editor(forward.Field("myEditor"))).Messages);
            int sent = Convert.ToInt32(DbHelperSQL.GetSingle("select MO_Code from TB_MailOutbox where MO_Sender=3 and MO_Title='转发：答复测试'"));
            Assert.Equal(new[] { "wangwu@ixtalix.local" }, Column("select MR_RecvAddr from TB_MailRecvAddr where MR_Type=2 and MR_MainID=" + sent));
        }

        [Fact]
        public void DeletedMailGoesToTrashAndIsThenDeletedForGood() {
            SendFromZhangsan("删除测试");
            Browser inbox = Open("lisi", "234567", "/View/Message/Mail/MsgMailInbox.aspx");
            inbox.DirectEvent("BtnRecvMail");
            int id = InboxId(3, "删除测试");
            inbox.Select("tb_mailinbox_Grid", id);
            Answer del = inbox.DirectEvent("BtnDel");
            Assert.Contains("已经成功删除", del.Messages);
            Assert.True(del.Has("reload"));
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailInbox where MI_Code=" + id)));
            int trashId = Convert.ToInt32(DbHelperSQL.GetSingle("select MT_Code from TB_MailTrash where MT_Sender=3 and MT_Title='删除测试'"));
            Assert.Equal("季度报告.txt", DbHelperSQL.GetSingle("select MA_Name from TB_MailAttachment where MA_Type=3 and MA_MainID=" + trashId));

            Browser trash = Open("lisi", "234567", "/View/Message/Mail/MsgMailTrash.aspx");
            int total;
            Assert.Contains(trash.Refresh("tb_mailtrash_MainStore").Rows("tb_mailtrash_MainStore", out total), r => (string)r["MT_Title"] == "删除测试");
            Browser open = Open("lisi", "234567", "/View/Message/Mail/MsgMailContent.aspx?id=" + trashId + "&ty=3");
            Assert.Equal("删除测试", open.Field("txtTitle"));
            Assert.Contains(">季度报告.txt</a>", open.Html);

            trash.Select("tb_mailtrash_Grid", trashId);
            Assert.Contains("已经成功删除", trash.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailTrash where MT_Code=" + trashId)));
            Assert.DoesNotContain(trash.Refresh("tb_mailtrash_MainStore").Rows("tb_mailtrash_MainStore", out total), r => (string)r["MT_Title"] == "删除测试");

            // Sent mail deleted goes to the trash too.
            int sent = Convert.ToInt32(DbHelperSQL.GetSingle("select MO_Code from TB_MailOutbox where MO_Sender=2 and MO_Title='删除测试'"));
            Browser outbox = Open("zhangsan", "123456", "/View/Message/Mail/MsgMailOutbox.aspx");
            outbox.Select("tb_mailoutbox_Grid", sent);
            outbox.DirectEvent("BtnDel");
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailOutbox where MO_Code=" + sent)));
            Assert.Equal(1, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailTrash where MT_Sender=2 and MT_Title='删除测试'")));
            // lisi's trash pager counts lisi's own mail only, not the mail zhangsan has just trashed.
            Assert.Equal(trash.Refresh("tb_mailtrash_MainStore").Rows("tb_mailtrash_MainStore", out total).Count, total);
        }

        [Fact]
        public void DeleteButtonsFollowTheDeleteRight() {
            Assert.Contains("id=\"BtnDel\"", Open("wangwu", "345678", "/View/Message/Mail/MsgMailInbox.aspx").Html);
            DbHelperSQL.ExecuteSql("update TB_RoleMenu set RM_Permission='1110010' where RM_Role=2 and RM_Menu in (11,12,13)");
            try {
                foreach (string page in new[] { "MsgMailInbox", "MsgMailOutbox", "MsgMailTrash" }) {
                    Assert.DoesNotContain("id=\"BtnDel\"", Open("wangwu", "345678", "/View/Message/Mail/" + page + ".aspx").Html);
                }
            } finally {
                DbHelperSQL.ExecuteSql("update TB_RoleMenu set RM_Permission='1111010' where RM_Role=2 and RM_Menu in (11,12,13)");
            }
        }
    }
}
