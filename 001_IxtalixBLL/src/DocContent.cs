using System.Data;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类DocContent 的摘要说明。
	/// </summary>
	public class DocContent
	{
		private readonly Ixtalix.DAL.DocContent dal=new Ixtalix.DAL.DocContent();
		public DocContent()
		{}
		#region  成员方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int DC_Code)
		{
			return dal.Exists(DC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.DocContent model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocContent model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DC_Code)
		{
			return dal.Delete(DC_Code);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocContent GetModel(int DC_Code)
		{
			return dal.GetModel(DC_Code);
		}
		#endregion  成员方法
	}
}
