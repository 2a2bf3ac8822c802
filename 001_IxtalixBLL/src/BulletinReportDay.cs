/*
 * Business-layer access to daily bulletin records. Most methods forward their arguments unchanged
 * to a private Ixtalix.DAL.BulletinReportDay object. Beyond the standard record methods, this
 * class adds two paged detail queries that also take a user-id string. It also offers a
 * per-person, per-date existence check and a submission-rate query over a date range given as
 * strings. System is imported only for the DateTime parameter of ExistByDay.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class BulletinReportDay
	{
		/// <summary>
		/// One data-access object for each instance of this class, used by every call on that
		/// instance.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportDay dal=new Ixtalix.DAL.BulletinReportDay();
		public BulletinReportDay()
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
		public bool Exists(int BRD_Code)
		{
			return dal.Exists(BRD_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.BulletinReportDay model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportDay model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRD_Code)
		{
			
			return dal.Delete(BRD_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRD_Codelist )
		{
			return dal.DeleteList(BRD_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportDay GetModel(int BRD_Code)
		{
			
			return dal.GetModel(BRD_Code);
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
		public List<Ixtalix.Model.BulletinReportDay> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, and a DataSet with no tables makes this indexer
			// throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.BulletinReportDay> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReportDay> modelList = new List<Ixtalix.Model.BulletinReportDay>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReportDay model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The data-access row mapper builds each model in table order. A null result
					// is skipped, and an empty table returns an empty list.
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
		/// 获得所有的数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Sends an empty filter string through this class's GetList, so any change to that
			// overload also affects this method.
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
        /// Paged like GetListByPage, with an added user-id string. Nothing here checks the range,
        /// so a startIndex larger than endIndex reaches the data layer as given.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// 验证当日是否有日报
        /// </summary>
        public bool ExistByDay(int BRD_Person, DateTime BRD_BulletinDate)
        {
            // The DateTime is forwarded as received, and this layer does not strip its time of
            // day.
            return dal.ExistByDay(BRD_Person, BRD_BulletinDate);
        }
        /// <summary>
        /// Takes the same arguments as GetListDetailByPage but calls a separate data-access query,
        /// so the two can return different rows for equal input.
        /// </summary>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            return dal.GetListDetailEmployeesByPage(strWhere, orderby, startIndex, endIndex, strUserID);
        }

        /// <summary>
        /// 各类型日报提交率
        /// </summary>
        public DataSet GetBulletinFinish(string startDate, string endDate, string strUserID)
        {
            // The start and end dates stay strings and are neither parsed nor validated here, so
            // their format must suit the data-access query.
            return dal.GetBulletinFinish(startDate, endDate, strUserID);
        }
        #endregion  BasicMethod
    }
}
