/*
 * Business-layer class for system base detail entries, the value rows grouped under a base ID.
 * Standard calls keyed by SBD_DetailCode forward to one data-access object. GetListByBaseID lists
 * the rows of one base ID. DataTableToList maps five columns into models by hand, copying a column
 * only when its text is non-empty and parsing the numeric ones with int.Parse, and every row
 * becomes one list entry.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// SysBaseDetail
	/// </summary>
	public class SysBaseDetail
	{
		/// <summary>
		/// One readonly data-access instance, created with this object and used by every method.
		/// </summary>
		private readonly Ixtalix.DAL.SysBaseDetail dal=new Ixtalix.DAL.SysBaseDetail();
		public SysBaseDetail()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取得系统基础明细表新的顺序号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int SBD_DetailCode)
		{
			return dal.Exists(SBD_DetailCode);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.SysBaseDetail model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.SysBaseDetail model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int SBD_DetailCode)
		{
			
			return dal.Delete(SBD_DetailCode);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SBD_DetailCodelist )
		{
			return dal.DeleteList(SBD_DetailCodelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.SysBaseDetail GetModel(int SBD_DetailCode)
		{
			
			return dal.GetModel(SBD_DetailCode);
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
		public List<Ixtalix.Model.SysBaseDetail> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is read; a DataSet with no tables throws here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 把数据表转换为类
		/// </summary>
		public List<Ixtalix.Model.SysBaseDetail> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.SysBaseDetail> modelList = new List<Ixtalix.Model.SysBaseDetail>();
			int rowsCount = dt.Rows.Count;
			// An empty table returns an empty list, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.SysBaseDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new Ixtalix.Model.SysBaseDetail();
					// A DBNull cell gives an empty string, so this check skips NULL values, and a
					// missing column name throws from the indexer. Example: a cell holding 7
					// becomes "7" and then 7.
					if(dt.Rows[n]["SBD_DetailCode"]!=null && dt.Rows[n]["SBD_DetailCode"].ToString()!="")
					{
						model.SBD_DetailCode=int.Parse(dt.Rows[n]["SBD_DetailCode"].ToString());
					}
					if(dt.Rows[n]["SBD_BaseID"]!=null && dt.Rows[n]["SBD_BaseID"].ToString()!="")
					{
						// The parent base ID is parsed as an integer; non-integer text throws and
						// stops the conversion.
						model.SBD_BaseID=int.Parse(dt.Rows[n]["SBD_BaseID"].ToString());
					}
					if(dt.Rows[n]["SBD_Value"]!=null && dt.Rows[n]["SBD_Value"].ToString()!="")
					{
						// The value is kept as text, so whatever the column holds arrives as its
						// string form.
						model.SBD_Value=dt.Rows[n]["SBD_Value"].ToString();
					}
					if(dt.Rows[n]["SBD_UseFlag"]!=null && dt.Rows[n]["SBD_UseFlag"].ToString()!="")
					{
						// Parsed as an integer; this code gives the flag values no meaning.
						model.SBD_UseFlag=int.Parse(dt.Rows[n]["SBD_UseFlag"].ToString());
					}
					if(dt.Rows[n]["SBD_Order"]!=null && dt.Rows[n]["SBD_Order"].ToString()!="")
					{
						// Parsed as an integer; this conversion keeps the table's row order and
						// does not sort by it.
						model.SBD_Order=int.Parse(dt.Rows[n]["SBD_Order"].ToString());
					}
					// No null check is applied, so each row adds exactly one model, even one with
					// every column empty.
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
			// Goes through this class's GetList with an empty filter.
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
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 根据基础类型代码获取基础明细
		/// </summary>
		public DataSet GetListByBaseID(int nBaseID)
		{
		    // Returns the data-access DataSet as it is; callers who want models can pass its first
		    // table to DataTableToList.
		    return dal.GetListByBaseID(nBaseID);
		}

		#endregion  BasicMethod
	}
}
