/*
 * Same shape as BaseInfo under SBI_ names: an int code, a name, a remark and an int use flag, all
 * plain get/set properties with no validation; the strings default to null.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 系统基础分类表:SysBaseInfo
	/// </summary>
	[Serializable]
	public class SysBaseInfo
	{
		public SysBaseInfo()
		{}
		#region Model
		private int _sbi_basecode;
		private string _sbi_name;
		private string _sbi_remark;
		private int _sbi_useflag;
		public int SBI_BaseCode
		{
			set{ _sbi_basecode=value;}
			get{return _sbi_basecode;}
		}
		public string SBI_Name
		{
			set{ _sbi_name=value;}
			get{return _sbi_name;}
		}
		public string SBI_Remark
		{
			set{ _sbi_remark=value;}
			get{return _sbi_remark;}
		}
		public int SBI_UseFlag
		{
			set{ _sbi_useflag=value;}
			get{return _sbi_useflag;}
		}
		#endregion Model

	}
}
