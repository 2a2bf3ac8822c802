using System.Data;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinReportMonthPlan
	/// </summary>
	public class BulletinReportMonthPlan
	{
		/// <summary>
		/// Each instance owns one DAL object; every method forwards without checks.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportMonthPlan dal=new Ixtalix.DAL.BulletinReportMonthPlan();
		public BulletinReportMonthPlan()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinReportMonthPlan model)
		{
			return dal.Add(model);
		}
		#endregion  BasicMethod

		#region ExtensionMethod
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetListDetail(string strID)
		{
			return dal.GetListDetail(strID);
		}

		/// <summary>
		/// 删除月报的全部计划
		/// </summary>
		public bool DeleteByID(int nID)
		{
			return dal.DeleteByID(nID);
		}

		/// <summary>
		/// 获得当月前记录
		/// </summary>
		public DataSet GetPreListDetail(string strUserID, string strStartDate)
		{
			// No date parsing happens in this layer; strStartDate goes down as text.
			return dal.GetPreListDetail(strUserID, strStartDate);
		}
		#endregion ExtensionMethod
	}
}
