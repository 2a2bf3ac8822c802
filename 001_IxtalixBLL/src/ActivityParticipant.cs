/*
 * Business-layer wrapper for activity participant records. Most public methods hand their
 * arguments unchanged to a private data-access object and return its result. GetModelList sends
 * the DAL's filtered DataSet into DataTableToList, which builds models with the DAL's own row
 * converter. The extension region adds a paged query that also takes a project string, and a
 * delete scoped to one project number.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// ActivityParticipant
	/// </summary>
	public class ActivityParticipant
	{
		/// <summary>
		/// Each instance of this class creates its own DAL object, and readonly stops it from being
		/// replaced, so instances share no state through this field.
		/// </summary>
		private readonly Ixtalix.DAL.ActivityParticipant dal=new Ixtalix.DAL.ActivityParticipant();
		public ActivityParticipant()
		{}
		#region  BasicMethod

		/// <summary>
		/// 查询数据库中当前最大编号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AP_Code)
		{
			return dal.Exists(AP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.ActivityParticipant model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ActivityParticipant model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AP_Code)
		{
			
			return dal.Delete(AP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AP_Codelist )
		{
			return dal.DeleteList(AP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ActivityParticipant GetModel(int AP_Code)
		{
			
			return dal.GetModel(AP_Code);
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
		public List<Ixtalix.Model.ActivityParticipant> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is converted, and a DataSet with no
			// tables would make Tables[0] throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.ActivityParticipant> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ActivityParticipant> modelList = new List<Ixtalix.Model.ActivityParticipant>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop and returns an empty list, not null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.ActivityParticipant model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Mapping a row to a model is left to the DAL. A null result drops that row,
					// so 5 rows with one null conversion give 4 models.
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
			// Sends an empty filter string to GetList, so which rows come back depends on how the
			// DAL treats an empty condition.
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
        ///获取参与人及费用情况
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strProject)
        {
            // The project string travels as its own argument next to the paging bounds instead of
            // being merged into strWhere.
            return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex, strProject);
        }

        /// <summary>
        /// 删除，根据活动案件
        /// </summary>
        public bool DeleteByProject(int nProject)
        {
            // Takes a project number, not a participant code, so it goes through a separate DAL
            // method from Delete.
            return dal.DeleteByProject(nProject);
        }
		#endregion  ExtensionMethod
	}
}
