using System;
using System.Data;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinReportWeek
	/// </summary>
	public class BulletinReportWeek
	{
		/// <summary>
		/// Each instance owns one DAL object; methods add no validation of their own.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportWeek dal=new Ixtalix.DAL.BulletinReportWeek();
		public BulletinReportWeek()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReportWeek model)
		{
			// Add itself runs no per-week check here; call ExistByWeek first if one report per
			// person and week is wanted.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportWeek model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRW_Code)
		{
			return dal.Delete(BRW_Code);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportWeek GetModel(int BRW_Code)
		{
			return dal.GetModel(BRW_Code);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		#endregion  BasicMethod

		#region ExtensionMethod
		/// <summary>
		/// 获得个人的周报（详细记录）
		/// </summary>
		public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
		{
			return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strUserID);
		}
		/// <summary>
		/// 判断该周是否已有周报
		/// </summary>
		public bool ExistByWeek(int BRW_Person, DateTime BRW_StartDate)
		{
			return dal.ExistByWeek(BRW_Person, BRW_StartDate);
		}
		/// <summary>
		/// 得到下属的周报列表
		/// </summary>
		public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID)
		{
			// Same parameters as GetListDetailByPage; only the DAL query differs.
			return dal.GetListDetailEmployeesByPage(strWhere, orderby, startIndex, endIndex, strUserID);
		}
		/// <summary>
		/// 获得自己,或下属的周报完成情况
		/// </summary>
		public DataSet GetBulletinFinish(string startDate, string endDate, string strUserID)
		{
			// Dates are passed as strings; their format must suit the DAL query.
			return dal.GetBulletinFinish(startDate, endDate, strUserID);
		}
		#endregion ExtensionMethod
	}
}
