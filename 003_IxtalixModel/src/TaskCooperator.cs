/*
 * Joins one task, held in TC_Task, to one cooperating person by integer codes; each property reads
 * or writes its field. It shares the TC_ prefix with AssignCustomer, so field names alone do not
 * tell the two apart.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// taskcooperator:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TaskCooperator
	{
		public TaskCooperator()
		{}
		#region Model
		private int _tc_code;
		private int _tc_task;
		private int _tc_person;
		/// <summary>
		/// 编号
		/// </summary>
		public int TC_Code
		{
			set{ _tc_code=value;}
			get{return _tc_code;}
		}
		/// <summary>
		/// 任务编号
		/// </summary>
		public int TC_Task
		{
			set{ _tc_task=value;}
			get{return _tc_task;}
		}
		/// <summary>
		/// 协调人
		/// </summary>
		public int TC_Person
		{
			set{ _tc_person=value;}
			get{return _tc_person;}
		}
		#endregion Model

	}
}
