/*
 * Describes one file attached to a weekly report as a serializable class. It holds an int code,
 * the int key of the owning report, and strings for file name, path, description, type and size,
 * stored exactly as assigned.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类周报附件 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class WeekReportAttachment
	{
		public WeekReportAttachment()
		{}
		#region Model
		/// <summary>
		/// The code property is WRA_Code while the other members begin with WPA_. Any code using
		/// these members refers to them by these exact names.
		/// </summary>
		private int _wra_code;
		private int _wpa_weekreport;
		private string _wpa_filename;
		private string _wpa_filepath;
		private string _wpa_filedesc;
		private string _wpa_filetype;
		/// <summary>
		/// The size is a string, so comparing or totalling sizes requires parsing it first.
		/// </summary>
		private string _wpa_filesize;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int WRA_Code
		{
			set{ _wra_code=value;}
			get{return _wra_code;}
		}
		/// <summary>
		/// 工作记录
		/// </summary>
		public int WPA_WeekReport
		{
			set{ _wpa_weekreport=value;}
			get{return _wpa_weekreport;}
		}
		/// <summary>
		/// 附件名称
		/// </summary>
		public string WPA_FileName
		{
			set{ _wpa_filename=value;}
			get{return _wpa_filename;}
		}
		/// <summary>
		/// 附件路径
		/// </summary>
		public string WPA_FilePath
		{
			set{ _wpa_filepath=value;}
			get{return _wpa_filepath;}
		}
		/// <summary>
		/// 附件描述
		/// </summary>
		public string WPA_FileDesc
		{
			set{ _wpa_filedesc=value;}
			get{return _wpa_filedesc;}
		}
		/// <summary>
		/// 附件类型
		/// </summary>
		public string WPA_FileType
		{
			set{ _wpa_filetype=value;}
			get{return _wpa_filetype;}
		}
		/// <summary>
		/// 附件大小
		/// </summary>
		public string WPA_FileSize
		{
			set{ _wpa_filesize=value;}
			get{return _wpa_filesize;}
		}
		#endregion Model

	}
}
