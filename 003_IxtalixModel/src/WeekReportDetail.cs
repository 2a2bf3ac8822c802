/*
 * Holds one detail line with an int WPD_WeekReport next to an order, a status, a memo, content,
 * and the same kind of nullable audit and evaluation fields that WeekReport carries.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 周计划、总结表:WeekReportDetail
	/// </summary>
	[Serializable]
	public class WeekReportDetail
	{
		public WeekReportDetail()
		{}
		#region Model
		private int _wpd_code;
		private int _wpd_weekreport;
		/// <summary>
		/// A plain int with no uniqueness check, so two lines may share an order, and sorting by it
		/// needs a tie-break.
		/// </summary>
		private int _wpd_order;
		private int _wpd_status;
		private string _wpd_memo;
		private string _wpd_content;
		/// <summary>
		/// These evaluation fields are separate from those on WeekReport; setting one here does not
		/// touch any WeekReport instance.
		/// </summary>
		private int? _wpd_isaudit;
		private string _wpd_evaluation;
		private string _wpd_evaluatememo;
		private int? _wpd_evaluater;
		private DateTime? _wpd_evaluatedate;
		public int WPD_Code
		{
			set{ _wpd_code=value;}
			get{return _wpd_code;}
		}
		public int WPD_WeekReport
		{
			set{ _wpd_weekreport=value;}
			get{return _wpd_weekreport;}
		}
		public int WPD_Order
		{
			set{ _wpd_order=value;}
			get{return _wpd_order;}
		}
		public int WPD_Status
		{
			set{ _wpd_status=value;}
			get{return _wpd_status;}
		}
		public string WPD_Memo
		{
			set{ _wpd_memo=value;}
			get{return _wpd_memo;}
		}
		public string WPD_Content
		{
			set{ _wpd_content=value;}
			get{return _wpd_content;}
		}
		public int? WPD_IsAudit
		{
			set{ _wpd_isaudit=value;}
			get{return _wpd_isaudit;}
		}
		public string WPD_Evaluation
		{
			set{ _wpd_evaluation=value;}
			get{return _wpd_evaluation;}
		}
		public string WPD_EvaluateMemo
		{
			set{ _wpd_evaluatememo=value;}
			get{return _wpd_evaluatememo;}
		}
		public int? WPD_Evaluater
		{
			set{ _wpd_evaluater=value;}
			get{return _wpd_evaluater;}
		}
		public DateTime? WPD_EvaluateDate
		{
			set{ _wpd_evaluatedate=value;}
			get{return _wpd_evaluatedate;}
		}
		#endregion Model

	}
}
