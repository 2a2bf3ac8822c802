/*
 * Forwards create, read, update, delete and query calls for AnnouncementSigner records to a single
 * data-access instance, returning each result unchanged. GetModelList and DataTableToList turn the
 * first table of a query into model objects through the data layer's DataRowToModel. Two
 * operations go beyond the common set: a paged person-detail listing that also takes an
 * announcement string, and deletion of records by an announcement number.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类AnnouncementSigner 的摘要说明。
	/// </summary>
	public class AnnouncementSigner
	{
		private readonly Ixtalix.DAL.AnnouncementSigner dal=new Ixtalix.DAL.AnnouncementSigner();
		public AnnouncementSigner()
		{}
		#region  成员方法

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
		public int Add(Ixtalix.Model.AnnouncementSigner model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AnnouncementSigner model)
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
		public Ixtalix.Model.AnnouncementSigner GetModel(int AS_Code)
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
		public List<Ixtalix.Model.AnnouncementSigner> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// A DataSet without tables makes Tables[0] throw, and a null DataSet throws before the
			// indexer is reached.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.AnnouncementSigner>
		/// </summary>
		public List<Ixtalix.Model.AnnouncementSigner> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AnnouncementSigner> modelList = new List<Ixtalix.Model.AnnouncementSigner>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AnnouncementSigner model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Null models from DataRowToModel are skipped, so the result count can be
					// lower than dt.Rows.Count.
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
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
		/// 分页获取人员详细数据列表
		/// </summary>
		public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex,string strAnnouncement)
		{
			// The announcement string is passed through as given, alongside the paging bounds; how
			// it and the bounds are applied is decided by the data layer.
			return dal.GetPersonDetailList(strWhere,orderby,startIndex,endIndex,strAnnouncement);
		}

        /// <summary>
        /// 删除一通知所有信息
        /// </summary>
        public bool DeleteByAnnouncement(int nAnnounce)
        {
            // The boolean is the data layer's answer for removing the records tied to nAnnounce;
            // no existence check is made first.
            return dal.DeleteByAnnouncement(nAnnounce);
        }

		#endregion  成员方法
	}
}
