/*
 * Forwards internal-message operations to a data-access object and returns its results unchanged.
 * Besides the standard add, update, delete and queries, it offers a paged detail list filtered by
 * a user string, a detail lookup by an identifier string, and the latest send date for a user.
 * These are all still single forwarding calls. GetModelList maps the first table from GetList
 * through DataTableToList, which relies on the data-access object's row conversion.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 内部短消息表业务逻辑类MailInbox 的摘要说明。
	/// </summary>
	public class MailInbox
	{
		/// <summary>
		/// One data-access object per instance, shared by all methods here.
		/// </summary>
		private readonly Ixtalix.DAL.MailInbox dal=new Ixtalix.DAL.MailInbox();
		public MailInbox()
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
		public bool Exists(int MI_Code)
		{
			return dal.Exists(MI_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MailInbox model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MailInbox model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MI_Code)
		{
			
			return dal.Delete(MI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MI_Codelist )
		{
			return dal.DeleteList(MI_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MailInbox GetModel(int MI_Code)
		{
			
			return dal.GetModel(MI_Code);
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
        public List<Ixtalix.Model.MailInbox> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Needs at least one table in the DataSet; only the first is converted.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.MailInbox> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.MailInbox> modelList = new List<Ixtalix.Model.MailInbox>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.MailInbox model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows the data-access layer converts to null are dropped, so 4 rows with one
                    // null give a list of 3.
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
		/// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Reuses GetList with an empty condition; the data-access layer decides which messages
			// that returns.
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


        #region  ExtensionMethod
        /// <summary>
        /// 分页获取数据列表,主要用于从数据库中取出附带与用户名字一起的信息
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="endIndex">结束序号</param>
        /// <returns></returns>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex,string strUser)
        {
            // Works like GetListByPage with strUser added as the last argument; the paging and
            // condition arguments keep their order.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUser);
        }


        /// <summary>
        /// The identifier arrives as a string and is forwarded without parsing or checks.
        /// </summary>
        public DataSet GetDetailByID(string strID)
        {
            return dal.GetDetailByID(strID);
        }

        /// <summary>
        /// 获取用户最新的短消息的存储时间
        /// </summary>
        /// <param name="strUser"></param>
        /// <returns></returns>
        public string GetMaxSendDate(string strUser)
        {
            // Returns the date as a string exactly as the data-access layer produces it, so
            // callers must parse it themselves. Its format and its value when nothing is found are
            // not set here.
            return dal.GetMaxSendDate(strUser);
        }
        #endregion

	}
}
