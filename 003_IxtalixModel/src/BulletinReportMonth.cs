/*
 * Holds one monthly report. It stores free-text problem, suggestion and summary fields, a
 * responsible-person key, the reporting period, filling and submission details and two status
 * codes. The class only stores these values and never orders or checks them.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类工作月报 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class BulletinReportMonth
	{
		public BulletinReportMonth()
		{}
		#region Model
		private int _brm_code;
		private string _brm_problem;
		private string _brm_suggest;
		private string _brm_summary;
		private int _brm_person;
		/// <summary>
		/// The period end and start are non-nullable DateTime values that read DateTime.MinValue
		/// until set. The filling time below is nullable, so a missing time stays null. No check
		/// keeps the start before the end.
		/// </summary>
		private DateTime _brm_enddate;
		private DateTime? _brm_filldate;
		private int? _brm_filler;
		private DateTime _brm_startdate;
		/// <summary>
		/// BRM_Summarize has its own backing field, separate from BRM_Summary, so writing one
		/// leaves the other unchanged.
		/// </summary>
		private string _brm_summarize;
		private DateTime? _brm_submitdate;
		/// <summary>
		/// Both statuses are nullable ints whose meanings are not defined here. Null is distinct
		/// from 0, so readers should handle an unset status separately.
		/// </summary>
		private int? _brm_finishedstatus;
		private int? _brm_bulletinstatus;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int BRM_Code
		{
			set{ _brm_code=value;}
			get{return _brm_code;}
		}
		/// <summary>
		/// 在工作中遇到的主要问题及原因分析
		/// </summary>
		public string BRM_Problem
		{
			set{ _brm_problem=value;}
			get{return _brm_problem;}
		}
		/// <summary>
		/// 主要问题的解决方法措施及工作改进建议
		/// </summary>
		public string BRM_Suggest
		{
			set{ _brm_suggest=value;}
			get{return _brm_suggest;}
		}
		/// <summary>
		/// 总结
		/// </summary>
		public string BRM_Summary
		{
			set{ _brm_summary=value;}
			get{return _brm_summary;}
		}
		/// <summary>
		/// 责任人
		/// </summary>
		public int BRM_Person
		{
			set{ _brm_person=value;}
			get{return _brm_person;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime BRM_EndDate
		{
			set{ _brm_enddate=value;}
			get{return _brm_enddate;}
		}
		/// <summary>
		/// 填报时间
		/// </summary>
		public DateTime? BRM_FillDate
		{
			set{ _brm_filldate=value;}
			get{return _brm_filldate;}
		}
		/// <summary>
		/// 填报人
		/// </summary>
		public int? BRM_Filler
		{
			set{ _brm_filler=value;}
			get{return _brm_filler;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime BRM_StartDate
		{
			set{ _brm_startdate=value;}
			get{return _brm_startdate;}
		}
		/// <summary>
		/// 总结
		/// </summary>
		public string BRM_Summarize
		{
			set{ _brm_summarize=value;}
			get{return _brm_summarize;}
		}
		/// <summary>
		/// 提交时间
		/// </summary>
		public DateTime? BRM_SubmitDate
		{
			set{ _brm_submitdate=value;}
			get{return _brm_submitdate;}
		}
		/// <summary>
		/// 是全部完成
		/// </summary>
		public int? BRM_FinishedStatus
		{
			set{ _brm_finishedstatus=value;}
			get{return _brm_finishedstatus;}
		}
		/// <summary>
		/// 周报状态
		/// </summary>
		public int? BRM_BulletinStatus
		{
			set{ _brm_bulletinstatus=value;}
			get{return _brm_bulletinstatus;}
		}
		#endregion Model

	}
}
