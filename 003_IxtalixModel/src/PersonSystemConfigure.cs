/*
 * Holds one person's configuration: mail address, server names and ports, mail account, SSL flag,
 * Google account, theme, language and a system string. Values are stored and returned exactly as
 * assigned, and no defaults are filled in, so an unset string is null and an unset port is null
 * rather than a standard port number.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// PersonSystemConfigure:实体类
	/// </summary>
	[Serializable]
	public class PersonSystemConfigure
	{
		public PersonSystemConfigure()
		{}
		#region Model
		private int _psc_code;
		private string _psc_email;
		private string _psc_smtp;
		/// <summary>
		/// The ports are int?, and no range is enforced here, so values outside 0 to 65535 are
		/// accepted.
		/// </summary>
		private int? _psc_smtpport;
		private string _psc_pop3;
		private int? _psc_pop3port;
		private string _psc_mailusername;
		private string _psc_mailpassword;
		/// <summary>
		/// PSC_IsSSL is an int?, not a bool, and this class does not apply it to either server
		/// setting.
		/// </summary>
		private int? _psc_isssl;
		private string _psc_googleaccount;
		private string _psc_googlepassword;
		private string _psc_systheme;
		private string _psc_language;
		private string _psc_system;
		public int PSC_Code
		{
			set{ _psc_code=value;}
			get{return _psc_code;}
		}
		public string PSC_EMail
		{
			set{ _psc_email=value;}
			get{return _psc_email;}
		}
		public string PSC_Smtp
		{
			set{ _psc_smtp=value;}
			get{return _psc_smtp;}
		}
		public int? PSC_SmtpPort
		{
			set{ _psc_smtpport=value;}
			get{return _psc_smtpport;}
		}
		public string PSC_Pop3
		{
			set{ _psc_pop3=value;}
			get{return _psc_pop3;}
		}
		public int? PSC_Pop3Port
		{
			set{ _psc_pop3port=value;}
			get{return _psc_pop3port;}
		}
		public string PSC_MailUserName
		{
			set{ _psc_mailusername=value;}
			get{return _psc_mailusername;}
		}
		public string PSC_MailPassword
		{
			set{ _psc_mailpassword=value;}
			get{return _psc_mailpassword;}
		}
		public int? PSC_IsSSL
		{
			set{ _psc_isssl=value;}
			get{return _psc_isssl;}
		}
		public string PSC_GoogleAccount
		{
			set{ _psc_googleaccount=value;}
			get{return _psc_googleaccount;}
		}
		public string PSC_GooglePassword
		{
			set{ _psc_googlepassword=value;}
			get{return _psc_googlepassword;}
		}
		public string PSC_SysTheme
		{
			set{ _psc_systheme=value;}
			get{return _psc_systheme;}
		}
		public string PSC_Language
		{
			set{ _psc_language=value;}
			get{return _psc_language;}
		}
		public string PSC_System
		{
			set{ _psc_system=value;}
			get{return _psc_system;}
		}
		#endregion Model

	}
}
