/*
 * Serves RoleInfo records by forwarding lookups, counts, inserts, updates, deletes and paged
 * queries to an Ixtalix.DAL.RoleInfo instance. DataTableToList maps rows into models itself, and
 * both GetModelList and GetModelListByPage rely on it. The first uses the first table of
 * dal.GetList; the second uses the first table of one page from dal.GetListByPage.
 * GetMenuListByPage forwards a role number with paging arguments and returns the dal's DataSet as
 * is.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// RoleInfo
	/// </summary>
	public class RoleInfo
	{
		/// <summary>
		/// Shared by all methods; arguments reach it unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.RoleInfo dal=new Ixtalix.DAL.RoleInfo();
		public RoleInfo()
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
		public bool Exists(int RI_Code)
		{
			return dal.Exists(RI_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.RoleInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.RoleInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int RI_Code)
		{
			
			return dal.Delete(RI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string RI_Codelist )
		{
			return dal.DeleteList(RI_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.RoleInfo GetModel(int RI_Code)
		{
			
			return dal.GetModel(RI_Code);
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
		public List<Ixtalix.Model.RoleInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only Tables[0], which must exist.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.RoleInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.RoleInfo> modelList = new List<Ixtalix.Model.RoleInfo>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.RoleInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A fresh model per row. Skipped columns leave the constructor's values in
					// place.
					model = new Ixtalix.Model.RoleInfo();
					// A database NULL comes back as DBNull, whose ToString() is empty, so the
					// second test skips it. A column missing from the table throws.
					if(dt.Rows[n]["RI_Code"]!=null && dt.Rows[n]["RI_Code"].ToString()!="")
					{
						model.RI_Code=int.Parse(dt.Rows[n]["RI_Code"].ToString());
					}
					if(dt.Rows[n]["RI_Name"]!=null && dt.Rows[n]["RI_Name"].ToString()!="")
					{
						model.RI_Name=dt.Rows[n]["RI_Name"].ToString();
					}
					if(dt.Rows[n]["RI_Memo"]!=null && dt.Rows[n]["RI_Memo"].ToString()!="")
					{
						model.RI_Memo=dt.Rows[n]["RI_Memo"].ToString();
					}
					if(dt.Rows[n]["RI_Parent"]!=null && dt.Rows[n]["RI_Parent"].ToString()!="")
					{
						// RI_Parent, like RI_Code, is parsed with int.Parse and throws on
						// non-numeric text.
						model.RI_Parent=int.Parse(dt.Rows[n]["RI_Parent"].ToString());
					}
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
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<Ixtalix.Model.RoleInfo> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
            // Same conversion as GetModelList, but over one page from dal.GetListByPage, again
            // reading only Tables[0].
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetMenuListByPage(string strWhere, string orderby, int startIndex, int endIndex, int nRole)
        {
            // nRole is forwarded along with the paging arguments. The raw DataSet is returned
            // rather than models.
            return dal.GetMenuListByPage(strWhere, orderby, startIndex, endIndex, nRole);
        }
		#endregion  BasicMethod
	}
}
