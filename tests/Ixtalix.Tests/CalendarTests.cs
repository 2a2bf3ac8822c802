using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    /// <summary>
    /// Tests in the "db" collection share DatabaseFixture and xUnit runs them one at a time, so
    /// rows inserted here are not visible to a parallel test.
    /// </summary>
    [Collection("db")]
    public class CalendarTests {
        readonly DatabaseFixture fixture;
        public CalendarTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string pwd, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, pwd).Redirect);
            b.Get(page);
            return b;
        }

        /// <summary>
        /// Returns 0 when no entry has the title; the tests read 0 as deleted.
        /// </summary>
        static int Code(string title) {
            object o = DbHelperSQL.GetSingle("select CP_Code from TB_CalendarPerson where CP_Title=@t", new SqlParameter("@t", title));
            return o == null ? 0 : Convert.ToInt32(o);
        }

        static void Insert(int maker, string title, DateTime day) {
            // The one date fills start, end and make date, so each entry sits on a single day at
            // that time.
            DbHelperSQL.ExecuteSql("insert into TB_CalendarPerson(CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Maker,CP_MakeDate,CP_Content,CP_ColorID) values (@t,'',@d,@d,@m,@d,'',6)",
                new SqlParameter("@t", title), new SqlParameter("@d", day), new SqlParameter("@m", maker));
        }

        [Fact]
        public void MyEntryIsAddedOnDayClickEditedViewedAndDeleted() {
            // Maker 2 is the person zhangsan logs in as (the entry saved below gets CP_Maker 2),
            // so this entry shows on his calendar.
            Insert(2, "日程-已有", new DateTime(2027, 1, 10, 9, 0, 0));
            Browser b = Open("zhangsan", "123456", "/View/Calendar/Calendars.aspx");
            Assert.Contains("日程-已有", b.Html);

            Answer day = b.DirectEvent("MyCalendarPanel", "DayClick", new Dictionary<string, object> { { "date", "2027-01-15T00:00:00" } });
            // A click on a day at midnight opens the editor with a half-hour slot, 00:00:00 to
            // 00:30:00.
            Assert.Contains("MyCalendarEdit.aspx?sd=2027-01-15&st=00:00:00&ed=2027-01-15&et=00:30:00", (string)day.State("PopupWin", "html"));

            // A second browser keeps b on Calendars.aspx for the panel events further down.
            Browser edit = Open("zhangsan", "123456", "/View/Calendar/MyCalendarEdit.aspx?sd=2027-01-15&st=00:00:00&ed=2027-01-15&et=00:30:00");
            edit.Set("txtTitle", "日程-新增");
            edit.Set("txtEditor", "内容一");
            Assert.Contains("成功", edit.DirectEvent("BtnSave").Messages);
            int id = Code("日程-新增");
            Assert.NotEqual(0, id);
            Assert.Equal(2, Convert.ToInt32(DbHelperSQL.GetSingle("select CP_Maker from TB_CalendarPerson where CP_Code=" + id)));

            edit.Get("/View/Calendar/MyCalendarEdit.aspx?id=" + id);
            Assert.Contains("内容一", edit.Html);
            edit.Set("txtTitle", "日程-改过");
            edit.DirectEvent("BtnSave");
            Assert.Equal(id, Code("日程-改过"));

            Assert.Contains("日程-改过", b.DirectEvent("FireEventBtn").State("MyCalendarPanel", "events") as string);
            // Each click on the entry opens its editor anew, the same one as before too.
            for (int i = 0; i < 2; i++) {
                Assert.Contains("MyCalendarEdit.aspx?id=" + id, (string)b.DirectEvent("MyCalendarPanel", "EventClick", new Dictionary<string, object> { { "id", id } }).State("PopupWin", "html"));
            }

            Assert.Contains("日程-改过", edit.Get("/View/Calendar/MyCalendarView.aspx?id=" + id));

            edit.Get("/View/Calendar/MyCalendarEdit.aspx?id=" + id);
            edit.DirectEvent("btnDelete");
            Assert.Equal(0, Code("日程-改过"));
        }

        [Fact]
        public void EntryIsMovedToAnotherDay() {
            Insert(2, "日程-移动", new DateTime(2027, 2, 3, 9, 0, 0));
            int id = Code("日程-移动");
            Browser b = Open("zhangsan", "123456", "/View/Calendar/Calendars.aspx");
            Answer a = b.DirectEvent("MyCalendarPanel", "EventMove", new Dictionary<string, object> { { "id", id }, { "newDate", "2027-02-05T09:00:00" } });
            // Both the panel events and the stored start move to the new day, and the time of day
            // stays 09:00.
            Assert.Contains("2027-02-05T09:00:00", a.State("MyCalendarPanel", "events") as string);
            Assert.Equal(new DateTime(2027, 2, 5, 9, 0, 0), Convert.ToDateTime(DbHelperSQL.GetSingle("select CP_StartDate from TB_CalendarPerson where CP_Code=" + id)));
        }

        [Fact]
        public void ColleagueCalendarIsShownFromStaffTreeReadOnly() {
            Insert(3, "日程-李四", new DateTime(2027, 3, 3, 9, 0, 0));
            Insert(1, "日程-管理员", new DateTime(2027, 3, 4, 9, 0, 0));
            Browser b = Open("admin", "admin", "/View/Calendar/GroupCalendarList.aspx");
            // Colleagues appear in the staff tree as PSN plus their person code.
            Assert.Contains("PSN3", b.Html);
            string events = b.DirectMethod("SearchEvent", "PSN3").State("MyCalendarPanel", "events") as string;
            Assert.Contains("日程-李四", events);
            Assert.DoesNotContain("日程-管理员", events);
            Answer click = b.DirectEvent("MyCalendarPanel", "EventClick", new Dictionary<string, object> { { "id", Code("日程-李四") } });
            // A colleague's entry opens in MyCalendarView, not in the editor.
            Assert.Contains("MyCalendarView.aspx?id=", (string)click.State("PopupWin", "html"));
        }
    }
}
