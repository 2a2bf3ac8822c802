/*
 * Passes BulletinReportWeekRec requests to one data-access object and builds model lists from
 * query results. The members match those of the week-plan class, including the pass-through
 * GetListDetail, DeleteByID and GetPreListDetail. GetModelList takes the first table from GetList
 * and gives it to DataTableToList, which maps rows through the data layer. The only state is the
 * data-access object, so the methods can be called in any order.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类BulletinReportWeekRec 的摘要说明。
	/// </summary>
	public class BulletinReportWeekRec
	{
		/// <summary>
		/// Readonly and created with the instance; every method shares it.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportWeekRec dal=new Ixtalix.DAL.BulletinReportWeekRec();
		public BulletinReportWeekRec()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大序号
        /// </summary>
        public int GetMaxId()
        {
        	return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int BRWR_Code)
		{
			return dal.Exists(BRWR_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReportWeekRec model)
		{
			// The int result is whatever the data layer returns.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportWeekRec model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRWR_Code)
		{
			
			return dal.Delete(BRWR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRWR_Codelist )
		{
			return dal.DeleteList(BRWR_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportWeekRec GetModel(int BRWR_Code)
		{
			
			return dal.GetModel(BRWR_Code);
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
		public List<Ixtalix.Model.BulletinReportWeekRec> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is used; with no tables present, this indexer throws instead of
			// giving an empty list.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable 转为 List<Ixtalix.Model.BulletinReportWeekRec>
		/// </summary>
		public List<Ixtalix.Model.BulletinReportWeekRec> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReportWeekRec> modelList = new List<Ixtalix.Model.BulletinReportWeekRec>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReportWeekRec model;
				for (int n = 0; n < rowsCount; n++)
				{
					model=dal.DataRowToModel(dt.Rows[n]);
					// A row that maps to null is skipped, so the list can be shorter than the
					// table while keeping row order.
					if(model!=null)
					{
						modelList.Add(model);
					}
				}
			}
			// Zero rows give an empty list, not null.
			return modelList;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty condition, so the data layer decides what the full list means.
			return GetList("");
		}

		/// <summary>
		/// 根据条件获得记录数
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
			// Paging bounds are not checked here.
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}
        public DataSet GetListDetail(string strID)
        {
            // strID is passed as text without parsing.
            return dal.GetListDetail(strID);
        }

        public bool DeleteByID(int nID)
        {
            return dal.DeleteByID(nID);
        }
        public DataSet GetPreListDetail(string strUserID, string strStartDate)
        {
            // The user and start-date strings reach the data layer unchanged.
            return dal.GetPreListDetail(strUserID, strStartDate);
        }
		#endregion  BasicMethod
	}
}
