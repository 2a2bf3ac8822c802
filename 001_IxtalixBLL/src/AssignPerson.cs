/*
 * Forwards storage operations for AssignPerson rows to one data-access object and converts query
 * results into model objects, plus three lookups keyed by task. Rows are identified by an integer
 * TP_Code, while DeleteAssignPerson and GetPersonListByTask select by TP_Task instead.
 * DataTableToList parses every mapped column with int.Parse, so one non-empty cell that is not
 * integer text makes the whole conversion throw.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类AssignPerson 的摘要说明。
	/// </summary>
	public class AssignPerson
	{
		/// <summary>
		/// Sole route to the data layer for this class, created once per instance.
		/// </summary>
		private readonly Ixtalix.DAL.AssignPerson dal=new Ixtalix.DAL.AssignPerson();
		public AssignPerson()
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
		public bool Exists(int TP_Code)
		{
			return dal.Exists(TP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AssignPerson model)
		{
			// Returns an int, unlike Update and Delete; the value is whatever the data layer's Add
			// returns, passed on unchanged.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignPerson model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TP_Code)
		{
			
			return dal.Delete(TP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TP_Codelist )
		{
			return dal.DeleteList(TP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AssignPerson GetModel(int TP_Code)
		{
			return dal.GetModel(TP_Code);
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
		public List<Ixtalix.Model.AssignPerson> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the DataSet is mapped; if it has none, Tables[0] throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得数据实体列表
		/// </summary>
		public List<Ixtalix.Model.AssignPerson> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AssignPerson> modelList = new List<Ixtalix.Model.AssignPerson>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AssignPerson model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.AssignPerson();
					// DBNull and empty cells both give an empty ToString(), so they are skipped
					// and the property keeps its default. A cell holding "42" becomes 42, but
					// "4.2" or other text throws FormatException, and no partial list is returned.
					if(dt.Rows[n]["TP_Code"]!=null && dt.Rows[n]["TP_Code"].ToString()!="")
					{
						model.TP_Code=int.Parse(dt.Rows[n]["TP_Code"].ToString());
					}
					if(dt.Rows[n]["TP_Task"]!=null && dt.Rows[n]["TP_Task"].ToString()!="")
					{
						model.TP_Task=int.Parse(dt.Rows[n]["TP_Task"].ToString());
					}
					if(dt.Rows[n]["TP_Person"]!=null && dt.Rows[n]["TP_Person"].ToString()!="")
					{
						model.TP_Person=int.Parse(dt.Rows[n]["TP_Person"].ToString());
					}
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
			// Routes through this class's GetList(string), so changes there apply here as well.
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
        /// 根据任务ID删除记录
        /// </summary>
        public bool DeleteAssignPerson(int TP_Task)
        {
            // Selects by the TP_Task value, not the TP_Code key that Delete uses.
            return dal.DeleteAssignPerson(TP_Task);
        }

        /// <summary>
        /// 根据任务查询人员信息
        /// </summary>
        public DataSet GetPersonListByTask(int TP_Task)
        {
            return dal.GetPersonListByTask(TP_Task);
        }

        /// <summary>
        /// 分页查询人员详细信息
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strTask)
        {
            // Takes the same filter, order and bounds as GetListByPage plus a task string, all
            // handed on unchanged and in this order.
            return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex, strTask);
        }
		#endregion  ExtensionMethod
	}
}
