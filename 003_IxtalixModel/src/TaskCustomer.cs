using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类任务-客户表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TaskCustomer
	{
		/// <summary>
		/// Serializable link between a task (TC_Calendar) and a customer ID. Both IDs are 0 when
		/// not set.
		/// </summary>
		public TaskCustomer()
		{}
		#region Model
		private int _tc_code;
		private int _tc_calendar;
		private int _tc_customer;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int TC_Code
		{
			set{ _tc_code=value;}
			get{return _tc_code;}
		}
		/// <summary>
		/// 任务
		/// </summary>
		public int TC_Calendar
		{
			set{ _tc_calendar=value;}
			get{return _tc_calendar;}
		}
		/// <summary>
		/// 客户
		/// </summary>
		public int TC_Customer
		{
			set{ _tc_customer=value;}
			get{return _tc_customer;}
		}
		#endregion Model

	}
}
