/*
 * Business-layer wrapper for monthly bulletin report records. Standard lookups, writes, counts and
 * paging are handed unchanged to a private DAL object. GetModelList turns the first table of the
 * DAL's filtered list into models through the DAL's row converter. The extension region adds a
 * detail query by ID string, a delete by ID separate from Delete, and a query for earlier records
 * that takes a user string and a start-date string.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinReportMonthRec
	/// </summary>
	public class BulletinReportMonthRec
	{
		/// <summary>
		/// Each instance owns one readonly DAL object, and no other state is kept.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportMonthRec dal=new Ixtalix.DAL.BulletinReportMonthRec();
		public BulletinReportMonthRec()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取库中最大ID
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int BRMR_Code)
		{
			return dal.Exists(BRMR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReportMonthRec model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportMonthRec model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRMR_Code)
		{
			
			return dal.Delete(BRMR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRMR_Codelist )
		{
			return dal.DeleteList(BRMR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportMonthRec GetModel(int BRMR_Code)
		{
			
			return dal.GetModel(BRMR_Code);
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
		public List<Ixtalix.Model.BulletinReportMonthRec> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Converts Tables[0] only, which needs the DataSet to hold at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.BulletinReportMonthRec> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReportMonthRec> modelList = new List<Ixtalix.Model.BulletinReportMonthRec>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReportMonthRec model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The DAL converts each row. Rows for which it returns null are left out, so 3
					// rows with one null produce 2 models.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			// With zero rows the loop is skipped and an empty list comes back.
			return modelList;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Hands GetList an empty filter, so the DAL's handling of an empty condition decides
			// the result.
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
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListDetail(string strID)
        {
            // The ID arrives as a string and is passed on without parsing.
            return dal.GetListDetail(strID);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByID(int nID)
        {           
            // Uses its own DAL method instead of Delete, even though both take an integer.
            return dal.DeleteByID(nID);
        }

        /// <summary>
        /// 获得当月前记录
        /// </summary>
        public DataSet GetPreListDetail(string strUserID, string strStartDate)
        {
            // The start date stays a string here, so its format and any date parsing are left to
            // the DAL.
            return dal.GetPreListDetail(strUserID, strStartDate);
        }

		#endregion  ExtensionMethod
	}
}
