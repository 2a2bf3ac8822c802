using System.Data;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TrainLessonDocAttach
	/// </summary>
	public class TrainLessonDocAttach
	{
		/// <summary>
		/// Each instance owns one DAL object; methods forward without checks.
		/// </summary>
		private readonly Ixtalix.DAL.TrainLessonDocAttach dal=new Ixtalix.DAL.TrainLessonDocAttach();
		public TrainLessonDocAttach()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainLessonDocAttach model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TLDA_Code)
		{
			return dal.Delete(TLDA_Code);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainLessonDocAttach GetModel(int TLDA_Code)
		{
			return dal.GetModel(TLDA_Code);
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
		/// 删除一个培训文档的全部附件记录
		/// </summary>
		public bool DeleteByLessonID(int nLessonDoc)
		{
			// Takes the lesson document key, not a TLDA_Code; compare Delete, which takes
			// TLDA_Code.
			return dal.DeleteByLessonID(nLessonDoc);
		}

		/// <summary>
		/// 分页获取一个培训下各项目的文档附件
		/// </summary>
		public DataSet GetListDetailByTrainID(string strWhere, string orderby, int startIndex, int endIndex, string strTrainID)
		{
			// Filters by training via strTrainID; GetListPageByLessonID filters by one lesson
			// instead.
			return dal.GetListDetailByTrainID(strWhere, orderby, startIndex, endIndex, strTrainID);
		}

		/// <summary>
		/// 分页获取一个培训项目的文档附件
		/// </summary>
		public DataSet GetListPageByLessonID(string strWhere, string orderby, int startIndex, int endIndex, string strLessonID)
		{
			// strLessonID is text here while DeleteByLessonID takes an int.
			return dal.GetListPageByLessonID(strWhere, orderby, startIndex, endIndex, strLessonID);
		}
		#endregion  ExtensionMethod
	}
}
