/*
 * Business-layer class for daily report detail rows that forwards each call to one data-access
 * object. Along with the standard calls keyed by BRDD_Code, it can list or delete all detail rows
 * of one daily report, using that report's ID. DataTableToList converts rows into models with the
 * data-access row mapper and skips rows that map to null.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinReportDayDetail
	/// </summary>
	public class BulletinReportDayDetail
	{
		/// <summary>
		/// Created once per instance and never replaced, so all methods share this data-access
		/// object.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportDayDetail dal=new Ixtalix.DAL.BulletinReportDayDetail();
		public BulletinReportDayDetail()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取得日报明细表新的顺序号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int BRDD_Code)
		{
			return dal.Exists(BRDD_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReportDayDetail model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportDayDetail model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRDD_Code)
		{
			
			return dal.Delete(BRDD_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRDD_Codelist )
		{
			return dal.DeleteList(BRDD_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportDayDetail GetModel(int BRDD_Code)
		{
			
			return dal.GetModel(BRDD_Code);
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
		public List<Ixtalix.Model.BulletinReportDayDetail> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted; a DataSet with no tables throws at this index.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 把数据表转换为类
		/// </summary>
		public List<Ixtalix.Model.BulletinReportDayDetail> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReportDayDetail> modelList = new List<Ixtalix.Model.BulletinReportDayDetail>();
			int rowsCount = dt.Rows.Count;
			// An empty table gives an empty list, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReportDayDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = dal.DataRowToModel(dt.Rows[n]);
					// Null results from the mapper are left out, so the result count can be lower
					// than the row count.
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
			// Calls this class's own GetList with an empty filter.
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
		/// <summary>
		/// 获取单个日报的日报明细表
		/// </summary>
		public DataSet GetListDetail(string strID)
		{
		    // The report ID comes in as a string, unlike DeleteByID, which takes an int, and is
		    // passed on unchanged.
		    return dal.GetListDetail(strID);
		}
		/// <summary>
		/// 根据该日报ID删除该日报的所有日报明细
		/// </summary>
		public bool DeleteByID(int nID)
		{
		    // The key here is the parent report's ID, not BRDD_Code; the bool result gives only
		    // success, not a row count.
		    return dal.DeleteByID(nID);
		}

		#endregion  BasicMethod
	}
}
