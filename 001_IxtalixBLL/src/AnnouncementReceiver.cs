using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AnnouncementReceiver
	/// </summary>
	public class AnnouncementReceiver
	{
		/// <summary>
		/// Each instance creates its own DAL object; methods forward arguments unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.AnnouncementReceiver dal=new Ixtalix.DAL.AnnouncementReceiver();
		public AnnouncementReceiver()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AnnouncementReceiver model)
		{
			return dal.Add(model);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 删除一通知的所有阅读人
		/// </summary>
		public bool DeleteByAnnouncement(int nAnnounce)
		{
			// Returns the DAL result unchanged; no receiver rows are touched in this layer.
			return dal.DeleteByAnnouncement(nAnnounce);
		}

		/// <summary>
		/// 分页获取阅读人员详细数据列表
		/// </summary>
		public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strAnnouncement)
		{
			return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex, strAnnouncement);
		}
		#endregion  ExtensionMethod
	}
}
