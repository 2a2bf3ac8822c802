using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类公告提醒 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class BulletinRemind
	{
		/// <summary>
		/// Serializable reminder for an announcement. The mode, time, repeat flag and frequency are
		/// all non-nullable.
		/// </summary>
		public BulletinRemind()
		{}
		#region Model
		private int _br_code;
		private int _br_bulletin;
		private int _br_mode;
		/// <summary>
		/// The reminder time reads as DateTime.MinValue if it is never set.
		/// </summary>
		private DateTime _br_time;
		private int _br_isrepeat;
		/// <summary>
		/// The frequency is an int. It is only meaningful when BR_IsRepeat marks the reminder as
		/// repeating.
		/// </summary>
		private int _br_frequency;
		/// <summary>
		/// The mail and SMS codes are strings, not ints, unlike most IDs in this model.
		/// </summary>
		private string _br_mailcode;
		private string _br_mobilcode;
		/// <summary>
		/// There is separate content per channel: mail, SMS and client message.
		/// </summary>
		private string _br_mailcontent;
		private string _br_smscontent;
		private string _br_msgcontent;
		/// <summary>
		/// 编号
		/// </summary>
		public int BR_Code
		{
			set{ _br_code=value;}
			get{return _br_code;}
		}
		/// <summary>
		/// 公告编号
		/// </summary>
		public int BR_Bulletin
		{
			set{ _br_bulletin=value;}
			get{return _br_bulletin;}
		}
		/// <summary>
		/// 提醒方式
		/// </summary>
		public int BR_Mode
		{
			set{ _br_mode=value;}
			get{return _br_mode;}
		}
		/// <summary>
		/// 提醒时间
		/// </summary>
		public DateTime BR_Time
		{
			set{ _br_time=value;}
			get{return _br_time;}
		}
		/// <summary>
		/// 是重复
		/// </summary>
		public int BR_IsRepeat
		{
			set{ _br_isrepeat=value;}
			get{return _br_isrepeat;}
		}
		/// <summary>
		/// 重复频率
		/// </summary>
		public int BR_Frequency
		{
			set{ _br_frequency=value;}
			get{return _br_frequency;}
		}
		/// <summary>
		/// 邮件编号
		/// </summary>
		public string BR_MailCode
		{
			set{ _br_mailcode=value;}
			get{return _br_mailcode;}
		}
		/// <summary>
		/// 短信编号
		/// </summary>
		public string BR_MobilCode
		{
			set{ _br_mobilcode=value;}
			get{return _br_mobilcode;}
		}
		/// <summary>
		/// 邮件内容
		/// </summary>
		public string BR_MailContent
		{
			set{ _br_mailcontent=value;}
			get{return _br_mailcontent;}
		}
		/// <summary>
		/// 短信内容
		/// </summary>
		public string BR_SMSContent
		{
			set{ _br_smscontent=value;}
			get{return _br_smscontent;}
		}
		/// <summary>
		/// 客户端消息内容
		/// </summary>
		public string BR_MsgContent
		{
			set{ _br_msgcontent=value;}
			get{return _br_msgcontent;}
		}
		#endregion Model

	}
}
