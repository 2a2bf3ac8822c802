/*
 * Stores one attendance record for one person: sign-in time and optional leave time, the machine's
 * LAN IP, external IP and MAC, two sets of map location data, an administrative area code, and the
 * client type, version and OS. Each property reads or writes its own private field with no checks.
 * The unsuffixed location set and the set ending in 2 hold the same kinds of data side by side.
 * The class itself does not fix which event fills which set.
 */
using System;

namespace Ixtalix.Model
{ 
	/// <summary>
	/// 考勤签到表记录表
	/// </summary>
	[Serializable]
	public class DailyAttendance
	{
		public DailyAttendance()
		{}
		#region Model
		private int _da_code;
		private int _da_attendperson;
		/// <summary>
		/// Sign-in time is required (not nullable), while leave time is nullable, so a record with
		/// no sign-out yet holds null there.
		/// </summary>
		private DateTime _da_signintime;
		private DateTime? _da_leavetime;
		private string _da_signinip;
		private string _da_signextip;
		/// <summary>
		/// The MAC is free text: the summary expects hyphen separators, but the setter accepts any
		/// string.
		/// </summary>
		private string _da_mac;
		/// <summary>
		/// Longitude and latitude are strings, not numbers, so they must be parsed before any
		/// distance or range check.
		/// </summary>
		private string _da_bdlongitude;
		private string _da_bdlatitude;
		private string _da_bdposition;
		private string _da_bdaddress;
		private string _da_bdaddresscode;
		/// <summary>
		/// The administrative area code is a string, the same type as AreaInfo.AI_Code, so the two
		/// can be compared directly.
		/// </summary>
		private string _da_xzaddresscode;
		/// <summary>
		/// The second location set mirrors the first one field for field; both, one or neither may
		/// be filled.
		/// </summary>
		private string _da_bdlongitude2;
		private string _da_bdlatitude2;
		private string _da_bdposition2;
		private string _da_bdaddress2;
		private string _da_bdaddresscode2;
		/// <summary>
		/// The client type, version and OS are free-text strings with no fixed set of values here.
		/// </summary>
		private string _da_client;
		private string _da_clientver;
		private string _da_clientos;
        /// <summary>
        /// 主键
        /// </summary>
        public int DA_Code
		{
			set{ _da_code=value;}
			get{return _da_code;}
		}
		/// <summary>
		/// 考勤人
		/// </summary>
		public int DA_AttendPerson
		{
			set{ _da_attendperson=value;}
			get{return _da_attendperson;}
		}
		/// <summary>
		/// 签到时间
		/// </summary>
		public DateTime DA_SignInTime
		{
			set{ _da_signintime=value;}
			get{return _da_signintime;}
		}
		/// <summary>
		/// 签离时间
		/// </summary>
		public DateTime? DA_LeaveTime
		{
			set{ _da_leavetime=value;}
			get{return _da_leavetime;}
		}
        ///
        /// 计算机局域网IP地址
        ///
        public string DA_SignInIP
		{
			set{ _da_signinip=value;}
			get{return _da_signinip;}
		}
		/// <summary>
		/// 计算机外网IP地址
		/// </summary>
		public string DA_SignExtIP
		{
			set{ _da_signextip=value;}
			get{return _da_signextip;}
		}
		/// <summary>
		/// 计算机MAC地址，用-分开
		/// </summary>
		public string DA_MAC
		{
			set{ _da_mac=value;}
			get{return _da_mac;}
		}
		/// <summary>
		/// Google地图经度
		/// </summary>
		public string DA_BDLongitude
		{
			set{ _da_bdlongitude=value;}
			get{return _da_bdlongitude;}
		}
		/// <summary>
		/// Google地图纬度
		/// </summary>
		public string DA_BDLatitude
		{
			set{ _da_bdlatitude=value;}
			get{return _da_bdlatitude;}
		}
		/// <summary>
		/// Google地图位置说明
		/// </summary>
		public string DA_BDPosition
		{
			set{ _da_bdposition=value;}
			get{return _da_bdposition;}
		}
		/// <summary>
		/// Google地图地址
		/// </summary>
		public string DA_BDAddress
		{
			set{ _da_bdaddress=value;}
			get{return _da_bdaddress;}
		}
		/// <summary>
		/// Google地图地址编码
		/// </summary>
		public string DA_BDAddressCode
		{
			set{ _da_bdaddresscode=value;}
			get{return _da_bdaddresscode;}
		}
		/// <summary>
		/// 行政区代码
		/// </summary>
		public string DA_XZAddressCode
		{
			set{ _da_xzaddresscode=value;}
			get{return _da_xzaddresscode;}
		}
		/// <summary>
		/// Google地图经度
		/// </summary>
		public string DA_BDLongitude2
		{
			set{ _da_bdlongitude2=value;}
			get{return _da_bdlongitude2;}
		}
		/// <summary>
		/// Google地图纬度
		/// </summary>
		public string DA_BDLatitude2
		{
			set{ _da_bdlatitude2=value;}
			get{return _da_bdlatitude2;}
		}
		/// <summary>
		/// Google地图位置说明
		/// </summary>
		public string DA_BDPosition2
		{
			set{ _da_bdposition2=value;}
			get{return _da_bdposition2;}
		}
		/// <summary>
		/// Google地图地址
		/// </summary>
		public string DA_BDAddress2
		{
			set{ _da_bdaddress2=value;}
			get{return _da_bdaddress2;}
		}
		/// <summary>
		/// Google地图地址编码
		/// </summary>
		public string DA_BDAddressCode2
		{
			set{ _da_bdaddresscode2=value;}
			get{return _da_bdaddresscode2;}
		}
		/// <summary>
		/// 客户端类型
		/// </summary>
		public string DA_Client
		{
			set{ _da_client=value;}
			get{return _da_client;}
		}
		/// <summary>
		/// 客户端版本
		/// </summary>
		public string DA_ClientVer
		{
			set{ _da_clientver=value;}
			get{return _da_clientver;}
		}
		/// <summary>
		/// 客户端操作系统
		/// </summary>
		public string DA_ClientOS
		{
			set{ _da_clientos=value;}
			get{return _da_clientos;}
		}
		#endregion Model

	}
}
