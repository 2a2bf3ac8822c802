/*
 * Business-layer class for assignment feedback records that forwards every call to one data-access
 * object. Besides the usual lookup, insert, update, delete, list and paging calls keyed by
 * TA_Code, it can find or delete feedback by the task key TA_Task. DataTableToList is the only
 * local logic: it maps table rows into models with the data-access row mapper and skips any row
 * that maps to null.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AssignAccomplish
	/// </summary>
	public class AssignAccomplish
	{
		/// <summary>
		/// A single readonly data-access instance, created with this object and used by every
		/// method.
		/// </summary>
		private readonly Ixtalix.DAL.AssignAccomplish dal=new Ixtalix.DAL.AssignAccomplish();
		public AssignAccomplish()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取得下达反馈表新的顺序号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TA_Code)
		{
			return dal.Exists(TA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AssignAccomplish model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignAccomplish model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TA_Code)
		{
			
			return dal.Delete(TA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TA_Codelist )
		{
			return dal.DeleteList(TA_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AssignAccomplish GetModel(int TA_Code)
		{
			
			return dal.GetModel(TA_Code);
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
		public List<Ixtalix.Model.AssignAccomplish> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only Tables[0]; a DataSet without tables throws here instead of returning an
			// empty list.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 把数据表转换为类
		/// </summary>
		public List<Ixtalix.Model.AssignAccomplish> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AssignAccomplish> modelList = new List<Ixtalix.Model.AssignAccomplish>();
			// With zero rows the result is an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AssignAccomplish model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = dal.DataRowToModel(dt.Rows[n]);
					// A null from the row mapper drops that row, so the list count can be below
					// the row count.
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
			// Reuses this class's GetList with an empty filter string.
			return GetList("");
		}

		/// <summary>
		/// 获得记录总数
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
		/// 根据ID获取任务的反馈说明
		/// </summary>
		public Ixtalix.Model.AssignAccomplish GetModelByTask(int TA_Task)
		{
		
		    // The key here is TA_Task, not the record's own TA_Code; the data-access layer decides
		    // which record comes back if several share a task.
		    return dal.GetModelByTask(TA_Task);
		}
		/// <summary>
		/// 根据ID，删除该任务的反馈说明
		/// </summary>
		public bool DeleteByTask(int TA_Task)
		{
		    // Deletes by TA_Task, not by TA_Code, and reports only success or failure, not how
		    // many rows were removed.
		    return dal.DeleteByTask(TA_Task);
		}

		#endregion  BasicMethod
	}
}
