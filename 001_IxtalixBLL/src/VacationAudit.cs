/*
 * Business-layer access to leave audit records, each tied to an application form number with a
 * view text, a status, an auditor and an audit date. Calls forward to one private data-access
 * object. The list builder maps six columns per row here, and an extra lookup fetches the audit
 * record by form number.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 假期审批单
	/// </summary>
	public class VacationAudit
	{
		/// <summary>
		/// One data-access object per instance, used by every method.
		/// </summary>
		private readonly Ixtalix.DAL.VacationAudit dal=new Ixtalix.DAL.VacationAudit();
		public VacationAudit()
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
		public bool Exists(int VA_Code)
		{
			return dal.Exists(VA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.VacationAudit model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.VacationAudit model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int VA_Code)
		{
			
			return dal.Delete(VA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string VA_Codelist )
		{
			return dal.DeleteList(VA_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.VacationAudit GetModel(int VA_Code)
		{
			
			return dal.GetModel(VA_Code);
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
		public List<Ixtalix.Model.VacationAudit> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the result is mapped; a result with no tables throws here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.VacationAudit> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.VacationAudit> modelList = new List<Ixtalix.Model.VacationAudit>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.VacationAudit model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.VacationAudit();
					// Each cell is copied only when non-null with non-empty text. Example: VA_Code
					// "4", VA_BillCode "9", VA_AuditStatus "1" and VA_AuditDate null give audit 4
					// for form 9 with status 1 and the date left at its default.
					if(dt.Rows[n]["VA_Code"]!=null && dt.Rows[n]["VA_Code"].ToString()!="")
					{
						model.VA_Code=int.Parse(dt.Rows[n]["VA_Code"].ToString());
					}
					if(dt.Rows[n]["VA_BillCode"]!=null && dt.Rows[n]["VA_BillCode"].ToString()!="")
					{
						model.VA_BillCode=int.Parse(dt.Rows[n]["VA_BillCode"].ToString());
					}
					if(dt.Rows[n]["VA_BillView"]!=null && dt.Rows[n]["VA_BillView"].ToString()!="")
					{
						model.VA_BillView=dt.Rows[n]["VA_BillView"].ToString();
					}
					if(dt.Rows[n]["VA_AuditStatus"]!=null && dt.Rows[n]["VA_AuditStatus"].ToString()!="")
					{
						// Status and auditor are parsed as ints; non-numeric text throws and ends
						// the conversion.
						model.VA_AuditStatus=int.Parse(dt.Rows[n]["VA_AuditStatus"].ToString());
					}
					if(dt.Rows[n]["VA_Auditor"]!=null && dt.Rows[n]["VA_Auditor"].ToString()!="")
					{
						model.VA_Auditor=int.Parse(dt.Rows[n]["VA_Auditor"].ToString());
					}
					if(dt.Rows[n]["VA_AuditDate"]!=null && dt.Rows[n]["VA_AuditDate"].ToString()!="")
					{
						// DateTime.Parse follows the current culture, so a stored date in an
						// unexpected format throws.
						model.VA_AuditDate=DateTime.Parse(dt.Rows[n]["VA_AuditDate"].ToString());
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
			return GetList("");
		}

		/// <summary>
		/// 记录总数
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
			return dal.GetListByPage(strWhere,orderby, startIndex, endIndex);
		}

		#endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.VacationAudit GetModelByBill(int VA_BillCode)
		{
			
			// The key is the form number, not VA_Code, so callers pass the application's code here
			// rather than an audit code.
			return dal.GetModelByBill(VA_BillCode);
		}

		#endregion  ExtensionMethod
	}
}
