/*
 * Serializable record of three integers, a date and a text. Each value goes through a pass-through
 * property that keeps whatever is assigned.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class ActivitySummarize
    {
        private int _as_code;
        private int _as_activity;
        private int _as_maker;
        private DateTime _as_makedate;
        private string _as_summarize;

        public ActivitySummarize()
        { }
        public int AS_Code
        {
            set { _as_code = value; }
            get { return _as_code; }
        }
        public int AS_Activity
        {
            set { _as_activity = value; }
            get { return _as_activity; }
        }
        public int AS_Maker
        {
            set { _as_maker = value; }
            get { return _as_maker; }
        }
        /// <summary>
        /// The date is non-nullable, so an instance whose date was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AS_MakeDate
        {
            set { _as_makedate = value; }
            get { return _as_makedate; }
        }
        /// <summary>
        /// Starts as null. Nothing here trims the text or limits its length.
        /// </summary>
        public string AS_Summarize
        {
            set { _as_summarize = value; }
            get { return _as_summarize; }
        }

    }
}
