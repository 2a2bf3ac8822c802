using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// MailTrash
	/// </summary>
	public class MailTrash
	{
		/// <summary>
		/// Each instance owns one DAL object; all calls forward unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.MailTrash dal=new Ixtalix.DAL.MailTrash();
		public MailTrash()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.MailTrash model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MT_Code)
		{
			
			// Result comes straight from the DAL.
			return dal.Delete(MT_Code);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 已删邮件表按用户查看
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser)
        {
            // strUser is passed as text; paging bounds go to the DAL as given.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUser);
        }
		#endregion  ExtensionMethod
	}
}
