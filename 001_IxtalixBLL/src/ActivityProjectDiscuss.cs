/*
 * Business-layer facade over Ixtalix.DAL.ActivityProjectDiscuss. Every public method forwards its
 * arguments to one DAL instance and returns that call's result unchanged, with no validation,
 * caching or transactions added. The only logic of its own turns rows into models: GetModelList
 * fetches a DataSet through dal.GetList and takes its first table, and DataTableToList hands each
 * row to dal.DataRowToModel. GetAllList calls this class's own GetList with an empty string.
 */
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// ActivityProjectDiscuss
	/// </summary>
	public class ActivityProjectDiscuss
	{
        /// <summary>
        /// The field initializer creates this when the facade is constructed, so each facade owns
        /// its own DAL object, and readonly keeps it from being replaced later.
        /// </summary>
        private readonly Ixtalix.DAL.ActivityProjectDiscuss dal = new Ixtalix.DAL.ActivityProjectDiscuss();
		public ActivityProjectDiscuss()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大Id
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int APD_Code)
		{
			return dal.Exists(APD_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.ActivityProjectDiscuss model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ActivityProjectDiscuss model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int APD_Code)
		{
			
			return dal.Delete(APD_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string APD_Codelist )
		{
			return dal.DeleteList(APD_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ActivityProjectDiscuss GetModel(int APD_Code)
		{
			
			return dal.GetModel(APD_Code);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
        /// 获得数据列表
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top, strWhere, filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.ActivityProjectDiscuss> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is read; a DataSet with no tables makes Tables[0] throw
			// IndexOutOfRangeException.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.ActivityProjectDiscuss> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ActivityProjectDiscuss> modelList = new List<Ixtalix.Model.ActivityProjectDiscuss>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.ActivityProjectDiscuss model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Rows for which DataRowToModel returns null are dropped, so the list can be
					// shorter than the table. An empty table yields an empty list, never null.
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

		#endregion  BasicMethod
	}
}
