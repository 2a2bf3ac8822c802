/*
 * Serves AnnouncementSignRole records through a thin layer over an
 * Ixtalix.DAL.AnnouncementSignRole instance. Every lookup, count, insert, update, delete and paged
 * query is forwarded unchanged. The only work done here is turning a DataTable into a list of
 * models. GetModelList takes the first table of the DataSet returned by dal.GetList and passes it
 * to DataTableToList, which leaves the mapping of each row to the dal.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AnnouncementSignRole
	/// </summary>
	public class AnnouncementSignRole
	{
		/// <summary>
		/// Created with the object and used by every method. No method here checks or alters its
		/// arguments before passing them on.
		/// </summary>
		private readonly Ixtalix.DAL.AnnouncementSignRole dal=new Ixtalix.DAL.AnnouncementSignRole();
		public AnnouncementSignRole()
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
		public bool Exists(int ASR_Code)
		{
			return dal.Exists(ASR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AnnouncementSignRole model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AnnouncementSignRole model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ASR_Code)
		{
			
			return dal.Delete(ASR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string ASR_Codelist )
		{
			return dal.DeleteList(ASR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AnnouncementSignRole GetModel(int ASR_Code)
		{
			
			return dal.GetModel(ASR_Code);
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
		public List<Ixtalix.Model.AnnouncementSignRole> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is read, so the DataSet from dal.GetList must hold at least one table
			// or the indexer throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AnnouncementSignRole> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AnnouncementSignRole> modelList = new List<Ixtalix.Model.AnnouncementSignRole>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.AnnouncementSignRole model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Mapping a row is left to the dal. A null result drops that row, so the list
					// can be shorter than dt.Rows.Count.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			// An empty table skips the loop and yields an empty list rather than null.
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Forwards an empty filter string to the one-argument GetList above.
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
