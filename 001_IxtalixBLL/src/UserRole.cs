using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// UserRole
	/// </summary>
	public class UserRole
	{
		/// <summary>
		/// Each instance owns one DAL object; methods forward arguments unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.UserRole dal=new Ixtalix.DAL.UserRole();
		public UserRole()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.UserRole model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.UserRole model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int UR_Code)
		{
			return dal.Delete(UR_Code);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.UserRole GetModel(int UR_Code)
		{
			return dal.GetModel(UR_Code);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 分页获取数据列表(含用户和角色名称)
		/// </summary>
		public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Calls the DAL's GetListByPage2, not GetListByPage.
			return dal.GetListByPage2(strWhere, orderby, startIndex, endIndex);
		}

		/// <summary>
		/// 删除用户的全部角色
		/// </summary>
		public bool DeleteByUser(int UR_User)
		{
			// Takes a user key, not a UR_Code.
			return dal.DeleteByUser(UR_User);
		}

		/// <summary>
		/// 得到用户的角色
		/// </summary>
		public object GetRoleByUser(int UR_User)
		{
			// Returns the DAL value as a plain object; callers must cast or convert it themselves.
			return dal.GetRoleByUser(UR_User);
		}
		#endregion  ExtensionMethod
	}
}
