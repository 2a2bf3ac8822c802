/*
 * Forwards daily, weekly and monthly report records to a data-access object and maps fetched rows
 * into report models itself. DataTableToList reads seventeen columns by name, parsing integers,
 * dates and decimals with the current culture and copying text fields, so the table must contain
 * every one of them. GetModelList feeds the first table from GetList into that mapping. The other
 * methods are single forwarding calls, and Add here returns the data-access layer's bool rather
 * than an int.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 周报、月报、日报表业务逻辑类WeekReport 的摘要说明。
	/// </summary>
	public class WeekReport
	{
		/// <summary>
		/// One data-access object per instance; every method calls through it.
		/// </summary>
		private readonly Ixtalix.DAL.WeekReport dal=new Ixtalix.DAL.WeekReport();
		public WeekReport()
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
		public bool Exists(int WR_Code)
		{
			return dal.Exists(WR_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.WeekReport model)
		{
			// The result is a bool success value, not a key, so callers cannot read the new
			// WR_Code from it.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.WeekReport model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int WR_Code)
		{
			
			return dal.Delete(WR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string WR_Codelist )
		{
			return dal.DeleteList(WR_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.WeekReport GetModel(int WR_Code)
		{
			
			return dal.GetModel(WR_Code);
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
		public List<Ixtalix.Model.WeekReport> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is mapped; the DataSet must contain at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.WeekReport> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.WeekReport> modelList = new List<Ixtalix.Model.WeekReport>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.WeekReport model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A fresh model is built per row, so the list length always equals the row
					// count.
					model = new Ixtalix.Model.WeekReport();
					// A NULL column reads as DBNull, whose ToString() is "", so it is skipped and
					// the property keeps its default. A missing column name throws
					// ArgumentException.
					if(dt.Rows[n]["WR_Code"]!=null && dt.Rows[n]["WR_Code"].ToString()!="")
					{
						model.WR_Code=int.Parse(dt.Rows[n]["WR_Code"].ToString());
					}
					if(dt.Rows[n]["WR_Type"]!=null && dt.Rows[n]["WR_Type"].ToString()!="")
					{
						model.WR_Type=int.Parse(dt.Rows[n]["WR_Type"].ToString());
					}
					if(dt.Rows[n]["WR_Maker"]!=null && dt.Rows[n]["WR_Maker"].ToString()!="")
					{
						model.WR_Maker=int.Parse(dt.Rows[n]["WR_Maker"].ToString());
					}
					if(dt.Rows[n]["WR_MakeDate"]!=null && dt.Rows[n]["WR_MakeDate"].ToString()!="")
					{
						// The date is rendered to text and parsed back with the current culture,
						// so the round trip works as long as both steps run under the same
						// culture. Unparseable text throws FormatException.
						model.WR_MakeDate=DateTime.Parse(dt.Rows[n]["WR_MakeDate"].ToString());
					}
					if(dt.Rows[n]["WR_StartDate"]!=null && dt.Rows[n]["WR_StartDate"].ToString()!="")
					{
						model.WR_StartDate=DateTime.Parse(dt.Rows[n]["WR_StartDate"].ToString());
					}
					if(dt.Rows[n]["WR_EndDate"]!=null && dt.Rows[n]["WR_EndDate"].ToString()!="")
					{
						model.WR_EndDate=DateTime.Parse(dt.Rows[n]["WR_EndDate"].ToString());
					}
					if(dt.Rows[n]["WR_EvaPrecent"]!=null && dt.Rows[n]["WR_EvaPrecent"].ToString()!="")
					{
						// decimal.Parse turns text such as "85.5" into 85.5m. The decimal
						// separator follows the current culture, matching how ToString() printed
						// the value.
						model.WR_EvaPrecent=decimal.Parse(dt.Rows[n]["WR_EvaPrecent"].ToString());
					}
					if(dt.Rows[n]["WR_AuditPrecent"]!=null && dt.Rows[n]["WR_AuditPrecent"].ToString()!="")
					{
						model.WR_AuditPrecent=decimal.Parse(dt.Rows[n]["WR_AuditPrecent"].ToString());
					}
					if(dt.Rows[n]["WR_Summarize"]!=null && dt.Rows[n]["WR_Summarize"].ToString()!="")
					{
					model.WR_Summarize=dt.Rows[n]["WR_Summarize"].ToString();
					}
					if(dt.Rows[n]["WR_Plan"]!=null && dt.Rows[n]["WR_Plan"].ToString()!="")
					{
					model.WR_Plan=dt.Rows[n]["WR_Plan"].ToString();
					}
					if(dt.Rows[n]["WR_Record"]!=null && dt.Rows[n]["WR_Record"].ToString()!="")
					{
					model.WR_Record=dt.Rows[n]["WR_Record"].ToString();
					}
					if(dt.Rows[n]["WR_SupplyDesc"]!=null && dt.Rows[n]["WR_SupplyDesc"].ToString()!="")
					{
					model.WR_SupplyDesc=dt.Rows[n]["WR_SupplyDesc"].ToString();
					}
					// Columns from here on carry the WP_ prefix while the others use WR_, and each
					// name must match the table's column exactly.
					if(dt.Rows[n]["WP_IsAudit"]!=null && dt.Rows[n]["WP_IsAudit"].ToString()!="")
					{
						model.WP_IsAudit=int.Parse(dt.Rows[n]["WP_IsAudit"].ToString());
					}
					if(dt.Rows[n]["WP_Evaluation"]!=null && dt.Rows[n]["WP_Evaluation"].ToString()!="")
					{
					model.WP_Evaluation=dt.Rows[n]["WP_Evaluation"].ToString();
					}
					if(dt.Rows[n]["WP_EvaluateMemo"]!=null && dt.Rows[n]["WP_EvaluateMemo"].ToString()!="")
					{
					model.WP_EvaluateMemo=dt.Rows[n]["WP_EvaluateMemo"].ToString();
					}
					if(dt.Rows[n]["WP_Evaluater"]!=null && dt.Rows[n]["WP_Evaluater"].ToString()!="")
					{
						model.WP_Evaluater=int.Parse(dt.Rows[n]["WP_Evaluater"].ToString());
					}
					if(dt.Rows[n]["WP_EvaluateDate"]!=null && dt.Rows[n]["WP_EvaluateDate"].ToString()!="")
					{
						model.WP_EvaluateDate=DateTime.Parse(dt.Rows[n]["WP_EvaluateDate"].ToString());
					}
					modelList.Add(model);
				}
			}
			// An empty table returns an empty list, never null.
			return modelList;
		}

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Forwards an empty condition to GetList; the data-access layer decides what it
			// selects.
			return GetList("");
		}

        /// <summary>
        /// 获得记录总数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="endIndex">结束序号</param>
        /// <returns></returns>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethod
	}
}
