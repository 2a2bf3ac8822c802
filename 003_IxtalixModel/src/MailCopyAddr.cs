using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类邮件抄送表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class MailCopyAddr
	{
		/// <summary>
		/// Serializable carbon copy address of an outgoing mail. There is one instance per address.
		/// </summary>
		public MailCopyAddr()
		{}
		#region Model
		private int _mc_code;
		private int _mc_mainid;
		private string _mc_copyaddr;
		/// <summary>
		/// Marks whether the copy is blind. It is an int, so the meaning of each value is defined
		/// outside this class.
		/// </summary>
		private int _mc_type;
		/// <summary>
		/// 自动生成编号
		/// </summary>
		public int MC_Code
		{
			set{ _mc_code=value;}
			get{return _mc_code;}
		}
		/// <summary>
		/// 发件箱编号
		/// </summary>
		public int MC_MainID
		{
			set{ _mc_mainid=value;}
			get{return _mc_mainid;}
		}
		/// <summary>
		/// 抄送地址
		/// </summary>
		public string MC_CopyAddr
		{
			set{ _mc_copyaddr=value;}
			get{return _mc_copyaddr;}
		}
		/// <summary>
		/// 是否密送
		/// </summary>
		public int MC_Type
		{
			set{ _mc_type=value;}
			get{return _mc_type;}
		}
		#endregion Model

	}
}
