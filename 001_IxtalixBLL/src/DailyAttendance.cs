/*
 * Business-layer facade for daily attendance records. Each method hands its arguments to one
 * Ixtalix.DAL.DailyAttendance instance and returns the result unchanged. To build model lists, it
 * fetches a DataSet, takes its first table and converts the rows through dal.DataRowToModel,
 * skipping nulls. Besides the basic paging pair GetListByPage and GetRecordCount, it has two more
 * pairs: GetListByPage2 with GetRecordCount2, and GetListByPage3 with GetRecordCount3, where both
 * members of the third pair take a user id.
 */
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// DailyAttendance
	/// </summary>
	public class DailyAttendance
	{
        /// <summary>
        /// Each facade has a single DAL instance, fixed at construction.
        /// </summary>
        private readonly Ixtalix.DAL.DailyAttendance dal=new Ixtalix.DAL.DailyAttendance();
		public DailyAttendance()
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
		public bool Exists(int DA_Code)
		{
			return dal.Exists(DA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DailyAttendance model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DailyAttendance model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DA_Code)
		{
			
			return dal.Delete(DA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DA_Codelist )
		{
			return dal.DeleteList(DA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DailyAttendance GetModel(int DA_Code)
		{
			
			return dal.GetModel(DA_Code);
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
		public List<Ixtalix.Model.DailyAttendance> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the DataSet is converted; if there are no tables, Tables[0]
			// throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DailyAttendance> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.DailyAttendance> modelList = new List<Ixtalix.Model.DailyAttendance>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.DailyAttendance model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Rows that map to null are left out, so the list may be shorter than the
					// table.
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
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex, string strUser)
        {
            // This takes a user string that GetRecordCount2 does not, so the page query and its
            // count call receive different arguments.
            return dal.GetListByPage2(strWhere, orderby, startIndex, endIndex, strUser);
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount2(string strWhere)
        {
            return dal.GetRecordCount2(strWhere);
        } 
        /// <summary>
        /// 分页获取数据列表(增加已读、未读筛选)
        /// </summary>
        public DataSet GetListByPage3(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            // For consistent paging, pass the same strWhere and strUserID here and to
            // GetRecordCount3, so the total and the page come from the same filter.
            return dal.GetListByPage3(strWhere, orderby, startIndex, endIndex, strUserID);
        }

        /// <summary>
        /// 获取记录总数(增加已读、未读筛选)
        /// </summary>
        public int GetRecordCount3(string strWhere, string strUserID)
        {
            // Takes the same filter arguments as GetListByPage3, without the ordering and the
            // index range.
            return dal.GetRecordCount3(strWhere, strUserID);
        } 
		#endregion  BasicMethod
	}
}
