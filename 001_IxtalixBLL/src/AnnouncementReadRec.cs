/*
 * Business-layer facade for announcement read records that forwards each call to a single
 * Ixtalix.DAL.AnnouncementReadRec instance and returns its result unchanged. GetModelList and
 * DataTableToList turn the first table of a GetList result into models through dal.DataRowToModel.
 * GetAllList reuses GetList with an empty string. DeleteByUser is the one extra operation, and it
 * takes a user id and an announcement id together.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AnnouncementReadRec
	/// </summary>
	public class AnnouncementReadRec
	{
        /// <summary>
        /// Each facade gets one DAL object, built by the field initializer before the empty
        /// constructor runs.
        /// </summary>
        private readonly Ixtalix.DAL.AnnouncementReadRec dal = new Ixtalix.DAL.AnnouncementReadRec();
		public AnnouncementReadRec()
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
		public bool Exists(int ARR_Code)
		{
			return dal.Exists(ARR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AnnouncementReadRec model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AnnouncementReadRec model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ARR_Code)
		{
			
			return dal.Delete(ARR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string ARR_Codelist )
		{
			return dal.DeleteList(ARR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AnnouncementReadRec GetModel(int ARR_Code)
		{
			
			return dal.GetModel(ARR_Code);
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
		public List<Ixtalix.Model.AnnouncementReadRec> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Tables[0] is assumed to exist; a DataSet without tables throws
			// IndexOutOfRangeException here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AnnouncementReadRec> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AnnouncementReadRec> modelList = new List<Ixtalix.Model.AnnouncementReadRec>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AnnouncementReadRec model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Null models from DataRowToModel are skipped, so the output can be shorter
					// than dt.Rows.Count. Zero rows gives an empty list.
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
        /// Argument order matters: the user id comes first and the announcement id second. Both are
        /// passed straight to dal.DeleteByUser, and its bool is returned as is.
        /// </summary>
        public bool DeleteByUser(int nUser, int nAnnounce)
        {
            return dal.DeleteByUser(nUser, nAnnounce);
        }
        #endregion  ExtensionMethod

    }
}
