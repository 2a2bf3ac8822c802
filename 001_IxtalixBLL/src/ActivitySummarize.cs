/*
 * Business-layer access to activity-summary records. Most methods pass their arguments unchanged
 * to the same-named method of one private Ixtalix.DAL.ActivitySummarize object and return its
 * result, with no checks of their own. The list path is the only one that does work here.
 * GetModelList gets a DataSet from the data-access GetList and hands its first table to
 * DataTableToList, which builds each model through the data-access row mapper.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class ActivitySummarize
	{
		/// <summary>
		/// Created once for each instance of this class and never replaced, so every call on one
		/// instance uses the same data-access object.
		/// </summary>
		private readonly Ixtalix.DAL.ActivitySummarize dal=new Ixtalix.DAL.ActivitySummarize();
		public ActivitySummarize()
		{}

		#region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AS_Code)
		{
			return dal.Exists(AS_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.ActivitySummarize model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ActivitySummarize model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AS_Code)
		{
			
			return dal.Delete(AS_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AS_Codelist )
		{
			return dal.DeleteList(AS_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ActivitySummarize GetModel(int AS_Code)
		{
			
			return dal.GetModel(AS_Code);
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
		public List<Ixtalix.Model.ActivitySummarize> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is read, and a DataSet with no tables
			// makes this indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.ActivitySummarize> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ActivitySummarize> modelList = new List<Ixtalix.Model.ActivitySummarize>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.ActivitySummarize model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Rows are converted in table order. A row for which DataRowToModel returns
					// null is dropped, so the list can be shorter than the table. An empty table
					// gives an empty list, not null.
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
		/// 获得所有的数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Goes through this class's own GetList overload with an empty filter string, so any
			// change to that overload also changes this method.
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
        public bool DeleteByActivity(string strActivity)
        {
            return dal.DeleteByActivity(strActivity);
        }
		#endregion  BasicMethod
	}
}
