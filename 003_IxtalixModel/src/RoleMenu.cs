/*
 * Joins RM_Role to RM_Menu with a string RM_Permission; the permission text is stored as is and
 * not parsed, and unset integers read as 0.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 角色菜单:RoleMenu
	/// </summary>
	[Serializable]
	public class RoleMenu
	{
		public RoleMenu()
		{}
		#region Model
		private int _rm_code;
		private int _rm_role;
		private int _rm_menu;
		private string _rm_permission;
		public int RM_Code
		{
			set{ _rm_code=value;}
			get{return _rm_code;}
		}
		public int RM_Role
		{
			set{ _rm_role=value;}
			get{return _rm_role;}
		}
		public int RM_Menu
		{
			set{ _rm_menu=value;}
			get{return _rm_menu;}
		}
		public string RM_Permission
		{
			set{ _rm_permission=value;}
			get{return _rm_permission;}
		}
		#endregion Model

	}
}
