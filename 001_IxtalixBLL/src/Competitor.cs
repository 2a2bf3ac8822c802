using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// Competitor
	/// </summary>
	public class Competitor
	{
		/// <summary>
		/// Each instance owns one DAL object; every method passes its arguments through unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.Competitor dal=new Ixtalix.DAL.Competitor();
		public Competitor()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Competitor model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Competitor model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CM_Code)
		{
			
			// This layer makes only the one DAL call; CompetitorCustomer rows go through
			// CompetitorCustomer.DeleteByCompetitor.
			return dal.Delete(CM_Code);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Competitor GetModel(int CM_Code)
		{
			
			return dal.GetModel(CM_Code);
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
        /// 分页获取竞争对手列表（含级别、公司性质名称）
        /// </summary>
        public DataSet GetCompetitorListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Paging bounds go to the DAL as given.
            return dal.GetCompetitorListByPage(strWhere, orderby, startIndex, endIndex);
        }
		#endregion  ExtensionMethod
	}
}
