/*
 * Describes one file attached to a lesson document. It holds an int code, the int key of the
 * lesson document, and strings for the file's name, path, type, size and description. Each value
 * is read and written through a property with no checks.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 附件表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TrainLessonDocAttach
	{
		public TrainLessonDocAttach()
		{}
		#region Model
		private int _tlda_code;
		/// <summary>
		/// Both keys are non-nullable ints that read 0 until set.
		/// </summary>
		private int _tlda_lessondoc;
		private string _tlda_filename;
		private string _tlda_filepath;
		private string _tlda_filetype;
		/// <summary>
		/// The size is text, so any numeric use of it needs parsing first.
		/// </summary>
		private string _tlda_filesize;
		private string _tlda_filedesc;
		/// <summary>
		/// 系统自动编号
		/// </summary>
		public int TLDA_Code
		{
			set{ _tlda_code=value;}
			get{return _tlda_code;}
		}
		/// <summary>
		/// 课件ID
		/// </summary>
		public int TLDA_LessonDoc
		{
			set{ _tlda_lessondoc=value;}
			get{return _tlda_lessondoc;}
		}
		/// <summary>
		/// 附件名
		/// </summary>
		public string TLDA_FileName
		{
			set{ _tlda_filename=value;}
			get{return _tlda_filename;}
		}
		/// <summary>
		/// 附件地址
		/// </summary>
		public string TLDA_FilePath
		{
			set{ _tlda_filepath=value;}
			get{return _tlda_filepath;}
		}
		/// <summary>
		/// 附件类型
		/// </summary>
		public string TLDA_FileType
		{
			set{ _tlda_filetype=value;}
			get{return _tlda_filetype;}
		}
		/// <summary>
		/// 附件大小
		/// </summary>
		public string TLDA_FileSize
		{
			set{ _tlda_filesize=value;}
			get{return _tlda_filesize;}
		}
		/// <summary>
		/// 附件描述
		/// </summary>
		public string TLDA_FileDesc
		{
			set{ _tlda_filedesc=value;}
			get{return _tlda_filedesc;}
		}
		#endregion Model

	}
}
