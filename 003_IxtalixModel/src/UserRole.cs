using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类用户表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class UserRole
	{
		/// <summary>
		/// Serializable link between a user ID and a role ID. Nothing here prevents the same pair
		/// from appearing twice.
		/// </summary>
		public UserRole()
		{}
		#region Model
		private int _ur_code;
		private int _ur_user;
		private int _ur_role;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int UR_Code
		{
			set{ _ur_code=value;}
			get{return _ur_code;}
		}
		/// <summary>
		/// 用户
		/// </summary>
		public int UR_User
		{
			set{ _ur_user=value;}
			get{return _ur_user;}
		}
		/// <summary>
		/// 角色
		/// </summary>
		public int UR_Role
		{
			set{ _ur_role=value;}
			get{return _ur_role;}
		}
		#endregion Model

	}
}
