/*
 * Serves MenuInfo records by forwarding lookups, counts, inserts, updates, deletes and paged
 * queries to an Ixtalix.DAL.MenuInfo instance. DataTableToList maps each row into a model here,
 * copying text columns directly and parsing the integer ones. GetModelList runs the first table
 * from dal.GetList through that mapping. The other list methods return the dal's DataSet without
 * converting it.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// MenuInfo
	/// </summary>
	public class MenuInfo
	{
		/// <summary>
		/// Used by all methods. Filters and other arguments pass through unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.MenuInfo dal=new Ixtalix.DAL.MenuInfo();
		public MenuInfo()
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
		public bool Exists(int MI_Code)
		{
			return dal.Exists(MI_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MenuInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MenuInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MI_Code)
		{
			
			return dal.Delete(MI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MI_Codelist )
		{
			return dal.DeleteList(MI_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MenuInfo GetModel(int MI_Code)
		{
			
			return dal.GetModel(MI_Code);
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
		public List<Ixtalix.Model.MenuInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Converts only Tables[0], so the DataSet must contain at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.MenuInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.MenuInfo> modelList = new List<Ixtalix.Model.MenuInfo>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.MenuInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model for each row. Any field not set below keeps its constructor
					// value.
					model = new Ixtalix.Model.MenuInfo();
					// The indexer gives DBNull, not null, for a database NULL, and its ToString()
					// is empty, so the empty-string test skips NULLs. A missing column throws
					// instead.
					if(dt.Rows[n]["MI_Code"]!=null && dt.Rows[n]["MI_Code"].ToString()!="")
					{
						model.MI_Code=int.Parse(dt.Rows[n]["MI_Code"].ToString());
					}
					if(dt.Rows[n]["MI_Name"]!=null && dt.Rows[n]["MI_Name"].ToString()!="")
					{
						model.MI_Name=dt.Rows[n]["MI_Name"].ToString();
					}
					if(dt.Rows[n]["MI_Flag"]!=null && dt.Rows[n]["MI_Flag"].ToString()!="")
					{
						model.MI_Flag=dt.Rows[n]["MI_Flag"].ToString();
					}
					// Besides MI_Code, only MI_Parent and MI_Position are parsed as integers;
					// non-numeric text in any of them makes int.Parse throw and aborts the list.
					if(dt.Rows[n]["MI_Parent"]!=null && dt.Rows[n]["MI_Parent"].ToString()!="")
					{
						model.MI_Parent=int.Parse(dt.Rows[n]["MI_Parent"].ToString());
					}
					if(dt.Rows[n]["MI_Resource"]!=null && dt.Rows[n]["MI_Resource"].ToString()!="")
					{
						model.MI_Resource=dt.Rows[n]["MI_Resource"].ToString();
					}
					if(dt.Rows[n]["MI_Position"]!=null && dt.Rows[n]["MI_Position"].ToString()!="")
					{
						model.MI_Position=int.Parse(dt.Rows[n]["MI_Position"].ToString());
					}
					if(dt.Rows[n]["MI_Content"]!=null && dt.Rows[n]["MI_Content"].ToString()!="")
					{
						model.MI_Content=dt.Rows[n]["MI_Content"].ToString();
					}
					// Each row adds exactly one model, so the list length equals dt.Rows.Count.
					modelList.Add(model);
				}
			}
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
