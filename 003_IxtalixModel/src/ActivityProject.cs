/*
 * Holds the values of one activity project in a plain serializable class. Each private field is
 * read and written only through its matching public property. The class adds no validation or
 * derived values, so callers must keep the fields consistent with each other.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类拓展计划项目 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ActivityProject
	{
		public ActivityProject()
		{}
		#region Model
		/// <summary>
		/// The code and activity numbers are plain ints, so an instance that was never assigned
		/// reports 0 for them rather than null.
		/// </summary>
		private int _ap_code;
		private int _ap_activity;
		private string _ap_name;
		private string _ap_overview;
		/// <summary>
		/// Start and end times are nullable, so null means no time was given; the setters do not
		/// check that the end comes after the start.
		/// </summary>
		private DateTime? _ap_starttime;
		private DateTime? _ap_endtime;
		/// <summary>
		/// The amount and its unit are stored as two separate nullable ints. The amount alone has
		/// no scale: a value of 3 means nothing until the unit is read too, and neither setter
		/// checks the other.
		/// </summary>
		private int? _ap_spendtime;
		private int? _ap_spendtimeunit;
		private string _ap_address;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int AP_Code
		{
			set{ _ap_code=value;}
			get{return _ap_code;}
		}
		/// <summary>
		/// 拓展计划
		/// </summary>
		public int AP_Activity
		{
			set{ _ap_activity=value;}
			get{return _ap_activity;}
		}
		/// <summary>
		/// 项目名
		/// </summary>
		public string AP_Name
		{
			set{ _ap_name=value;}
			get{return _ap_name;}
		}
		/// <summary>
		/// 概述
		/// </summary>
		public string AP_Overview
		{
			set{ _ap_overview=value;}
			get{return _ap_overview;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime? AP_StartTime
		{
			set{ _ap_starttime=value;}
			get{return _ap_starttime;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime? AP_EndTime
		{
			set{ _ap_endtime=value;}
			get{return _ap_endtime;}
		}
		/// <summary>
		/// 用时
		/// </summary>
		public int? AP_SpendTime
		{
			set{ _ap_spendtime=value;}
			get{return _ap_spendtime;}
		}
		/// <summary>
		/// 用时单位
		/// </summary>
		public int? AP_SpendTimeUnit
		{
			set{ _ap_spendtimeunit=value;}
			get{return _ap_spendtimeunit;}
		}
		/// <summary>
		/// 须完成内容
		/// </summary>
		public string AP_Address
		{
			set{ _ap_address=value;}
			get{return _ap_address;}
		}
		#endregion Model

	}
}
