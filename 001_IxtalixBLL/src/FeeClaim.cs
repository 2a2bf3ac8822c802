/*
 * Gives fee-claim records a business layer in which most methods forward to the data-access object
 * in dal. DataTableToList differs from the other model lists: it maps each row here, column by
 * column, instead of asking the data layer. A claim therefore becomes a model only if the query
 * behind GetModelList returns every column that loop reads. Add returns a bool success flag rather
 * than a number. Several paged queries take a user string (strUser) in place of a condition, and
 * their filtering is done by the data layer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类FeeClaim 的摘要说明。
	/// </summary>
	public class FeeClaim
	{
		/// <summary>
		/// Each FeeClaim instance owns one data-access object, created with it and never replaced.
		/// </summary>
		private readonly Ixtalix.DAL.FeeClaim dal=new Ixtalix.DAL.FeeClaim();
		public FeeClaim()
		{}
		#region  BasicMethod
        /// <summary>
        /// 得到序号最大Id
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int FC_Code)
		{
			return dal.Exists(FC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.FeeClaim model)
		{
			// Unlike the sibling classes, whose Add returns an int, this one returns the data
			// layer's bool result.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.FeeClaim model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int FC_Code)
		{
			
			return dal.Delete(FC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string FC_Codelist )
		{
			return dal.DeleteList(FC_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.FeeClaim GetModel(int FC_Code)
		{
			
			return dal.GetModel(FC_Code);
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
		public List<Ixtalix.Model.FeeClaim> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, and it must carry every FC_ column that
			// DataTableToList reads.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获取泛型列表
		/// </summary>
		public List<Ixtalix.Model.FeeClaim> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.FeeClaim> modelList = new List<Ixtalix.Model.FeeClaim>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.FeeClaim model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Every row gives one model, with no null skip. Columns that are empty keep
					// the model's default values.
					model = new Ixtalix.Model.FeeClaim();
					// Indexing by a column name that the table does not have throws
					// ArgumentException, so every listed column must exist. A database null turns
					// into "" through ToString, so the check leaves such fields unset.
					if(dt.Rows[n]["FC_Code"]!=null && dt.Rows[n]["FC_Code"].ToString()!="")
					{
						// int.Parse throws FormatException on any non-numeric text, so a single
						// bad value stops the whole conversion.
						model.FC_Code=int.Parse(dt.Rows[n]["FC_Code"].ToString());
					}
					if(dt.Rows[n]["FC_Date"]!=null && dt.Rows[n]["FC_Date"].ToString()!="")
					{
						// DateTime.Parse reads the text with the current culture, so the string
						// produced by ToString has to parse back under the same culture.
						model.FC_Date=DateTime.Parse(dt.Rows[n]["FC_Date"].ToString());
					}
					if(dt.Rows[n]["FC_Person"]!=null && dt.Rows[n]["FC_Person"].ToString()!="")
					{
						model.FC_Person=int.Parse(dt.Rows[n]["FC_Person"].ToString());
					}
					if(dt.Rows[n]["FC_PayStartDate"]!=null && dt.Rows[n]["FC_PayStartDate"].ToString()!="")
					{
						model.FC_PayStartDate=DateTime.Parse(dt.Rows[n]["FC_PayStartDate"].ToString());
					}
					if(dt.Rows[n]["FC_PayEndDate"]!=null && dt.Rows[n]["FC_PayEndDate"].ToString()!="")
					{
						model.FC_PayEndDate=DateTime.Parse(dt.Rows[n]["FC_PayEndDate"].ToString());
					}
					if(dt.Rows[n]["FC_Amount"]!=null && dt.Rows[n]["FC_Amount"].ToString()!="")
					{
						// decimal.Parse also uses the current culture. For example, "12.50" gives
						// 12.50m where the dot is the decimal separator.
						model.FC_Amount=decimal.Parse(dt.Rows[n]["FC_Amount"].ToString());
					}
					if(dt.Rows[n]["FC_Cause"]!=null && dt.Rows[n]["FC_Cause"].ToString()!="")
					{
					// Text columns are copied as they are, and an empty value leaves FC_Cause at
					// its default.
					model.FC_Cause=dt.Rows[n]["FC_Cause"].ToString();
					}
					if(dt.Rows[n]["FC_FeeType"]!=null && dt.Rows[n]["FC_FeeType"].ToString()!="")
					{
						model.FC_FeeType=int.Parse(dt.Rows[n]["FC_FeeType"].ToString());
					}
					if(dt.Rows[n]["FC_Status"]!=null && dt.Rows[n]["FC_Status"].ToString()!="")
					{
						model.FC_Status=int.Parse(dt.Rows[n]["FC_Status"].ToString());
					}
					if(dt.Rows[n]["FC_Filler"]!=null && dt.Rows[n]["FC_Filler"].ToString()!="")
					{
						model.FC_Filler=int.Parse(dt.Rows[n]["FC_Filler"].ToString());
					}
					if(dt.Rows[n]["FC_FillDate"]!=null && dt.Rows[n]["FC_FillDate"].ToString()!="")
					{
						model.FC_FillDate=DateTime.Parse(dt.Rows[n]["FC_FillDate"].ToString());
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
			// Uses GetList with an empty condition string, leaving the meaning of an empty filter
			// to the data layer.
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
			return dal.GetListByPage( strWhere,  orderby,  startIndex,  endIndex);
		}

        /// <summary>
        /// 分页获取申请列表
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetModelListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取费用申请的审核和作废列表
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            // Takes a user string rather than a WHERE condition and passes it through, so the data
            // layer decides how to filter on it.
            return dal.GetIndexListByPage(strUser, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取待审核费用申请列表
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            // Same argument shape as GetIndexListByPage. Only the data-layer query differs.
            return dal.GetAuditingListByPage(strUser, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取已审核费用申请列表
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            // Mirrors GetAuditingListByPage and returns the data layer's DataSet for the other
            // query as it is.
            return dal.GetAuditedListByPage(strUser, orderby, startIndex, endIndex);
        }
		#endregion  BasicMethod
	}
}
