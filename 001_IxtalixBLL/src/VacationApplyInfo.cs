/*
 * Business-layer access to leave application forms. Standard calls go straight to one private
 * data-access object, and row conversion is left to that object's DataRowToModel. Extra paged
 * lists select forms either by a filter or by a user string for pending and completed audits. A
 * statistics call returns counts by department over a date range given as strings.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 假期申请单
	/// </summary>
	public class VacationApplyInfo
	{
		/// <summary>
		/// Created with the instance; all methods share it.
		/// </summary>
		private readonly Ixtalix.DAL.VacationApplyInfo dal=new Ixtalix.DAL.VacationApplyInfo();
		public VacationApplyInfo()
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
		public bool Exists(int VAI_Code)
		{
			return dal.Exists(VAI_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.VacationApplyInfo model)
		{
			
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.VacationApplyInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int VAI_Code)
		{
			
			return dal.Delete(VAI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string VAI_Codelist )
		{
			return dal.DeleteList(VAI_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.VacationApplyInfo GetModel(int VAI_Code)
		{
			
			return dal.GetModel(VAI_Code);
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
		public List<Ixtalix.Model.VacationApplyInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, so the data-access result must include one.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.VacationApplyInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.VacationApplyInfo> modelList = new List<Ixtalix.Model.VacationApplyInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.VacationApplyInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model=dal.DataRowToModel(dt.Rows[n]);
					// Rows the converter returns as null are left out of the list.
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
		/// <summary>
		/// 分页获取数据列表（填报）
		/// </summary>
		public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Takes a filter like GetListByPage but reaches a different data-access query, so
			// results can differ.
			return dal.GetModelListByPage(strWhere,orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 分页获取数据列表（待审核）
		/// </summary>
		public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex)
		{
			// The first argument is a user string, not a filter; the pending selection is built
			// from it in the data-access layer.
			return dal.GetAuditingListByPage(strUser,orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 分页获取数据列表（已审核）
		/// </summary>
		public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex)
		{
			// Same shape as the pending list, with the user string again in place of a filter.
			return dal.GetAuditedListByPage(strUser,orderby, startIndex, endIndex);
		}
		//获取假期统计表中的统计信息
		public DataSet GetVacationDeptPersonCount(string startDate, string endDate, string strDeptID)
		{
			// Dates and department id are strings passed through unparsed, so their format must
			// match what the data-access query expects.
			return dal.GetVacationDeptPersonCount(startDate, endDate,strDeptID);
		}
		#endregion  ExtensionMethod
	}
}
