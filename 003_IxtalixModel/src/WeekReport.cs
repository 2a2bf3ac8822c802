/*
 * Holds one weekly plan or summary: type, maker and dates, two nullable percentages, four text
 * sections, and a group of WP_ fields for audit and evaluation. Properties pass values through,
 * and nothing derives one field from another.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 周计划、总结:WeekReport
	/// </summary>
	[Serializable]
	public class WeekReport
	{
		public WeekReport()
		{}
		#region Model
		private int _wr_code;
		private int _wr_type;
		private int _wr_maker;
		private DateTime _wr_makedate;
		/// <summary>
		/// Start and end dates are not checked against each other, so an end before the start is
		/// stored as given.
		/// </summary>
		private DateTime _wr_startdate;
		private DateTime _wr_enddate;
		/// <summary>
		/// Nullable decimals: null means no value, as distinct from 0, and no 0 to 100 range is
		/// enforced.
		/// </summary>
		private decimal? _wr_evaprecent;
		private decimal? _wr_auditprecent;
		private string _wr_summarize;
		private string _wr_plan;
		private string _wr_record;
		private string _wr_supplydesc;
		/// <summary>
		/// These fields use the WP_ prefix while the rest use WR_; the property names follow the
		/// fields, so callers must use WP_IsAudit and the like as they stand.
		/// </summary>
		private int? _wp_isaudit;
		private string _wp_evaluation;
		private string _wp_evaluatememo;
		private int? _wp_evaluater;
		/// <summary>
		/// Evaluator and evaluation date stay null until set and are not filled when WP_Evaluation
		/// is assigned.
		/// </summary>
		private DateTime? _wp_evaluatedate;
		public int WR_Code
		{
			set{ _wr_code=value;}
			get{return _wr_code;}
		}
		public int WR_Type
		{
			set{ _wr_type=value;}
			get{return _wr_type;}
		}
		public int WR_Maker
		{
			set{ _wr_maker=value;}
			get{return _wr_maker;}
		}
		public DateTime WR_MakeDate
		{
			set{ _wr_makedate=value;}
			get{return _wr_makedate;}
		}
		public DateTime WR_StartDate
		{
			set{ _wr_startdate=value;}
			get{return _wr_startdate;}
		}
		public DateTime WR_EndDate
		{
			set{ _wr_enddate=value;}
			get{return _wr_enddate;}
		}
		public decimal? WR_EvaPrecent
		{
			set{ _wr_evaprecent=value;}
			get{return _wr_evaprecent;}
		}
		public decimal? WR_AuditPrecent
		{
			set{ _wr_auditprecent=value;}
			get{return _wr_auditprecent;}
		}
		public string WR_Summarize
		{
			set{ _wr_summarize=value;}
			get{return _wr_summarize;}
		}
		public string WR_Plan
		{
			set{ _wr_plan=value;}
			get{return _wr_plan;}
		}
		public string WR_Record
		{
			set{ _wr_record=value;}
			get{return _wr_record;}
		}
		public string WR_SupplyDesc
		{
			set{ _wr_supplydesc=value;}
			get{return _wr_supplydesc;}
		}
		public int? WP_IsAudit
		{
			set{ _wp_isaudit=value;}
			get{return _wp_isaudit;}
		}
		public string WP_Evaluation
		{
			set{ _wp_evaluation=value;}
			get{return _wp_evaluation;}
		}
		public string WP_EvaluateMemo
		{
			set{ _wp_evaluatememo=value;}
			get{return _wp_evaluatememo;}
		}
		public int? WP_Evaluater
		{
			set{ _wp_evaluater=value;}
			get{return _wp_evaluater;}
		}
		public DateTime? WP_EvaluateDate
		{
			set{ _wp_evaluatedate=value;}
			get{return _wp_evaluatedate;}
		}
		#endregion Model

	}
}
