using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 手写文件夹表
	/// </summary>
	[Serializable]
	public class HandPaperFolder
	{
		public HandPaperFolder()
		{}
		#region Model
		private int _id;
		private string _name;
		private string _creater;
		private string _creatername;
		/// <summary>
		/// Creation time is nullable, so a folder may exist with no recorded time; readers must
		/// check HasValue.
		/// </summary>
		private DateTime? _createtime;
		/// <summary>
		/// 主键
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 文件夹名称
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string Creater
		{
			// Creater and CreaterName share a summary; the first holds an identifier string and
			// the second the display name.
			set{ _creater=value;}
			get{return _creater;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string CreaterName
		{
			set{ _creatername=value;}
			get{return _creatername;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		#endregion Model

	}
}
