using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类会议附件 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class MeetingAttachment
	{
		/// <summary>
		/// Serializable meeting attachment. It declares its fields in a different order than the
		/// other attachment records, which matters for code that maps them by position.
		/// </summary>
		public MeetingAttachment()
		{}
		#region Model
		private int _ma_code;
		/// <summary>
		/// The meeting ID. It is 0 until it is set.
		/// </summary>
		private int _ma_meeting;
		private string _ma_filename;
		private string _ma_filepath;
		private string _ma_filedesc;
		private string _ma_filetype;
		/// <summary>
		/// The size is kept as text and must be parsed before numeric use.
		/// </summary>
		private string _ma_filesize;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int MA_Code
		{
			set{ _ma_code=value;}
			get{return _ma_code;}
		}
		/// <summary>
		/// 会议编码
		/// </summary>
		public int MA_Meeting
		{
			set{ _ma_meeting=value;}
			get{return _ma_meeting;}
		}
		/// <summary>
		/// 附件名称
		/// </summary>
		public string MA_FileName
		{
			set{ _ma_filename=value;}
			get{return _ma_filename;}
		}
		/// <summary>
		/// 附件路径
		/// </summary>
		public string MA_FilePath
		{
			set{ _ma_filepath=value;}
			get{return _ma_filepath;}
		}
		/// <summary>
		/// 附件描述
		/// </summary>
		public string MA_FileDesc
		{
			set{ _ma_filedesc=value;}
			get{return _ma_filedesc;}
		}
		/// <summary>
		/// 附件类型
		/// </summary>
		public string MA_FileType
		{
			set{ _ma_filetype=value;}
			get{return _ma_filetype;}
		}
		/// <summary>
		/// 附件大小
		/// </summary>
		public string MA_FileSize
		{
			set{ _ma_filesize=value;}
			get{return _ma_filesize;}
		}
		#endregion Model

	}
}
