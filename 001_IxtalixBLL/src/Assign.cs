/*
 * Business-layer facade over Ixtalix.DAL.Assign: each public method passes its arguments unchanged
 * to the same-named method on one DAL instance and returns that result as is. The only logic of
 * its own is in GetModelList and DataTableToList. Together they turn the first table of a DAL
 * query into a list of Ixtalix.Model.Assign objects, handing each row to the DAL's DataRowToModel.
 * GetAllList reuses this class's own GetList, so both take the same DAL query path. No call order
 * is required, and no state is kept beyond the DAL instance.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// Assign
	/// </summary>
	public class Assign
	{
		/// <summary>
		/// The field initializer runs on every construction, so each BLL instance owns its own DAL
		/// object, and all methods below share it.
		/// </summary>
		private readonly Ixtalix.DAL.Assign dal=new Ixtalix.DAL.Assign();
		public Assign()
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
		public bool Exists(int TK_Code)
		{
			return dal.Exists(TK_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Assign model)
		{
			// Returns the DAL's int result unchanged; this layer does no validation of the model.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Assign model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TK_Code)
		{
			
			return dal.Delete(TK_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TK_Codelist )
		{
			// The id list is one string passed through untouched; any format it must follow is set
			// by the DAL.
			return dal.DeleteList(TK_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Assign GetModel(int TK_Code)
		{
			
			return dal.GetModel(TK_Code);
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
		public List<Ixtalix.Model.Assign> GetModelList(string strWhere)
		{
			// Only Tables[0] of the returned DataSet is converted; any further tables are ignored.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.Assign> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.Assign> modelList = new List<Ixtalix.Model.Assign>();
            // The row count is read once; with zero rows the loop is skipped and an empty list,
            // not null, is returned.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.Assign model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Row mapping is left to the DAL, and a null result is dropped, so the list
                    // can be shorter than the table: 5 rows with 1 null mapping give 4 models.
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
			// Goes through this class's GetList(string) rather than the DAL directly, passing an
			// empty filter string.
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
        /// 典型应用方法(分页列出个人工作汇报)
        /// </summary>
        /// <param name="startIndex">开始数</param>
        /// <param name="endIndex">结束数</param>
        /// <param name="nStatus">查询条件</param>
        /// <param name="strUserID">用户编号</param>
        /// <returns>数据集列表</returns>
        public DataSet GetListStatusTaskByPage(int startIndex, int endIndex, int nStatus,string strUserID)
        {
            // Paging bounds, status value and user id reach the DAL untouched; the six methods
            // below take the same four arguments and differ only in which DAL query they call.
            return dal.GetListStatusTaskByPage(startIndex, endIndex, nStatus,strUserID);
        }
        public DataSet GetListEmployeeStatusTaskByPage(int startIndex, int endIndex, int nStatus, string strUserID)
        {
            return dal.GetListEmployeeStatusTaskByPage(startIndex, endIndex, nStatus,strUserID);
        }

         public DataSet GetListWeekByPage(int startIndex, int endIndex, int nStatus,string strUserID)
        {
            return dal.GetListWeekByPage(startIndex, endIndex, nStatus,strUserID);
        }
         public DataSet GetListMonthByPage(int startIndex, int endIndex, int nStatus, string strUserID)
        {
            return dal.GetListMonthByPage(startIndex, endIndex, nStatus,strUserID);
        }
         public DataSet GetListQuarterByPage(int startIndex, int endIndex, int nStatus,string strUserID)
        {
            return dal.GetListQuarterByPage(startIndex, endIndex, nStatus,strUserID);
        }
         public DataSet GetListYearByPage(int startIndex, int endIndex, int nStatus, string strUserID)
        {
            return dal.GetListYearByPage(startIndex, endIndex, nStatus,strUserID);
        }
        public DataSet GetListAllByPage(int startIndex, int endIndex, int nStatus, string strUserID)
        {
            return dal.GetListAllByPage(startIndex, endIndex, nStatus,strUserID);
        }
        /// <summary>
        /// 删除全部数据
        /// </summary>
        public bool DeleteAll()
        {
            // Forwards to the DAL's DeleteAll with no filter argument of any kind and returns its
            // bool result.
            return dal.DeleteAll();
        }
        /// <summary>
        /// 获得工作计划完成情况
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="strUserID">用户id</param>
        public DataSet GetRptFinishInfo(string startDate, string endDate, string strUserID)
        {
            // The dates are passed as strings, so their parsing and format rules belong to the DAL
            // query.
            return dal.GetRptFinishInfo(startDate,endDate,strUserID);
        }
        /// <summary>
        /// 工作日报完成情况
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="strUserID">用户ID</param>
        /// <param name="bDaily">true：日报，false：周报</param>
        /// <returns>是否完成</returns>
        public DataSet GetBulletinInfo(string startDate, string endDate, string strUserID, bool bDaily)
        {
            return dal.GetBulletinInfo(startDate,endDate,strUserID,bDaily);
        }
        #endregion ExtensionMethod
	}
}
