/*
 * Records one signature against an announcement as four plain properties over private fields, in a
 * serializable class. The code, announcement and user are non-nullable ints that read 0 until set.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for AnnouncementSign.
	/// </summary>
	[Serializable]
	public class AnnouncementSign
	{	
#region Fields 
        /// <summary>
		/// AS_Code
        /// </summary>
		private int _as_code;
		/// <summary>
		/// AS_Announce
        /// </summary>
		private int _as_announce;
		/// <summary>
		/// AS_User
        /// </summary>
		private int _as_user;
		/// <summary>
		/// AS_SignDate
        /// </summary>
		private DateTime _as_signdate;
		
		
#endregion

#region Properties

        public AnnouncementSign()
        { }
        public int AS_Code
        {
            get { return _as_code; }
            set { _as_code = value; }
        }

        public int AS_Announce
        {
            get { return _as_announce; }
            set { _as_announce = value; }
        }

        public int AS_User
        {
            get { return _as_user; }
            set { _as_user = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset sign date reads DateTime.MinValue and cannot be marked as
        /// missing with null.
        /// </summary>
        public DateTime AS_SignDate
        {
            get { return _as_signdate; }
            set { _as_signdate = value; }
        }

        #endregion

    }
}
