/*
 * Holds one activity record as get/set properties, each backed by a private field, with no checks
 * and no derived values. The start and end times, the spend time and its unit are nullable, so
 * they can stay unset, while AT_Code reads 0 until assigned. The class is marked serializable, and
 * runtime serialization writes the private fields, so renaming them changes the serialized shape.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for Activity.
	/// </summary>
	[Serializable]
	public class Activity
	{	
#region Fields 
        /// <summary>
		/// AT_Code
        /// </summary>
		private int _at_code;
		/// <summary>
		/// AT_Name
        /// </summary>
		private string _at_name;
		/// <summary>
		/// AT_Overover
        /// </summary>
		private string _at_overover;
		/// <summary>
		/// AT_StartTime
        /// </summary>
		private Nullable<DateTime> _at_starttime;
		/// <summary>
		/// AT_EndTime
        /// </summary>
		private Nullable<DateTime> _at_endtime;
		/// <summary>
		/// AT_SpendTime
        /// </summary>
		private Nullable<int> _at_spendtime;
		/// <summary>
		/// AT_SpendTimeUnit
        /// </summary>
		private Nullable<int> _at_spendtimeunit;
		
		
#endregion

#region Properties

        public Activity()
        { }
        public int AT_Code
        {
            get { return _at_code; }
            set { _at_code = value; }
        }

        public string AT_Name
        {
            get { return _at_name; }
            set { _at_name = value; }
        }

        public string AT_Overover
        {
            get { return _at_overover; }
            set { _at_overover = value; }
        }

        /// <summary>
        /// The start and end times are stored independently, and nothing here checks that the end
        /// comes after the start.
        /// </summary>
        public Nullable<DateTime> AT_StartTime
        {
            get { return _at_starttime; }
            set { _at_starttime = value; }
        }

        public Nullable<DateTime> AT_EndTime
        {
            get { return _at_endtime; }
            set { _at_endtime = value; }
        }

        /// <summary>
        /// Not computed from the start and end times: setting them to 09:00 and 11:00 leaves this
        /// null until a caller assigns it.
        /// </summary>
        public Nullable<int> AT_SpendTime
        {
            get { return _at_spendtime; }
            set { _at_spendtime = value; }
        }

        public Nullable<int> AT_SpendTimeUnit
        {
            get { return _at_spendtimeunit; }
            set { _at_spendtimeunit = value; }
        }

        #endregion

    }
}
