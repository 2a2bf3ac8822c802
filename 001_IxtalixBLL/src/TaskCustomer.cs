/*
 * Exposes task customer records to callers, forwarding each call unchanged to one data-access
 * object created with the instance. Key-based calls take a TC_Code integer, list calls a filter
 * string, and paged calls a filter, order and start and end index. DataTableToList maps each table
 * row to a typed model with three integer columns.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类TaskCustomer 的摘要说明。
	/// </summary>
	public class TaskCustomer
	{
		/// <summary>
		/// Created with each instance; every forwarding method uses this one object.
		/// </summary>
		private readonly Ixtalix.DAL.TaskCustomer dal=new Ixtalix.DAL.TaskCustomer();
		public TaskCustomer()
		{}
		#region  BasicMethod

		/// <summary>
		/// 返回最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		 /// </summary>
		public bool Exists(int TC_Code)
		{
			return dal.Exists(TC_Code);
		}

		/// <summary>
		/// 增加一条数据
		 /// </summary>
		public int Add(Ixtalix.Model.TaskCustomer model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		 /// </summary>
		public bool Update(Ixtalix.Model.TaskCustomer model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		 /// </summary>
		public bool Delete(int TC_Code)
		{
			
			return dal.Delete(TC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TC_Codelist )
		{
			return dal.DeleteList(TC_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TaskCustomer GetModel(int TC_Code)
		{
			
			return dal.GetModel(TC_Code);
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
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Ixtalix.Model.TaskCustomer> GetModelList(string strWhere)
        {
            // Only the first table of the returned DataSet is mapped; if there is none, Tables[0]
            // throws.
            DataSet ds = dal.GetList(strWhere);

            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTable转换为对应的对象实体
        /// </summary>
        public List<Ixtalix.Model.TaskCustomer> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TaskCustomer> modelList = new List<Ixtalix.Model.TaskCustomer>();
            int rowsCount = dt.Rows.Count;
            // A table with no rows yields an empty list, not null.
            if (rowsCount > 0)
            {
                Ixtalix.Model.TaskCustomer model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Ixtalix.Model.TaskCustomer();
                    // A NULL column comes back as DBNull, whose ToString is "", so it is skipped;
                    // a column the table lacks makes the indexer throw.
                    if (dt.Rows[n]["TC_Code"] != null && dt.Rows[n]["TC_Code"].ToString() != "")
                    {
                        model.TC_Code = int.Parse(dt.Rows[n]["TC_Code"].ToString());
                    }
                    if (dt.Rows[n]["TC_Calendar"] != null && dt.Rows[n]["TC_Calendar"].ToString() != "")
                    {
                        // TC_Calendar and TC_Customer must parse as whole numbers; for example "7"
                        // maps to 7, while "7a" throws and stops the whole conversion.
                        model.TC_Calendar = int.Parse(dt.Rows[n]["TC_Calendar"].ToString());
                    }
                    if (dt.Rows[n]["TC_Customer"] != null && dt.Rows[n]["TC_Customer"].ToString() != "")
                    {
                        model.TC_Customer = int.Parse(dt.Rows[n]["TC_Customer"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through this class's GetList with an empty filter, leaving its meaning to the
            // data-access query.
            return GetList("");
        }
        /// <summary>
        /// 总条数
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
            // The start and end index go to the data-access query unchanged; this method does no
            // range checks.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
        #endregion  ExtensionMethod
    }
}
