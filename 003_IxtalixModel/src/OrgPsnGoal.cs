/*
 * Holds one target record: an object code and its kind, a period given by a year plus optional
 * quarter, month, week and day, a time flag, four goal figures with four matching actual figures,
 * a risk note and maker details. Values are stored as given, and no figure is computed from
 * another.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 组织人员目标:OrgPsnGoal
	/// </summary>
	[Serializable]
	public class OrgPsnGoal
	{
		public OrgPsnGoal()
		{}
		#region Model
		private int _opg_code;
		private int _opg_object;
		/// <summary>
		/// An int, so values outside the documented set are accepted; a new instance reads 0.
		/// </summary>
		private int _opg_isperson;
		private int _opg_year;
		/// <summary>
		/// Nothing ties these optional parts to OPG_TimeFlag: a record can carry a month and a week
		/// at once whatever the flag holds, and a quarter of 7 is stored as given.
		/// </summary>
		private int? _opg_quarter;
		private int? _opg_month;
		private int? _opg_week;
		private int? _opg_day;
		private int _opg_timeflag;
		/// <summary>
		/// Goal and fact fields sit side by side but are never compared here; a completion rate,
		/// such as an actual of 80 over a goal of 100 giving 0.8, has to be worked out by the
		/// caller.
		/// </summary>
		private decimal _opg_goalquan;
		private decimal _opg_goalamount;
		private decimal _opg_goalcustomers;
		/// <summary>
		/// Decimal with no range check, so a share can be stored as 0.35 or as 35, depending on the
		/// caller.
		/// </summary>
		private decimal _opg_goalms;
		private decimal _opg_factquan;
		private decimal _opg_factamount;
		private decimal _opg_factcustomers;
		private decimal _opg_factms;
		private string _opg_risk;
		/// <summary>
		/// Unlike the nullable period parts, the maker and make date are plain value types and read
		/// as 0 and DateTime.MinValue when unset.
		/// </summary>
		private int _opg_maker;
		private DateTime _opg_makedate;
		/// <summary>
		/// 编号
		/// </summary>
		public int OPG_Code
		{
			set{ _opg_code=value;}
			get{return _opg_code;}
		}
		/// <summary>
		/// 对应部门或者个人的编号
		/// </summary>
		public int OPG_Object
		{
			set{ _opg_object=value;}
			get{return _opg_object;}
		}
		/// <summary>
		/// 对应部门还是个人,0部门 1个人 2主管
		/// </summary>
		public int OPG_IsPerson
		{
			set{ _opg_isperson=value;}
			get{return _opg_isperson;}
		}
		/// <summary>
		/// 年
		/// </summary>
		public int OPG_Year
		{
			set{ _opg_year=value;}
			get{return _opg_year;}
		}
		/// <summary>
		/// 1，2，3，4
		/// </summary>
		public int? OPG_Quarter
		{
			set{ _opg_quarter=value;}
			get{return _opg_quarter;}
		}
		public int? OPG_Month
		{
			set{ _opg_month=value;}
			get{return _opg_month;}
		}
		public int? OPG_Week
		{
			set{ _opg_week=value;}
			get{return _opg_week;}
		}
		public int? OPG_Day
		{
			set{ _opg_day=value;}
			get{return _opg_day;}
		}
		/// <summary>
		/// 时间形式//0年、1季、2月、3周、4日
		/// </summary>
		public int OPG_TimeFlag
		{
			set{ _opg_timeflag=value;}
			get{return _opg_timeflag;}
		}
		/// <summary>
		/// 目标销售数量
		/// </summary>
		public decimal OPG_GoalQuan
		{
			set{ _opg_goalquan=value;}
			get{return _opg_goalquan;}
		}
		/// <summary>
		/// 目标销售金额
		/// </summary>
		public decimal OPG_GoalAmount
		{
			set{ _opg_goalamount=value;}
			get{return _opg_goalamount;}
		}
		/// <summary>
		/// 客户数
		/// </summary>
		public decimal OPG_GoalCustomers
		{
			set{ _opg_goalcustomers=value;}
			get{return _opg_goalcustomers;}
		}
		/// <summary>
		/// 市场占有率
		/// </summary>
		public decimal OPG_GoalMS
		{
			set{ _opg_goalms=value;}
			get{return _opg_goalms;}
		}
		/// <summary>
		/// 实际销售数量
		/// </summary>
		public decimal OPG_FactQuan
		{
			set{ _opg_factquan=value;}
			get{return _opg_factquan;}
		}
		/// <summary>
		/// 实际销售金额
		/// </summary>
		public decimal OPG_FactAmount
		{
			set{ _opg_factamount=value;}
			get{return _opg_factamount;}
		}
		/// <summary>
		/// 客户数
		/// </summary>
		public decimal OPG_FactCustomers
		{
			set{ _opg_factcustomers=value;}
			get{return _opg_factcustomers;}
		}
		/// <summary>
		/// 市场占有率
		/// </summary>
		public decimal OPG_FactMS
		{
			set{ _opg_factms=value;}
			get{return _opg_factms;}
		}
		/// <summary>
		/// 风险提示
		/// </summary>
		public string OPG_Risk
		{
			set{ _opg_risk=value;}
			get{return _opg_risk;}
		}
		/// <summary>
		/// 制单人员
		/// </summary>
		public int OPG_Maker
		{
			set{ _opg_maker=value;}
			get{return _opg_maker;}
		}
		/// <summary>
		/// 制单时间
		/// </summary>
		public DateTime OPG_MakeDate
		{
			set{ _opg_makedate=value;}
			get{return _opg_makedate;}
		}
		#endregion Model

	}
}
