/*
 * Business-layer pass-through for competitor product records: each method forwards its arguments
 * unchanged to one data-access object and returns its result. It adds competitor-scoped paging and
 * deletion. GetModelList turns the first table of the GetList result into models via
 * DataTableToList, which relies on the data-access row mapper and drops rows mapped to null.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// CompetitorProduct
	/// </summary>
	public class CompetitorProduct
	{
		/// <summary>
		/// Built with each BLL instance and shared by all methods below.
		/// </summary>
		private readonly Ixtalix.DAL.CompetitorProduct dal=new Ixtalix.DAL.CompetitorProduct();
		public CompetitorProduct()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大的ID
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int CP_Code)
		{
			return dal.Exists(CP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.CompetitorProduct model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CompetitorProduct model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CP_Code)
		{
			return dal.Delete(CP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string CP_Codelist )
		{
			return dal.DeleteList(CP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CompetitorProduct GetModel(int CP_Code)
		{
			
			return dal.GetModel(CP_Code);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.CompetitorProduct> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, so the DataSet must contain one.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将表结构DataTable转换为List
		/// </summary>
		public List<Ixtalix.Model.CompetitorProduct> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.CompetitorProduct> modelList = new List<Ixtalix.Model.CompetitorProduct>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop and returns an empty list rather than null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.CompetitorProduct model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A null model from DataRowToModel means the row is left out, so the result
					// can hold fewer items than the table has rows.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 分页获取竞争对手的产品信息(关联查询)
		/// </summary>
		public DataSet GetListByCompetitorPage(string strWhere, string orderby, int startIndex, int endIndex,string strCompetitorID)
		{
			// The competitor ID is a string here but an int in DeleteByCompetitor. It is handed to
			// the data-access layer together with the filter, order and paging bounds.
			return dal.GetListByCompetitorPage(strWhere,orderby,startIndex,endIndex,strCompetitorID);
		}
		/// <summary>
		/// 根据竞争对手ID删除数据
		/// </summary>
		public bool DeleteByCompetitor(int Competitor)
		{
			// Deletes by competitor ID rather than by CP_Code. The boolean result comes straight
			// from the data-access layer.
			return dal.DeleteByCompetitor(Competitor);
		}
		#endregion  BasicMethod
	}
}
