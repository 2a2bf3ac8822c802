/*
 * Business-layer entry for tasks. Besides the standard single-record and list calls, it forwards a
 * family of paged queries that all take a start index, end index, status number and user id
 * string. They differ only by which data-access query they reach: by status, an all-task summary,
 * personal, week, month, quarter, year and a combined list for the user. Report calls take start
 * and end dates as strings. Nothing is computed here; row conversion is done by the data-access
 * DataRowToModel, and null rows are skipped.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 任务
	/// </summary>
	public class Tasks
	{
		/// <summary>
		/// Single data-access object owned by this instance.
		/// </summary>
		private readonly Ixtalix.DAL.Tasks dal=new Ixtalix.DAL.Tasks();
		public Tasks()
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
		public int Add(Ixtalix.Model.Tasks model)
		{

			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Tasks model)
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
			return dal.DeleteList(TK_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Tasks GetModel(int TK_Code)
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
		public List<Ixtalix.Model.Tasks> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Maps only the first table of the result, which must exist.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.Tasks> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.Tasks> modelList = new List<Ixtalix.Model.Tasks>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.Tasks model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Conversion is delegated, so a column change is handled in the data-access
					// class.
					model=dal.DataRowToModel(dt.Rows[n]);
					// Null results are skipped, so the list length can be less than the row count.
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
		/// 记录总数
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
			return dal.GetListByPage(strWhere,orderby, startIndex, endIndex);
		}

		#endregion  BasicMethod
		#region  ExtensionMethod
		//获取任务按状态查询并分页
		public DataSet GetListStatusTaskByPage(int startIndex, int endIndex,int nStatus,string strUserID)
		{
			// Argument order differs from GetListByPage: indices come first, followed by a status
			// number and a user string, with no filter or order text.
			return dal.GetListStatusTaskByPage(startIndex, endIndex,nStatus,strUserID);
		}
		//获取任务（所有任务汇总）
		public DataSet GetAllTaskDetailByPage(int startIndex, int endIndex, int nStatus,string strUserID)
		{
			return dal.GetAllTaskDetailByPage(startIndex, endIndex, nStatus,strUserID);
		}
		//获取任务（个人）按状态查询并分页
		public DataSet GetListEmployeeStatusTaskByPage(int startIndex, int endIndex,int nStatus,string strUserID)
		{
			return dal.GetListEmployeeStatusTaskByPage(startIndex, endIndex,nStatus,strUserID);
		}
		//获取周任务按状态查询并分页
		public DataSet GetListWeekByPage(int startIndex, int endIndex, int nStatus,string strUserID)
		{
			return dal.GetListWeekByPage(startIndex, endIndex, nStatus,strUserID);
		}
		//获取月任务按状态查询并分页
		public DataSet GetListMonthByPage(int startIndex, int endIndex, int nStatus,string strUserID)
		{
			return dal.GetListMonthByPage(startIndex, endIndex, nStatus,strUserID);
		}
		//获取季度任务按状态查询并分页
		public DataSet GetListQuarterByPage(int startIndex, int endIndex, int nStatus,string strUserID)
		{
			return dal.GetListQuarterByPage(startIndex, endIndex, nStatus,strUserID);
		}
		//获取年任务按状态查询并分页
		public DataSet GetListYearByPage(int startIndex, int endIndex, int nStatus,string strUserID)
		{
			return dal.GetListYearByPage(startIndex, endIndex, nStatus,strUserID);
		}
		//获取登陆人员接受任务，发起任务，督查任务
		public DataSet GetListAllByPage(int startIndex, int endIndex, int nStatus,string strUserID)
		{
			// Shares its signature with the other paged task queries, so a caller can switch scope
			// by choosing the method while keeping the same arguments.
			return dal.GetListAllByPage(startIndex, endIndex, nStatus,strUserID);
		}
		//删除任务，任务附件，
		public bool DeleteAll()
		{
			// Takes no arguments, so nothing here narrows what is removed; the scope is set
			// entirely by the data-access method.
			return dal.DeleteAll();
		}
        //获取每天的任务情况简报
        public DataSet GetRptFinishInfo(string startDate,string endDate,string strUserID)
        {
            // Dates are passed as strings and not parsed here, so their format must suit the
            // data-access query.
            return dal.GetRptFinishInfo(startDate, endDate, strUserID);
        }
        //简报内容
        public DataSet GetBulletinInfo(string startDate, string endDate, string strUserID,bool bDaily)
        {
            // The bDaily flag is chosen by the caller and passed on untouched alongside the date
            // range.
            return dal.GetBulletinInfo(startDate, endDate, strUserID,bDaily);
        }
		#endregion  ExtensionMethod
    }
}
