/*
 * Business-layer access to article attachment records. Most methods forward their arguments
 * unchanged to the same-named method of a private Ixtalix.DAL.ArticleAttach object and return its
 * result. GetModelList runs the data-access GetList and turns the first table of the result into
 * models, row by row. The two article-keyed methods at the end also pass their key straight
 * through.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class ArticleAttach
	{
		/// <summary>
		/// Built once for each instance of this class, so all calls on that instance share one
		/// data-access object.
		/// </summary>
		private readonly Ixtalix.DAL.ArticleAttach dal=new Ixtalix.DAL.ArticleAttach();
		public ArticleAttach()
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
		public bool Exists(int AA_Code)
		{
			return dal.Exists(AA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.ArticleAttach model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ArticleAttach model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AA_Code)
		{
			
			return dal.Delete(AA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AA_Codelist )
		{
			return dal.DeleteList(AA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ArticleAttach GetModel(int AA_Code)
		{
			
			return dal.GetModel(AA_Code);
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
		public List<Ixtalix.Model.ArticleAttach> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table of the DataSet, and a DataSet without tables makes this
			// indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.ArticleAttach> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ArticleAttach> modelList = new List<Ixtalix.Model.ArticleAttach>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.ArticleAttach model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The data-access row mapper builds each model. Null results are skipped, so
					// the list may hold fewer items than the table has rows. An empty table yields
					// an empty list.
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
		/// 获得所有的数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Uses this class's GetList overload with an empty filter string, so any change to
			// that overload reaches this method too.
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
        /// Takes the article key as an int, while GetListByArticleID below takes it as a string, so
        /// a caller holding one form must convert it for the other call.
        /// </summary>
        public bool DeleteByArticleID(int nAnnouncement)
        {
            return dal.DeleteByArticleID(nAnnouncement);
        }
        /// <summary>
        /// 根据公告获取附件列表
        /// </summary>
        public DataSet GetListByArticleID(string strAnnouncement)
        {
            // The string is handed over unchanged, and nothing here checks that it holds a number.
            return dal.GetListByArticleID(strAnnouncement);
        } 
		#endregion  BasicMethod
	}
}
