/*
 * Business-layer wrapper for task type records with only the basic methods. Each lookup, write,
 * count and paged query hands its arguments unchanged to a private DAL object. GetModelList
 * converts the first table of the DAL's filtered list through the DAL's row converter.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TaskTypeInfo
	/// </summary>
	public class TaskTypeInfo
	{
		/// <summary>
		/// Each instance owns one readonly DAL object, so instances share nothing through this
		/// field.
		/// </summary>
		private readonly Ixtalix.DAL.TaskTypeInfo dal=new Ixtalix.DAL.TaskTypeInfo();
		public TaskTypeInfo()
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
		public bool Exists(int TTI_Code)
		{
			return dal.Exists(TTI_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TaskTypeInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TaskTypeInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TTI_Code)
		{
			
			return dal.Delete(TTI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TTI_Codelist )
		{
			return dal.DeleteList(TTI_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TaskTypeInfo GetModel(int TTI_Code)
		{
			
			return dal.GetModel(TTI_Code);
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
		public List<Ixtalix.Model.TaskTypeInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped, which needs the DataSet to contain at least one
			// table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TaskTypeInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TaskTypeInfo> modelList = new List<Ixtalix.Model.TaskTypeInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TaskTypeInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Conversion is left to the DAL. A null result drops the row, so the list can
					// have fewer entries than dt.Rows.Count.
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
			// Passes an empty filter string to GetList, so the result depends on how the DAL
			// handles an empty condition.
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
			// Bounds and order text go to the DAL unchanged, and the DAL defines how they select a
			// page.
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
	}
}
