/*
 * Holds one detail row tied to a parent by BRDD_Main, carrying timing, customer, plan, action and
 * follow-up values plus ten free-form extension strings. Every property is a direct get/set over
 * its field with no derived values, so nothing keeps the fields consistent with one another. Apart
 * from BRDD_Code and BRDD_Main, every field is nullable or a string, so a fresh instance has those
 * two at 0 and all the rest null.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// BulletinReportDayDetail:实体类
	/// </summary>
	[Serializable]
	public class BulletinReportDayDetail
	{
		public BulletinReportDayDetail()
		{}
		#region Model
		private int _brdd_code;
		private int _brdd_main;
		/// <summary>
		/// Both times are nullable, so either one can be left out independently of the other.
		/// </summary>
		private DateTime? _brdd_starttime;
		private DateTime? _brdd_endtime;
		/// <summary>
		/// BRDD_Interval is stored, not computed: it is never derived from BRDD_StartTime and
		/// BRDD_EndTime here, so a caller that changes either time must also update it if the
		/// values are to agree.
		/// </summary>
		private int? _brdd_interval;
		private string _brdd_calladdress;
		private string _brdd_customerorg;
		private string _brdd_customername;
		private string _brdd_customertel;
		/// <summary>
		/// Customer code and type are int?, alongside the free-text organisation, name and phone
		/// strings; nothing here links the code to those strings.
		/// </summary>
		private int? _brdd_customercode;
		private int? _brdd_customertype;
		private int? _brdd_actiongoal;
		private string _brdd_planinfo;
		private string _brdd_actioninfo;
		private int? _brdd_actionresult;
		private string _brdd_nextstepplan;
		/// <summary>
		/// Unlike BRDD_StartTime and BRDD_EndTime, the next action time is a string, so this class
		/// never parses it or compares it as a date.
		/// </summary>
		private string _brdd_nextactiontime;
		private string _brdd_otherinfo;
		/// <summary>
		/// The ten extension fields have no fixed meaning in this class; each is an independent
		/// string that starts null.
		/// </summary>
		private string _brdd_extend1;
		private string _brdd_extend2;
		private string _brdd_extend3;
		private string _brdd_extend4;
		private string _brdd_extend5;
		private string _brdd_extend6;
		private string _brdd_extend7;
		private string _brdd_extend8;
		private string _brdd_extend9;
		private string _brdd_extend10;
		public int BRDD_Code
		{
			set{ _brdd_code=value;}
			get{return _brdd_code;}
		}
		public int BRDD_Main
		{
			set{ _brdd_main=value;}
			get{return _brdd_main;}
		}
		public DateTime? BRDD_StartTime
		{
			set{ _brdd_starttime=value;}
			get{return _brdd_starttime;}
		}
		public DateTime? BRDD_EndTime
		{
			set{ _brdd_endtime=value;}
			get{return _brdd_endtime;}
		}
		public int? BRDD_Interval
		{
			set{ _brdd_interval=value;}
			get{return _brdd_interval;}
		}
		public string BRDD_CallAddress
		{
			set{ _brdd_calladdress=value;}
			get{return _brdd_calladdress;}
		}
		public string BRDD_CustomerOrg
		{
			set{ _brdd_customerorg=value;}
			get{return _brdd_customerorg;}
		}
		public string BRDD_CustomerName
		{
			set{ _brdd_customername=value;}
			get{return _brdd_customername;}
		}
		public string BRDD_CustomerTel
		{
			set{ _brdd_customertel=value;}
			get{return _brdd_customertel;}
		}
		public int? BRDD_CustomerCode
		{
			set{ _brdd_customercode=value;}
			get{return _brdd_customercode;}
		}
		public int? BRDD_CustomerType
		{
			set{ _brdd_customertype=value;}
			get{return _brdd_customertype;}
		}
		public int? BRDD_ActionGoal
		{
			set{ _brdd_actiongoal=value;}
			get{return _brdd_actiongoal;}
		}
		public string BRDD_PlanInfo
		{
			set{ _brdd_planinfo=value;}
			get{return _brdd_planinfo;}
		}
		public string BRDD_ActionInfo
		{
			set{ _brdd_actioninfo=value;}
			get{return _brdd_actioninfo;}
		}
		public int? BRDD_ActionResult
		{
			set{ _brdd_actionresult=value;}
			get{return _brdd_actionresult;}
		}
		public string BRDD_NextStepPlan
		{
			set{ _brdd_nextstepplan=value;}
			get{return _brdd_nextstepplan;}
		}
		public string BRDD_NextActionTime
		{
			set{ _brdd_nextactiontime=value;}
			get{return _brdd_nextactiontime;}
		}
		public string BRDD_OtherInfo
		{
			set{ _brdd_otherinfo=value;}
			get{return _brdd_otherinfo;}
		}
		public string BRDD_Extend1
		{
			set{ _brdd_extend1=value;}
			get{return _brdd_extend1;}
		}
		public string BRDD_Extend2
		{
			set{ _brdd_extend2=value;}
			get{return _brdd_extend2;}
		}
		public string BRDD_Extend3
		{
			set{ _brdd_extend3=value;}
			get{return _brdd_extend3;}
		}
		public string BRDD_Extend4
		{
			set{ _brdd_extend4=value;}
			get{return _brdd_extend4;}
		}
		public string BRDD_Extend5
		{
			set{ _brdd_extend5=value;}
			get{return _brdd_extend5;}
		}
		public string BRDD_Extend6
		{
			set{ _brdd_extend6=value;}
			get{return _brdd_extend6;}
		}
		public string BRDD_Extend7
		{
			set{ _brdd_extend7=value;}
			get{return _brdd_extend7;}
		}
		public string BRDD_Extend8
		{
			set{ _brdd_extend8=value;}
			get{return _brdd_extend8;}
		}
		public string BRDD_Extend9
		{
			set{ _brdd_extend9=value;}
			get{return _brdd_extend9;}
		}
		public string BRDD_Extend10
		{
			set{ _brdd_extend10=value;}
			get{return _brdd_extend10;}
		}
		#endregion Model

	}
}
