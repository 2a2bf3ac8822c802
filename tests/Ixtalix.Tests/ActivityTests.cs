using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    /// <summary>
    /// All classes in the "db" collection share the DatabaseFixture, and xUnit never runs them in
    /// parallel, so rows left by one test are seen by the next.
    /// </summary>
    [Collection("db")]
    public class ActivityTests {
        readonly DatabaseFixture fixture;
        public ActivityTests(DatabaseFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// The login must answer with a redirect before the page is fetched, because the pages
        /// under test need an admin session.
        /// </summary>
        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get(page);
            return b;
        }

        static object Single(string sql, object p) {
            return DbHelperSQL.GetSingle(sql, new SqlParameter("@p", p));
        }

        // What the page's plain file input sends to FileUpload.ashx: the file as multipart field Filedata.
        string Upload(string fileName, byte[] content) {
            return new Browser(fixture.SiteUrl).Upload("/View/Activity/FileUpload.ashx", fileName, content);
        }

        [Fact]
        public void ProjectDocIsSavedWithItsAttachment() {
            string logs = "select count(1) from TB_OperateLog where OL_Event='新增' and OL_ObjectName=@p";
            // The log table keeps rows from other tests, so only the increase of one is checked.
            int logged = Convert.ToInt32(Single(logs, "项目文档"));
            Browser b = Open("/View/Activity/ActivityProjectDoc.aspx");
            b.Set("txtTitle", "活动方案一");
            b.Set("txtContent", "春季郊游安排");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave", "File1", "plan.txt", Encoding.UTF8.GetBytes("route")).Messages);
            int code = Convert.ToInt32(Single("select TLA_Code from TB_TrainLessonDoc where TLA_Title=@p", "活动方案一"));
            Assert.Equal("春季郊游安排", Single("select TLA_Content from TB_TrainLessonDoc where TLA_Code=@p", code));
            Assert.Equal(1, Convert.ToInt32(Single("select TLA_PublicPsn from TB_TrainLessonDoc where TLA_Code=@p", code)));
            Assert.Equal("plan.txt", Single("select TLDA_FileName from TB_TrainLessonDocAttach where TLDA_LessonDoc=@p", code));
            // The size is stored as text and is the byte count of "route", which is 5.
            Assert.Equal("5", Single("select TLDA_FileSize from TB_TrainLessonDocAttach where TLDA_LessonDoc=@p", code));
            Assert.Equal(logged + 1, Convert.ToInt32(Single(logs, "项目文档")));
        }

        [Fact]
        public void UploadedFileIsStoredAsAProjectDocument() {
            string name = Upload("notice.txt", Encoding.UTF8.GetBytes("meet at 9"));
            Assert.EndsWith(".txt", name);
            Assert.Equal("meet at 9", File.ReadAllText(Path.Combine(fixture.WebRoot, "UploadFile", name)));
            int doc = Convert.ToInt32(Single("select APDA_ProjectDoc from TB_ActivityProjectDocAttach where APDA_FilePath=@p", name));
            Assert.Equal("notice.txt", Single("select APDA_FileName from TB_ActivityProjectDocAttach where APDA_FilePath=@p", name));
            // A file sent without a project is filed under project 0.
            Assert.Equal(0, Convert.ToInt32(Single("select APD_Project from TB_ActivityProjectDoc where APD_Code=@p", doc)));
        }

        [Fact]
        public void EachActivityPageOpensFromTheMenu() {
            Browser b = Open("/View/backMgr.aspx");
            var pages = new Dictionary<string, string> {
                { "ActivityCenter", "活动管理" }, { "ActivityProjectDoc", "项目文档" }, { "ActivityApplyAudit", "报名审核" },
                { "ActivityPhoto", "活动照片" }, { "ActivitySummarize", "活动总结" } };
            foreach (KeyValuePair<string, string> p in pages) {
                Assert.Contains("Activity/" + p.Key + ".aspx", b.Html);
                Assert.Contains(p.Value, Regex.Match(new Browser(fixture.SiteUrl).Get("/View/Activity/" + p.Key + ".aspx"), "<title>(.*?)</title>", RegexOptions.Singleline).Groups[1].Value);
            }
        }

        [Fact]
        public void DepartmentTreeListsTheChildrenOfANode() {
            Browser b = new Browser(fixture.SiteUrl);
            // Node 0 yields the root, and node 1 is expected to be that root's code, so its
            // children list the departments but not the root itself.
            string root = b.Get("/View/Activity/DeptTreeLoad.ashx?node=0");
            Assert.Contains("总公司", root);
            string children = b.Get("/View/Activity/DeptTreeLoad.ashx?node=1");
            Assert.Contains("行政部", children);
            Assert.Contains("销售部", children);
            Assert.Contains("技术部", children);
            Assert.DoesNotContain("总公司", children);
        }

        // Rules the jobs rest on.

        [Fact]
        public void EditingAProjectDocShowsItAndKeepsTheSameRow() {
            Browser b = Open("/View/Activity/ActivityProjectDoc.aspx");
            b.Set("txtTitle", "活动方案二");
            b.Set("txtContent", "初稿");
            b.DirectEvent("BtnSave");
            int code = Convert.ToInt32(Single("select TLA_Code from TB_TrainLessonDoc where TLA_Title=@p", "活动方案二"));

            b = Open("/View/Activity/ActivityProjectDoc.aspx?id=" + code);
            Assert.Equal("活动方案二", b.Field("txtTitle"));
            b.Set("txtTitle", "活动方案二（修订）");
            b.Set("txtContent", "定稿");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("活动方案二（修订）", Single("select TLA_Title from TB_TrainLessonDoc where TLA_Code=@p", code));
            Assert.Equal("定稿", Single("select TLA_Content from TB_TrainLessonDoc where TLA_Code=@p", code));
            // No row may keep the old title, which proves the save renamed the row in place
            // instead of adding a copy.
            Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_TrainLessonDoc where TLA_Title=@p", "活动方案二")));
        }

        [Fact]
        public void SavingWithoutAFileStoresNoAttachment() {
            Browser b = Open("/View/Activity/ActivityProjectDoc.aspx");
            b.Set("txtTitle", "无附件方案");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            int code = Convert.ToInt32(Single("select TLA_Code from TB_TrainLessonDoc where TLA_Title=@p", "无附件方案"));
            Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_TrainLessonDocAttach where TLDA_LessonDoc=@p", code)));
        }

        [Fact]
        public void AnEmptyUploadStoresNothing() {
            int docs = Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_ActivityProjectDoc"));
            // An empty file gives back an empty name and adds neither a document nor an
            // attachment.
            Assert.Equal("", Upload("empty.txt", new byte[0]));
            Assert.Equal(docs, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_ActivityProjectDoc")));
            Assert.Equal(0, Convert.ToInt32(Single("select count(1) from TB_ActivityProjectDocAttach where APDA_FileName=@p", "empty.txt")));
        }

        [Fact]
        public void SavingWithoutLoginGoesToTheLoginPage() {
            Browser b = new Browser(fixture.SiteUrl);
            b.Get("/View/Activity/ActivityProjectDoc.aspx");
            b.Set("txtTitle", "未登录方案");
            Answer a = b.DirectEvent("BtnSave");
            // A DirectEvent may answer either with a redirect or with commands that carry a url,
            // and both count as going to the login page.
            Assert.Contains("/View/Login.aspx", a.Redirect ?? string.Join(" ", a.Commands.ConvertAll(c => Convert.ToString(c.ContainsKey("url") ? c["url"] : ""))));
            // GetSingle gives null when no row matches, so this proves that nothing was saved.
            Assert.Null(Single("select TLA_Code from TB_TrainLessonDoc where TLA_Title=@p", "未登录方案"));
        }
    }
}
