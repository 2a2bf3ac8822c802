/*
 * Business-layer facade for AnnouncementSigDept records. Each method delegates to one
 * Ixtalix.DAL.AnnouncementSigDept instance and passes its return value through. To read models,
 * GetModelList calls dal.GetList and hands the first table to DataTableToList, which converts it
 * row by row with dal.DataRowToModel. GetAllList calls this class's GetList with an empty string.
 */
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AnnouncementSigDept
	/// </summary>
	public class AnnouncementSigDept
	{
        /// <summary>
        /// Initialized once per facade instance and readonly, so every method on this object talks
        /// to the same DAL object.
        /// </summary>
        private readonly Ixtalix.DAL.AnnouncementSigDept dal=new Ixtalix.DAL.AnnouncementSigDept();
		public AnnouncementSigDept()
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
		public bool Exists(int ASD_Code)
		{
			return dal.Exists(ASD_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AnnouncementSigDept model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AnnouncementSigDept model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ASD_Code)
		{
			
			return dal.Delete(ASD_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string ASD_Codelist )
		{
			return dal.DeleteList(ASD_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AnnouncementSigDept GetModel(int ASD_Code)
		{
			
			return dal.GetModel(ASD_Code);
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
		public List<Ixtalix.Model.AnnouncementSigDept> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only ds.Tables[0] is converted and any further tables in the DataSet are ignored; a
			// DataSet with no tables throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AnnouncementSigDept> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AnnouncementSigDept> modelList = new List<Ixtalix.Model.AnnouncementSigDept>();
			// For an empty table the loop is skipped and the newly created empty list is returned.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.AnnouncementSigDept model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// A null from DataRowToModel means that row is left out of the result rather
					// than added as a null entry.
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
