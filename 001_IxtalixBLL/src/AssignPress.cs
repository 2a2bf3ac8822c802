/*
 * Serves AssignPress records by forwarding lookups, counts, inserts, updates, deletes and paged
 * queries unchanged to an Ixtalix.DAL.AssignPress instance. The only local logic is the conversion
 * of a DataTable into models. GetModelList sends the first table from dal.GetList through
 * DataTableToList, and that method calls dal.DataRowToModel once per row.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AssignPress
	/// </summary>
	public class AssignPress
	{
		/// <summary>
		/// One instance per AssignPress object, shared by all methods. Arguments such as filter and
		/// order strings reach it exactly as the caller gave them.
		/// </summary>
		private readonly Ixtalix.DAL.AssignPress dal=new Ixtalix.DAL.AssignPress();
		public AssignPress()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TP_Code)
		{
			return dal.Exists(TP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AssignPress model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignPress model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TP_Code)
		{
			
			return dal.Delete(TP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TP_Codelist )
		{
			return dal.DeleteList(TP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AssignPress GetModel(int TP_Code)
		{
			
			return dal.GetModel(TP_Code);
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
		public List<Ixtalix.Model.AssignPress> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads Tables[0] only, so a DataSet with no tables makes this throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AssignPress> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AssignPress> modelList = new List<Ixtalix.Model.AssignPress>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.AssignPress model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The dal builds each model. A null return is skipped, so rows it rejects do
					// not appear in the result.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			// With zero rows the loop never runs and an empty list comes back.
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		/// <summary>
		/// 获得记录总数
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
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}

		#endregion  BasicMethod
	}
}
