/*
 * Gives customer-organisation target records a business layer that forwards each call to the
 * data-access object in dal. List calls return DataSets. GetModelList and GetModelListByPage both
 * take the first table of their query and pass it to DataTableToList, which maps rows through the
 * data layer's DataRowToModel. GetRelationListByPage returns the data layer's paged relation query
 * as it is. WriteTDZ hands a DataTable, a table name and a column collection to the data layer's
 * WriteTDZ.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类CustomerOrgTarget 的摘要说明。
	/// </summary>
	public class CustomerOrgTarget
	{
		/// <summary>
		/// One data-access object per CustomerOrgTarget instance, fixed at construction.
		/// </summary>
		private readonly Ixtalix.DAL.CustomerOrgTarget dal=new Ixtalix.DAL.CustomerOrgTarget();
		public CustomerOrgTarget()
		{}
		#region  BasicMethod
        /// <summary>
        /// 得到序号最大Id
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int COT_Code)
		{
			return dal.Exists(COT_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.CustomerOrgTarget model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CustomerOrgTarget model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int COT_Code)
		{
			
			return dal.Delete(COT_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string COT_Codelist )
		{
			return dal.DeleteList(COT_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CustomerOrgTarget GetModel(int COT_Code)
		{
			
			return dal.GetModel(COT_Code);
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
		public List<Ixtalix.Model.CustomerOrgTarget> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table, so an empty DataSet makes Tables[0] throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获取泛型列表
		/// </summary>
		public List<Ixtalix.Model.CustomerOrgTarget> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.CustomerOrgTarget> modelList = new List<Ixtalix.Model.CustomerOrgTarget>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.CustomerOrgTarget model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The data layer's DataRowToModel does the column mapping. A null result is
					// skipped, so the list can hold fewer items than the table has rows.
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
			return dal.GetListByPage( strWhere,  orderby,  startIndex,  endIndex);
		}

        /// <summary>
        /// 根据客户类型查询客户和指标值
        /// </summary>
        public DataSet GetRelationListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {          
            // The result is the data layer's DataSet, untouched and not mapped to models, so its
            // columns are whatever that relation query selects.
            return dal.GetRelationListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 获取客户组织指标
        /// </summary>
        public List<Ixtalix.Model.CustomerOrgTarget> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Runs the same paged query as GetListByPage and converts its first table, so that
            // query's columns must be ones DataRowToModel can read.
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 写入图定字弹出框内容
        /// </summary>
        public void WriteTDZ(DataTable dt, string TabelName, DataColumnCollection dtColum)
        {
            // The table, target name and column collection are forwarded unchanged, and any
            // checking or writing happens in the data layer.
            dal.WriteTDZ(dt, TabelName, dtColum);
        }
		#endregion  BasicMethod
	}
}
