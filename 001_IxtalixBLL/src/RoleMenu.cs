using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// RoleMenu
	/// </summary>
	public class RoleMenu
	{
		/// <summary>
		/// Each instance owns one DAL object; only Update and GetModel are offered.
		/// </summary>
		private readonly Ixtalix.DAL.RoleMenu dal=new Ixtalix.DAL.RoleMenu();
		public RoleMenu()
		{}
		#region  BasicMethod
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.RoleMenu model)
		{
			// Returns the DAL result unchanged.
			return dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.RoleMenu GetModel(int RM_Code)
		{
			return dal.GetModel(RM_Code);
		}
		#endregion  BasicMethod
	}
}
