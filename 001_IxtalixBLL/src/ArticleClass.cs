/*
 * Business-layer class for article classes that adds no rules of its own. Each public method hands
 * its arguments to one data-access object and returns that object's result. The only local logic
 * is DataTableToList, which turns the rows of a DataTable into models with the data-access row
 * mapper. Filter text, ordering and paging bounds pass through unchanged, so their meaning is set
 * by the data-access layer.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// ArticleClass
	/// </summary>
	public class ArticleClass
	{
		/// <summary>
		/// Created once per instance and shared by all methods; because it is readonly, every call
		/// on this object goes through the same data-access instance.
		/// </summary>
		private readonly Ixtalix.DAL.ArticleClass dal=new Ixtalix.DAL.ArticleClass();
		public ArticleClass()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取得文章分类表新的顺序号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AC_Code)
		{
			return dal.Exists(AC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.ArticleClass model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ArticleClass model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AC_Code)
		{
			
			return dal.Delete(AC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AC_Codelist )
		{
			return dal.DeleteList(AC_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ArticleClass GetModel(int AC_Code)
		{
			
			return dal.GetModel(AC_Code);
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
		public List<Ixtalix.Model.ArticleClass> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is read; a DataSet with no tables makes
			// this indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 把数据表转换为类
		/// </summary>
		public List<Ixtalix.Model.ArticleClass> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ArticleClass> modelList = new List<Ixtalix.Model.ArticleClass>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop, so the caller gets an empty list, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.ArticleClass model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = dal.DataRowToModel(dt.Rows[n]);
					// Rows that the mapper returns as null are dropped, so the list can be shorter
					// than the table.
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
			// Goes through this class's own GetList with an empty filter instead of calling the
			// data-access object directly.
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

		#endregion  BasicMethod
	}
}
