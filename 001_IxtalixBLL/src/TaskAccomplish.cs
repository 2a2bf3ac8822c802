/*
 * Forwards storage operations for TaskAccomplish rows to one data-access object, keyed by an
 * integer TA_Code, and adds lookup and delete keyed by TA_Task. GetModelList fetches a DataSet,
 * and DataTableToList passes each row of its first table to the data layer's DataRowToModel,
 * keeping only non-null results.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类TaskAccomplish 的摘要说明。
	/// </summary>
	public class TaskAccomplish
	{
		/// <summary>
		/// Created once per instance; it handles both data access and row conversion.
		/// </summary>
		private readonly Ixtalix.DAL.TaskAccomplish dal=new Ixtalix.DAL.TaskAccomplish();
		public TaskAccomplish()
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
		public bool Exists(int TA_Code)
		{
			return dal.Exists(TA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TaskAccomplish model)
		{
			// Returns the data layer's int result unchanged.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TaskAccomplish model)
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
		public Ixtalix.Model.TaskAccomplish GetModel(int TA_Code)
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
		public List<Ixtalix.Model.TaskAccomplish> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted; a DataSet with none makes Tables[0] throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得数据实体列表
		/// </summary>
		public List<Ixtalix.Model.TaskAccomplish> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TaskAccomplish> modelList = new List<Ixtalix.Model.TaskAccomplish>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TaskAccomplish model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The mapping is in the data layer, so column changes are made there.
					model = dal.DataRowToModel(dt.Rows[n]);
					// Null results are dropped, so the list may hold fewer models than the table
					// has rows.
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
		#region  ExtensionMethod
        /// <summary>
        /// 根据任务ID返回模型
        /// </summary>
        public Ixtalix.Model.TaskAccomplish GetModelByTask(int TA_Task)
        {
            // Looks up by the TA_Task value, not the TA_Code key that GetModel uses.
            return dal.GetModelByTask(TA_Task);
        }

        /// <summary>
        /// 根据任务删除记录
        /// </summary>
        public bool DeleteByTask(int TA_Task)
        {            
            // Deletes by TA_Task rather than the TA_Code key that Delete uses.
            return dal.DeleteByTask(TA_Task);
        }
		#endregion  ExtensionMethod
	}
}
