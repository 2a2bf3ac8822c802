/*
 * Logs one login session for a user code: login and exit time, plus the IP, MAC and computer name
 * of the machine used. The properties are plain field accessors. Both times are nullable, so an
 * open session can hold a null exit time.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 用户登录信息
	/// </summary>
	[Serializable]
	public class LoginHistory
	{
		public LoginHistory()
		{}
		#region Model
		private int _lh_code;
		private int _lh_user;
		private DateTime? _lh_logintime;
		private DateTime? _lh_exittime;
		/// <summary>
		/// These three fields use the US_ prefix rather than LH_, so any mapping by name must use
		/// them exactly as written.
		/// </summary>
		private string _us_ipaddress;
		private string _us_mac;
		private string _us_computername;
		/// <summary>
		/// 编码
		/// </summary>
		public int LH_Code
		{
			set{ _lh_code=value;}
			get{return _lh_code;}
		}
		/// <summary>
		/// 登录用户编码
		/// </summary>
		public int LH_User
		{
			set{ _lh_user=value;}
			get{return _lh_user;}
		}
		/// <summary>
		/// 登录时间
		/// </summary>
		public DateTime? LH_LoginTime
		{
			set{ _lh_logintime=value;}
			get{return _lh_logintime;}
		}
		/// <summary>
		/// 退出时间
		/// </summary>
		public DateTime? LH_ExitTime
		{
			set{ _lh_exittime=value;}
			get{return _lh_exittime;}
		}
		/// <summary>
		/// 登录IP
		/// </summary>
		public string US_IPAddress
		{
			set{ _us_ipaddress=value;}
			get{return _us_ipaddress;}
		}
		/// <summary>
		/// 登录电脑MAC
		/// </summary>
		public string US_MAC
		{
			set{ _us_mac=value;}
			get{return _us_mac;}
		}
		/// <summary>
		/// 登录电脑名
		/// </summary>
		public string US_ComputerName
		{
			set{ _us_computername=value;}
			get{return _us_computername;}
		}
		#endregion Model

	}
}
