/*
 * Exposes meeting attendee records to callers, forwarding every call unchanged to one data-access
 * object created with the instance. Besides the key-based calls on MP_Code, two methods work by
 * meeting: one deletes by an MP_Meeting value and one lists people for it. DataTableToList turns
 * table rows into typed models, mapping four columns each.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类MeetingPerson 的摘要说明。
	/// </summary>
	public class MeetingPerson
	{
		/// <summary>
		/// One data-access instance per object; all forwarding methods use it.
		/// </summary>
		private readonly Ixtalix.DAL.MeetingPerson dal=new Ixtalix.DAL.MeetingPerson();
		public MeetingPerson()
		{}
		#region  BasicMethod

		/// <summary>
		/// 返回最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		 /// </summary>
		public bool Exists(int MP_Code)
		{
			return dal.Exists(MP_Code);
		}

		/// <summary>
		/// 增加一条数据
		 /// </summary>
		public int Add(Ixtalix.Model.MeetingPerson model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		 /// </summary>
		public bool Update(Ixtalix.Model.MeetingPerson model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		 /// </summary>
		public bool Delete(int MP_Code)
		{
			
			return dal.Delete(MP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MP_Codelist )
		{
			return dal.DeleteList(MP_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MeetingPerson GetModel(int MP_Code)
		{
			
			return dal.GetModel(MP_Code);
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
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Ixtalix.Model.MeetingPerson> GetModelList(string strWhere)
        {
            // The filter is passed on unchanged and only the first table is mapped; a DataSet with
            // no tables throws at Tables[0].
            DataSet ds = dal.GetList(strWhere);

            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTable转换为对应的对象实体
        /// </summary>
        public List<Ixtalix.Model.MeetingPerson> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.MeetingPerson> modelList = new List<Ixtalix.Model.MeetingPerson>();
            int rowsCount = dt.Rows.Count;
            // No rows gives an empty list rather than null.
            if (rowsCount > 0)
            {
                Ixtalix.Model.MeetingPerson model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Ixtalix.Model.MeetingPerson();
                    // A DBNull value turns into "" and is skipped, leaving the property at a new
                    // model's value; a column name absent from the table throws.
                    if (dt.Rows[n]["MP_Code"] != null && dt.Rows[n]["MP_Code"].ToString() != "")
                    {
                        model.MP_Code = int.Parse(dt.Rows[n]["MP_Code"].ToString());
                    }
                    if (dt.Rows[n]["MP_Meeting"] != null && dt.Rows[n]["MP_Meeting"].ToString() != "")
                    {
                        model.MP_Meeting = int.Parse(dt.Rows[n]["MP_Meeting"].ToString());
                    }
                    if (dt.Rows[n]["MP_Person"] != null && dt.Rows[n]["MP_Person"].ToString() != "")
                    {
                        model.MP_Person = int.Parse(dt.Rows[n]["MP_Person"].ToString());
                    }
                    if (dt.Rows[n]["MP_IsAttend"] != null && dt.Rows[n]["MP_IsAttend"].ToString() != "")
                    {
                        // MP_IsAttend is parsed as an integer, so text such as "true" throws
                        // FormatException and aborts the conversion.
                        model.MP_IsAttend = int.Parse(dt.Rows[n]["MP_IsAttend"].ToString());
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
        /// 总条数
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

        #endregion  ExtensionMethod
        /// <summary>
        /// Takes an MP_Meeting value rather than an MP_Code, unlike Delete, and returns the
        /// data-access result as is.
        /// </summary>
        public bool DeleteMeetingPerson(int MP_Meeting)
        {
            return dal.DeleteMeetingPerson(MP_Meeting);
        }

        /// <summary>
        /// Returns a raw DataSet for the meeting value, not models; callers wanting models can pass
        /// its first table to DataTableToList.
        /// </summary>
        public DataSet GetPersonListByMeet(int MP_Meeting)
        {
            return dal.GetPersonListByMeet(MP_Meeting);
        }
    }
}
