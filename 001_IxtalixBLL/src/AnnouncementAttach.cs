/*
 * Sends every AnnouncementAttach request to one data-access object and adds its own logic only
 * when turning query results into model lists. Query methods return the data layer's DataSets
 * unchanged. GetModelList takes the first table of GetList's result and passes it to
 * DataTableToList, which asks the same data-access object to map each row. The class keeps no
 * state besides that object, so its methods can be called in any order.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类AnnouncementAttach 的摘要说明。
	/// </summary>
	public class AnnouncementAttach
	{
		/// <summary>
		/// Created once per instance and never replaced because it is readonly; every method of the
		/// class goes through it.
		/// </summary>
		private readonly Ixtalix.DAL.AnnouncementAttach dal=new Ixtalix.DAL.AnnouncementAttach();
		public AnnouncementAttach()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大序号
        /// </summary>
        public int GetMaxId()
        {
        	return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AA_Code)
		{
			return dal.Exists(AA_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AnnouncementAttach model)
		{
			// The int result comes straight from the data layer; this class neither checks nor
			// changes it.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AnnouncementAttach model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AA_Code)
		{
			
			return dal.Delete(AA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AA_Codelist )
		{
			return dal.DeleteList(AA_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AnnouncementAttach GetModel(int AA_Code)
		{
			
			return dal.GetModel(AA_Code);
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
		public List<Ixtalix.Model.AnnouncementAttach> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is read; a DataSet with no tables makes this indexer throw
			// instead of giving an empty list.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable 转为 List<Ixtalix.Model.AnnouncementAttach>
		/// </summary>
		public List<Ixtalix.Model.AnnouncementAttach> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AnnouncementAttach> modelList = new List<Ixtalix.Model.AnnouncementAttach>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AnnouncementAttach model;
				for (int n = 0; n < rowsCount; n++)
				{
					model=dal.DataRowToModel(dt.Rows[n]);
					// Rows that the data layer maps to null are left out, so the list can be
					// shorter than the table, and kept rows stay in table order.
					if(model!=null)
					{
						modelList.Add(model);
					}
				}
			}
			// An empty table skips the loop and gives an empty list, not null.
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty condition to GetList, so the rows returned depend on how the data
			// layer handles that condition.
			return GetList("");
		}

		/// <summary>
		/// 根据条件获得记录数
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
			// startIndex and endIndex are passed on unchecked, and the data layer decides what
			// they mean.
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}
		/// <summary>
		/// 删除公告的附件
		/// </summary>
		public bool DeleteByAnnouncementID(int nAnnouncement)
		{
			return dal.DeleteByAnnouncementID(nAnnouncement);
		}
        /// <summary>
        /// Takes the announcement key as a string, unlike DeleteByAnnouncementID, which takes an
        /// int, and passes it on unchanged.
        /// </summary>
        public DataSet GetListByAnnouncementID(string strAnnouncement)
        {
            return dal.GetListByAnnouncementID(strAnnouncement);
        }
		#endregion  BasicMethod
	}
}
