/*
 * Holds one check-in in a serializable object: lesson and student codes, an int check-in flag and
 * an optional time.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 培训课程签到单:TrainCheckin
	/// </summary>
	[Serializable]
	public class TrainCheckin
	{
		public TrainCheckin()
		{}
		#region Model
		private int _tc_code;
		private int _tc_lesson;
		private int _tc_student;
		private int _tc_ischeckin;
		/// <summary>
		/// Independent of TC_IsCheckin: the flag can be set while the time stays null, or the
		/// reverse, since neither setter touches the other.
		/// </summary>
		private DateTime? _tc_checkintime;
		public int TC_Code
		{
			set{ _tc_code=value;}
			get{return _tc_code;}
		}
		public int TC_Lesson
		{
			set{ _tc_lesson=value;}
			get{return _tc_lesson;}
		}
		public int TC_Student
		{
			set{ _tc_student=value;}
			get{return _tc_student;}
		}
		public int TC_IsCheckin
		{
			set{ _tc_ischeckin=value;}
			get{return _tc_ischeckin;}
		}
		public DateTime? TC_CheckinTime
		{
			set{ _tc_checkintime=value;}
			get{return _tc_checkintime;}
		}
		#endregion Model

	}
}
