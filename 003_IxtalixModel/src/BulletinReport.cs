/*
 * Stores one report record as serializable plain data, with each property writing and reading its
 * own private field and nothing computed. BR_EstPrecent, BR_AuditPrecent, BR_AssessPrecent and
 * BR_Score are decimal? with no range check, so 150 or -5 are accepted just as 50 is. The
 * non-nullable dates and ints fall back to DateTime.MinValue and 0 when unset.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// BulletinReport:实体类
    /// </summary>
    [Serializable]
    public class BulletinReport	
    {
        /// <summary>
        /// The constructor sets nothing, so BR_Code, BR_Type and BR_Maker start at 0, the three
        /// non-nullable dates start at DateTime.MinValue, and every nullable member starts as null.
        /// </summary>
        public BulletinReport()
        { }
        #region Model
        /// <summary>
        /// Formatters that honour the Serializable attribute record these private fields by name,
        /// so renaming one changes the serialized shape.
        /// </summary>
        private int _br_code;
        private int _br_type;
        private DateTime _br_startdate;
        private DateTime _br_enddate;
        private int _br_maker;
        private DateTime _br_makedate;
        private string _br_name;
        /// <summary>
        /// _br_estprecent, _br_auditprecent and _br_assessprecent are stored separately. None is
        /// derived from another or from _br_score, so they can disagree.
        /// </summary>
        private decimal? _br_estprecent;
        private decimal? _br_auditprecent;
        private string _br_summarize;
        /// <summary>
        /// _br_isaudit is int?, so null, 0 and other values are three distinct states here.
        /// </summary>
        private int? _br_isaudit;
        private string _br_evaluation;
        private decimal? _br_assessprecent;
        private decimal? _br_score;
        /// <summary>
        /// _br_evaluater and _br_evaluatedate are independent nullables, so one may be set while
        /// the other stays null.
        /// </summary>
        private int? _br_evaluater;
        private DateTime? _br_evaluatedate;
        /// <summary>
        /// _br_status is int? whereas _br_type is int, so only the status can be left unset as
        /// null.
        /// </summary>
        private int? _br_status;

        public int BR_Code
        {
            set { _br_code = value; }
            get { return _br_code; }
        }
        public int BR_Type
        {
            set { _br_type = value; }
            get { return _br_type; }
        }
        public DateTime BR_StartDate
        {
            set { _br_startdate = value; }
            get { return _br_startdate; }
        }
        public DateTime BR_EndDate
        {
            set { _br_enddate = value; }
            get { return _br_enddate; }
        }
        public int BR_Maker
        {
            set { _br_maker = value; }
            get { return _br_maker; }
        }
        public DateTime BR_MakeDate
        {
            set { _br_makedate = value; }
            get { return _br_makedate; }
        }
        public string BR_Name
        {
            set { _br_name = value; }
            get { return _br_name; }
        }
        public decimal? BR_EstPrecent
        {
            set { _br_estprecent = value; }
            get { return _br_estprecent; }
        }
        public decimal? BR_AuditPrecent
        {
            set { _br_auditprecent = value; }
            get { return _br_auditprecent; }
        }
        public string BR_Summarize
        {
            set { _br_summarize = value; }
            get { return _br_summarize; }
        }
        public int? BR_IsAudit
        {
            set { _br_isaudit = value; }
            get { return _br_isaudit; }
        }
        public string BR_Evaluation
        {
            set { _br_evaluation = value; }
            get { return _br_evaluation; }
        }
        public decimal? BR_AssessPrecent
        {
            set { _br_assessprecent = value; }
            get { return _br_assessprecent; }
        }
        public decimal? BR_Score
        {
            set { _br_score = value; }
            get { return _br_score; }
        }
        public int? BR_Evaluater
        {
            set { _br_evaluater = value; }
            get { return _br_evaluater; }
        }
        public DateTime? BR_EvaluateDate
        {
            set { _br_evaluatedate = value; }
            get { return _br_evaluatedate; }
        }
        public int? BR_Status
        {
            set { _br_status = value; }
            get { return _br_status; }
        }
        #endregion Model

    }
}
