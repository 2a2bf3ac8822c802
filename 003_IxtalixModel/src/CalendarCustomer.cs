/*
 * Links a CC_Calendar value to a CC_Customer value under a CC_Code, using three int properties
 * with no checks that stay 0 until assigned.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// CalendarCustomer:实体类
	/// </summary>
	[Serializable]
	public class CalendarCustomer
	{
		public CalendarCustomer()
		{}
		#region Model
		private int _cc_code;
		private int _cc_calendar;
		private int _cc_customer;
		public int CC_Code
		{
			set{ _cc_code=value;}
			get{return _cc_code;}
		}
		public int CC_Calendar
		{
			set{ _cc_calendar=value;}
			get{return _cc_calendar;}
		}
		public int CC_Customer
		{
			set{ _cc_customer=value;}
			get{return _cc_customer;}
		}
		#endregion Model

	}
}
