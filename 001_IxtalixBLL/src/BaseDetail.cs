/*
 * Business-layer wrapper for base-detail rows, which carry a value, a use flag and an order under
 * a BD_BaseID. Queries, counts, paging and writes go straight to a private DAL object.
 * DataTableToList copies columns itself rather than calling a DAL row converter, and GetModelList
 * feeds it the first table of the DAL's filtered list. GetListByBaseID fetches the rows for one
 * base number.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BaseDetail
	/// </summary>
	public class BaseDetail
	{
		/// <summary>
		/// Each instance builds its own readonly DAL object, so no data-access state is shared
		/// between instances.
		/// </summary>
		private readonly Ixtalix.DAL.BaseDetail dal=new Ixtalix.DAL.BaseDetail();
		public BaseDetail()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取库中最大ID
		/// </summary>
		public int GetMaxId()
		{
            return dal.GetMaxId();
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int BD_DetailCode)
		{
			return dal.Exists(BD_DetailCode);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BaseDetail model)
		{			
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BaseDetail model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BD_DetailCode)
		{
			return dal.Delete(BD_DetailCode);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BD_DetailCodelist )
		{
			return dal.DeleteList(BD_DetailCodelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BaseDetail GetModel(int BD_DetailCode)
		{
			return dal.GetModel(BD_DetailCode);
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
		public List<Ixtalix.Model.BaseDetail> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is mapped, so the DAL's DataSet must contain at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.BaseDetail> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BaseDetail> modelList = new List<Ixtalix.Model.BaseDetail>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BaseDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model is made for each row. Every column below is copied only when it
					// has a value, so a missing value keeps the model's default.
					model = new Ixtalix.Model.BaseDetail();
					// A database NULL reads as DBNull, whose ToString is empty, so the
					// empty-string test is what skips it. int.Parse turns "7" into 7 but throws on
					// "7.5" or any other non-integer text. A column absent from the table makes
					// the indexer throw.
					if(dt.Rows[n]["BD_DetailCode"]!=null && dt.Rows[n]["BD_DetailCode"].ToString()!="")
					{
						model.BD_DetailCode=int.Parse(dt.Rows[n]["BD_DetailCode"].ToString());
					}
					if(dt.Rows[n]["BD_BaseID"]!=null && dt.Rows[n]["BD_BaseID"].ToString()!="")
					{
						model.BD_BaseID=int.Parse(dt.Rows[n]["BD_BaseID"].ToString());
					}
					if(dt.Rows[n]["BD_Value"]!=null && dt.Rows[n]["BD_Value"].ToString()!="")
					{
					// BD_Value is copied as text, so an empty string stored in the database is
					// also skipped and leaves the default.
					model.BD_Value=dt.Rows[n]["BD_Value"].ToString();
					}
					if(dt.Rows[n]["BD_UseFlag"]!=null && dt.Rows[n]["BD_UseFlag"].ToString()!="")
					{
						model.BD_UseFlag=int.Parse(dt.Rows[n]["BD_UseFlag"].ToString());
					}
					if(dt.Rows[n]["BD_Order"]!=null && dt.Rows[n]["BD_Order"].ToString()!="")
					{
						model.BD_Order=int.Parse(dt.Rows[n]["BD_Order"].ToString());
					}
					// Each row adds a model, even one where every column was skipped, so the list
					// length matches the row count.
					modelList.Add(model);
				}
			}
			return modelList;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty filter to GetList, and the DAL decides what an empty condition
			// selects.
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
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// 按基础信息编号获取值
        /// </summary>
        public DataSet GetListByBaseID(int nBaseID)
        {
            // The base number is passed as an int, so no filter text is built here.
            return dal.GetListByBaseID(nBaseID);
        }

		#endregion  ExtensionMethod
	}
}
