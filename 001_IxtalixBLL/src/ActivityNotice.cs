/*
 * Wraps the data-access ActivityNotice class in a business layer whose methods each forward their
 * arguments to one shared data-access instance and return its result unchanged. The only logic of
 * its own is in GetModelList, which fetches a DataSet and hands its first table to
 * DataTableToList, and in GetAllList, which goes through this class's own GetList overload. Rows
 * become model objects through the data layer's DataRowToModel, so column mapping lives there
 * rather than here.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类ActivityNotice 的摘要说明。
	/// </summary>
	public class ActivityNotice
	{
		/// <summary>
		/// Created once per business object and never reassigned, so all calls on one instance go
		/// through the same data-access object.
		/// </summary>
		private readonly Ixtalix.DAL.ActivityNotice dal=new Ixtalix.DAL.ActivityNotice();
		public ActivityNotice()
		{}
		#region  成员方法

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
		public bool Exists(int AN_Code)
		{
			return dal.Exists(AN_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.ActivityNotice model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ActivityNotice model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AN_Code)
		{
			return dal.Delete(AN_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AN_Codelist )
		{
			return dal.DeleteList(AN_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ActivityNotice GetModel(int AN_Code)
		{
			
			return dal.GetModel(AN_Code);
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
		public List<Ixtalix.Model.ActivityNotice> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is used; a DataSet with no tables makes this indexer throw
			// rather than return an empty list.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.ActivityNotice>
		/// </summary>
		public List<Ixtalix.Model.ActivityNotice> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ActivityNotice> modelList = new List<Ixtalix.Model.ActivityNotice>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.ActivityNotice model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Rows for which DataRowToModel yields null are dropped, so the list can be
					// shorter than the table; an empty table returns an empty list, not null.
					if (model != null)
					{
						modelList.Add(model);
					}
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
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
	
		#endregion  成员方法
	}
}
