using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    /// <summary>
    /// Sharing the db collection with CustomerGoalTests keeps xUnit from running these classes in
    /// parallel against the same database.
    /// </summary>
    [Collection("db")]
    public class DataLayerTests {
        [Fact]
        public void MailOutboxRoundTripWithRecipients() {
            Ixtalix.DAL.MailOutbox dal = new Ixtalix.DAL.MailOutbox();
            int id = dal.Add(new Ixtalix.Model.MailOutbox { MO_SendAddr = "admin@ixtalix.local", MO_Sender = 99, MO_SendDate = new DateTime(2026, 12, 1, 9, 30, 0), MO_Title = "周会通知", MO_Content = "<p>内容</p>" });
            Assert.True(id > 0);
            foreach (string addr in new[] { "a@ixtalix.local", "b@ixtalix.local" }) {
                DbHelperSQL.ExecuteSql("insert into TB_MailRecvAddr(MR_MainID,MR_RecvAddr) values (@id,@a)",
                    new SqlParameter("@id", id), new SqlParameter("@a", addr));
            }
            DbHelperSQL.ExecuteSql("insert into TB_MailCopyAddr(MC_MainID,MC_CopyAddr) values (@id,'c@ixtalix.local')", new SqlParameter("@id", id));

            Ixtalix.Model.MailOutbox m = dal.GetModel(id);
            Assert.Equal("周会通知", m.MO_Title);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), m.MO_SendDate);
            m.MO_Title = "周会改期";
            Assert.True(dal.Update(m));

            // The page is filtered with "99", the MO_Sender set above, and must find exactly this
            // one mail.
            DataTable page = dal.GetListDetailByPage("", "", 1, 10, "99").Tables[0];
            Assert.Equal(1, page.Rows.Count);
            DataRow row = page.Rows[0];
            Assert.Equal("周会改期", row["MO_Title"]);
            // Recipients come back joined with ';' in insert order, and copy addresses the same
            // way.
            Assert.Equal("a@ixtalix.local;b@ixtalix.local", row["MailRecvAddrs"]);
            Assert.Equal("c@ixtalix.local", row["MailCopyAddrs"]);

            Assert.True(dal.Delete(id));
            Assert.Null(dal.GetModel(id));
            // A second delete finds no row and must return false.
            Assert.False(dal.Delete(id));
        }

        [Fact]
        public void AnnouncementPagesAreBoundedByRowNumbers() {
            Ixtalix.DAL.Announcement dal = new Ixtalix.DAL.Announcement();
            for (int i = 1; i <= 3; i++) {
                dal.Add(new Ixtalix.Model.Announcement { AN_Title = "公告" + i, AN_Maker = 1, AN_StartDate = new DateTime(2026, 12, i), AN_ExpDate = new DateTime(2027, 1, 1), AN_MakeDate = DateTime.Now, AN_Type = 1 });
            }
            string where = "AN_Title like '公告%'";
            Assert.Equal(3, dal.GetRecordCount(where));
            // Bounds are row numbers and both are inclusive. Rows 1–2 give two rows, and rows 3–4
            // of three rows give one. The expected order is the reverse of insertion, with 公告3
            // first.
            DataTable first = dal.GetListByPage(where, "", 1, 2).Tables[0];
            DataTable rest = dal.GetListByPage(where, "", 3, 4).Tables[0];
            Assert.Equal(2, first.Rows.Count);
            Assert.Equal("公告3", first.Rows[0]["AN_Title"]);
            Assert.Equal(1, rest.Rows.Count);
            Assert.Equal("公告1", rest.Rows[0]["AN_Title"]);
        }

        [Fact]
        public void WrongStatementRaisesSqlException() {
            SqlException e = Assert.Throws<SqlException>(() => DbHelperSQL.Query("select * from TB_NoSuchTable"));
            Assert.Contains("TB_NoSuchTable", e.Message);
        }

        [Fact]
        public void TransactionLeavesNothingWhenAStatementFails() {
            List<string> sql = new List<string> {
                "insert into TB_MailOutbox(MO_Title) values ('事务测试')",
                "insert into TB_NoSuchTable(x) values (1)"
            };
            // The second statement fails, so the first insert must be rolled back with it and
            // leave no row behind.
            Assert.Throws<SqlException>(() => DbHelperSQL.ExecuteSqlTran(sql));
            Assert.Equal(0, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailOutbox where MO_Title='事务测试'")));
        }

        [Fact]
        public void BulkCopyFillsATable() {
            DbHelperSQL.ExecuteSql("create table tmptestSaleQuan(id int identity(1,1), c1 nvarchar(100), rn int, constraint PK_tmptestSaleQuan primary key (id))");
            DataTable dt = new DataTable();
            dt.Columns.Add("c1");
            dt.Columns.Add("rn", typeof(int));
            // Fifty rows go in. The identity column is left unmapped so the server fills it.
            for (int i = 1; i <= 50; i++) dt.Rows.Add("产品" + i, i);
            using (SqlBulkCopy bulk = new SqlBulkCopy(PubConstant.ConnectionString)) {
                bulk.DestinationTableName = "tmptestSaleQuan";
                bulk.ColumnMappings.Add("c1", "c1");
                bulk.ColumnMappings.Add("rn", "rn");
                bulk.WriteToServer(dt);
            }
            Assert.Equal(50, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from tmptestSaleQuan")));
            Assert.Equal("产品7", DbHelperSQL.GetSingle("select c1 from tmptestSaleQuan where rn=7"));
        }

        [Fact]
        public void BetweenOverSlashDatesFindsTheDaysRows() {
            foreach (string d in new[] { "2025-11-30 23:59:00", "2025-12-01 08:00:00", "2025-12-02 18:30:00", "2025-12-03 00:00:01" }) {
                DbHelperSQL.ExecuteSql("insert into TB_MailOutbox(MO_Title,MO_SendDate) values ('日期测试',@d)", new SqlParameter("@d", DateTime.Parse(d)));
            }
            // A date-only bound means midnight, so 2025/12/1 to 2025/12/3 takes 12-01 08:00 and
            // 12-02 18:30. It leaves out 11-30 23:59 and 12-03 00:00:01, which gives 2.
            object n = DbHelperSQL.GetSingle("select count(1) from TB_MailOutbox where MO_Title='日期测试' and MO_SendDate between '2025/12/1' and '2025/12/3'");
            Assert.Equal(2, Convert.ToInt32(n));
            // Explicit times passed as string parameters must select the same two rows.
            SqlParameter[] p = { new SqlParameter("@a", "2025/12/1 0:00:00"), new SqlParameter("@b", "2025/12/2 23:59:59") };
            Assert.Equal(2, Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from TB_MailOutbox where MO_Title='日期测试' and MO_SendDate between @a and @b", p)));
        }
    }
}
