/*
 * Keeps one record of text, dates and int references as serializable plain data. Each property
 * reads and writes its own private field with no validation, so any combination of values is
 * accepted.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// TrainInfo:实体类
    /// </summary>
    [Serializable]
    public class TrainInfo	
    {
        /// <summary>
        /// The constructor sets nothing, so TI_Code, TI_SponsorDept and TI_Sponsor start at 0 and
        /// TI_SponsorDate starts at DateTime.MinValue.
        /// </summary>
        public TrainInfo()
        { }
        #region Model
        private int _ti_code;
        private string _ti_title;
        private string _ti_goal;
        private string _ti_overview;
        /// <summary>
        /// _ti_startdate and _ti_enddate are nullable while _ti_sponsordate is not. An unset
        /// sponsor date reads as DateTime.MinValue, but unset start and end dates read as null, and
        /// start is not required to precede end.
        /// </summary>
        private DateTime? _ti_startdate;
        private DateTime? _ti_enddate;
        /// <summary>
        /// _ti_sponsordept and _ti_sponsor are plain ints, so 0 is both their default and a
        /// storable value, and nothing here checks that they match.
        /// </summary>
        private int _ti_sponsordept;
        private int _ti_sponsor;
        private DateTime _ti_sponsordate;
        /// <summary>
        /// _ti_memo, like the other strings here, accepts null, empty or text of any length.
        /// </summary>
        private string _ti_memo;

        public int TI_Code
        {
            set { _ti_code = value; }
            get { return _ti_code; }
        }
        public string TI_Title
        {
            set { _ti_title = value; }
            get { return _ti_title; }
        }
        public string TI_Goal
        {
            set { _ti_goal = value; }
            get { return _ti_goal; }
        }
        public string TI_Overview
        {
            set { _ti_overview = value; }
            get { return _ti_overview; }
        }
        public DateTime? TI_StartDate
        {
            set { _ti_startdate = value; }
            get { return _ti_startdate; }
        }
        public DateTime? TI_EndDate
        {
            set { _ti_enddate = value; }
            get { return _ti_enddate; }
        }
        public int TI_SponsorDept
        {
            set { _ti_sponsordept = value; }
            get { return _ti_sponsordept; }
        }
        public int TI_Sponsor
        {
            set { _ti_sponsor = value; }
            get { return _ti_sponsor; }
        }
        public DateTime TI_SponsorDate
        {
            set { _ti_sponsordate = value; }
            get { return _ti_sponsordate; }
        }
        public string TI_Memo
        {
            set { _ti_memo = value; }
            get { return _ti_memo; }
        }
        #endregion Model

    }
}
