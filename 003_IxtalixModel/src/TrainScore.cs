/*
 * Records one student's exam result for one lesson: score, pass flag and exam time, keyed by
 * TS_Code. Lesson and student are required int codes. Score, pass flag and time are nullable, so a
 * record can exist before the exam is taken.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// 培训成绩
    /// </summary>
    [Serializable]
    public class TrainScore
    {
        public TrainScore()
        { }
        #region Model
        private int _ts_code;
        private int _ts_lesson;
        private int _ts_student;
        /// <summary>
        /// The score is an int with no range set, and TS_IsPass is not derived from it; the two are
        /// set independently.
        /// </summary>
        private int? _ts_examscore;
        /// <summary>
        /// The pass flag uses 1 and 2, not 1 and 0, so a check for 0 finds no failures, and null
        /// means not yet graded.
        /// </summary>
        private int? _ts_ispass;
        private DateTime? _ts_examtime;
        /// <summary>
        /// 编码
        /// </summary>
        public int TS_Code
        {
            set { _ts_code = value; }
            get { return _ts_code; }
        }
        /// <summary>
        /// 课程表
        /// </summary>
        public int TS_Lesson
        {
            set { _ts_lesson = value; }
            get { return _ts_lesson; }
        }
        /// <summary>
        /// 学员编码
        /// </summary>
        public int TS_Student
        {
            set { _ts_student = value; }
            get { return _ts_student; }
        }
        /// <summary>
        /// 考试成绩
        /// </summary>
        public int? TS_ExamScore
        {
            set { _ts_examscore = value; }
            get { return _ts_examscore; }
        }
        /// <summary>
        /// 是否合格（1：合格 2：不合格）
        /// </summary>
        public int? TS_IsPass
        {
            set { _ts_ispass = value; }
            get { return _ts_ispass; }
        }
        /// <summary>
        /// 考试时间
        /// </summary>
        public DateTime? TS_ExamTime
        {
            set { _ts_examtime = value; }
            get { return _ts_examtime; }
        }
        #endregion Model

    }
}
