using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 垃圾邮件存储表
	/// </summary>
	[Serializable]
	public class MailTrash
	{
		public MailTrash()
		{}
		#region Model
		private int _mt_code;
		private string _mt_sendaddr;
		/// <summary>
		/// Despite the name, MT_Sender holds the recipient's user code, while the sender appears
		/// only as the address string.
		/// </summary>
		private int _mt_sender;
		private DateTime _mt_senddate;
		private string _mt_title;
		private string _mt_content;
		/// <summary>
		/// 编号
		/// </summary>
		public int MT_Code
		{
			set{ _mt_code=value;}
			get{return _mt_code;}
		}
		/// <summary>
		/// 发件人
		/// </summary>
		public string MT_SendAddr
		{
			set{ _mt_sendaddr=value;}
			get{return _mt_sendaddr;}
		}
		/// <summary>
		/// 收件人
		/// </summary>
		public int MT_Sender
		{
			set{ _mt_sender=value;}
			get{return _mt_sender;}
		}
		/// <summary>
		/// 收到时间
		/// </summary>
		public DateTime MT_SendDate
		{
			// MT_SendDate records when the mail was received.
			set{ _mt_senddate=value;}
			get{return _mt_senddate;}
		}
		/// <summary>
		/// 主题
		/// </summary>
		public string MT_Title
		{
			set{ _mt_title=value;}
			get{return _mt_title;}
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string MT_Content
		{
			set{ _mt_content=value;}
			get{return _mt_content;}
		}
		#endregion Model

	}
}
