/*
 * Links a WRC_Calendar value to a WRC_Customer value under a WRC_Code. The three ints are plain
 * get/set pairs with no checks, defaulting to 0.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// WeekReportCustomer:实体类
	/// </summary>
	[Serializable]
	public class WeekReportCustomer
	{
		public WeekReportCustomer()
		{}
		#region Model
		private int _wrc_code;
		private int _wrc_calendar;
		private int _wrc_customer;
		public int WRC_Code
		{
			set{ _wrc_code=value;}
			get{return _wrc_code;}
		}
		public int WRC_Calendar
		{
			set{ _wrc_calendar=value;}
			get{return _wrc_calendar;}
		}
		public int WRC_Customer
		{
			set{ _wrc_customer=value;}
			get{return _wrc_customer;}
		}
		#endregion Model

	}
}
