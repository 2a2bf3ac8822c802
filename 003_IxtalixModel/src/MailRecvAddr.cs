using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 邮件收件人类型
	/// </summary>
	[Serializable]
	public class MailRecvAddr
	{
		public MailRecvAddr()
		{}
		#region Model
		/// <summary>
		/// MR_MainID links each recipient row to its parent mail, so one mail holds many rows.
		/// </summary>
		private int _mr_code;
		private int _mr_mainid;
		private string _mr_recvaddr;
		private int _mr_type;
		/// <summary>
		/// 编号
		/// </summary>
		public int MR_Code
		{
			set{ _mr_code=value;}
			get{return _mr_code;}
		}
		/// <summary>
		/// 外键
		/// </summary>
		public int MR_MainID
		{
			set{ _mr_mainid=value;}
			get{return _mr_mainid;}
		}
		/// <summary>
		/// 收件人
		/// </summary>
		public string MR_RecvAddr
		{
			set{ _mr_recvaddr=value;}
			get{return _mr_recvaddr;}
		}
		/// <summary>
		/// 类型（1：to 2：CC 3：BCC）
		/// </summary>
		public int MR_Type
		{
			// The code 1 is To, 2 is CC and 3 is BCC; other values are not rejected.
			set{ _mr_type=value;}
			get{return _mr_type;}
		}
		#endregion Model

	}
}
