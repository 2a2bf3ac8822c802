/*
 * Holds one file record tied to a parent record by AP_Activity: its name, path, type, size,
 * description and an AP_Overover flag. Every property is a plain get/set over its own private
 * field with no checks. Because the class is [Serializable], the whole object can be serialized
 * field by field.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// activityphoto:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ActivityPhoto
	{
		public ActivityPhoto()
		{}
		#region Model
		private int _ap_code;
		/// <summary>
		/// AP_Activity links this file to its parent record by integer code; until it is set it
		/// reads 0.
		/// </summary>
		private int _ap_activity;
		private string _ap_filename;
		private string _ap_filepath;
		private string _ap_filetype;
		/// <summary>
		/// The size is stored as text, not a number, so callers must format it on write and parse
		/// it on read.
		/// </summary>
		private string _ap_filesize;
		private string _ap_filedesc;
		private string _ap_overover;
		/// <summary>
		/// 审批意见编号（自动编号拉动）
		/// </summary>
		public int AP_Code
		{
			set{ _ap_code=value;}
			get{return _ap_code;}
		}
		/// <summary>
		/// 审批编号
		/// </summary>
		public int AP_Activity
		{
			set{ _ap_activity=value;}
			get{return _ap_activity;}
		}
		/// <summary>
		/// 文件名
		/// </summary>
		public string AP_FileName
		{
			set{ _ap_filename=value;}
			get{return _ap_filename;}
		}
		/// <summary>
		/// 文件路径
		/// </summary>
		public string AP_FilePath
		{
			set{ _ap_filepath=value;}
			get{return _ap_filepath;}
		}
		/// <summary>
		/// 文件类型
		/// </summary>
		public string AP_FileType
		{
			set{ _ap_filetype=value;}
			get{return _ap_filetype;}
		}
		/// <summary>
		/// 文件大小
		/// </summary>
		public string AP_FileSize
		{
			set{ _ap_filesize=value;}
			get{return _ap_filesize;}
		}
		/// <summary>
		/// 文件描述
		/// </summary>
		public string AP_FileDesc
		{
			set{ _ap_filedesc=value;}
			get{return _ap_filedesc;}
		}
		/// <summary>
		/// 是否上传正式文件
		/// </summary>
		public string AP_Overover
		{
			set{ _ap_overover=value;}
			get{return _ap_overover;}
		}
		#endregion Model

	}
}
