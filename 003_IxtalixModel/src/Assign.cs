/*
 * Carries one task record as serializable plain data. Every property passes straight through to a
 * private field, with no validation, defaults or cross-field rules, so for example TK_EndDate is
 * not required to follow TK_StartDate. The mix of nullable and non-nullable members decides what
 * "not set" looks like: non-nullable ones read as 0 or DateTime.MinValue, and nullable ones read
 * as null.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// Assign:实体类
    /// </summary>
    [Serializable]
    public class Assign	
    {
        /// <summary>
        /// Nothing is initialized here, so a fresh instance has TK_Code 0, TK_Name null, and
        /// _tk_startdate, _tk_enddate, _tk_tstartdate and _tk_makedate at DateTime.MinValue.
        /// </summary>
        public Assign()
        { }
        #region Model
        /// <summary>
        /// Formatters that honour the Serializable attribute record these private fields by name,
        /// so renaming or retyping one breaks reading previously serialized instances.
        /// </summary>
        private int _tk_code;
        private string _tk_name;
        /// <summary>
        /// _tk_startdate and _tk_tstartdate are separate, independently set DateTime values, and
        /// nothing here derives one from the other.
        /// </summary>
        private DateTime _tk_startdate;
        private DateTime _tk_enddate;
        private int _tk_type;
        private DateTime _tk_tstartdate;
        private int _tk_status;
        private int _tk_priority;
        /// <summary>
        /// _tk_isimportant is int?, while _tk_isactivate, _tk_isneedaudit and _tk_isaudit are plain
        /// int. Only the nullable ones can hold null as a value distinct from 0.
        /// </summary>
        private int? _tk_isimportant;
        private int _tk_maker;
        private DateTime _tk_makedate;
        private int _tk_isactivate;
        /// <summary>
        /// _tk_worktime is decimal?, so fractional amounts are kept exactly. Its unit sits
        /// separately in _tk_worktimeunit, and nothing ties the two together, so either can be set
        /// while the other stays null.
        /// </summary>
        private decimal? _tk_worktime;
        private int? _tk_worktimeunit;
        /// <summary>
        /// _tk_deadline is nullable unlike the other dates, so an absent value reads as null rather
        /// than DateTime.MinValue.
        /// </summary>
        private DateTime? _tk_deadline;
        /// <summary>
        /// _tk_isneedaudit and _tk_isaudit are independent ints, and no rule here keeps _tk_isaudit
        /// at 0 when _tk_isneedaudit is 0.
        /// </summary>
        private int _tk_isneedaudit;
        private int _tk_isaudit;
        /// <summary>
        /// _tk_source and _tk_tasktype are int? beside the non-nullable _tk_type, so they can be
        /// left unset while _tk_type always has a numeric value.
        /// </summary>
        private int? _tk_source;
        private int? _tk_tasktype;
        private string _tk_content;
        private string _tk_target;
        private int? _tk_temporder;
        private int? _tk_isprivate;
        private int? _tk_iswork;
        /// <summary>
        /// _tk_parenttask is a bare int?, so nothing here checks that it matches an existing
        /// TK_Code or differs from this instance's own code.
        /// </summary>
        private int? _tk_parenttask;
        /// <summary>
        /// _tk_srcdesc is free text set independently of _tk_source, so either may be filled while
        /// the other is empty.
        /// </summary>
        private string _tk_srcdesc;
        private int? _tk_sequense;
        private int? _tk_isremind;
        private int? _tk_issync;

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
        public int? TK_IsSync
        {
            set { _tk_issync = value; }
            get { return _tk_issync; }
        }
        #endregion Model

    }
}
