/*
 * Serializable record with a title, a place, start and end dates, a type, a cancel value, a
 * priority, a maker and department texts. It also carries a large group of scheduling and reminder
 * values. The core numbers and dates are non-nullable and default to 0 or DateTime.MinValue. The
 * MR_ and time-mode values are all nullable types or strings, so an absent setting reads null.
 * Values such as MT_IsCancel and MR_IsRepeat are ints, so any integer is accepted. Every property
 * is a plain store and fetch, and nothing here computes one value from another.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class Meetings
    {
        /// <summary>
        /// The private fields carry both MT_ and MR_ prefixes. For binary serialization these field
        /// names, not the property names, define the stored shape.
        /// </summary>
        private int _mt_code;
        private string _mt_tite;
        private string _mt_addr;
        private DateTime _mt_startdate;
        private DateTime _mt_enddate;
        private int _mt_type;
        private DateTime _mt_tstartdate;
        private int _mt_iscancel;
        private int _mt_priority;
        private int _mt_maker;
        private DateTime _mt_makedate;
        private string _mt_sponsordept;
        private string _mt_compere;
        private string _mt_participantdept;
        private string _mt_otherpersons;
        private string _mt_content;
        private int? _mt_mrid;
        private string _mt_mrname;
        private int? _mr_mode;
        private DateTime? _mr_time;
        private int? _mr_isrepeat;
        private int? _mr_frequency;
        private int? _mt_timemode;
        private int? _mt_timemodeoption;
        private string _mt_timemodeval1;
        private string _mt_timemodeval2;
        private string _mt_timemodeval3;
        private int? _mt_calendartype;
        private DateTime? _mr_repeatrange;
        private int? _mr_repeatrangeoption;
        private string _mr_repeatrangeval;
        private string _mr_mailcode;
        private string _mr_mobilcode;
        private string _mr_mailcontent;
        private string _mr_smscontent;
        private string _mr_msgcontent;
        private string _mt_notesbefore;
        private string _mt_decide;

        public Meetings()
        { }
        #region Model

        public int MT_Code
        {
            set { _mt_code = value; }
            get { return _mt_code; }
        }
        public string MT_Tite
        {
            set { _mt_tite = value; }
            get { return _mt_tite; }
        }
        public string MT_Addr
        {
            set { _mt_addr = value; }
            get { return _mt_addr; }
        }
        /// <summary>
        /// Start and end are stored independently. The setters accept any pair, including an end
        /// before the start.
        /// </summary>
        public DateTime MT_StartDate
        {
            set { _mt_startdate = value; }
            get { return _mt_startdate; }
        }
        public DateTime MT_EndDate
        {
            set { _mt_enddate = value; }
            get { return _mt_enddate; }
        }
        public int MT_Type
        {
            set { _mt_type = value; }
            get { return _mt_type; }
        }
        /// <summary>
        /// Independent of MT_StartDate: writing either one leaves the other as it was, and both
        /// start at DateTime.MinValue.
        /// </summary>
        public DateTime MT_TStartDate
        {
            set { _mt_tstartdate = value; }
            get { return _mt_tstartdate; }
        }
        /// <summary>
        /// Held as an int, so values other than 0 and 1 are accepted. A new instance reads 0.
        /// </summary>
        public int MT_IsCancel
        {
            set { _mt_iscancel = value; }
            get { return _mt_iscancel; }
        }
        public int MT_Priority
        {
            set { _mt_priority = value; }
            get { return _mt_priority; }
        }
        public int MT_Maker
        {
            set { _mt_maker = value; }
            get { return _mt_maker; }
        }
        public DateTime MT_MakeDate
        {
            set { _mt_makedate = value; }
            get { return _mt_makedate; }
        }
        public string MT_SponsorDept
        {
            set { _mt_sponsordept = value; }
            get { return _mt_sponsordept; }
        }
        public string MT_Compere
        {
            set { _mt_compere = value; }
            get { return _mt_compere; }
        }
        public string MT_ParticipantDept
        {
            set { _mt_participantdept = value; }
            get { return _mt_participantdept; }
        }
        public string MT_OtherPersons
        {
            set { _mt_otherpersons = value; }
            get { return _mt_otherpersons; }
        }
        public string MT_Content
        {
            set { _mt_content = value; }
            get { return _mt_content; }
        }
        /// <summary>
        /// MT_MRID and MT_MRName are stored separately, so nothing keeps the name in step when the
        /// ID changes.
        /// </summary>
        public int? MT_MRID
        {
            set { _mt_mrid = value; }
            get { return _mt_mrid; }
        }
        public string MT_MRName
        {
            set { _mt_mrname = value; }
            get { return _mt_mrname; }
        }
        public int? MR_Mode
        {
            set { _mr_mode = value; }
            get { return _mr_mode; }
        }
        /// <summary>
        /// Nullable DateTime: null means no value was assigned, unlike the non-nullable start and
        /// end dates.
        /// </summary>
        public DateTime? MR_Time
        {
            set { _mr_time = value; }
            get { return _mr_time; }
        }
        /// <summary>
        /// Setting MR_IsRepeat to any value leaves MR_Frequency and the repeat-range values
        /// untouched. Each of them changes only when it is assigned directly.
        /// </summary>
        public int? MR_IsRepeat
        {
            set { _mr_isrepeat = value; }
            get { return _mr_isrepeat; }
        }
        public int? MR_Frequency
        {
            set { _mr_frequency = value; }
            get { return _mr_frequency; }
        }
        /// <summary>
        /// The time-mode value, its option and the three text values are kept as raw ints and
        /// strings. The class does not parse the text or tie it to any particular mode.
        /// </summary>
        public int? MT_TimeMode
        {
            set { _mt_timemode = value; }
            get { return _mt_timemode; }
        }
        public int? MT_TimeModeOption
        {
            set { _mt_timemodeoption = value; }
            get { return _mt_timemodeoption; }
        }
        public string MT_TimeModeVal1
        {
            set { _mt_timemodeval1 = value; }
            get { return _mt_timemodeval1; }
        }
        public string MT_TimeModeVal2
        {
            set { _mt_timemodeval2 = value; }
            get { return _mt_timemodeval2; }
        }
        public string MT_TimeModeVal3
        {
            set { _mt_timemodeval3 = value; }
            get { return _mt_timemodeval3; }
        }
        public int? MT_CalendarType
        {
            set { _mt_calendartype = value; }
            get { return _mt_calendartype; }
        }
        /// <summary>
        /// A nullable date that sits alongside an int option and a string value. All three are set
        /// and read on their own.
        /// </summary>
        public DateTime? MR_RepeatRange
        {
            set { _mr_repeatrange = value; }
            get { return _mr_repeatrange; }
        }
        public int? MR_RepeatRangeOption
        {
            set { _mr_repeatrangeoption = value; }
            get { return _mr_repeatrangeoption; }
        }
        public string MR_RepeatRangeVal
        {
            set { _mr_repeatrangeval = value; }
            get { return _mr_repeatrangeval; }
        }
        /// <summary>
        /// These code and content strings are stored as given, with no length limit or format
        /// check.
        /// </summary>
        public string MR_MailCode
        {
            set { _mr_mailcode = value; }
            get { return _mr_mailcode; }
        }
        public string MR_MobilCode
        {
            set { _mr_mobilcode = value; }
            get { return _mr_mobilcode; }
        }
        public string MR_MailContent
        {
            set { _mr_mailcontent = value; }
            get { return _mr_mailcontent; }
        }
        public string MR_SMSContent
        {
            set { _mr_smscontent = value; }
            get { return _mr_smscontent; }
        }
        public string MR_MsgContent
        {
            set { _mr_msgcontent = value; }
            get { return _mr_msgcontent; }
        }
        /// <summary>
        /// The notes and decision texts start as null, so code displaying them must allow for that.
        /// </summary>
        public string MT_NotesBefore
        {
            set { _mt_notesbefore = value; }
            get { return _mt_notesbefore; }
        }
        public string MT_Decide
        {
            set { _mt_decide = value; }
            get { return _mt_decide; }
        }
        #endregion Model

    }
}
