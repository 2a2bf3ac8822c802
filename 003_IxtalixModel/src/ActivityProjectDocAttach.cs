/*
 * Describes one file attached to a project document as a serializable set of properties. It holds
 * an int code, the int key of the owning document, and strings for the file's name, path, type,
 * size and description, all stored as given.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类计划项目文档附件 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ActivityProjectDocAttach
	{
		public ActivityProjectDocAttach()
		{}
		#region Model
		/// <summary>
		/// Both int fields read 0 until they are assigned.
		/// </summary>
		private int _apda_code;
		private int _apda_projectdoc;
		private string _apda_filename;
		private string _apda_filepath;
		private string _apda_filetype;
		/// <summary>
		/// The size is kept as a string, not a number, so sorting or summing sizes needs parsing
		/// first; its unit and format are whatever the writer put in.
		/// </summary>
		private string _apda_filesize;
		private string _apda_filedesc;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int APDA_Code
		{
			set{ _apda_code=value;}
			get{return _apda_code;}
		}
		/// <summary>
		/// 项目文档ID
		/// </summary>
		public int APDA_ProjectDoc
		{
			set{ _apda_projectdoc=value;}
			get{return _apda_projectdoc;}
		}
		/// <summary>
		/// 附件名
		/// </summary>
		public string APDA_FileName
		{
			set{ _apda_filename=value;}
			get{return _apda_filename;}
		}
		/// <summary>
		/// 附件地址
		/// </summary>
		public string APDA_FilePath
		{
			set{ _apda_filepath=value;}
			get{return _apda_filepath;}
		}
		/// <summary>
		/// 附件类型
		/// </summary>
		public string APDA_FileType
		{
			set{ _apda_filetype=value;}
			get{return _apda_filetype;}
		}
		/// <summary>
		/// 附件大小
		/// </summary>
		public string APDA_FileSize
		{
			set{ _apda_filesize=value;}
			get{return _apda_filesize;}
		}
		/// <summary>
		/// 附件描述
		/// </summary>
		public string APDA_FileDesc
		{
			set{ _apda_filedesc=value;}
			get{return _apda_filedesc;}
		}
		#endregion Model

	}
}
