/*
 * Business-layer wrapper for outgoing mail records. The standard lookup, write, count and paging
 * methods forward unchanged to a private DAL object. GetModelList converts the first table of the
 * DAL's filtered list with the DAL's own row converter. The extension region adds a paged detail
 * query that also takes a user string, and a detail lookup by ID string.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// MailOutbox
	/// </summary>
	public class MailOutbox
	{
		/// <summary>
		/// Each instance builds its own readonly DAL object, so no data-access state is shared
		/// between instances.
		/// </summary>
		private readonly Ixtalix.DAL.MailOutbox dal=new Ixtalix.DAL.MailOutbox();
		public MailOutbox()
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
		public bool Exists(int MO_Code)
		{
			return dal.Exists(MO_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MailOutbox model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MailOutbox model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MO_Code)
		{
			
			return dal.Delete(MO_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MO_Codelist )
		{
			return dal.DeleteList(MO_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MailOutbox GetModel(int MO_Code)
		{
			
			return dal.GetModel(MO_Code);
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
		public List<Ixtalix.Model.MailOutbox> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is used, so the DAL's DataSet must hold at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.MailOutbox> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.MailOutbox> modelList = new List<Ixtalix.Model.MailOutbox>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.MailOutbox model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Row mapping is done by the DAL. A null result leaves that row out, so the
					// list can be shorter than the table.
					model = dal.DataRowToModel(dt.Rows[n]);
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
			// An empty filter string is passed, and what it selects depends on the DAL.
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
        /// 邮件发件箱表按用户查看
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser)
        {
            // The user string is its own argument next to strWhere and the paging bounds, and this
            // class does not merge the two.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUser);
        }

        /// <summary>
        /// 根据邮箱发箱的ID获得记录明细
        /// </summary>
        public DataSet GetDetailByID(string strID)
        {
            // The ID is passed as a string without parsing, so its format is checked only by the
            // DAL, if at all.
            return dal.GetDetailByID(strID);
        }
		#endregion  ExtensionMethod
	}
}
