using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// ActivityProjectDoc
	/// </summary>
	public class ActivityProjectDoc
	{
		/// <summary>
		/// Each instance owns its own DAL object; all calls pass straight through.
		/// </summary>
		private readonly Ixtalix.DAL.ActivityProjectDoc dal=new Ixtalix.DAL.ActivityProjectDoc();
		public ActivityProjectDoc()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.ActivityProjectDoc model)
		{
			return dal.Add(model);
		}
		#endregion  BasicMethod
	}
}
