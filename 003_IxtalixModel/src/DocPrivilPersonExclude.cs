using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类文档文件夹授权排除人员 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class DocPrivilPersonExclude
	{
		/// <summary>
		/// Serializable exclusion of one person from a document folder's permissions. Each instance
		/// pairs one folder ID with one person ID.
		/// </summary>
		public DocPrivilPersonExclude()
		{}
		#region Model
		private int _dppe_code;
		private int _dppe_doc;
		private int _dppe_person;
		/// <summary>
		/// 系统自动编号
		/// </summary>
		public int DPPE_Code
		{
			set{ _dppe_code=value;}
			get{return _dppe_code;}
		}
		/// <summary>
		/// 文件夹
		/// </summary>
		public int DPPE_Doc
		{
			set{ _dppe_doc=value;}
			get{return _dppe_doc;}
		}
		/// <summary>
		/// 排除人员
		/// </summary>
		public int DPPE_Person
		{
			set{ _dppe_person=value;}
			get{return _dppe_person;}
		}
		#endregion Model

	}
}
