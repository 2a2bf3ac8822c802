/*
 * Business-layer facade for WeekReportProduct rows holding the integer columns WRP_Code,
 * WRP_Calendar and WRP_Product. Calls go unchanged to one Ixtalix.DAL.WeekReportProduct instance.
 * Only DataTableToList does its own work, parsing those three columns into models; GetModelList
 * feeds it the first table of a DAL query.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// WeekReportProduct
	/// </summary>
	public class WeekReportProduct
	{
		/// <summary>
		/// Each BLL instance creates its own DAL object, which every method below uses.
		/// </summary>
		private readonly Ixtalix.DAL.WeekReportProduct dal=new Ixtalix.DAL.WeekReportProduct();
		public WeekReportProduct()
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
		public bool Exists(int WRP_Code)
		{
			return dal.Exists(WRP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.WeekReportProduct model)
		{
			// Add returns a bool here, taken straight from the DAL.
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.WeekReportProduct model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int WRP_Code)
		{
			
			return dal.Delete(WRP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string WRP_Codelist )
		{
			return dal.DeleteList(WRP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.WeekReportProduct GetModel(int WRP_Code)
		{
			
			return dal.GetModel(WRP_Code);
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
		public List<Ixtalix.Model.WeekReportProduct> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.WeekReportProduct> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.WeekReportProduct> modelList = new List<Ixtalix.Model.WeekReportProduct>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.WeekReportProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // One model per row, so the list length always matches the row count.
                    model = new Ixtalix.Model.WeekReportProduct();
                    // A database null reads as empty text and is skipped, leaving the default;
                    // non-numeric text makes int.Parse throw a FormatException.
                    if (dt.Rows[n]["WRP_Code"] != null && dt.Rows[n]["WRP_Code"].ToString() != "")
                    {
                        model.WRP_Code = int.Parse(dt.Rows[n]["WRP_Code"].ToString());
                    }
                    if (dt.Rows[n]["WRP_Calendar"] != null && dt.Rows[n]["WRP_Calendar"].ToString() != "")
                    {
                        model.WRP_Calendar = int.Parse(dt.Rows[n]["WRP_Calendar"].ToString());
                    }
                    // A column absent from the table makes the row indexer throw an
                    // ArgumentException, so the DAL query must return all three columns.
                    if (dt.Rows[n]["WRP_Product"] != null && dt.Rows[n]["WRP_Product"].ToString() != "")
                    {
                        model.WRP_Product = int.Parse(dt.Rows[n]["WRP_Product"].ToString());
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
			// Goes through this class's GetList(string) with an empty filter string, not straight
			// to the DAL.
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
			// Paging bounds are forwarded without checks.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		#endregion  BasicMethod
	}
}
