/*
 * Carries MP_Meeting, MP_Person and an attendance value in a serializable object; properties pass
 * values through unchanged.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 会议参与人:MeetingPerson
	/// </summary>
	[Serializable]
	public class MeetingPerson
	{
		public MeetingPerson()
		{}
		#region Model
		private int _mp_code;
		private int _mp_meeting;
		private int _mp_person;
		/// <summary>
		/// An int, not a bool, so values other than 0 and 1 are stored as given; a new instance
		/// reads 0.
		/// </summary>
		private int _mp_isattend;
		public int MP_Code
		{
			set{ _mp_code=value;}
			get{return _mp_code;}
		}
		public int MP_Meeting
		{
			set{ _mp_meeting=value;}
			get{return _mp_meeting;}
		}
		public int MP_Person
		{
			set{ _mp_person=value;}
			get{return _mp_person;}
		}
		/// <summary>
		/// 是否参与，0没参与，1已参与
		/// </summary>
		public int MP_IsAttend
		{
			set{ _mp_isattend=value;}
			get{return _mp_isattend;}
		}
		#endregion Model

	}
}
