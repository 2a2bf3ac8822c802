/*
 * Holds one work record for a task in two layers. The first is what the executing person reported:
 * status, actual dates, hours with a unit, percentage and text. The second is what a reviewer
 * confirmed: status, hours with a unit, percentage and quality, followed by a performance
 * evaluation. The class keeps both layers side by side and never copies or compares one to the
 * other.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类任务工作记录表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TaskAccomplish
	{
		public TaskAccomplish()
		{}
		#region Model
		private int _ta_code;
		/// <summary>
		/// Task, person and status are non-nullable ints and read 0 until set.
		/// </summary>
		private int _ta_task;
		private int _ta_person;
		private int _ta_status;
		/// <summary>
		/// The actual start and end are non-nullable, so an unset record carries DateTime.MinValue
		/// for both; nothing checks that the end is later.
		/// </summary>
		private DateTime _ta_startdate;
		private DateTime _ta_enddate;
		/// <summary>
		/// Hours are a nullable decimal paired with a separate unit code. A value of 1.5 under one
		/// unit and 1.5 under another are different amounts, so the two must always be read
		/// together.
		/// </summary>
		private decimal? _ta_worktime;
		private int? _ta_worktimeunit;
		/// <summary>
		/// The percentage is a nullable decimal with no range check, so values above 100 or below 0
		/// are stored as given.
		/// </summary>
		private decimal? _ta_precent;
		private string _ta_content;
		/// <summary>
		/// The reviewer fields are all nullable, so null means that item has not been reviewed. The
		/// reviewer's hours and percentage are stored separately from the reported ones and may
		/// differ from them.
		/// </summary>
		private int? _ta_leaderstatus;
		private decimal? _ta_leaderworktime;
		private int? _ta_leaderworktimeunit;
		private decimal? _ta_leaderprecent;
		private int? _ta_leaderquality;
		private string _ta_leaderqualitymemo;
		/// <summary>
		/// The evaluation text, grade, evaluator key and date are independent values; setting the
		/// grade does not fill in the evaluator or the date.
		/// </summary>
		private string _ta_evaluation;
		private int? _ta_evaluationgrade;
		private int? _ta_evaluater;
		private DateTime? _ta_evaluatedate;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int TA_Code
		{
			set{ _ta_code=value;}
			get{return _ta_code;}
		}
		/// <summary>
		/// 工作计划
		/// </summary>
		public int TA_Task
		{
			set{ _ta_task=value;}
			get{return _ta_task;}
		}
		/// <summary>
		/// 执行人
		/// </summary>
		public int TA_Person
		{
			set{ _ta_person=value;}
			get{return _ta_person;}
		}
		/// <summary>
		/// 执行状态
		/// </summary>
		public int TA_Status
		{
			set{ _ta_status=value;}
			get{return _ta_status;}
		}
		/// <summary>
		/// 实际开始时间
		/// </summary>
		public DateTime TA_StartDate
		{
			set{ _ta_startdate=value;}
			get{return _ta_startdate;}
		}
		/// <summary>
		/// 实际完成时间
		/// </summary>
		public DateTime TA_EndDate
		{
			set{ _ta_enddate=value;}
			get{return _ta_enddate;}
		}
		/// <summary>
		/// 实际工时
		/// </summary>
		public decimal? TA_WorkTime
		{
			set{ _ta_worktime=value;}
			get{return _ta_worktime;}
		}
		/// <summary>
		/// 实际工时单位
		/// </summary>
		public int? TA_WorkTimeUnit
		{
			set{ _ta_worktimeunit=value;}
			get{return _ta_worktimeunit;}
		}
		/// <summary>
		/// 实际完成百分比
		/// </summary>
		public decimal? TA_Precent
		{
			set{ _ta_precent=value;}
			get{return _ta_precent;}
		}
		/// <summary>
		/// 工作记录
		/// </summary>
		public string TA_Content
		{
			set{ _ta_content=value;}
			get{return _ta_content;}
		}
		/// <summary>
		/// 审核人审核状态
		/// </summary>
		public int? TA_LeaderStatus
		{
			set{ _ta_leaderstatus=value;}
			get{return _ta_leaderstatus;}
		}
		/// <summary>
		/// 审核人核定工时
		/// </summary>
		public decimal? TA_LeaderWorkTime
		{
			set{ _ta_leaderworktime=value;}
			get{return _ta_leaderworktime;}
		}
		/// <summary>
		/// 审核人核定工时计量单位
		/// </summary>
		public int? TA_LeaderWorkTimeUnit
		{
			set{ _ta_leaderworktimeunit=value;}
			get{return _ta_leaderworktimeunit;}
		}
		/// <summary>
		/// 完成百分比
		/// </summary>
		public decimal? TA_LeaderPrecent
		{
			set{ _ta_leaderprecent=value;}
			get{return _ta_leaderprecent;}
		}
		/// <summary>
		/// 质量评估
		/// </summary>
		public int? TA_LeaderQuality
		{
			set{ _ta_leaderquality=value;}
			get{return _ta_leaderquality;}
		}
		/// <summary>
		/// 任务完成质
		/// </summary>
		public string TA_LeaderQualityMemo
		{
			set{ _ta_leaderqualitymemo=value;}
			get{return _ta_leaderqualitymemo;}
		}
		/// <summary>
		/// 绩效评估
		/// </summary>
		public string TA_Evaluation
		{
			set{ _ta_evaluation=value;}
			get{return _ta_evaluation;}
		}
		/// <summary>
		/// 绩效评估等级
		/// </summary>
		public int? TA_EvaluationGrade
		{
			set{ _ta_evaluationgrade=value;}
			get{return _ta_evaluationgrade;}
		}
		/// <summary>
		/// 绩效评估人
		/// </summary>
		public int? TA_Evaluater
		{
			set{ _ta_evaluater=value;}
			get{return _ta_evaluater;}
		}
		/// <summary>
		/// 绩效评估日期
		/// </summary>
		public DateTime? TA_EvaluateDate
		{
			set{ _ta_evaluatedate=value;}
			get{return _ta_evaluatedate;}
		}
		#endregion Model

	}
}
