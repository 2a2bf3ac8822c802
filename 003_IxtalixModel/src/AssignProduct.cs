/*
 * Joins one task, held in TP_Calendar, to one result record by integer codes, with one object per
 * pair. Each property only reads or writes its private field.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 工作计划成果
	/// </summary>
	[Serializable]
	public class AssignProduct
	{
		public AssignProduct()
		{}
		#region Model
		private int _tp_code;
		private int _tp_calendar;
		private int _tp_product;
		/// <summary>
		/// 编号
		/// </summary>
		public int TP_Code
		{
			set{ _tp_code=value;}
			get{return _tp_code;}
		}
		/// <summary>
		/// 任务编码
		/// </summary>
		public int TP_Calendar
		{
			set{ _tp_calendar=value;}
			get{return _tp_calendar;}
		}
		/// <summary>
		/// 成果编号
		/// </summary>
		public int TP_Product
		{
			set{ _tp_product=value;}
			get{return _tp_product;}
		}
		#endregion Model

	}
}
