using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class MeetingTests {
        readonly DatabaseFixture fixture;
        public MeetingTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn("admin", "admin").Redirect);
            b.Get(page);
            return b;
        }

        static Dictionary<string, object> Content(string text) {
            return new Dictionary<string, object> { { "myGetEditor1", new JavaScriptSerializer().Serialize(text) } };
        }

        int Create(string title, string persons) {
            Browser b = Open("/View/Meeting/MeetingNew.aspx");
            string day = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd");
            b.Set("Txtmt_tite", title);
            b.Set("Txtmt_addr", "一号会议室");
            b.Set("dtStartDate", day);
            b.Set("tfStartDate", "09:00");
            b.Set("dtEndDate", day);
            b.Set("tfEndDate", "10:30");
            b.Set("cbPriority", "3");
            b.Set("HidPerson", persons);
            Assert.Contains("成功", b.DirectEvent("BtnSave", "Click", Content("议程")).Messages);
            return Convert.ToInt32(DbHelperSQL.GetSingle("select MT_Code from TB_Meetings where MT_Tite=@t", new SqlParameter("@t", title)));
        }

        static int Count(string sql, int id) {
            return Convert.ToInt32(DbHelperSQL.GetSingle(sql, new SqlParameter("@id", id)));
        }

        [Fact]
        public void MeetingIsCreatedWithThreeAttendeesAndACalendarRow() {
            int id = Create("会议-新建", "2;3;4");
            Assert.Equal(new[] { 2, 3, 4 }, DbHelperSQL.Query("select MP_Person from TB_MeetingPerson where MP_Meeting=" + id + " order by MP_Person")
                .Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray());
            Assert.Equal(1, Count("select count(1) from TB_CalendarPerson where CP_SrcMainID=@id and CP_Title='会议-新建'", id));
            Assert.Equal(3, Count("select MT_Priority from TB_Meetings where MT_Code=@id", id));
        }

        [Fact]
        public void EditChangesTheSameMeeting() {
            int id = Create("会议-编辑前", "2;3;4");
            Browser b = Open("/View/Meeting/MyMeetingsEdit.aspx?id=" + id);
            Assert.Equal("会议-编辑前", b.Field("Txtmt_tite"));
            Assert.Equal("2;3;4", b.Field("HidPerson"));
            b.Set("Txtmt_tite", "会议-编辑后");
            b.Set("HidPerson", "2;3");
            Assert.Contains("成功", b.DirectEvent("BtnSave", "Click", Content("新议程")).Messages);
            Assert.Equal(0, Count("select count(1) from TB_Meetings where MT_Tite='会议-编辑前' and MT_Code<>@id", id));
            Assert.Equal(1, Count("select count(1) from TB_Meetings where MT_Tite='会议-编辑后' and MT_Code=@id", id));
            Assert.Equal(2, Count("select count(1) from TB_MeetingPerson where MP_Meeting=@id", id));
            Assert.Equal(1, Count("select count(1) from TB_CalendarPerson where CP_SrcMainID=@id and CP_Title='会议-编辑后'", id));
        }

        [Fact]
        public void ViewShowsTheMeeting() {
            int id = Create("会议-查看", "2;3");
            Browser b = Open("/View/Meeting/MyMeetingsView.aspx?id=" + id);
            Assert.Contains("会议-查看", b.Html);
            Assert.Contains("张三;李四", b.Html);
            Assert.Contains("议程", b.Html);
        }

        [Fact]
        public void DeleteRemovesMeetingAndCalendarRow() {
            int id = Create("会议-删除", "2;3;4");
            Browser b = Open("/View/Meeting/MyMeetings.aspx");
            b.Select("GridOpeningMeeting", id);
            Assert.Contains("成功", b.DirectEvent("BtnDel").Messages);
            Assert.Equal(0, Count("select count(1) from TB_Meetings where MT_Code=@id", id));
            Assert.Equal(0, Count("select count(1) from TB_CalendarPerson where CP_SrcMainID=@id", id));
        }

        [Fact]
        public void UpcomingOngoingAndFinishedListsAreExported() {
            DateTime now = DateTime.Now;
            foreach (var m in new[] { Tuple.Create("会议-将开", now.AddDays(1), now.AddDays(1).AddHours(1)),
                                      Tuple.Create("会议-已开", now.AddDays(-2), now.AddDays(-2).AddHours(1)),
                                      Tuple.Create("会议-在开", now.AddHours(-1), now.AddHours(1)) }) {
                int id = Convert.ToInt32(DbHelperSQL.GetSingle("insert into TB_Meetings(MT_Tite,MT_Addr,MT_StartDate,MT_EndDate,MT_IsCancel,MT_Priority,MT_Maker) values (@t,'二号会议室',@s,@e,0,2,1);select @@IDENTITY",
                    new SqlParameter("@t", m.Item1), new SqlParameter("@s", m.Item2), new SqlParameter("@e", m.Item3)));
                DbHelperSQL.ExecuteSql("insert into TB_MeetingPerson(MP_Meeting,MP_Person,MP_IsAttend) values (" + id + ",3,1)");
            }
            Browser b = Open("/View/Meeting/MyMeetings.aspx");
            foreach (var s in new[] { Tuple.Create("StoreOpeningMeeting", "会议-将开", "BtnToExcel"),
                                      Tuple.Create("StoreOpenedMeeting", "会议-已开", "Button4"),
                                      Tuple.Create("StoreOpenMeeting", "会议-在开", "Button5") }) {
                int total;
                List<Dictionary<string, object>> rows = b.Refresh(s.Item1, 0, 100).Rows(s.Item1, out total);
                Dictionary<string, object> row = rows.Single(r => (string)r["MT_Tite"] == s.Item2);
                Assert.Equal("李四", row["MT_PersonNames"]);
                Assert.Equal(rows.Count, total);
                Assert.DoesNotContain(rows, r => ((string)r["MT_Tite"]).StartsWith("会议-") && (string)r["MT_Tite"] != s.Item2 && new[] { "会议-将开", "会议-已开", "会议-在开" }.Contains((string)r["MT_Tite"]));
                b.Set("ExcelGridData", new JavaScriptSerializer().Serialize(rows));
                string type;
                byte[] file = b.PostBack(s.Item3, out type);
                Assert.Contains("ms-excel", type);
                Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, file.Take(4).ToArray());
            }
        }

        [Fact]
        public void MeetingSavedWithoutAttendeesHasItsMakerAsAttendee() {
            int id = Create("会议-无人", "");
            Assert.Equal(1, Count("select count(1) from TB_MeetingPerson where MP_Meeting=@id and MP_Person=1", id));
            Assert.Equal(1, Count("select count(1) from TB_MeetingPerson where MP_Meeting=@id", id));
        }
    }
}
