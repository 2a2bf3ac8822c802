/*
 * Holds one trip application: planned dates and place, status, cause, optional actual dates,
 * traffic details and fees, and who filled it in and when. Each property reads and writes its own
 * field with no validation or calculation. Some values use non-nullable types, while the optional
 * ones use int?, DateTime? or string, so unset optionals read null.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// BusinessTripApply:实体类
	/// </summary>
	[Serializable]
	public class BusinessTripApply
	{
		public BusinessTripApply()
		{}
		#region Model
		private int _bta_code;
		private DateTime _bta_applydate;
		private int _bta_person;
		/// <summary>
		/// Planned dates are non-nullable and default to DateTime.MinValue; nothing checks that
		/// BTA_EndDate is not before BTA_StartDate.
		/// </summary>
		private DateTime _bta_startdate;
		private DateTime _bta_enddate;
		private string _bta_address;
		/// <summary>
		/// BTA_Status is a plain int, and this class defines no set of allowed values for it.
		/// </summary>
		private int _bta_status;
		private string _bta_cause;
		private int? _bta_outtype;
		private string _bta_work;
		/// <summary>
		/// BTA_Money is a string while the fee fields below are int?, so amounts here stay as text
		/// and are never summed with them.
		/// </summary>
		private string _bta_money;
		private int? _bta_customer;
		/// <summary>
		/// The actual start and end dates are nullable, so a record can exist before they are
		/// known.
		/// </summary>
		private DateTime? _bta_realstartdate;
		private DateTime? _bta_realenddate;
		private int? _bta_traffictool;
		private string _bta_trafficpath;
		/// <summary>
		/// The fees are whole numbers only; an int? cannot hold an amount such as 12.50.
		/// </summary>
		private int? _bta_trafficfee;
		private int? _bta_otherfee;
		private string _bta_otherfeememo;
		private int _bta_filler;
		private DateTime _bta_filldate;
		private string _bta_memo;
		public int BTA_Code
		{
			set{ _bta_code=value;}
			get{return _bta_code;}
		}
		public DateTime BTA_ApplyDate
		{
			set{ _bta_applydate=value;}
			get{return _bta_applydate;}
		}
		public int BTA_Person
		{
			set{ _bta_person=value;}
			get{return _bta_person;}
		}
		public DateTime BTA_StartDate
		{
			set{ _bta_startdate=value;}
			get{return _bta_startdate;}
		}
		public DateTime BTA_EndDate
		{
			set{ _bta_enddate=value;}
			get{return _bta_enddate;}
		}
		public string BTA_Address
		{
			set{ _bta_address=value;}
			get{return _bta_address;}
		}
		public int BTA_Status
		{
			set{ _bta_status=value;}
			get{return _bta_status;}
		}
		public string BTA_Cause
		{
			set{ _bta_cause=value;}
			get{return _bta_cause;}
		}
		public int? BTA_OutType
		{
			set{ _bta_outtype=value;}
			get{return _bta_outtype;}
		}
		public string BTA_Work
		{
			set{ _bta_work=value;}
			get{return _bta_work;}
		}
		public string BTA_Money
		{
			set{ _bta_money=value;}
			get{return _bta_money;}
		}
		public int? BTA_Customer
		{
			set{ _bta_customer=value;}
			get{return _bta_customer;}
		}
		public DateTime? BTA_RealStartDate
		{
			set{ _bta_realstartdate=value;}
			get{return _bta_realstartdate;}
		}
		public DateTime? BTA_RealEndDate
		{
			set{ _bta_realenddate=value;}
			get{return _bta_realenddate;}
		}
		public int? BTA_TrafficTool
		{
			set{ _bta_traffictool=value;}
			get{return _bta_traffictool;}
		}
		public string BTA_TrafficPath
		{
			set{ _bta_trafficpath=value;}
			get{return _bta_trafficpath;}
		}
		public int? BTA_TrafficFee
		{
			set{ _bta_trafficfee=value;}
			get{return _bta_trafficfee;}
		}
		public int? BTA_OtherFee
		{
			set{ _bta_otherfee=value;}
			get{return _bta_otherfee;}
		}
		public string BTA_OtherFeeMemo
		{
			set{ _bta_otherfeememo=value;}
			get{return _bta_otherfeememo;}
		}
		public int BTA_Filler
		{
			set{ _bta_filler=value;}
			get{return _bta_filler;}
		}
		public DateTime BTA_FillDate
		{
			set{ _bta_filldate=value;}
			get{return _bta_filldate;}
		}
		public string BTA_Memo
		{
			set{ _bta_memo=value;}
			get{return _bta_memo;}
		}
		#endregion Model

	}
}
