/*
 * Forwards customer-assignment operations to a data-access object and returns its results
 * unchanged. DataTableToList maps rows to models itself, reading the TC_Code, TC_Calendar and
 * TC_Customer columns by name and parsing each as an integer. GetModelList connects the two by
 * mapping the first table that GetList returns.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 客户关系表业务逻辑类AssignCustomer 的摘要说明。
	/// </summary>
	public class AssignCustomer
	{
		/// <summary>
		/// One data-access object per instance, used by every method.
		/// </summary>
		private readonly Ixtalix.DAL.AssignCustomer dal=new Ixtalix.DAL.AssignCustomer();
		public AssignCustomer()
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
		public bool Exists(int TC_Code)
		{
			return dal.Exists(TC_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AssignCustomer model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignCustomer model)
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
		public Ixtalix.Model.AssignCustomer GetModel(int TC_Code)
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

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AssignCustomer> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is mapped; a DataSet with no tables makes this indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AssignCustomer> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AssignCustomer> modelList = new List<Ixtalix.Model.AssignCustomer>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AssignCustomer model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.AssignCustomer();
					// A DBNull column prints as "" and is skipped, so the integer property keeps
					// its default. For example, a row with TC_Calendar NULL and TC_Customer "8"
					// yields a model with the default calendar value and customer 8.
					if(dt.Rows[n]["TC_Code"]!=null && dt.Rows[n]["TC_Code"].ToString()!="")
					{
						// int.Parse accepts only integer text; any other text throws
						// FormatException and aborts the list.
						model.TC_Code=int.Parse(dt.Rows[n]["TC_Code"].ToString());
					}
					if(dt.Rows[n]["TC_Calendar"]!=null && dt.Rows[n]["TC_Calendar"].ToString()!="")
					{
						model.TC_Calendar=int.Parse(dt.Rows[n]["TC_Calendar"].ToString());
					}
					if(dt.Rows[n]["TC_Customer"]!=null && dt.Rows[n]["TC_Customer"].ToString()!="")
					{
						model.TC_Customer=int.Parse(dt.Rows[n]["TC_Customer"].ToString());
					}
					// Every row is added, so the list length always equals the table's row count.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Delegates with an empty condition; the data-access layer decides what that selects.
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
            // Start and end indices go through untouched; the data-access layer defines whether
            // they are inclusive or zero-based.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethod
	}
}
