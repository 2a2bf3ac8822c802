/*
 * Holds one planned entry: a code, an int BRWP_Main, a date with a separate weekday number, and
 * optional order, task text, task id, principal and finish time. Properties only store and return
 * what they are given.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 工作通报周报_下周计划:BulletinReportWeekPlan
	/// </summary>
	[Serializable]
	public class BulletinReportWeekPlan
	{
		public BulletinReportWeekPlan()
		{}
		#region Model
		private int _brwp_code;
		private int _brwp_main;
		private DateTime _brwp_date;
		/// <summary>
		/// Kept apart from _brwp_date and never derived from it, so a caller that changes the date
		/// must set the weekday too, or the two can disagree.
		/// </summary>
		private int _brwp_weekday;
		/// <summary>
		/// Nullable fields from here on read as null until set, which lets a caller tell "not
		/// given" apart from 0.
		/// </summary>
		private int? _brwp_order;
		private string _brwp_taskinfo;
		private int? _brwp_taskid;
		private int? _brwp_principal;
		private DateTime? _brwp_finishtime;
		public int BRWP_Code
		{
			set{ _brwp_code=value;}
			get{return _brwp_code;}
		}
		/// <summary>
		/// 工作通报周报_内容编号
		/// </summary>
		public int BRWP_Main
		{
			set{ _brwp_main=value;}
			get{return _brwp_main;}
		}
		/// <summary>
		/// 计划日期
		/// </summary>
		public DateTime BRWP_Date
		{
			set{ _brwp_date=value;}
			get{return _brwp_date;}
		}
		/// <summary>
		/// 星期
		/// </summary>
		public int BRWP_Weekday
		{
			set{ _brwp_weekday=value;}
			get{return _brwp_weekday;}
		}
		/// <summary>
		/// 序号
		/// </summary>
		public int? BRWP_Order
		{
			set{ _brwp_order=value;}
			get{return _brwp_order;}
		}
		/// <summary>
		/// 描述计划中的工作
		/// </summary>
		public string BRWP_TaskInfo
		{
			set{ _brwp_taskinfo=value;}
			get{return _brwp_taskinfo;}
		}
		/// <summary>
		/// 工作计划对应的任务号
		/// </summary>
		public int? BRWP_TaskID
		{
			set{ _brwp_taskid=value;}
			get{return _brwp_taskid;}
		}
		/// <summary>
		/// 负责人
		/// </summary>
		public int? BRWP_Principal
		{
			set{ _brwp_principal=value;}
			get{return _brwp_principal;}
		}
		/// <summary>
		/// 完成时间
		/// </summary>
		public DateTime? BRWP_FinishTime
		{
			set{ _brwp_finishtime=value;}
			get{return _brwp_finishtime;}
		}
		#endregion Model

	}
}
