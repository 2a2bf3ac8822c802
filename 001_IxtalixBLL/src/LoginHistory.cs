using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// LoginHistory
	/// </summary>
	public class LoginHistory
	{
		/// <summary>
		/// Each instance owns one DAL object; methods add no checks.
		/// </summary>
		private readonly Ixtalix.DAL.LoginHistory dal=new Ixtalix.DAL.LoginHistory();
		public LoginHistory()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.LoginHistory model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.LoginHistory model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.LoginHistory GetModel(int LH_Code)
		{
			return dal.GetModel(LH_Code);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 获取记录总数(含用户姓名)
		/// </summary>
		public int GetRecordCount2(string strWhere)
		{
			// Pair with GetModelListByPage2 for totals.
			return dal.GetRecordCount2(strWhere);
		}

		/// <summary>
		/// 分页获取数据列表(含用户姓名)
		/// </summary>
		public DataSet GetModelListByPage2(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// The name says ModelList, but this calls the DAL's GetListByPage2 and returns a
			// DataSet, not models.
			return dal.GetListByPage2(strWhere, orderby, startIndex, endIndex);
		}
		#endregion  ExtensionMethod
	}
}
