using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class ArticleTests {
        readonly DatabaseFixture fixture;
        public ArticleTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get(page);
            return b;
        }

        /// <summary>
        /// 0 when no class has the name, so tests can assert both creation and deletion.
        /// </summary>
        static int ClassCode(string name) {
            object o = DbHelperSQL.GetSingle("select AC_Code from TB_ArticleClass where AC_Name=@n", new SqlParameter("@n", name));
            return o == null ? 0 : Convert.ToInt32(o);
        }

        [Fact]
        public void ClassIsAddedRenamedAndDeleted() {
            Browser b = Open("/View/Article/ArticleCenter.aspx");
            // An empty HidBaseID makes the save add a class; a class code makes it rename that
            // class.
            b.Set("HidBaseID", "");
            b.Set("txtName", "测试类别A");
            b.DirectEvent("btnClassSave");
            int code = ClassCode("测试类别A");
            Assert.NotEqual(0, code);
            Assert.Contains("测试类别A", b.Get("/View/Article/ClassTreeLoad.ashx?node=0"));

            // A fresh browser, so hidden values from the add are not carried into the rename.
            b = Open("/View/Article/ArticleCenter.aspx");
            b.Set("HidBaseID", code.ToString());
            b.Set("txtName", "测试类别B");
            b.DirectEvent("btnClassSave");
            Assert.Equal(code, ClassCode("测试类别B"));

            // Deletes the class held in HidBaseID, which is still the renamed one.
            b.DirectEvent("tbClassDel");
            Assert.Equal(0, ClassCode("测试类别B"));
        }

        [Fact]
        public void DeletingWithoutAClassIsRefused() {
            int before = Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_ArticleClass"));
            Browser b = Open("/View/Article/ArticleCenter.aspx");
            b.Set("HidBaseID", "");
            Answer a = b.DirectEvent("tbClassDel");
            Assert.Contains("请首先选择您需要删除的类别", a.Messages);
            Assert.Equal(before, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_ArticleClass")));
        }

        [Fact]
        public void ArticleWithAttachmentIsListedExportedAndDeleted() {
            // Inserted directly, so the article test does not depend on the class page.
            DbHelperSQL.ExecuteSql("insert into TB_ArticleClass(AC_Name,AC_Parent,AC_Sequence,AC_Type) values ('文章测试类',0,0,0)");
            int cls = ClassCode("文章测试类");

            Browser b = Open("/View/Article/ArticleNew.aspx");
            b.Set("txtTitle", "测试文章一");
            b.Set("txtEditor", "<p>正文</p>");
            b.Set("HidClass", cls.ToString());
            b.DirectEvent("BtnSave", "File1", "note.txt", Encoding.UTF8.GetBytes("hello"));
            object id = DbHelperSQL.GetSingle("select AI_Code from TB_ArticleInfo where AI_Title='测试文章一'");
            Assert.NotNull(id);
            Assert.Equal("note.txt", DbHelperSQL.GetSingle("select AA_FileName from TB_ArticleAttach where AA_Article=" + id));

            b = Open("/View/Article/ArticleCenter.aspx");
            b.Set("HidBaseID", cls.ToString());
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("articleStore").Rows("articleStore", out total);
            Assert.Equal(1, total);
            Assert.Equal("测试文章一", rows[0]["AI_Title"]);
            Assert.False(string.IsNullOrEmpty(rows[0]["AI_MakerPsn"] as string));

            // The export posts the grid rows back as JSON in ExcelGridData, as the client does.
            b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);

            // id comes back from GetSingle as an object; Select posts it as text.
            b.Select("articleGrid", id);
            b.DirectEvent("BtnDel");
            Assert.Null(DbHelperSQL.GetSingle("select AI_Code from TB_ArticleInfo where AI_Code=" + id));
        }
    }
}
