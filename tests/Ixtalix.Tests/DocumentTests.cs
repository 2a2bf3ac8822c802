using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class DocumentTests {
        readonly DatabaseFixture fixture;
        public DocumentTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string pwd, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, pwd).Redirect);
            b.Get(page);
            return b;
        }

        [Fact]
        public void FavouriteSiteIsAddedEditedExportedAndDeleted() {
            string name = "收藏" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Browser edit = Open("zhangsan", "123456", "/View/KB/MyFavoriteEdit.aspx");
            edit.Set("TxtDW_Site", "http://example.com/" + name);
            edit.Set("TxtDW_Name", name);
            edit.Set("TxtDW_Tag", "tag1");
            Assert.Contains("成功", edit.DirectEvent("BtnSave", "Click", new Dictionary<string, object> { { "myGetEditor", "描述" } }).Messages);
            DataTable t = DbHelperSQL.Query("select DW_Code,DW_Creator,DW_Memo,DW_IsShare from TB_DocWebsite where DW_Name='" + name + "'").Tables[0];
            Assert.Equal(1, t.Rows.Count);
            string id = t.Rows[0]["DW_Code"].ToString();
            Assert.Equal("2", t.Rows[0]["DW_Creator"].ToString());
            Assert.Equal("描述", t.Rows[0]["DW_Memo"].ToString());

            edit.Get("/View/KB/MyFavoriteEdit.aspx?id=" + id);
            Assert.Equal(name, edit.Field("TxtDW_Name"));
            edit.Set("TxtDW_Name", name + "改");
            edit.Check("CbIsShare", true);
            Assert.Contains("成功", edit.DirectEvent("BtnSave", "Click", new Dictionary<string, object> { { "myGetEditor", "新描述" } }).Messages);
            t = DbHelperSQL.Query("select DW_Name,DW_IsShare,DW_Memo from TB_DocWebsite where DW_Name like '" + name + "%'").Tables[0];
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal(name + "改", t.Rows[0]["DW_Name"].ToString());
            Assert.Equal("1", t.Rows[0]["DW_IsShare"].ToString());

            Browser list = Open("zhangsan", "123456", "/View/KB/MyFavorite.aspx");
            int total;
            List<Dictionary<string, object>> rows = list.Refresh("tb_docwebsite_MainStore", 0, 100).Rows("tb_docwebsite_MainStore", out total);
            Dictionary<string, object> row = rows.Single(r => r["DW_Code"].ToString() == id);
            Assert.Equal("是", row["IsShare"]);
            list.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            byte[] file = list.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);

            list.Select("tb_docwebsite_Grid", id);
            Assert.Contains("成功", list.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, DbHelperSQL.Query("select DW_Code from TB_DocWebsite where DW_Code=" + id).Tables[0].Rows.Count);
        }
            [Fact]
        public void DocumentIsAddedInNewFolderEditedViewedExportedAndDeleted() {
            string title = "文档" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Browser edit = Open("zhangsan", "123456", "/View/KB/MyDocumentsEdit.aspx");
            edit.Set("txtFolderName", title + "目录");
            Assert.Contains("成功", edit.DirectEvent("Button1").Messages);
            string folder = DbHelperSQL.GetSingle("select DF_Code from TB_DocFolder where DF_Name='" + title + "目录'").ToString();
            edit.Set("TxtDOC_title", title);
            edit.Set("TxtDOC_tag", "t1,t2");
            edit.Set("CbDirectory", folder);
            edit.Set("CbType", "2");
            Answer saved = edit.DirectEvent("BtnSave", "File1", "att.txt", System.Text.Encoding.UTF8.GetBytes("hello"),
                new Dictionary<string, object> { { "myGetEditor", "\"正文\"" } });
            Assert.Contains("成功", saved.Messages);
            DataTable t = DbHelperSQL.Query("select DOC_Code,DOC_Parent,DOC_Type,DOC_Tag,DOC_Creator from TB_Documents where DOC_Title='" + title + "'").Tables[0];
            Assert.Equal(1, t.Rows.Count);
            string id = t.Rows[0]["DOC_Code"].ToString();
            Assert.Equal(folder, t.Rows[0]["DOC_Parent"].ToString());
            Assert.Equal("2", t.Rows[0]["DOC_Type"].ToString());
            Assert.Equal("正文", DbHelperSQL.GetSingle("select DC_Content from TB_DocContent where DC_Code=" + id).ToString());
            Assert.Equal("att.txt", DbHelperSQL.GetSingle("select DA_FileName from TB_DocAttach where DA_Doc=" + id).ToString());

            edit.Get("/View/KB/MyDocumentsEdit.aspx?id=" + id);
            Assert.Equal(title, edit.Field("TxtDOC_title"));
            Assert.Equal(folder, edit.Field("CbDirectory"));
            edit.Set("TxtDOC_title", title + "改");
            Assert.Contains("成功", edit.DirectEvent("BtnSave", "Click", new Dictionary<string, object> { { "myGetEditor", "\"新正文\"" } }).Messages);
            Assert.Equal(title + "改", DbHelperSQL.GetSingle("select DOC_Title from TB_Documents where DOC_Code=" + id).ToString());
            Assert.Equal("新正文", DbHelperSQL.GetSingle("select DC_Content from TB_DocContent where DC_Code=" + id).ToString());
            Assert.Equal("att.txt", DbHelperSQL.GetSingle("select DA_FileName from TB_DocAttach where DA_Doc=" + id).ToString());

            Browser view = Open("zhangsan", "123456", "/View/KB/MyDocumentsView.aspx?id=" + id);
            view.Get("/View/KB/MyDocumentsView.aspx?id=" + id);
            Assert.Equal("2", DbHelperSQL.GetSingle("select DOC_ClickNum from TB_Documents where DOC_Code=" + id).ToString());
            Assert.Contains("新正文", view.Get("/View/KB/MyDocumentsContent.aspx?id=" + id));

            Browser list = Open("zhangsan", "123456", "/View/KB/MyDocuments.aspx");
            int total;
            List<Dictionary<string, object>> rows = list.Refresh("tb_documents_MainStore", 0, 100).Rows("tb_documents_MainStore", out total);
            Dictionary<string, object> row = rows.Single(r => r["DOC_Code"].ToString() == id);
            Assert.Equal(title + "目录", row["DF_Name"]);
            Assert.Equal("新正文", row["DC_Content"]);
            list.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
            string type;
            list.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            list.Select("tb_documents_Grid", id);
            Assert.Contains("成功", list.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, DbHelperSQL.Query("select DOC_Code from TB_Documents where DOC_Code=" + id).Tables[0].Rows.Count);
        }

        [Fact]
        public void KnowledgeCentreEntryIsAddedEditedAndDeleted() {
            string name = "条目" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Browser b = Open("admin", "admin", "/View/KB/DocumentCenter.aspx");
            b.DirectMethod("RefreshStoreData", "10");
            b.Set("Hid", "");
            b.Set("Txtbd_value", name);
            b.Set("TxtNumbd_order", "9");
            Assert.Contains("成功", b.DirectEvent("BtnSave").Messages);
            DataTable t = DbHelperSQL.Query("select BD_DetailCode,BD_BaseID from TB_BaseDetail where BD_Value='" + name + "'").Tables[0];
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("10", t.Rows[0]["BD_BaseID"].ToString());
            string id = t.Rows[0]["BD_DetailCode"].ToString();

            b.Set("Hid", id);
            b.Set("Txtbd_value", name + "改");
            Assert.Contains("成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal(name + "改", DbHelperSQL.GetSingle("select BD_Value from TB_BaseDetail where BD_DetailCode=" + id).ToString());

            b.Select("tb_basedetail_Grid", id);
            Assert.Contains("成功", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, DbHelperSQL.Query("select 1 from TB_BaseDetail where BD_DetailCode=" + id).Tables[0].Rows.Count);
        }
    }
}
