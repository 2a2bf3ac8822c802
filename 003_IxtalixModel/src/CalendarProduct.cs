/*
 * Joins one plan, held in CP_Calendar, to one result record by integer codes. Each property only
 * reads or writes its field, and an unset code reads 0.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// calendarproduct:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class CalendarProduct
	{
		public CalendarProduct()
		{}
		#region Model
		private int _cp_code;
		private int _cp_calendar;
		private int _cp_product;
		/// <summary>
		/// 编号
		/// </summary>
		public int CP_Code
		{
			set{ _cp_code=value;}
			get{return _cp_code;}
		}
		/// <summary>
		/// 计划编码
		/// </summary>
		public int CP_Calendar
		{
			set{ _cp_calendar=value;}
			get{return _cp_calendar;}
		}
		/// <summary>
		/// 成果编号
		/// </summary>
		public int CP_Product
		{
			set{ _cp_product=value;}
			get{return _cp_product;}
		}
		#endregion Model

	}
}
