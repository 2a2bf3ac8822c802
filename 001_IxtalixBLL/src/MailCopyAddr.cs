/*
 * Business-layer front for carbon-copy mail address records. Each method hands its arguments
 * straight to one private data-access object and returns its result. The list method leaves row
 * conversion to that object's DataRowToModel instead of reading columns here. One extra call,
 * GetAddressString, exposes a data-access lookup that takes an id string.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 邮件抄送地址
	/// </summary>
	public class MailCopyAddr
	{
		/// <summary>
		/// Owned by this instance for its whole life; every method goes through it.
		/// </summary>
		private readonly Ixtalix.DAL.MailCopyAddr dal=new Ixtalix.DAL.MailCopyAddr();
		public MailCopyAddr()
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
		public bool Exists(int MC_Code)
		{
			return dal.Exists(MC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MailCopyAddr model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MailCopyAddr model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MC_Code)
		{
			
			return dal.Delete(MC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MC_Codelist )
		{
			return dal.DeleteList(MC_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MailCopyAddr GetModel(int MC_Code)
		{
			
			return dal.GetModel(MC_Code);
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
		public List<Ixtalix.Model.MailCopyAddr> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, so the result must contain at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.MailCopyAddr> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.MailCopyAddr> modelList = new List<Ixtalix.Model.MailCopyAddr>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.MailCopyAddr model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Row parsing lives in the data-access class, so changes to columns are made
					// there, not here.
					model=dal.DataRowToModel(dt.Rows[n]);
					// Rows the converter returns as null are dropped, so the list can be shorter
					// than the table: four rows with one null give three models.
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
		public string GetAddressString(string strID)
		{
			// The id string is passed on as it is; its format is whatever the data-access method
			// expects.
			return dal.GetAddressString(strID);
		}
		#endregion  ExtensionMethod
	}
}
