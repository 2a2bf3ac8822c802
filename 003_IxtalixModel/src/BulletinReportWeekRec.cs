/*
 * Holds one weekly task record, shaped like BulletinReportWeekPlan but with a non-nullable order
 * and extra progress fields: finished flag, percent, performance, left problem and follow info.
 * Every property is a plain pass-through.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 工作通报周报_任务记录:BulletinReportWeekRec
	/// </summary>
	[Serializable]
	public class BulletinReportWeekRec
	{
		public BulletinReportWeekRec()
		{}
		#region Model
		private int _brwr_code;
		private int _brwr_main;
		private DateTime _brwr_date;
		/// <summary>
		/// As in the plan entry, the weekday is stored on its own and is not computed from
		/// _brwr_date.
		/// </summary>
		private int _brwr_weekday;
		/// <summary>
		/// Unlike BRWP_Order this is a plain int, so an unset order reads as 0 rather than null.
		/// </summary>
		private int _brwr_order;
		private string _brwr_taskinfo;
		private int? _brwr_taskid;
		private int? _brwr_principal;
		/// <summary>
		/// Two nullable ints that nothing ties together: IsFinished can be set while
		/// FinishedPercent stays null, and no 0 to 100 range is enforced, so 150 or -5 is stored as
		/// given.
		/// </summary>
		private int? _brwr_isfinished;
		private int? _brwr_finishedpercent;
		/// <summary>
		/// Free-text fields that stay null until assigned; this class does not check whether they
		/// are filled for any kind of record.
		/// </summary>
		private string _brwr_performance;
		private string _brwr_leftproblem;
		private string _brwr_followinfo;
		public int BRWR_Code
		{
			set{ _brwr_code=value;}
			get{return _brwr_code;}
		}
		/// <summary>
		/// 工作通报周报_内容编号
		/// </summary>
		public int BRWR_Main
		{
			set{ _brwr_main=value;}
			get{return _brwr_main;}
		}
		/// <summary>
		/// 工作任务日期
		/// </summary>
		public DateTime BRWR_Date
		{
			set{ _brwr_date=value;}
			get{return _brwr_date;}
		}
		/// <summary>
		/// 星期
		/// </summary>
		public int BRWR_Weekday
		{
			set{ _brwr_weekday=value;}
			get{return _brwr_weekday;}
		}
		/// <summary>
		/// 序号
		/// </summary>
		public int BRWR_Order
		{
			set{ _brwr_order=value;}
			get{return _brwr_order;}
		}
		/// <summary>
		/// 描述计划中的单位不用填
		/// </summary>
		public string BRWR_TaskInfo
		{
			set{ _brwr_taskinfo=value;}
			get{return _brwr_taskinfo;}
		}
		/// <summary>
		/// 工作记录对应的计划。计划不用填
		/// </summary>
		public int? BRWR_TaskID
		{
			set{ _brwr_taskid=value;}
			get{return _brwr_taskid;}
		}
		/// <summary>
		/// 负责人签到的时候填
		/// </summary>
		public int? BRWR_Principal
		{
			set{ _brwr_principal=value;}
			get{return _brwr_principal;}
		}
		/// <summary>
		/// 是否完成。周记录需要完成
		/// </summary>
		public int? BRWR_IsFinished
		{
			set{ _brwr_isfinished=value;}
			get{return _brwr_isfinished;}
		}
		/// <summary>
		/// 完成百分比。周记录需要填
		/// </summary>
		public int? BRWR_FinishedPercent
		{
			set{ _brwr_finishedpercent=value;}
			get{return _brwr_finishedpercent;}
		}
		/// <summary>
		/// 工作绩效。周记录需要填
		/// </summary>
		public string BRWR_Performance
		{
			set{ _brwr_performance=value;}
			get{return _brwr_performance;}
		}
		/// <summary>
		/// 遗留问题
		/// </summary>
		public string BRWR_LeftProblem
		{
			set{ _brwr_leftproblem=value;}
			get{return _brwr_leftproblem;}
		}
		/// <summary>
		/// 跟踪信息
		/// </summary>
		public string BRWR_FollowInfo
		{
			set{ _brwr_followinfo=value;}
			get{return _brwr_followinfo;}
		}
		#endregion Model

	}
}
