/*
 * Business-layer wrapper for Activity records. Each public method passes its arguments unchanged
 * to one data-access object and returns that object's result, with no validation or caching of its
 * own. The only logic here is in GetModelList. It takes the first table of the data-access GetList
 * result and turns each row into a model through DataTableToList, dropping rows that map to null.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// Activity
	/// </summary>
	public class Activity
	{
		/// <summary>
		/// Created with each BLL instance and shared by every method below.
		/// </summary>
		private readonly Ixtalix.DAL.Activity dal=new Ixtalix.DAL.Activity();
		public Activity()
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
		public bool Exists(int AT_Code)
		{
			return dal.Exists(AT_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.Activity model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Activity model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AT_Code)
		{
			return dal.Delete(AT_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AT_Codelist )
		{
			return dal.DeleteList(AT_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Activity GetModel(int AT_Code)
		{
			
			return dal.GetModel(AT_Code);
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
		public List<Ixtalix.Model.Activity> GetModelList(string strWhere)
		{
			// Only the first table of the returned DataSet is read, so the data-access result must
			// contain at least one table.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将表结构DataTable转换为List
		/// </summary>
		public List<Ixtalix.Model.Activity> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.Activity> modelList = new List<Ixtalix.Model.Activity>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop and yields an empty list, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.Activity model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Row mapping is delegated to the data-access object, and a null result leaves
					// that row out. The list can therefore be shorter than dt.Rows.Count: 5 rows
					// with one unmapped give 4 models, in row order.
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
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex,string strStatus,string strPerson)
		{
			// Status and person filters travel alongside the filter, order and paging bounds, all
			// passed through unchanged.
			return dal.GetListDetailByPage(strWhere,orderby,startIndex,endIndex,strStatus,strPerson);
		}

		#endregion  BasicMethod
	}
}
