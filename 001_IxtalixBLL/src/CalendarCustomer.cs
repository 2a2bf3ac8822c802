/*
 * Forwards storage operations for CalendarCustomer rows to one data-access object, keyed by an
 * integer CC_Code. GetModelList fetches a DataSet and DataTableToList turns its first table into
 * models, parsing each of the three columns as an integer. Paged and top-N queries come back as
 * raw DataSets and are not mapped.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类CalendarCustomer 的摘要说明。
	/// </summary>
	public class CalendarCustomer
	{
		/// <summary>
		/// Created once per instance; all data access in this class goes through it.
		/// </summary>
		private readonly Ixtalix.DAL.CalendarCustomer dal=new Ixtalix.DAL.CalendarCustomer();
		public CalendarCustomer()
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
		public bool Exists(int CC_Code)
		{
			return dal.Exists(CC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.CalendarCustomer model)
		{
			// Returns the data layer's bool result directly, with no checks of the model first.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CalendarCustomer model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CC_Code)
		{
			
			return dal.Delete(CC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string CC_Codelist )
		{
			return dal.DeleteList(CC_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CalendarCustomer GetModel(int CC_Code)
		{
			
			return dal.GetModel(CC_Code);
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
		public List<Ixtalix.Model.CalendarCustomer> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Maps only the first table; a DataSet without tables makes Tables[0] throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得数据实体列表
		/// </summary>
		public List<Ixtalix.Model.CalendarCustomer> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.CalendarCustomer> modelList = new List<Ixtalix.Model.CalendarCustomer>();
			int rowsCount = dt.Rows.Count;
			// With zero rows the loop is skipped and the fresh empty list is returned, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.CalendarCustomer model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.CalendarCustomer();
					// DBNull gives an empty ToString(), so null cells are skipped and keep the
					// model default; any non-integer text throws FormatException from int.Parse. A
					// missing column throws from the indexer.
					if(dt.Rows[n]["CC_Code"]!=null && dt.Rows[n]["CC_Code"].ToString()!="")
					{
						model.CC_Code=int.Parse(dt.Rows[n]["CC_Code"].ToString());
					}
					if(dt.Rows[n]["CC_Calendar"]!=null && dt.Rows[n]["CC_Calendar"].ToString()!="")
					{
						model.CC_Calendar=int.Parse(dt.Rows[n]["CC_Calendar"].ToString());
					}
					if(dt.Rows[n]["CC_Customer"]!=null && dt.Rows[n]["CC_Customer"].ToString()!="")
					{
						model.CC_Customer=int.Parse(dt.Rows[n]["CC_Customer"].ToString());
					}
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
			// Uses this class's GetList(string), so any change there carries over.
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
