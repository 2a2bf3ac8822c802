/*
 * Business-layer access to CustomerOrgSales records. Most methods forward their arguments
 * unchanged to the same-named method of a private Ixtalix.DAL.CustomerOrgSales object. Two paths
 * turn query results into models. GetModelList does this for a filtered list, and
 * GetModelListByPage does it for one page of the standard paged query. Both read the first table
 * of the DataSet and pass it to DataTableToList, which calls the data-access row mapper.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class CustomerOrgSales
	{
		/// <summary>
		/// Created once for each instance of this class, so all its calls share one data-access
		/// object.
		/// </summary>
		private readonly Ixtalix.DAL.CustomerOrgSales dal=new Ixtalix.DAL.CustomerOrgSales();
		public CustomerOrgSales()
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
		public bool Exists(int COS_Code)
		{
			return dal.Exists(COS_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.CustomerOrgSales model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CustomerOrgSales model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int COS_Code)
		{
			
			return dal.Delete(COS_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string COS_Codelist )
		{
			return dal.DeleteList(COS_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CustomerOrgSales GetModel(int COS_Code)
		{
			
			return dal.GetModel(COS_Code);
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
		public List<Ixtalix.Model.CustomerOrgSales> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table of the DataSet, and a DataSet with no tables makes this
			// indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.CustomerOrgSales> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.CustomerOrgSales> modelList = new List<Ixtalix.Model.CustomerOrgSales>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.CustomerOrgSales model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row is mapped through the data access. Rows that give null are left
					// out, so the list can be shorter than the table. An empty table yields an
					// empty list.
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
			// Goes through this class's GetList overload with an empty filter string.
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
        public DataSet GetRelationListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Takes the same four arguments as GetListByPage, but calls the data-access
            // GetRelationListByPage instead, so its rows need not match that method's rows.
            return dal.GetRelationListByPage(strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<Ixtalix.Model.CustomerOrgSales> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Runs the same query as GetListByPage, then converts that query's first table through
            // DataTableToList. The page therefore comes back as models, with null mapper results
            // dropped.
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
            return DataTableToList(ds.Tables[0]);
        }
		#endregion  BasicMethod
	}
}
