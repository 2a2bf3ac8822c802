using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// Announcement
	/// </summary>
	public class Announcement
	{
		/// <summary>
		/// Every method forwards to this DAL instance with arguments unchanged; no checks happen
		/// here.
		/// </summary>
		private readonly Ixtalix.DAL.Announcement dal=new Ixtalix.DAL.Announcement();
		public Announcement()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Announcement model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Announcement model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Announcement GetModel(int AN_Code)
		{
			return dal.GetModel(AN_Code);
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
		/// 分页获取公告阅读列表
		/// </summary>
		public DataSet GetReadedListByPage(string strWhere, string orderby, int startIndex, int endIndex, string strAnnID, int IsAll)
		{
			// Paging bounds and IsAll pass through untouched; their meaning is decided in the DAL.
			return dal.GetReadedListByPage(strWhere, orderby, startIndex, endIndex, strAnnID, IsAll);
		}

		/// <summary>
		/// 分页获取公告签阅列表
		/// </summary>
		public DataSet GetSignerListByPage(string strWhere, string orderby, int startIndex, int endIndex, string strAnnID, int IsAll)
		{
			// Takes the same arguments in the same order as GetReadedListByPage.
			return dal.GetSignerListByPage(strWhere, orderby, startIndex, endIndex, strAnnID, IsAll);
		}
		#endregion  ExtensionMethod
	}
}
