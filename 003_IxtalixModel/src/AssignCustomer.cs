/*
 * Joins one task, held in TC_Calendar, to one customer by their integer codes; a task with several
 * customers needs one object per pair. The properties are plain field accessors.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 工作计划客户
	/// </summary>
	[Serializable]
	public class AssignCustomer
	{
		public AssignCustomer()
		{}
		#region Model
		private int _tc_code;
		private int _tc_calendar;
		private int _tc_customer;
		/// <summary>
		/// 编号
		/// </summary>
		public int TC_Code
		{
			set{ _tc_code=value;}
			get{return _tc_code;}
		}
		/// <summary>
		/// 任务编码
		/// </summary>
		public int TC_Calendar
		{
			set{ _tc_calendar=value;}
			get{return _tc_calendar;}
		}
		/// <summary>
		/// 客户编码
		/// </summary>
		public int TC_Customer
		{
			set{ _tc_customer=value;}
			get{return _tc_customer;}
		}
		#endregion Model

	}
}
