/*
 * Business-layer facade for DocPrivilPersonExclude rows that forwards all data access to one
 * Ixtalix.DAL.DocPrivilPersonExclude instance and passes the results back unchanged.
 * DataTableToList maps the three columns DPPE_Code, DPPE_Doc and DPPE_Person itself instead of
 * calling the DAL, so a table lacking any of them cannot be converted. GetModelList reads the
 * first table of dal.GetList's result and feeds it to that mapper.
 */
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// DocPrivilPersonExclude
	/// </summary>
	public class DocPrivilPersonExclude
	{
        /// <summary>
        /// Built once per facade by the field initializer.
        /// </summary>
        private readonly Ixtalix.DAL.DocPrivilPersonExclude dal=new Ixtalix.DAL.DocPrivilPersonExclude();
		public DocPrivilPersonExclude()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大Id
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int DPPE_Code)
		{
			return dal.Exists(DPPE_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DocPrivilPersonExclude model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocPrivilPersonExclude model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DPPE_Code)
		{
			
			return dal.Delete(DPPE_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DPPE_Codelist )
		{
			return dal.DeleteList(DPPE_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocPrivilPersonExclude GetModel(int DPPE_Code)
		{
			
			return dal.GetModel(DPPE_Code);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
        /// 获得数据列表
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top, strWhere, filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DocPrivilPersonExclude> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Tables[0] must exist; a DataSet with no tables throws IndexOutOfRangeException here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DocPrivilPersonExclude> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.DocPrivilPersonExclude> modelList = new List<Ixtalix.Model.DocPrivilPersonExclude>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.DocPrivilPersonExclude model;
				for (int n = 0; n < rowsCount; n++)
				{
					model=new Ixtalix.Model.DocPrivilPersonExclude();
					// An empty ToString() result, which is what DBNull gives, leaves the int
					// property at its default. Any other text must parse as an int, or
					// FormatException stops the conversion. For example, a cell holding 42 sets
					// DPPE_Code to 42, while a NULL leaves it unset.
					if(dt.Rows[n]["DPPE_Code"]!=null && dt.Rows[n]["DPPE_Code"].ToString()!="")
					{
						model.DPPE_Code=int.Parse(dt.Rows[n]["DPPE_Code"].ToString());
					}
					if(dt.Rows[n]["DPPE_Doc"]!=null && dt.Rows[n]["DPPE_Doc"].ToString()!="")
					{
						model.DPPE_Doc=int.Parse(dt.Rows[n]["DPPE_Doc"].ToString());
					}
					if(dt.Rows[n]["DPPE_Person"]!=null && dt.Rows[n]["DPPE_Person"].ToString()!="")
					{
						model.DPPE_Person=int.Parse(dt.Rows[n]["DPPE_Person"].ToString());
					}
					// Each row produces exactly one model, so the list length always equals
					// dt.Rows.Count.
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
			// Passes an empty string to this class's own GetList, which forwards it to the DAL.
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

		#endregion  BasicMethod
	}
}
