/*
 * Serializable record for one person and a date range, with optional submit, fill and status
 * values and four free-text fields. Values that must be present use non-nullable types and default
 * to 0 or DateTime.MinValue. The optional ones are nullable and start as null, so callers can test
 * HasValue to see whether they were ever set. Each property only stores or returns its field.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class BulletinReportWeek
    {
        private int _brw_code;
        private int _brw_person;
        private DateTime _brw_startdate;
        private DateTime _brw_enddate;
        /// <summary>
        /// Null until a submit date is assigned. Nothing here sets it when BRW_BulletinStatus
        /// changes, or the other way round.
        /// </summary>
        private DateTime? _brw_submitdate;
        private int? _brw_bulletinstatus;
        private DateTime? _brw_filldate;
        private int? _brw_filler;
        /// <summary>
        /// Nullable int with no range check, so any value or null is kept.
        /// </summary>
        private int? _brw_finishedstatus;
        /// <summary>
        /// The four text fields start as null rather than as empty strings, so code reading them
        /// must allow for null.
        /// </summary>
        private string _brw_problem;
        private string _brw_suggest;
        private string _brw_summary;
        private string _brw_summarize;

        public BulletinReportWeek()
        { }
        #region Model

        public int BRW_Code
        {
            set { _brw_code = value; }
            get { return _brw_code; }
        }
        public int BRW_Person
        {
            set { _brw_person = value; }
            get { return _brw_person; }
        }
        public DateTime BRW_StartDate
        {
            set { _brw_startdate = value; }
            get { return _brw_startdate; }
        }
        public DateTime BRW_EndDate
        {
            set { _brw_enddate = value; }
            get { return _brw_enddate; }
        }
        public DateTime? BRW_SubmitDate
        {
            set { _brw_submitdate = value; }
            get { return _brw_submitdate; }
        }
        public int? BRW_BulletinStatus
        {
            set { _brw_bulletinstatus = value; }
            get { return _brw_bulletinstatus; }
        }
        public DateTime? BRW_FillDate
        {
            set { _brw_filldate = value; }
            get { return _brw_filldate; }
        }
        public int? BRW_Filler
        {
            set { _brw_filler = value; }
            get { return _brw_filler; }
        }
        public int? BRW_FinishedStatus
        {
            set { _brw_finishedstatus = value; }
            get { return _brw_finishedstatus; }
        }
        public string BRW_Problem
        {
            set { _brw_problem = value; }
            get { return _brw_problem; }
        }
        public string BRW_Suggest
        {
            set { _brw_suggest = value; }
            get { return _brw_suggest; }
        }
        public string BRW_Summary
        {
            set { _brw_summary = value; }
            get { return _brw_summary; }
        }
        public string BRW_Summarize
        {
            set { _brw_summarize = value; }
            get { return _brw_summarize; }
        }
        #endregion Model

    }
}
