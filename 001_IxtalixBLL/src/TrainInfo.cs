using System.Data;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TrainInfo
	/// </summary>
	public class TrainInfo
	{
		/// <summary>
		/// Each instance owns one DAL object; every method forwards its arguments unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.TrainInfo dal=new Ixtalix.DAL.TrainInfo();
		public TrainInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TI_Code)
		{
			// Result comes straight from the DAL.
			return dal.Delete(TI_Code);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainInfo GetModel(int TI_Code)
		{
			return dal.GetModel(TI_Code);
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
		/// 分页获取培训列表(含状态、发起人)
		/// </summary>
		public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strStatus, string strPerson)
		{
			// strStatus and strPerson go down as text; any parsing or empty-value handling is left
			// to the DAL.
			return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex, strStatus, strPerson);
		}
		#endregion  ExtensionMethod
	}
}
