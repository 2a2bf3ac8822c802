/*
 * Passes location-base-info requests to a data-access object unchanged and turns fetched rows into
 * models through that object's DataRowToModel. GetModelList chains GetList and DataTableToList;
 * every other method is a single forwarding call.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 日常定位基础信息表业务逻辑类DailyLBSBaseInfo 的摘要说明。
	/// </summary>
	public class DailyLBSBaseInfo
	{
		/// <summary>
		/// Created with the instance and held for its lifetime; every method calls through it.
		/// </summary>
		private readonly Ixtalix.DAL.DailyLBSBaseInfo dal=new Ixtalix.DAL.DailyLBSBaseInfo();
		public DailyLBSBaseInfo()
		{
			
		}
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
		public bool Exists(int DLB_Code)
		{
			return dal.Exists(DLB_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DailyLBSBaseInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DailyLBSBaseInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DLB_Code)
		{
			
			return dal.Delete(DLB_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DLB_Codelist )
		{
			// The code list is one string forwarded unsplit; the data-access layer sets its
			// expected format.
			return dal.DeleteList(DLB_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DailyLBSBaseInfo GetModel(int DLB_Code)
		{
			
			return dal.GetModel(DLB_Code);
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
		public List<Ixtalix.Model.DailyLBSBaseInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The DataSet must contain at least one table; only the first is converted.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DailyLBSBaseInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.DailyLBSBaseInfo> modelList = new List<Ixtalix.Model.DailyLBSBaseInfo>();
			int rowsCount = dt.Rows.Count;
			// An empty table returns an empty list rather than null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.DailyLBSBaseInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row's conversion is left to the data-access layer, and a null result is
					// skipped. The list can therefore be shorter than the row count: 10 rows with
					// 2 null results give 8 models.
					model = dal.DataRowToModel(dt.Rows[n]);
					if(model !=null)
					{
					    modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Calls the one-argument GetList with an empty condition; the data-access layer
			// decides what it means.
			return GetList("");
		}

        /// <summary>
        /// 获得记录总数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="endIndex">结束序号</param>
        /// <returns></returns>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Indices and ordering text are forwarded as given, with no range check here.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethod
	}
}
