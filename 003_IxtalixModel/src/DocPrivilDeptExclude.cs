/*
 * Pairs DPDE_Doc with DPDE_Dept under an int code; nothing here prevents two instances with the
 * same pair, so duplicates are left to callers.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 文档排除权限部门表:DocPrivilDeptExclude
	/// </summary>
	[Serializable]
	public class DocPrivilDeptExclude
	{
		public DocPrivilDeptExclude()
		{}
		#region Model
		private int _dpde_code;
		private int _dpde_doc;
		private int _dpde_dept;
		public int DPDE_Code
		{
			set{ _dpde_code=value;}
			get{return _dpde_code;}
		}
		public int DPDE_Doc
		{
			set{ _dpde_doc=value;}
			get{return _dpde_doc;}
		}
		public int DPDE_Dept
		{
			set{ _dpde_dept=value;}
			get{return _dpde_dept;}
		}
		#endregion Model

	}
}
