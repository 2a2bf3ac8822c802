/*
 * Business-layer wrapper for base-info records, each with a code, name, remark and use flag.
 * Lookups, writes, counts and paged lists go straight to a private DAL object. GetModelList takes
 * the first table of the DAL's filtered list and maps it in DataTableToList, which reads each
 * column itself. GetTreeList takes no arguments and returns the DAL's tree-shaped query as a
 * DataSet.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BaseInfo
	/// </summary>
	public class BaseInfo
	{
		/// <summary>
		/// Each instance creates its own readonly DAL object, so instances share no state through
		/// this field.
		/// </summary>
		private readonly Ixtalix.DAL.BaseInfo dal=new Ixtalix.DAL.BaseInfo();
		public BaseInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 查询数据库中当前最大编号
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int BI_BaseCode)
		{
			return dal.Exists(BI_BaseCode);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BaseInfo model)
		{
            return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BaseInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BI_BaseCode)
		{
			
			return dal.Delete(BI_BaseCode);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BI_BaseCodelist )
		{
			return dal.DeleteList(BI_BaseCodelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BaseInfo GetModel(int BI_BaseCode)
		{
			
			return dal.GetModel(BI_BaseCode);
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
		public List<Ixtalix.Model.BaseInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, and a DataSet without tables would throw at
			// Tables[0].
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.BaseInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BaseInfo> modelList = new List<Ixtalix.Model.BaseInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BaseInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model is created for each row, and columns are copied one by one, so a
					// skipped column leaves that property at the model's default.
					model = new Ixtalix.Model.BaseInfo();
					// DBNull turns into an empty string through ToString, so NULL codes are
					// skipped rather than parsed. Text like "12" parses to 12, while non-integer
					// text makes int.Parse throw and stops the whole conversion.
					if(dt.Rows[n]["BI_BaseCode"]!=null && dt.Rows[n]["BI_BaseCode"].ToString()!="")
					{
						model.BI_BaseCode=int.Parse(dt.Rows[n]["BI_BaseCode"].ToString());
					}
					if(dt.Rows[n]["BI_Name"]!=null && dt.Rows[n]["BI_Name"].ToString()!="")
					{
					// Name and remark are kept as text, and an empty stored string is treated the
					// same as NULL.
					model.BI_Name=dt.Rows[n]["BI_Name"].ToString();
					}
					if(dt.Rows[n]["BI_Remark"]!=null && dt.Rows[n]["BI_Remark"].ToString()!="")
					{
					model.BI_Remark=dt.Rows[n]["BI_Remark"].ToString();
					}
					if(dt.Rows[n]["BI_UseFlag"]!=null && dt.Rows[n]["BI_UseFlag"].ToString()!="")
					{
						model.BI_UseFlag=int.Parse(dt.Rows[n]["BI_UseFlag"].ToString());
					}
					// Rows are never filtered out here, so every row in the table produces one
					// model.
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
			// Uses an empty filter string, and what that returns is up to the DAL.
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
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// 获得树数据
        /// </summary>
        public DataSet GetTreeList()
        {
            // No filter or ordering is passed, so the shape and order of the tree rows come
            // entirely from the DAL query.
            return dal.GetTreeList();
        }

		#endregion  ExtensionMethod
	}
}
