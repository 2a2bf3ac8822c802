/*
 * Describes one role by code, name and memo, with a nullable RI_Parent so a role can carry no
 * parent value. All four properties are plain get/set pairs.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// RoleInfo:实体类
	/// </summary>
	[Serializable]
	public class RoleInfo
	{
		public RoleInfo()
		{}
		#region Model
		private int _ri_code;
		private string _ri_name;
		private string _ri_memo;
		private int? _ri_parent;
		public int RI_Code
		{
			set{ _ri_code=value;}
			get{return _ri_code;}
		}
		public string RI_Name
		{
			set{ _ri_name=value;}
			get{return _ri_name;}
		}
		public string RI_Memo
		{
			set{ _ri_memo=value;}
			get{return _ri_memo;}
		}
		public int? RI_Parent
		{
			set{ _ri_parent=value;}
			get{return _ri_parent;}
		}
		#endregion Model

	}
}
