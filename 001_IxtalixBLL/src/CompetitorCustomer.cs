using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// CompetitorCustomer
	/// </summary>
	public class CompetitorCustomer
	{
		/// <summary>
		/// Each instance owns one DAL object; methods forward unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.CompetitorCustomer dal=new Ixtalix.DAL.CompetitorCustomer();
		public CompetitorCustomer()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.CompetitorCustomer model)
		{
			return dal.Add(model);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 分页获取竞争对手的客户
        /// </summary>
        public DataSet GetListByCompetitorPage(string strWhere, string orderby, int startIndex, int endIndex, string strCompetitorID)
        {
            // strCompetitorID is text here while DeleteByCompetitor takes an int; convert when
            // moving between them.
            return dal.GetListByCompetitorPage(strWhere, orderby, startIndex, endIndex, strCompetitorID);
        }

        /// <summary>
        /// 删除竞争对手的全部客户
        /// </summary>
        public bool DeleteByCompetitor(int Competitor)
        {
            // Returns the DAL result as is.
            return dal.DeleteByCompetitor(Competitor);
        }
		#endregion  ExtensionMethod
	}
}
