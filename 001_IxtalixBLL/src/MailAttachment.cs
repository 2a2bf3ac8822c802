/*
 * Forwards storage operations for MailAttachment rows to one data-access object, keyed by an
 * integer MA_Code. Unlike classes that map columns themselves, DataTableToList here hands each row
 * to the data layer's DataRowToModel and keeps only non-null results. Two further calls select
 * attachments by mail id with a type code and move attachments from one mail id to another.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类MailAttachment 的摘要说明。
	/// </summary>
	public class MailAttachment
	{
		/// <summary>
		/// Created once per instance and used for every data call, including the row conversion.
		/// </summary>
		private readonly Ixtalix.DAL.MailAttachment dal=new Ixtalix.DAL.MailAttachment();
		public MailAttachment()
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
		public bool Exists(int MA_Code)
		{
			return dal.Exists(MA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MailAttachment model)
		{
			// Hands back the int from the data layer's Add unchanged.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MailAttachment model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MA_Code)
		{
			
			return dal.Delete(MA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MA_Codelist )
		{
			return dal.DeleteList(MA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MailAttachment GetModel(int MA_Code)
		{
			return dal.GetModel(MA_Code);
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
		public List<Ixtalix.Model.MailAttachment> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted; if the DataSet has none, Tables[0] throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得数据实体列表
		/// </summary>
		public List<Ixtalix.Model.MailAttachment> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.MailAttachment> modelList = new List<Ixtalix.Model.MailAttachment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.MailAttachment model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Column mapping lives in the data layer here, so changes to which columns are
					// read belong there, not in this class.
					model = dal.DataRowToModel(dt.Rows[n]);
					// A null result silently drops that row, so the list can be shorter than the
					// table: 5 rows with one null conversion give 4 models.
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
		#endregion  BasicMethod
        #region  ExtensionMethod
        /// <param name="strWhere">条件</param>
        /// <param name="nType">0：发送邮件 1：草稿 2：收件箱 3：删除箱</param>
        public DataSet GetListByMailID(string strWhere, int nType)
        {
           // nType is handed on unchanged with no range check, so a value outside the documented
           // set reaches the data layer as is.
           return dal.GetListByMailID(strWhere, nType);
        }

        public bool UpdateByMailID(int MailID, int NewMailID)
        {
            // Forwards MailID first and NewMailID second; swapping the arguments swaps their roles
            // in the data call.
            return dal.UpdateByMailID(MailID, NewMailID);
        }
        #endregion  ExtensionMethod
	}
}
