using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类邮件附件表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class MailAttachment
	{
		/// <summary>
		/// Serializable mail attachment. There is one instance per file of the mail identified by
		/// MA_MainID.
		/// </summary>
		public MailAttachment()
		{}
		#region Model
		private int _ma_code;
		private int _ma_mainid;
		/// <summary>
		/// The attachment type is an int code. It is separate from MA_FileType, which is text.
		/// </summary>
		private int _ma_type;
		private string _ma_name;
		/// <summary>
		/// The size is stored as text and must be parsed before numeric use.
		/// </summary>
		private string _ma_size;
		private string _ma_path;
		private string _ma_filetype;
		/// <summary>
		/// 编号
		/// </summary>
		public int MA_Code
		{
			set{ _ma_code=value;}
			get{return _ma_code;}
		}
		/// <summary>
		/// 邮件索引编号
		/// </summary>
		public int MA_MainID
		{
			set{ _ma_mainid=value;}
			get{return _ma_mainid;}
		}
		/// <summary>
		/// 附件类型
		/// </summary>
		public int MA_Type
		{
			set{ _ma_type=value;}
			get{return _ma_type;}
		}
		/// <summary>
		/// 附件名称
		/// </summary>
		public string MA_Name
		{
			set{ _ma_name=value;}
			get{return _ma_name;}
		}
		/// <summary>
		/// 附件大小
		/// </summary>
		public string MA_Size
		{
			set{ _ma_size=value;}
			get{return _ma_size;}
		}
		/// <summary>
		/// 附件路径
		/// </summary>
		public string MA_Path
		{
			set{ _ma_path=value;}
			get{return _ma_path;}
		}
		/// <summary>
		/// 附件文件类型
		/// </summary>
		public string MA_FileType
		{
			set{ _ma_filetype=value;}
			get{return _ma_filetype;}
		}
		#endregion Model

	}
}
