/*
 * Pairs DPPI_Doc with DPPI_Person under a DPPI_Code, with the same shape as DocPrivilDeptExclude
 * but a person in place of a department; any integers are stored as given, and unset ones read 0.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 文档包含权限人员表:DocPrivilPersonInclude
	/// </summary>
	[Serializable]
	public class DocPrivilPersonInclude
	{
		public DocPrivilPersonInclude()
		{}
		#region Model
		private int _dppi_code;
		private int _dppi_doc;
		private int _dppi_person;
		/// <summary>
		/// 编号
		/// </summary>
		public int DPPI_Code
		{
			set{ _dppi_code=value;}
			get{return _dppi_code;}
		}
		/// <summary>
		/// 关联文档
		/// </summary>
		public int DPPI_Doc
		{
			set{ _dppi_doc=value;}
			get{return _dppi_doc;}
		}
		/// <summary>
		/// 关联人员
		/// </summary>
		public int DPPI_Person
		{
			set{ _dppi_person=value;}
			get{return _dppi_person;}
		}
		#endregion Model

	}
}
