/*
 * Business-layer pass-through for project document attachment records: each method hands its
 * arguments unchanged to a single data-access object and returns its answer. Besides add, update,
 * delete, lookup and paging, it forwards project-scoped deletion and listing. GetModelList reads
 * the first table of the GetList result and converts rows through DataTableToList, which skips
 * rows the data-access layer maps to null.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// ActivityProjectDocAttach
	/// </summary>
	public class ActivityProjectDocAttach
	{
		/// <summary>
		/// One data-access object per BLL instance, used by every method below.
		/// </summary>
		private readonly Ixtalix.DAL.ActivityProjectDocAttach dal=new Ixtalix.DAL.ActivityProjectDocAttach();
		public ActivityProjectDocAttach()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大的ID
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int APDA_Code)
		{
			return dal.Exists(APDA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.ActivityProjectDocAttach model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ActivityProjectDocAttach model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int APDA_Code)
		{
			return dal.Delete(APDA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string APDA_Codelist )
		{
			return dal.DeleteList(APDA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ActivityProjectDocAttach GetModel(int APDA_Code)
		{
			
			return dal.GetModel(APDA_Code);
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
		public List<Ixtalix.Model.ActivityProjectDocAttach> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is converted, so the DataSet returned by GetList must hold at least
			// one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将表结构DataTable转换为List
		/// </summary>
		public List<Ixtalix.Model.ActivityProjectDocAttach> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ActivityProjectDocAttach> modelList = new List<Ixtalix.Model.ActivityProjectDocAttach>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop and returns an empty list rather than null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.ActivityProjectDocAttach model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Rows for which DataRowToModel returns null are omitted, so three rows with
					// one unmapped row produce a two-item list in the original order.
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
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 依据项目编号删除附件记录
		/// </summary>
		public bool DeleteByProjectID(int nProject)
		{
			// Takes the project number as an int, whereas GetListByProjectID and
			// GetListPageByProjectID below take it as a string, so callers must convert
			// accordingly.
			return dal.DeleteByProjectID(nProject);
		}
		/// <summary>
		/// 依据项目编号获得项目文档信息
		/// </summary>
		public DataSet GetListByProjectID(string strProject)
		{
			return dal.GetListByProjectID(strProject);
		}
		/// <summary>
		/// 分页获取数据列表 依据项目编号
		/// </summary>
		public DataSet GetListPageByProjectID(string strWhere, string orderby, int startIndex, int endIndex,string strProject)
		{
			// The project number is passed as a separate argument next to strWhere and the paging
			// bounds, all forwarded unchanged.
			return dal.GetListPageByProjectID(strWhere, orderby, startIndex, endIndex,strProject);
		}

		#endregion  BasicMethod
	}
}
