/*
 * Links a TP_Calendar value to a TP_Product value under a TP_Code. The three ints are set and read
 * directly and stay 0 until assigned.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// TaskProduct:实体类
	/// </summary>
	[Serializable]
	public class TaskProduct
	{
		public TaskProduct()
		{}
		#region Model
		private int _tp_code;
		private int _tp_calendar;
		private int _tp_product;
		public int TP_Code
		{
			set{ _tp_code=value;}
			get{return _tp_code;}
		}
		public int TP_Calendar
		{
			set{ _tp_calendar=value;}
			get{return _tp_calendar;}
		}
		public int TP_Product
		{
			set{ _tp_product=value;}
			get{return _tp_product;}
		}
		#endregion Model

	}
}
