/*
 * Holds one line of a monthly report's detail. It stores the int key of its main report, an order
 * number, a planned date, task text and a task key, and the principal. It also holds the
 * completion state and free-text notes on results, open issues and follow-up.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类工作月报明细 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class BulletinReportMonthRec
	{
		public BulletinReportMonthRec()
		{}
		#region Model
		private int _brmr_code;
		/// <summary>
		/// The main-report key and the order number are non-nullable ints, so a line built without
		/// them reads 0 for both.
		/// </summary>
		private int _brmr_main;
		private int _brmr_order;
		private DateTime? _brmr_date;
		/// <summary>
		/// The task is kept twice, as free text and as a nullable key; either can be set without
		/// the other, so a line may name a task that has no key.
		/// </summary>
		private string _brmr_taskinfo;
		private int? _brmr_taskid;
		private int? _brmr_principal;
		private int? _brmr_isfinished;
		/// <summary>
		/// The finished flag and the percentage are separate nullable ints that the class never
		/// reconciles. A flag of 1 beside a percentage of 40 is stored as given, and no range such
		/// as 0 to 100 is enforced.
		/// </summary>
		private int? _brmr_finishedpercent;
		private string _brmr_performance;
		private string _brmr_leftproblem;
		private string _brmr_followinfo;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int BRMR_Code
		{
			set{ _brmr_code=value;}
			get{return _brmr_code;}
		}
		/// <summary>
		/// 月报主表
		/// </summary>
		public int BRMR_Main
		{
			set{ _brmr_main=value;}
			get{return _brmr_main;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		public int BRMR_Order
		{
			set{ _brmr_order=value;}
			get{return _brmr_order;}
		}
		/// <summary>
		/// 预计完成日期
		/// </summary>
		public DateTime? BRMR_Date
		{
			set{ _brmr_date=value;}
			get{return _brmr_date;}
		}
		/// <summary>
		/// 工作任务
		/// </summary>
		public string BRMR_TaskInfo
		{
			set{ _brmr_taskinfo=value;}
			get{return _brmr_taskinfo;}
		}
		/// <summary>
		/// 工作任务编号
		/// </summary>
		public int? BRMR_TaskID
		{
			set{ _brmr_taskid=value;}
			get{return _brmr_taskid;}
		}
		/// <summary>
		/// 负责人
		/// </summary>
		public int? BRMR_Principal
		{
			set{ _brmr_principal=value;}
			get{return _brmr_principal;}
		}
		/// <summary>
		/// 是否已完成
		/// </summary>
		public int? BRMR_IsFinished
		{
			set{ _brmr_isfinished=value;}
			get{return _brmr_isfinished;}
		}
		/// <summary>
		/// 完成百分比
		/// </summary>
		public int? BRMR_FinishedPercent
		{
			set{ _brmr_finishedpercent=value;}
			get{return _brmr_finishedpercent;}
		}
		/// <summary>
		/// 完成情况
		/// </summary>
		public string BRMR_Performance
		{
			set{ _brmr_performance=value;}
			get{return _brmr_performance;}
		}
		/// <summary>
		/// 遗留问题
		/// </summary>
		public string BRMR_LeftProblem
		{
			set{ _brmr_leftproblem=value;}
			get{return _brmr_leftproblem;}
		}
		/// <summary>
		/// 跟进情况
		/// </summary>
		public string BRMR_FollowInfo
		{
			set{ _brmr_followinfo=value;}
			get{return _brmr_followinfo;}
		}
		#endregion Model

	}
}
