/*
 * Business-layer facade for bulletin reports that forwards persistence, counting and paging calls
 * to one Ixtalix.DAL.BulletinReport instance and returns their results unchanged. Unlike its
 * sibling facades, its DataTableToList maps each column itself instead of calling the DAL, so its
 * column names must match what dal.GetList returns. The detail and statistics methods add a user
 * id string, plus a type number for GetBulletinInfo, and pass them through untouched.
 */
using System;
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinReport
	/// </summary>
	public class BulletinReport
	{
        /// <summary>
        /// Each BulletinReport facade constructs its own DAL object when it is created.
        /// </summary>
        private readonly Ixtalix.DAL.BulletinReport dal=new Ixtalix.DAL.BulletinReport();
		public BulletinReport()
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
		public bool Exists(int BR_Code)
		{
			return dal.Exists(BR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReport model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReport model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BR_Code)
		{
			
			return dal.Delete(BR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BR_Codelist )
		{
			return dal.DeleteList(BR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReport GetModel(int BR_Code)
		{
			
			return dal.GetModel(BR_Code);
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
		public List<Ixtalix.Model.BulletinReport> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Feeds the first table of the GetList result into the hand-written mapper below; a
			// DataSet with no tables throws at Tables[0].
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.BulletinReport> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReport> modelList = new List<Ixtalix.Model.BulletinReport>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReport model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model is created for each row, and a property whose column is empty
					// keeps the model type's default.
					model = new Ixtalix.Model.BulletinReport();
					// The guard skips database nulls: DBNull.Value.ToString() returns an empty
					// string, so a NULL BR_Code leaves the property unset instead of reaching
					// int.Parse. The same check repeats for every column below. A column missing
					// from the table makes the row indexer throw ArgumentException.
					if(dt.Rows[n]["BR_Code"] != null && dt.Rows[n]["BR_Code"].ToString() != "")
					{
						model.BR_Code=int.Parse(dt.Rows[n]["BR_Code"].ToString());
					}
					if(dt.Rows[n]["BR_Type"] != null && dt.Rows[n]["BR_Type"].ToString() != "")
					{
						model.BR_Type=int.Parse(dt.Rows[n]["BR_Type"].ToString());
					}
					if(dt.Rows[n]["BR_StartDate"] != null && dt.Rows[n]["BR_StartDate"].ToString() != "")
					{
						// Date columns go through text: the cell's ToString() and DateTime.Parse
						// both use the current culture. Text that is not a date throws
						// FormatException and stops the whole conversion.
						model.BR_StartDate=DateTime.Parse(dt.Rows[n]["BR_StartDate"].ToString());
					}
					if(dt.Rows[n]["BR_EndDate"] != null && dt.Rows[n]["BR_EndDate"].ToString() != "")
					{
						model.BR_EndDate=DateTime.Parse(dt.Rows[n]["BR_EndDate"].ToString());
					}
					if(dt.Rows[n]["BR_Maker"] != null && dt.Rows[n]["BR_Maker"].ToString() != "")
					{
						model.BR_Maker=int.Parse(dt.Rows[n]["BR_Maker"].ToString());
					}
					if(dt.Rows[n]["BR_MakeDate"] != null && dt.Rows[n]["BR_MakeDate"].ToString() != "")
					{
						model.BR_MakeDate=DateTime.Parse(dt.Rows[n]["BR_MakeDate"].ToString());
					}
					if(dt.Rows[n]["BR_Name"] != null && dt.Rows[n]["BR_Name"].ToString() != "")
					{
						model.BR_Name=dt.Rows[n]["BR_Name"].ToString();
					}
					if(dt.Rows[n]["BR_EstPrecent"] != null && dt.Rows[n]["BR_EstPrecent"].ToString() != "")
					{
						// Percent and score columns go through decimal.Parse. For example, a cell
						// holding 85.5 becomes the string "85.5" and then 85.5m, while a
						// non-numeric string throws FormatException.
						model.BR_EstPrecent=decimal.Parse(dt.Rows[n]["BR_EstPrecent"].ToString());
					}
					if(dt.Rows[n]["BR_AuditPrecent"] != null && dt.Rows[n]["BR_AuditPrecent"].ToString() != "")
					{
						model.BR_AuditPrecent=decimal.Parse(dt.Rows[n]["BR_AuditPrecent"].ToString());
					}
					if(dt.Rows[n]["BR_Summarize"] != null && dt.Rows[n]["BR_Summarize"].ToString() != "")
					{
						model.BR_Summarize=dt.Rows[n]["BR_Summarize"].ToString();
					}
					if(dt.Rows[n]["BR_IsAudit"] != null && dt.Rows[n]["BR_IsAudit"].ToString() != "")
					{
						model.BR_IsAudit=int.Parse(dt.Rows[n]["BR_IsAudit"].ToString());
					}
					if(dt.Rows[n]["BR_Evaluation"] != null && dt.Rows[n]["BR_Evaluation"].ToString() != "")
					{
						model.BR_Evaluation=dt.Rows[n]["BR_Evaluation"].ToString();
					}
					if(dt.Rows[n]["BR_AssessPrecent"] != null && dt.Rows[n]["BR_AssessPrecent"].ToString() != "")
					{
						model.BR_AssessPrecent=decimal.Parse(dt.Rows[n]["BR_AssessPrecent"].ToString());
					}
					if(dt.Rows[n]["BR_Score"] != null && dt.Rows[n]["BR_Score"].ToString() != "")
					{
						model.BR_Score=decimal.Parse(dt.Rows[n]["BR_Score"].ToString());
					}
					if(dt.Rows[n]["BR_Evaluater"] != null && dt.Rows[n]["BR_Evaluater"].ToString() != "")
					{
						model.BR_Evaluater=int.Parse(dt.Rows[n]["BR_Evaluater"].ToString());
					}
					if(dt.Rows[n]["BR_EvaluateDate"] != null && dt.Rows[n]["BR_EvaluateDate"].ToString() != "")
					{
						model.BR_EvaluateDate=DateTime.Parse(dt.Rows[n]["BR_EvaluateDate"].ToString());
					}
					if(dt.Rows[n]["BR_Status"] != null && dt.Rows[n]["BR_Status"].ToString() != "")
					{
						model.BR_Status=int.Parse(dt.Rows[n]["BR_Status"].ToString());
					}
					// Every row is added, unlike the DataRowToModel-based facades that drop null
					// models, so the list always has one entry per row.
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

        /// <summary>
        /// 分页获取数据列表==查看明细（通报）
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            // strUserID is a string here and is forwarded as is; this class does not parse or
            // check it.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUserID);
        }

        /// <summary>
        /// 分页获取数据列表==查看明细（通报）
        /// </summary>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
        {
            return dal.GetListDetailEmployeesByPage(strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// 获取统计数据列表
        /// </summary>
        public DataSet GetBulletinRptInfo(string startDate, string endDate, string strUserID)
        {
            // startDate and endDate are passed as strings, so their format is whatever the DAL
            // expects; this layer does no conversion.
            return dal.GetBulletinRptInfo(startDate, endDate, strUserID);
        }
        /// <summary>
        /// 获取统计数据列表
        /// </summary>
        public DataSet GetBulletinInfo(string startDate, string endDate, string strUserID, int nType)
        {
            // nType is forwarded unchanged, and this layer gives it no meaning of its own.
            return dal.GetBulletinInfo(startDate, endDate, strUserID, nType);
        }
		#endregion  BasicMethod
	}
}
