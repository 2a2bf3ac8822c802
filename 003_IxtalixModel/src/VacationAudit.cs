/*
 * Holds one audit step: a bill code, VA_BillView text, an int status, an auditor code and an audit
 * date.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 考勤单审核:VacationAudit
	/// </summary>
	[Serializable]
	public class VacationAudit
	{
		public VacationAudit()
		{}
		#region Model
		private int _va_code;
		private int _va_billcode;
		private string _va_billview;
		/// <summary>
		/// Any int is accepted; which numbers mean approved or rejected is not defined here.
		/// </summary>
		private int _va_auditstatus;
		private int _va_auditor;
		/// <summary>
		/// Non-nullable, so an audit not yet dated reads DateTime.MinValue.
		/// </summary>
		private DateTime _va_auditdate;
		public int VA_Code
		{
			set{ _va_code=value;}
			get{return _va_code;}
		}
		public int VA_BillCode
		{
			set{ _va_billcode=value;}
			get{return _va_billcode;}
		}
		public string VA_BillView
		{
			set{ _va_billview=value;}
			get{return _va_billview;}
		}
		public int VA_AuditStatus
		{
			set{ _va_auditstatus=value;}
			get{return _va_auditstatus;}
		}
		public int VA_Auditor
		{
			set{ _va_auditor=value;}
			get{return _va_auditor;}
		}
		public DateTime VA_AuditDate
		{
			set{ _va_auditdate=value;}
			get{return _va_auditdate;}
		}
		#endregion Model

	}
}
