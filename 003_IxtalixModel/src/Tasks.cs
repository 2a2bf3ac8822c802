/*
 * Serializable record with a name, several dates, a type, a status, a priority, a maker, audit and
 * activation values, an optional work time, a deadline, a parent task number and several int
 * flags. Values that must be present use non-nullable types and default to 0 or DateTime.MinValue.
 * The rest are nullable and read null until set. Flag-like values such as TK_IsNeedAudit,
 * TK_IsPrivate and TK_IsSync are ints, not bools, so any integer is accepted. Each property only
 * stores or returns its field, and no value is derived from another.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class Tasks
    {
        private int _tk_code;
        private string _tk_name;
        /// <summary>
        /// TK_StartDate, TK_EndDate and TK_TStartDate are three separate non-nullable dates, and
        /// the setters accept them in any order.
        /// </summary>
        private DateTime _tk_startdate;
        private DateTime _tk_enddate;
        private int _tk_type;
        private DateTime _tk_tstartdate;
        private int _tk_status;
        private int _tk_priority;
        private int? _tk_isimportant;
        private int _tk_maker;
        private DateTime _tk_makedate;
        private int _tk_isactivate;
        /// <summary>
        /// Work time is a nullable decimal and its unit a separate nullable int, with no conversion
        /// between them. For example, 1.5 under one unit code and 1.5 under another hold the same
        /// number beside different codes.
        /// </summary>
        private decimal? _tk_worktime;
        private int? _tk_worktimeunit;
        /// <summary>
        /// Unlike the start and end dates, this one is nullable, so null means no deadline was
        /// assigned.
        /// </summary>
        private DateTime? _tk_deadline;
        /// <summary>
        /// TK_IsNeedAudit and TK_IsAudit are independent ints. Setting one never changes the other,
        /// and both read 0 on a new instance.
        /// </summary>
        private int _tk_isneedaudit;
        private int _tk_isaudit;
        private int? _tk_source;
        private int? _tk_tasktype;
        private string _tk_content;
        private string _tk_target;
        /// <summary>
        /// TK_TempOrder and TK_Sequense are separate nullable ints, each set and read on its own.
        /// </summary>
        private int? _tk_temporder;
        private int? _tk_isprivate;
        private int? _tk_iswork;
        /// <summary>
        /// Nullable int. Nothing here checks that it refers to an existing TK_Code or that it
        /// differs from this record's own code.
        /// </summary>
        private int? _tk_parenttask;
        private string _tk_srcdesc;
        private int? _tk_sequense;
        private int? _tk_isremind;
        private int? _tk_issync;

        public Tasks()
        { }
        #region Model
        public int TK_Code
        {
            set { _tk_code = value; }
            get { return _tk_code; }
        }
        public string TK_Name
        {
            set { _tk_name = value; }
            get { return _tk_name; }
        }
        public DateTime TK_StartDate
        {
            set { _tk_startdate = value; }
            get { return _tk_startdate; }
        }
        public DateTime TK_EndDate
        {
            set { _tk_enddate = value; }
            get { return _tk_enddate; }
        }
        public int TK_Type
        {
            set { _tk_type = value; }
            get { return _tk_type; }
        }
        public DateTime TK_TStartDate
        {
            set { _tk_tstartdate = value; }
            get { return _tk_tstartdate; }
        }
        public int TK_Status
        {
            set { _tk_status = value; }
            get { return _tk_status; }
        }
        public int TK_Priority
        {
            set { _tk_priority = value; }
            get { return _tk_priority; }
        }
        public int? TK_IsImportant
        {
            set { _tk_isimportant = value; }
            get { return _tk_isimportant; }
        }
        public int TK_Maker
        {
            set { _tk_maker = value; }
            get { return _tk_maker; }
        }
        public DateTime TK_MakeDate
        {
            set { _tk_makedate = value; }
            get { return _tk_makedate; }
        }
        public int TK_IsActivate
        {
            set { _tk_isactivate = value; }
            get { return _tk_isactivate; }
        }
        public decimal? TK_WorkTime
        {
            set { _tk_worktime = value; }
            get { return _tk_worktime; }
        }
        public int? TK_WorkTimeUnit
        {
            set { _tk_worktimeunit = value; }
            get { return _tk_worktimeunit; }
        }
        public DateTime? TK_DeadLine
        {
            set { _tk_deadline = value; }
            get { return _tk_deadline; }
        }
        public int TK_IsNeedAudit
        {
            set { _tk_isneedaudit = value; }
            get { return _tk_isneedaudit; }
        }
        public int TK_IsAudit
        {
            set { _tk_isaudit = value; }
            get { return _tk_isaudit; }
        }
        public int? TK_Source
        {
            set { _tk_source = value; }
            get { return _tk_source; }
        }
        public int? TK_TaskType
        {
            set { _tk_tasktype = value; }
            get { return _tk_tasktype; }
        }
        /// <summary>
        /// Content, target and source description are strings that start as null, with no length
        /// limit here.
        /// </summary>
        public string TK_Content
        {
            set { _tk_content = value; }
            get { return _tk_content; }
        }
        public string TK_Target
        {
            set { _tk_target = value; }
            get { return _tk_target; }
        }
        public int? TK_TempOrder
        {
            set { _tk_temporder = value; }
            get { return _tk_temporder; }
        }
        public int? TK_IsPrivate
        {
            set { _tk_isprivate = value; }
            get { return _tk_isprivate; }
        }
        public int? TK_IsWork
        {
            set { _tk_iswork = value; }
            get { return _tk_iswork; }
        }
        public int? TK_ParentTask
        {
            set { _tk_parenttask = value; }
            get { return _tk_parenttask; }
        }
        public string TK_SrcDesc
        {
            set { _tk_srcdesc = value; }
            get { return _tk_srcdesc; }
        }
        public int? TK_Sequense
        {
            set { _tk_sequense = value; }
            get { return _tk_sequense; }
        }
        public int? TK_IsRemind
        {
            set { _tk_isremind = value; }
            get { return _tk_isremind; }
        }
        /// <summary>
        /// Nullable like TK_IsRemind, so three states are possible: null, 0 or any other integer.
        /// </summary>
        public int? TK_IsSync
        {
            set { _tk_issync = value; }
            get { return _tk_issync; }
        }
        #endregion Model

    }
}
