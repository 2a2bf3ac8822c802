/*
 * Business-layer access to HandPaperMain records keyed by an int ID. Unlike most classes in this
 * layer, it has no GetMaxId or Exists. The rest forward their arguments unchanged to the
 * same-named method of a private Ixtalix.DAL.HandPaperMain object. GetModelList reads the first
 * table of the data-access GetList and converts it through DataTableToList. A paged detail query
 * at the end takes three extra string arguments.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class HandPaperMain
	{
		/// <summary>
		/// Created once for each instance of this class and shared by all its calls.
		/// </summary>
		private readonly Ixtalix.DAL.HandPaperMain dal=new Ixtalix.DAL.HandPaperMain();
		public HandPaperMain()
		{}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.HandPaperMain model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.HandPaperMain model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			return dal.Delete(ID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			return dal.DeleteList(IDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.HandPaperMain GetModel(int ID)
		{
			
			return dal.GetModel(ID);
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
		public List<Ixtalix.Model.HandPaperMain> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Converts only the first table, and a DataSet with no tables makes this indexer
			// throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.HandPaperMain> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.HandPaperMain> modelList = new List<Ixtalix.Model.HandPaperMain>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.HandPaperMain model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row goes through the data-access mapper. A null model is dropped, so
					// the list may be shorter than the table, and an empty table gives an empty
					// list.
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
			// Passes an empty filter string through this class's GetList overload.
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
        /// The paging arguments and the user, type and name strings all go to the data layer
        /// unchanged, and none is checked here.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser,string strType, string strName)
        { 
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUser, strType, strName);
        }
		#endregion  BasicMethod
	}
}
