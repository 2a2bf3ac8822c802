/*
 * Keeps a code, a name, a remark and a use flag in a serializable object, each behind a plain
 * get/set property.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 基本信息类别表:BaseInfo
	/// </summary>
	[Serializable]
	public class BaseInfo
	{
		public BaseInfo()
		{}
		#region Model
		private int _bi_basecode;
		private string _bi_name;
		private string _bi_remark;
		/// <summary>
		/// An int, so any value is accepted; an unset flag reads as 0, and the two strings read as
		/// null until set.
		/// </summary>
		private int _bi_useflag;
		public int BI_BaseCode
		{
			set{ _bi_basecode=value;}
			get{return _bi_basecode;}
		}
		public string BI_Name
		{
			set{ _bi_name=value;}
			get{return _bi_name;}
		}
		public string BI_Remark
		{
			set{ _bi_remark=value;}
			get{return _bi_remark;}
		}
		public int BI_UseFlag
		{
			set{ _bi_useflag=value;}
			get{return _bi_useflag;}
		}
		#endregion Model

	}
}
