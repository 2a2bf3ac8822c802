using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类任务-人员表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TaskPerson
	{
		/// <summary>
		/// Serializable link between a task ID and a responsible person ID. Several people on one
		/// task means several instances.
		/// </summary>
		public TaskPerson()
		{}
		#region Model
		private int _tp_code;
		private int _tp_task;
		private int _tp_person;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int TP_Code
		{
			set{ _tp_code=value;}
			get{return _tp_code;}
		}
		/// <summary>
		/// 任务
		/// </summary>
		public int TP_Task
		{
			set{ _tp_task=value;}
			get{return _tp_task;}
		}
		/// <summary>
		/// 负责人
		/// </summary>
		public int TP_Person
		{
			set{ _tp_person=value;}
			get{return _tp_person;}
		}
		#endregion Model

	}
}
