/*
 * Business-layer wrapper for mail recipient address records. Lookups, writes, counts and paging
 * are handed unchanged to a private DAL object. GetModelList maps the first table of the DAL's
 * filtered list through the DAL's row converter. GetAddressString returns the DAL's address text
 * for an ID string.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// MailRecvAddr
	/// </summary>
	public class MailRecvAddr
	{
		/// <summary>
		/// Each instance creates its own readonly DAL object, and the class holds no other state.
		/// </summary>
		private readonly Ixtalix.DAL.MailRecvAddr dal=new Ixtalix.DAL.MailRecvAddr();
		public MailRecvAddr()
		{}
		#region  BasicMethod

		/// <summary>
		/// 查询数据库中当前最大编号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int MR_Code)
		{
			return dal.Exists(MR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MailRecvAddr model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MailRecvAddr model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MR_Code)
		{
			
			return dal.Delete(MR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MR_Codelist )
		{
			return dal.DeleteList(MR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MailRecvAddr GetModel(int MR_Code)
		{
			
			return dal.GetModel(MR_Code);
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
		public List<Ixtalix.Model.MailRecvAddr> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is converted, and a DataSet with no tables would throw at that index.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.MailRecvAddr> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.MailRecvAddr> modelList = new List<Ixtalix.Model.MailRecvAddr>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.MailRecvAddr model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The DAL turns each row into a model. A null return skips that row, so 4 rows
					// with one null give 3 models.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			// An empty input table leads straight here with an empty list.
			return modelList;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Uses an empty filter string, and the DAL decides what that returns.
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
        /// 根据用户ID获取该用户收件地址
        /// </summary>
        public string GetAddressString(string strID)
        {
            // Returns a single string instead of a DataSet, so how several addresses are joined is
            // decided by the DAL.
            return dal.GetAddressString(strID);
        }
		#endregion  ExtensionMethod
	}
}
