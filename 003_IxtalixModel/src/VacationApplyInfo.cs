/*
 * Holds one leave application: person, date range, day and hour amounts, type, cause, level and
 * status. All of these are non-nullable and set directly with no checks.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// VacationApplyInfo:实体类
	/// </summary>
	[Serializable]
	public class VacationApplyInfo
	{
		public VacationApplyInfo()
		{}
		#region Model
		private int _vai_code;
		private int _vai_person;
		private DateTime _vai_startdate;
		private DateTime _vai_enddate;
		/// <summary>
		/// Days and hours are decimal, so a half day such as 0.5 is exact. Neither is computed from
		/// VAI_StartDate and VAI_EndDate here, so the caller must keep all of them in step.
		/// </summary>
		private decimal _vai_days;
		private decimal _vai_hours;
		private int _vai_vtype;
		private string _vai_cause;
		/// <summary>
		/// VAI_Level and VAI_Status are plain ints, and this class lists no allowed values for
		/// either.
		/// </summary>
		private int _vai_level;
		private int _vai_status;
		public int VAI_Code
		{
			set{ _vai_code=value;}
			get{return _vai_code;}
		}
		public int VAI_Person
		{
			set{ _vai_person=value;}
			get{return _vai_person;}
		}
		public DateTime VAI_StartDate
		{
			set{ _vai_startdate=value;}
			get{return _vai_startdate;}
		}
		public DateTime VAI_EndDate
		{
			set{ _vai_enddate=value;}
			get{return _vai_enddate;}
		}
		public decimal VAI_Days
		{
			set{ _vai_days=value;}
			get{return _vai_days;}
		}
		public decimal VAI_Hours
		{
			set{ _vai_hours=value;}
			get{return _vai_hours;}
		}
		public int VAI_VType
		{
			set{ _vai_vtype=value;}
			get{return _vai_vtype;}
		}
		public string VAI_Cause
		{
			set{ _vai_cause=value;}
			get{return _vai_cause;}
		}
		public int VAI_Level
		{
			set{ _vai_level=value;}
			get{return _vai_level;}
		}
		public int VAI_Status
		{
			set{ _vai_status=value;}
			get{return _vai_status;}
		}
		#endregion Model

	}
}
