/*
 * Business-layer access to HandPaperAttachment records keyed by HPA_Code. Most methods forward
 * their arguments unchanged to the same-named method of a private Ixtalix.DAL.HandPaperAttachment
 * object. GetModelList reads the first table from the data-access GetList and turns it into models
 * with DataTableToList. The two paper-keyed methods at the end list or delete attachments through
 * the data layer.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class HandPaperAttachment
	{
		/// <summary>
		/// Created once for each instance of this class, so all its calls use one data-access
		/// object.
		/// </summary>
		private readonly Ixtalix.DAL.HandPaperAttachment dal=new Ixtalix.DAL.HandPaperAttachment();
		public HandPaperAttachment()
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
		public bool Exists(int HPA_Code)
		{
			return dal.Exists(HPA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.HandPaperAttachment model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.HandPaperAttachment model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int HPA_Code)
		{
			
			return dal.Delete(HPA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string HPA_Codelist )
		{
			return dal.DeleteList(HPA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.HandPaperAttachment GetModel(int HPA_Code)
		{
			
			return dal.GetModel(HPA_Code);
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
		public List<Ixtalix.Model.HandPaperAttachment> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is read, and a DataSet with no tables makes this indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.HandPaperAttachment> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.HandPaperAttachment> modelList = new List<Ixtalix.Model.HandPaperAttachment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.HandPaperAttachment model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The data-access mapper builds each model in table order. Null results are
					// skipped, and an empty table returns an empty list.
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
			// Runs this class's GetList overload with an empty filter string, so it follows any
			// change made there.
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
        /// The paper key is taken as a string and forwarded unchanged.
        /// </summary>
        public DataSet GetListByPaperID(string strPaperID)
        {
            return dal.GetListByPaperID(strPaperID);
        }
        /// <summary>
        /// The paper key here is an int, unlike the string in GetListByPaperID, so callers convert
        /// between the two forms.
        /// </summary>
        public bool DeleteByPaperID(int PaperID)
        {
            return dal.DeleteByPaperID(PaperID);
        }		
		#endregion  BasicMethod
	}
}
