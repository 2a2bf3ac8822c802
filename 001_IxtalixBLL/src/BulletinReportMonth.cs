/*
 * Business-layer facade for BulletinReportMonth records: each public method passes its arguments
 * unchanged to the matching method of one Ixtalix.DAL.BulletinReportMonth instance and returns its
 * result. GetModelList and DataTableToList are the only methods that do work here, turning the
 * first table of a DAL query into model objects through the DAL's DataRowToModel. The extension
 * methods add per-user paged detail queries, a check for a month already used by a person, and a
 * completion report over a date range.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinReportMonth
	/// </summary>
	public class BulletinReportMonth
	{
		/// <summary>
		/// One DAL instance per BLL instance, built by the field initializer; every method below
		/// uses it.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportMonth dal=new Ixtalix.DAL.BulletinReportMonth();
		public BulletinReportMonth()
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
		public bool Exists(int BRM_Code)
		{
			return dal.Exists(BRM_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReportMonth model)
		{
			// The int result comes straight from the DAL, and callers must read it by the DAL's
			// contract.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportMonth model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRM_Code)
		{
			
			return dal.Delete(BRM_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRM_Codelist )
		{
			return dal.DeleteList(BRM_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportMonth GetModel(int BRM_Code)
		{
			
			return dal.GetModel(BRM_Code);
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
		public List<Ixtalix.Model.BulletinReportMonth> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Converts only Tables[0]; other tables in the set are discarded.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.BulletinReportMonth> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.BulletinReportMonth> modelList = new List<Ixtalix.Model.BulletinReportMonth>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.BulletinReportMonth model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows the DAL maps to null are skipped, so the list may hold fewer models
                    // than the table has rows.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            // Never null: an empty table yields an empty list.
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

		#endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// 获得这个月个人已提交的月报（详细记录）
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            // strUserID travels beside strWhere as a separate argument; this layer does not merge
            // it into the filter.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// 判断月份是否重复
        /// </summary>
        public bool ExistByMonth(int BRM_Person, DateTime BRM_StartDate)
        {
            // Takes a person id and a DateTime start date; how months are compared is decided by
            // the DAL, not here.
            return dal.ExistByMonth(BRM_Person, BRM_StartDate);
        }
        /// <summary>
        /// 根据下属ID得到下属的月报列表
        /// </summary>
        /// <param name="strWhere">where条件</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="startIndex">起始条数</param>
        /// <param name="endIndex">结束条数</param>
        /// <param name="strUserID">下属ID</param>
        /// <returns>列表</returns>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            return dal.GetListDetailEmployeesByPage(strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// 获得自己,或下属的月报完成情况
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="strUserID">用户ID</param>
        /// <returns>月报完成情况</returns>
        public DataSet GetBulletinFinish(string startDate, string endDate, string strUserID)
        {
            // The dates stay strings here, so any parsing happens in the DAL.
            return dal.GetBulletinFinish(startDate, endDate, strUserID);
        }
        #endregion ExtensionMethod
	}
}
