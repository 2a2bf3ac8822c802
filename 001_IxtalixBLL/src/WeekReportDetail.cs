/*
 * Business-layer facade for WeekReportDetail rows that forwards CRUD, counting and paging calls to
 * one Ixtalix.DAL.WeekReportDetail instance. DataTableToList does its own row mapping, touching a
 * cell only when it is neither null nor empty text. Integer columns go through int.Parse, text
 * columns are copied, and WPD_EvaluateDate goes through DateTime.Parse. GetModelList joins the two
 * steps, feeding the first table of a DAL query into that mapping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// WeekReportDetail
	/// </summary>
	public class WeekReportDetail
	{
		private readonly Ixtalix.DAL.WeekReportDetail dal=new Ixtalix.DAL.WeekReportDetail();
		public WeekReportDetail()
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
		public bool Exists(int WPD_Code)
		{
			return dal.Exists(WPD_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.WeekReportDetail model)
		{
			// Add returns a bool here, taken from the DAL.
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.WeekReportDetail model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int WPD_Code)
		{
			
			return dal.Delete(WPD_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string WPD_Codelist )
		{
			return dal.DeleteList(WPD_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.WeekReportDetail GetModel(int WPD_Code)
		{
			
			return dal.GetModel(WPD_Code);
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
		public List<Ixtalix.Model.WeekReportDetail> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.WeekReportDetail> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.WeekReportDetail> modelList = new List<Ixtalix.Model.WeekReportDetail>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.WeekReportDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // One new model per row; no row is dropped.
                    model = new Ixtalix.Model.WeekReportDetail();
                    // A database null reads as empty text, so that column is skipped and the
                    // property keeps its default; the same guard is applied to each column below.
                    if (dt.Rows[n]["WPD_Code"] != null && dt.Rows[n]["WPD_Code"].ToString() != "")
                    {
                        model.WPD_Code = int.Parse(dt.Rows[n]["WPD_Code"].ToString());
                    }
                    if (dt.Rows[n]["WPD_WeekReport"] != null && dt.Rows[n]["WPD_WeekReport"].ToString() != "")
                    {
                        model.WPD_WeekReport = int.Parse(dt.Rows[n]["WPD_WeekReport"].ToString());
                    }
                    if (dt.Rows[n]["WPD_Order"] != null && dt.Rows[n]["WPD_Order"].ToString() != "")
                    {
                        model.WPD_Order = int.Parse(dt.Rows[n]["WPD_Order"].ToString());
                    }
                    if (dt.Rows[n]["WPD_Status"] != null && dt.Rows[n]["WPD_Status"].ToString() != "")
                    {
                        // The status is parsed as a plain int; this layer puts no limit on its
                        // range.
                        model.WPD_Status = int.Parse(dt.Rows[n]["WPD_Status"].ToString());
                    }
                    if (dt.Rows[n]["WPD_Memo"] != null && dt.Rows[n]["WPD_Memo"].ToString() != "")
                    {
                        model.WPD_Memo = dt.Rows[n]["WPD_Memo"].ToString();
                    }
                    if (dt.Rows[n]["WPD_Content"] != null && dt.Rows[n]["WPD_Content"].ToString() != "")
                    {
                        model.WPD_Content = dt.Rows[n]["WPD_Content"].ToString();
                    }
                    if (dt.Rows[n]["WPD_IsAudit"] != null && dt.Rows[n]["WPD_IsAudit"].ToString() != "")
                    {
                        // If this column comes back as a bool, its text is "True" or "False" and
                        // int.Parse throws; a numeric value such as 1 parses to 1.
                        model.WPD_IsAudit = int.Parse(dt.Rows[n]["WPD_IsAudit"].ToString());
                    }
                    if (dt.Rows[n]["WPD_Evaluation"] != null && dt.Rows[n]["WPD_Evaluation"].ToString() != "")
                    {
                        // WPD_Evaluation is kept as text, not parsed.
                        model.WPD_Evaluation = dt.Rows[n]["WPD_Evaluation"].ToString();
                    }
                    if (dt.Rows[n]["WPD_EvaluateMemo"] != null && dt.Rows[n]["WPD_EvaluateMemo"].ToString() != "")
                    {
                        model.WPD_EvaluateMemo = dt.Rows[n]["WPD_EvaluateMemo"].ToString();
                    }
                    if (dt.Rows[n]["WPD_Evaluater"] != null && dt.Rows[n]["WPD_Evaluater"].ToString() != "")
                    {
                        model.WPD_Evaluater = int.Parse(dt.Rows[n]["WPD_Evaluater"].ToString());
                    }
                    if (dt.Rows[n]["WPD_EvaluateDate"] != null && dt.Rows[n]["WPD_EvaluateDate"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture, and the cell's
                        // ToString() also formats a DateTime with the current culture, so a date
                        // column round-trips; text in another culture's format can throw a
                        // FormatException or parse differently.
                        model.WPD_EvaluateDate = DateTime.Parse(dt.Rows[n]["WPD_EvaluateDate"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            // Never null: an empty table gives an empty list.
            return modelList;
        }

		/// <summary>
		/// 获得数据列表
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
			// Paging bounds are forwarded unchecked.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		#endregion  BasicMethod
	}
}
