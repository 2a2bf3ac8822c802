/*
 * Serves business trip audit records by forwarding lookups, counts, inserts, updates, deletes and
 * paged queries to an Ixtalix.DAL.BusinessTripAudit instance. Unlike a per-row dal call,
 * DataTableToList here maps each row to a model itself, column by column. GetModelList feeds the
 * first table of dal.GetList into that conversion. GetModelByBill finds an audit by the bill code
 * it belongs to rather than by its own BTA_Code.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BusinessTripAudit
	/// </summary>
	public class BusinessTripAudit
	{
		/// <summary>
		/// Shared by all methods. Arguments are passed to it unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.BusinessTripAudit dal=new Ixtalix.DAL.BusinessTripAudit();
		public BusinessTripAudit()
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
		public bool Exists(int BTA_Code)
		{
			return dal.Exists(BTA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BusinessTripAudit model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BusinessTripAudit model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BTA_Code)
		{
			
			return dal.Delete(BTA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BTA_Codelist )
		{
			return dal.DeleteList(BTA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BusinessTripAudit GetModel(int BTA_Code)
		{
			
			return dal.GetModel(BTA_Code);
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
		public List<Ixtalix.Model.BusinessTripAudit> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only Tables[0], which must exist or the indexer throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.BusinessTripAudit> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BusinessTripAudit> modelList = new List<Ixtalix.Model.BusinessTripAudit>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.BusinessTripAudit model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A fresh model is made for each row. A field whose column is skipped below
					// keeps whatever value the model's constructor gave it.
					model = new Ixtalix.Model.BusinessTripAudit();
					// A database NULL comes back from the indexer as DBNull, not null, and
					// DBNull.ToString() is empty, so it is the second test that skips NULLs. A
					// column name missing from the table throws instead.
					if(dt.Rows[n]["BTA_Code"]!=null && dt.Rows[n]["BTA_Code"].ToString()!="")
					{
						// int.Parse throws on text that is not a whole number, so one bad cell
						// aborts the whole conversion and no list is returned.
						model.BTA_Code=int.Parse(dt.Rows[n]["BTA_Code"].ToString());
					}
					if(dt.Rows[n]["BTA_BillCode"]!=null && dt.Rows[n]["BTA_BillCode"].ToString()!="")
					{
						model.BTA_BillCode=int.Parse(dt.Rows[n]["BTA_BillCode"].ToString());
					}
					if(dt.Rows[n]["BTA_BillView"]!=null && dt.Rows[n]["BTA_BillView"].ToString()!="")
					{
						model.BTA_BillView=dt.Rows[n]["BTA_BillView"].ToString();
					}
					if(dt.Rows[n]["BTA_AuditStatus"]!=null && dt.Rows[n]["BTA_AuditStatus"].ToString()!="")
					{
						model.BTA_AuditStatus=int.Parse(dt.Rows[n]["BTA_AuditStatus"].ToString());
					}
					if(dt.Rows[n]["BTA_Auditor"]!=null && dt.Rows[n]["BTA_Auditor"].ToString()!="")
					{
						model.BTA_Auditor=int.Parse(dt.Rows[n]["BTA_Auditor"].ToString());
					}
					if(dt.Rows[n]["BTA_AuditDate"]!=null && dt.Rows[n]["BTA_AuditDate"].ToString()!="")
					{
						// DateTime.Parse re-reads the cell's ToString() text under the current
						// culture; text that culture cannot read throws.
						model.BTA_AuditDate=DateTime.Parse(dt.Rows[n]["BTA_AuditDate"].ToString());
					}
					// Every row yields a model, even one whose columns were all empty.
					modelList.Add(model);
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
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}
		/// <summary>
		/// 根据 单据 的Code 获取 审批 的Model
		/// </summary>
		public Ixtalix.Model.BusinessTripAudit GetModelByBill(int BTA_BillCode)
		{
			// Looks up by the bill's code (BTA_BillCode), not the audit's own key; what happens
			// when nothing matches is up to the dal.
			return dal.GetModelByBill(BTA_BillCode);
		}

		#endregion  BasicMethod
	}
}
