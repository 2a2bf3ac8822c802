/*
 * Serves business trip applications by forwarding record operations and several list queries to an
 * Ixtalix.DAL.BusinessTripApply instance. Besides the usual lookups, counts, inserts, updates and
 * deletes, there are paged lists keyed by a user string: the user's own requests, a home page
 * list, bills awaiting that user's approval and bills the user has already approved. A
 * per-department trip count over a date range is also forwarded. Only GetModelList converts data
 * here, by running the first table of dal.GetList through dal.DataRowToModel row by row.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BusinessTripApply
	/// </summary>
	public class BusinessTripApply
	{
		/// <summary>
		/// Shared by every method. Nothing is validated at this level, so filters, user strings and
		/// dates go straight through.
		/// </summary>
		private readonly Ixtalix.DAL.BusinessTripApply dal=new Ixtalix.DAL.BusinessTripApply();
		public BusinessTripApply()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int BTA_Code)
		{
			return dal.Exists(BTA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BusinessTripApply model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BusinessTripApply model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BTA_Code)
		{
			
			return dal.Delete(BTA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BTA_Codelist )
		{
			return dal.DeleteList(BTA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BusinessTripApply GetModel(int BTA_Code)
		{
			
			return dal.GetModel(BTA_Code);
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
		public List<Ixtalix.Model.BusinessTripApply> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the DataSet is used; a DataSet with no tables throws here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.BusinessTripApply> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BusinessTripApply> modelList = new List<Ixtalix.Model.BusinessTripApply>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
                Ixtalix.Model.BusinessTripApply model;
				for (int n = 0; n < rowsCount; n++)
				{
                    // Conversion of each row is done by the dal. A null result means that row is
                    // left out of the list.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
				}
			}
			// An empty table yields an empty list, not null.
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
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}

        /// <summary>
        /// 得到分页 我的请求的列表
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Despite its name, this returns the dal's DataSet directly; no models are built here.
            return dal.GetModelListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 得到分页 首页的列表
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            // Takes a user string instead of a filter clause, passed on unchanged with the
            // ordering and page bounds.
            return dal.GetIndexListByPage(strUser, orderby, startIndex, endIndex);
        }


        #region 网页 [领导审批] 使用

        /// <summary>
        ///  获取 我 要 审批的 单子
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            // This method and GetAuditedListByPage share the same parameters, and both forward the
            // user string as given.
            return dal.GetAuditingListByPage(strUser, orderby, startIndex, endIndex);
        }

        /// <summary>
        ///  获取 我 已经 审批的 单子
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            return dal.GetAuditedListByPage(strUser, orderby, startIndex, endIndex);
        }

        #endregion 

        /// <summary>
        /// 得到 指定时间 指定部门 的出差人次数
        /// </summary>
        public DataSet GetBusinessTripDeptPersonCount(string startDate, string endDate, string strDeptID)
        {
            // The start and end dates arrive as strings, so their format and how they are read are
            // left entirely to the dal.
            return dal.GetBusinessTripDeptPersonCount(startDate, endDate, strDeptID);
        }

		#endregion  BasicMethod
	}
}
