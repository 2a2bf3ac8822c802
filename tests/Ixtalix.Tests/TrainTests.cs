using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    [Collection("db")]
    public class TrainTests {
        readonly DatabaseFixture fixture;
        public TrainTests(DatabaseFixture fixture) { this.fixture = fixture; }

        Browser Open(string user, string password, string page) {
            Browser b = new Browser(fixture.SiteUrl);
            Assert.NotNull(b.LogIn(user, password).Redirect);
            b.Get(page);
            return b;
        }

        /// <summary>
        /// Most training pages are driven as admin.
        /// </summary>
        Browser Open(string page) { return Open("admin", "admin", page); }

        /// <summary>
        /// A null result (no row) counts as 0, so `Assert.NotEqual(0, id)` detects a missing row.
        /// </summary>
        static int Int(string sql) {
            object o = DbHelperSQL.GetSingle(sql);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        static string Json(object o) { return new JavaScriptSerializer().Serialize(o); }

        /// <summary>
        /// The N prefix keeps the Chinese title as Unicode in SQL Server. The highest code is this
        /// insert, because tests in the collection do not run at the same time.
        /// </summary>
        static int NewTraining(string title) {
            DbHelperSQL.ExecuteSql("insert into TB_TrainInfo(TI_Title,TI_Goal,TI_SponsorDept,TI_Sponsor,TI_SponsorDate) values (N'" + title + "',N'目标',1,1,getdate())");
            return Int("select max(TI_Code) from TB_TrainInfo");
        }

        /// <summary>
        /// TL_Parent is set to the training as well. Times are "yyyy-MM-dd HH:mm" strings that SQL
        /// Server converts.
        /// </summary>
        static int NewLesson(int train, string name, string start, string end) {
            DbHelperSQL.ExecuteSql("insert into TB_TrainLesson(TL_Train,TL_Parent,TL_Name,TL_Teacher,TL_StartTime,TL_EndTime,TL_SpendTime,TL_SpendTimeUnit) values (" +
                train + "," + train + ",N'" + name + "',N'李老师','" + start + "','" + end + "',2,0)");
            return Int("select max(TL_Code) from TB_TrainLesson");
        }





        [Fact]
        public void TrainingIsCreatedEditedAndDeleted() {
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            // An empty Hid makes BtnSave insert a training. With Hid set to its code, the same
            // button updates that row.
            b.Set("Hid", "");
            b.Set("txtTitle", "培训甲");
            b.Set("txtGoal", "了解制度");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            int id = Int("select TI_Code from TB_TrainInfo where TI_Title=N'培训甲'");
            Assert.NotEqual(0, id);
            // The sponsor is the logged-in user, admin being person 1.
            Assert.Equal(1, Int("select TI_Sponsor from TB_TrainInfo where TI_Code=" + id));

            b.Set("Hid", id.ToString());
            b.Set("txtTitle", "培训乙");
            b.DirectEvent("BtnSave");
            Assert.Equal("培训乙", DbHelperSQL.GetSingle("select TI_Title from TB_TrainInfo where TI_Code=" + id));
            int total;
            // A training without lessons is listed with the not-started status.
            Assert.Contains(b.Refresh("trainStore", 0, 100).Rows("trainStore", out total), r => (string)r["TI_Title"] == "培训乙" && (string)r["TI_StatusName"] == "未开始");

            b.Select("TrainGridPanel", id);
            b.DirectEvent("btnDel");
            Assert.Equal(0, Int("select count(1) from TB_TrainInfo where TI_Code=" + id));
        }

        [Fact]
        public void LessonIsAddedToATrainingAndListed() {
            int train = NewTraining("课程培训");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            b.Set("Hid", train.ToString());
            b.Set("HidTitle", "课程培训");
            // An empty HidLsn makes Button1 add a new lesson to the training in Hid.
            b.Set("HidLsn", "");
            b.Set("txtLessonName", "安全生产");
            b.Set("txtTeacher", "张老师");
            b.Set("dtStartDate", "2026-03-02");
            b.Set("tfStartDate", "09:30");
            b.Set("dtEndDate", "2026-03-02");
            b.Set("tfEndDate", "11:00");
            b.Set("numSpendTime", "2");
            b.Set("CbSTUnit", "0");
            b.Set("txtLessonAddr", "三楼");
            Assert.Contains("操作成功", b.DirectEvent("Button1").Messages);
            // The date and time fields are combined into one column: 2026-03-02 and 09:30 give
            // 2026-03-02 09:30:00.
            Assert.Equal(new DateTime(2026, 3, 2, 9, 30, 0), Convert.ToDateTime(DbHelperSQL.GetSingle("select TL_StartTime from TB_TrainLesson where TL_Train=" + train)));

            int total;
            Answer a = b.Refresh("lessonStore");
            List<Dictionary<string, object>> rows = a.Rows("lessonStore", out total);
            Assert.Single(rows);
            Assert.Equal("安全生产", rows[0]["TL_Name"]);
            // The lesson store answer also sets the label from HidTitle.
            Assert.Equal("课程培训", a.State("lblTrainName", "text"));
        }

        [Fact]
        public void StudentsAreChosenFromTheDepartmentTreeAndSaved() {
            int lesson = NewLesson(NewTraining("人员培训"), "沟通技巧", "2026-04-01 09:00", "2026-04-01 10:00");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            Assert.Contains("\"id\":\"1\"", b.Get("/View/Train/DeptTreeLoad.ashx?node=0"));
            // Get moved the browser to the handler's URL, so the page is loaded again before its
            // direct methods are called.
            b = Open("/View/Train/TrainCenterMgr.aspx");
            b.DirectMethod("SetDeptVal", "1");
            Assert.Equal("1", b.Field("HidDeptID"));
            int total;
            List<Dictionary<string, object>> people = b.Refresh("setPsnStore").Rows("setPsnStore", out total);
            // The store lists every person of the department in HidDeptID.
            Assert.Equal(Int("select count(1) from TB_Person where PS_Dept=1"), people.Count);

            b.Set("HidLsn", lesson.ToString());
            // The chosen list minus the removed list is saved: "2;3;4;" without "3;" leaves
            // students 2 and 4.
            b.Set("HidSetPsn", "2;3;4;");
            b.Set("HidDelPsnData", "3;");
            b.DirectEvent("Button5");
            Assert.Equal(new[] { 2, 4 }, DbHelperSQL.Query("select TS_Student from TB_TrainStudent where TS_Lesson=" + lesson + " order by TS_Student").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray());

            // Reopening rebuilds both hidden fields from the saved students, including the remove
            // link for each.
            b.DirectMethod("PopupStudentWinInit");
            Assert.Equal("2;4;", b.Field("HidSetPsn"));
            Assert.Contains("removePsnLink(this,4)", b.Field("HidSetPsnData"));
        }

        [Fact]
        public void NoticeIsSentForALesson() {
            int lesson = NewLesson(NewTraining("通知培训"), "财务制度", "2026-05-01 09:00", "2026-05-01 10:00");
            DbHelperSQL.ExecuteSql("insert into TB_TrainStudent(TS_Lesson,TS_Student) values (" + lesson + ",2)");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            b.Set("HidLsn", lesson.ToString());
            b.DirectMethod("PopupPersonWinInit");
            // The notice dialog starts with the lesson's students as recipients.
            Assert.Equal("2;", b.Field("HidPsn"));
            b.Set("txtNoticeTitle", "开课通知");
            b.Set("txtNoticeContent", "五月一日九点");
            Assert.Contains("培训通知已发送", b.DirectEvent("Button3").Messages);
            Assert.Equal("五月一日九点", DbHelperSQL.GetSingle("select TN_Content from TB_TrainNotice where TN_Lesson=" + lesson + " and TN_Title=N'开课通知'"));
        }

        [Fact]
        public void CheckinsAreRecordedForTheLessonsStudents() {
            int lesson = NewLesson(NewTraining("签到培训"), "产品知识", "2026-06-01 09:00", "2026-06-01 10:00");
            DbHelperSQL.ExecuteSql("insert into TB_TrainStudent(TS_Lesson,TS_Student) values (" + lesson + ",2)");
            DbHelperSQL.ExecuteSql("insert into TB_TrainStudent(TS_Lesson,TS_Student) values (" + lesson + ",3)");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            b.Set("HidLsn", lesson.ToString());
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("checkinStore").Rows("checkinStore", out total);
            Assert.Equal(2, rows.Count);
            // No checkin is recorded yet, so every student shows the placeholder text.
            Assert.All(rows, r => Assert.Equal("请选择...", r["CheckinStatusText"]));
            // The test expects the edited rows, sent as CheckinGridValue, to be saved with 签到 as
            // TC_IsCheckin 0 and 请假 as 1.
            rows[0]["CheckinStatusText"] = "签到";
            rows[0]["CheckinTime"] = "2026-06-01T09:05:00";
            rows[1]["CheckinStatusText"] = "请假";
            b.DirectEvent("BtnCheckin", "Click", new Dictionary<string, object> { { "CheckinGridValue", Json(rows) } });
            Assert.Equal(0, Int("select TC_IsCheckin from TB_TrainCheckin where TC_Lesson=" + lesson + " and TC_Student=" + rows[0]["PS_Code"]));
            Assert.Equal(1, Int("select TC_IsCheckin from TB_TrainCheckin where TC_Lesson=" + lesson + " and TC_Student=" + rows[1]["PS_Code"]));
            // Reloading turns the stored value back into the same status text.
            Assert.Equal("签到", b.Refresh("checkinStore").Rows("checkinStore", out total).Single(r => Equals(r["PS_Code"], rows[0]["PS_Code"]))["CheckinStatusText"]);
        }

        [Fact]
        public void LessonDocumentIsUploadedListedAndDeleted() {
            int lesson = NewLesson(NewTraining("文档培训"), "操作手册", "2026-07-01 09:00", "2026-07-01 10:00");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            b.Set("HidLsn", lesson.ToString());
            int total;
            Assert.Empty(b.Refresh("storeFiles").Rows("storeFiles", out total));
            // The server saves the file under its own name and keeps only the extension. The grid
            // keeps the original name beside the saved one.
            string saved = b.Upload("/View/Train/FileUpload.ashx", "manual.txt", Encoding.UTF8.GetBytes("手册"));
            Assert.EndsWith(".txt", saved);
            Assert.True(File.Exists(Path.Combine(fixture.WebRoot, "UploadFile", saved)));

            List<Dictionary<string, object>> files = b.Refresh("storeFiles").Rows("storeFiles", out total);
            Assert.Single(files);
            Assert.Equal("manual.txt", files[0]["TLDA_FileName"]);
            Assert.Equal(saved, files[0]["TLDA_FilePath"]);

            // Deleting takes the saved name, the original name, the attachment code and the
            // document code, and removes both the file and its row.
            Assert.Contains("已删除", b.DirectMethod("DeleteFile", saved, "manual.txt", files[0]["TLDA_Code"].ToString(), files[0]["TLDA_LessonDoc"].ToString()).Messages);
            Assert.False(File.Exists(Path.Combine(fixture.WebRoot, "UploadFile", saved)));
            Assert.Empty(b.Refresh("storeFiles").Rows("storeFiles", out total));
        }

        [Fact]
        public void TrainingCentreListsTrainingsAndTheirFiles() {
            int train = NewTraining("中心培训");
            int lesson = NewLesson(train, "中心课程", "2026-08-01 09:00", "2026-08-01 10:00");
            // The document and its attachment are inserted directly. The file list for a training
            // reaches them through its lessons, so each row carries the lesson's name.
            DbHelperSQL.ExecuteSql("insert into TB_TrainLessonDoc(TLA_Lesson,TLA_Title,TLA_PublicPsn,TLA_PublicDate) values (" + lesson + ",N'讲义',1,getdate())");
            int doc = Int("select max(TLA_Code) from TB_TrainLessonDoc");
            DbHelperSQL.ExecuteSql("insert into TB_TrainLessonDocAttach(TLDA_LessonDoc,TLDA_FileName,TLDA_FilePath,TLDA_FileSize) values (" + doc + ",N'讲义.doc',N'x.doc','10')");

            Browser b = Open("/View/Train/TrainCenter.aspx");
            int total;
            Assert.Contains(b.Refresh("trainStore", 0, 100).Rows("trainStore", out total), r => (string)r["TI_Title"] == "中心培训");
            b.Set("Hid", train.ToString());
            List<Dictionary<string, object>> files = b.Refresh("fileStore").Rows("fileStore", out total);
            Assert.Single(files);
            Assert.Equal("讲义.doc", files[0]["TLDA_FileName"]);
            Assert.Equal("中心课程", files[0]["TL_Name"]);
        }

        [Fact]
        public void LessonDocumentIsSavedAndKeepsItsLesson() {
            int lesson = NewLesson(NewTraining("讲义培训"), "讲义课程", "2026-09-01 09:00", "2026-09-01 10:00");
            // A blank document row is created first. Saving from the page fills its title and
            // content but must keep TLA_Lesson.
            DbHelperSQL.ExecuteSql("insert into TB_TrainLessonDoc(TLA_Lesson,TLA_Title,TLA_PublicPsn,TLA_PublicDate) values (" + lesson + ",N'',0,getdate())");
            int doc = Int("select max(TLA_Code) from TB_TrainLessonDoc");
            Browser b = Open("/View/Train/TrainLessonDoc.aspx?id=" + doc);
            b.Set("txtTitle", "第一讲");
            b.Set("txtContent", "讲义内容");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            Assert.Equal("第一讲", DbHelperSQL.GetSingle("select TLA_Title from TB_TrainLessonDoc where TLA_Code=" + doc));
            Assert.Equal("讲义内容", DbHelperSQL.GetSingle("select TLA_Content from TB_TrainLessonDoc where TLA_Code=" + doc));
            Assert.Equal(lesson, Int("select TLA_Lesson from TB_TrainLessonDoc where TLA_Code=" + doc));
            Assert.Contains("value=\"第一讲\"", b.Get("/View/Train/TrainLessonDoc.aspx?id=" + doc));
        }

        [Fact]
        public void CheckinSheetIsEditedSavedAndExported() {
            int lesson = NewLesson(NewTraining("签到表培训"), "签到表课程", "2026-10-01 09:00", "2026-10-01 10:00");
            DbHelperSQL.ExecuteSql("insert into TB_TrainCheckin(TC_Lesson,TC_Student,TC_IsCheckin,TC_CheckinTime) values (" + lesson + ",3,0,'2026-10-01 09:00')");
            int code = Int("select max(TC_Code) from TB_TrainCheckin");
            Browser b = Open("/View/Train/TrainCheckin.aspx");
            int total;
            List<Dictionary<string, object>> rows = b.Refresh("checkinStore", 0, 100).Rows("checkinStore", out total);
            Dictionary<string, object> row = rows.Single(r => Convert.ToInt32(r["TC_Code"]) == code);
            Assert.Equal("签到表课程", row["TC_LessonName"]);

            // AfterEdit only answers with a commit of the cell. Nothing is written until BtnSave
            // posts the rows.
            Assert.True(b.DirectMethod("AfterEdit", code, "TC_IsCheckin", "0", "1", row).Has("commit"));
            row["TC_IsCheckin"] = "1";
            row["TC_CheckinTime"] = "2026-10-02T00:00:00";
            b.Set("ExcelGridData", Json(new[] { row }));
            b.DirectEvent("BtnSave");
            Assert.Equal(1, Int("select TC_IsCheckin from TB_TrainCheckin where TC_Code=" + code));
            // "2026-10-02T00:00:00" is stored as midnight of that day.
            Assert.Equal(new DateTime(2026, 10, 2), Convert.ToDateTime(DbHelperSQL.GetSingle("select TC_CheckinTime from TB_TrainCheckin where TC_Code=" + code)));

            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            Assert.True(file.Length > 0);
        }

        [Fact]
        public void ScoreSheetIsEditedSavedAndExported() {
            int lesson = NewLesson(NewTraining("成绩培训"), "成绩课程", "2026-10-05 09:00", "2026-10-05 10:00");
            DbHelperSQL.ExecuteSql("insert into TB_TrainScore(TS_Lesson,TS_Student,TS_ExamScore) values (" + lesson + ",2,60)");
            int code = Int("select max(TS_Code) from TB_TrainScore");
            Browser b = Open("/View/Train/TrainScore.aspx");
            int total;
            Dictionary<string, object> row = b.Refresh("scoreStore", 0, 100).Rows("scoreStore", out total).Single(r => Convert.ToInt32(r["TS_Code"]) == code);
            Assert.Equal(60, Convert.ToInt32(row["TS_ExamScore"]));
            Assert.True(b.DirectMethod("AfterEdit", code, "TS_ExamScore", "60", "95", row).Has("commit"));
            row["TS_ExamScore"] = 95;
            b.Set("ExcelGridData", Json(new[] { row }));
            b.DirectEvent("BtnSave");
            Assert.Equal(95, Int("select TS_ExamScore from TB_TrainScore where TS_Code=" + code));

            string type;
            Assert.True(b.PostBack("BtnToExcel", out type).Length > 0);
            Assert.Contains("ms-excel", type);
        }

        [Fact]
        public void TeacherIsAddedEditedExportedAndDeleted() {
            Browser b = Open("/View/Train/TrainTeacher.aspx");
            b.Set("Hid", "");
            b.Set("txtName", "赵讲师");
            // CbSex value 2 is listed as 女.
            b.Set("CbSex", "2");
            b.Set("txtHP", "13800000000");
            Assert.Contains("操作成功", b.DirectEvent("BtnSave").Messages);
            int id = Int("select TT_Code from TB_TrainTeacher where TT_Name=N'赵讲师'");
            Assert.NotEqual(0, id);

            b.Set("Hid", id.ToString());
            b.Set("txtName", "赵老师");
            b.DirectEvent("BtnSave");
            Assert.Equal("赵老师", DbHelperSQL.GetSingle("select TT_Name from TB_TrainTeacher where TT_Code=" + id));

            int total;
            List<Dictionary<string, object>> rows = b.Refresh("teacherStore", 0, 100).Rows("teacherStore", out total);
            Assert.Equal("女", rows.Single(r => Convert.ToInt32(r["TT_Code"]) == id)["TT_SexName"]);
            b.Set("ExcelGridData", Json(rows));
            string type;
            byte[] file = b.PostBack("BtnToExcel", out type);
            Assert.Contains("ms-excel", type);
            Assert.True(file.Length > 0);

            b.Select("teacherGrid", id);
            b.DirectEvent("BtnDel");
            Assert.Equal(0, Int("select count(1) from TB_TrainTeacher where TT_Code=" + id));
        }

        [Fact]
        public void ImportOfAFileThatIsNotExcelIsRefused() {
            foreach (string page in new[] { "TrainCheckin", "TrainScore" }) {
                Browser b = Open("/View/Train/" + page + ".aspx");
                // Both import buttons must refuse a file that is not a workbook before reading it.
                Answer a = b.DirectMethod("BtnImportExcel", "BtnImportFile", "list.txt", Encoding.UTF8.GetBytes("a,b"));
                Assert.Contains("文件格式不正确", a.Messages);
            }
        }

        [Fact]
        public void DeletingAFileOutsideTheUploadFolderIsRefused() {
            // The file sits in the web root, one level above UploadFile. "../keep.txt" must be
            // refused, and the file must still exist.
            string outside = Path.Combine(fixture.WebRoot, "keep.txt");
            File.WriteAllText(outside, "keep");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            Assert.Contains("删除失败", b.DirectMethod("DeleteFile", "../keep.txt", "keep.txt", "0", "0").Messages);
            Assert.True(File.Exists(outside));
        }

        [Fact]
        public void TrainingsAreFilteredByStatusFromTheirLessons() {
            // A training's status follows its lessons' times. Lessons all in the past give status
            // 3, one spanning now gives 2, and one in the future gives 1.
            int past = NewTraining("状态培训已结束");
            NewLesson(past, "旧课", "2020-01-01 09:00", "2020-01-01 10:00");
            int now = NewTraining("状态培训进行中");
            NewLesson(now, "今课", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm"), DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm"));
            int future = NewTraining("状态培训未开始");
            NewLesson(future, "新课", "2099-01-01 09:00", "2099-01-01 10:00");
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            int total;
            foreach (KeyValuePair<string, int> s in new Dictionary<string, int> { { "1", future }, { "2", now }, { "3", past } }) {
                b.Set("HidStatus", s.Key);
                // A page size of 1000 fits every training, so a missing row means the filter
                // dropped it.
                List<Dictionary<string, object>> rows = b.Refresh("trainStore", 0, 1000).Rows("trainStore", out total);
                Assert.Contains(rows, r => Convert.ToInt32(r["TI_Code"]) == s.Value);
                // Each status filter must keep exactly one of the three trainings.
                Assert.Equal(1, new[] { future, now, past }.Count(id => rows.Any(r => Convert.ToInt32(r["TI_Code"]) == id)));
            }
            // An empty status lists all of them.
            b.Set("HidStatus", "");
            List<Dictionary<string, object>> all = b.Refresh("trainStore", 0, 1000).Rows("trainStore", out total);
            Assert.True(new[] { future, now, past }.All(id => all.Any(r => Convert.ToInt32(r["TI_Code"]) == id)));
        }

        [Fact]
        public void TrainingListIsPaged() {
            // Three more trainings make sure a second page of size 2 exists.
            for (int i = 0; i < 3; i++) NewTraining("分页培训" + i);
            Browser b = Open("/View/Train/TrainCenterMgr.aspx");
            int total;
            List<Dictionary<string, object>> first = b.Refresh("trainStore", 0, 2).Rows("trainStore", out total);
            Assert.Equal(2, first.Count);
            // The total is the count of all trainings, not of the page.
            Assert.Equal(Int("select count(1) from TB_TrainInfo"), total);
            Assert.NotEmpty(b.Refresh("trainStore", 2, 2).Rows("trainStore", out total));
            int oldest = Int("select min(TI_Code) from TB_TrainInfo");
            // Starting at total - 1 gives only the last row, which must be the training with the
            // lowest TI_Code.
            Assert.Contains(b.Refresh("trainStore", total - 1, 2).Rows("trainStore", out total), r => Convert.ToInt32(r["TI_Code"]) == oldest);
        }

        [Fact]
        public void TrainingButtonsFollowTheTrainingRights() {
            // Each call logs in afresh, so the rights changed below are read again.
            Func<string> page = () => { Browser m = Open("zhangsan", "123456", "/View/backMgr.aspx"); return m.Get("/View/Train/TrainCenterMgr.aspx"); };
            Assert.Contains("id=\"BtnAdd\"", page());
            // The finally block writes back the value the other tests expect, even when an
            // assertion fails.
            DbHelperSQL.ExecuteSql("update TB_RoleMenu set RM_Permission='1000000' where RM_Role=2 and RM_Menu=55");
            try {
                string html = page();
                foreach (string button in new[] { "BtnAdd", "btnEdit", "BtnSave", "btnDel" }) Assert.DoesNotContain("id=\"" + button + "\"", html);
                // Adding lessons stays possible when the training buttons are gone.
                Assert.Contains("id=\"btnLsnAdd\"", html);
            } finally {
                DbHelperSQL.ExecuteSql("update TB_RoleMenu set RM_Permission='1111010' where RM_Role=2 and RM_Menu=55");
            }
        }

        [Fact]
        public void TheMenuOpensEveryTrainingPage() {
            Browser b = Open("/View/backMgr.aspx");
            string menu = b.Html;
            foreach (string page in new[] { "TrainCenterMgr", "TrainCenter", "TrainTeacher", "TrainCheckin", "TrainScore", "TrainLessonDoc", "TrainApply", "TrainDetailInfo", "TrainLessonDiscuss" }) {
                Assert.Contains("Train/" + page + ".aspx", menu);
                Assert.Contains("<form", b.Get("/View/Train/" + page + ".aspx"));
                // The URL must not change, so a redirect to the login or an error page fails the
                // test.
                Assert.Equal("/View/Train/" + page + ".aspx", b.Url);
            }
        }
    }
}
