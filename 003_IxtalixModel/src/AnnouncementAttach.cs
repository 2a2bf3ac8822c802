/*
 * Describes one file attached to an announcement in a serializable class. Its properties read and
 * write private fields directly, with no validation, defaults or logic beyond storage.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类附件表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class AnnouncementAttach
	{
		public AnnouncementAttach()
		{}
		#region Model
		private int _aa_code;
		private int _aa_announcement;
		private string _aa_filename;
		private string _aa_filepath;
		private string _aa_filetype;
		/// <summary>
		/// Type, size and description are free strings; a size such as 12KB is stored as text and
		/// compares as text unless it is parsed.
		/// </summary>
		private string _aa_filesize;
		private string _aa_filedesc;
		/// <summary>
		/// The code property has no description; like the announcement key, it is a non-nullable
		/// int that reads 0 until set.
		/// </summary>
		public int AA_Code
		{
			set{ _aa_code=value;}
			get{return _aa_code;}
		}
		/// <summary>
		/// 公告ID
		/// </summary>
		public int AA_Announcement
		{
			set{ _aa_announcement=value;}
			get{return _aa_announcement;}
		}
		/// <summary>
		/// 附件名
		/// </summary>
		public string AA_FileName
		{
			set{ _aa_filename=value;}
			get{return _aa_filename;}
		}
		/// <summary>
		/// 附件地址
		/// </summary>
		public string AA_FilePath
		{
			set{ _aa_filepath=value;}
			get{return _aa_filepath;}
		}
		/// <summary>
		/// 附件类型
		/// </summary>
		public string AA_FileType
		{
			set{ _aa_filetype=value;}
			get{return _aa_filetype;}
		}
		/// <summary>
		/// 附件大小
		/// </summary>
		public string AA_FileSize
		{
			set{ _aa_filesize=value;}
			get{return _aa_filesize;}
		}
		/// <summary>
		/// 附件描述
		/// </summary>
		public string AA_FileDesc
		{
			set{ _aa_filedesc=value;}
			get{return _aa_filedesc;}
		}
		#endregion Model

	}
}
