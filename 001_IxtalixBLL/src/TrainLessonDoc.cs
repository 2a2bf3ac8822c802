/*
 * Forwards business-layer calls for TrainLessonDoc records to one data-access instance and returns
 * each result as is. Row-to-model conversion is left to the data layer's DataRowToModel; this
 * class only loops over the rows and collects non-null results. GetAllList reaches the data layer
 * through this class's own single-argument GetList.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类TrainLessonDoc 的摘要说明。
	/// </summary>
	public class TrainLessonDoc
	{
		private readonly Ixtalix.DAL.TrainLessonDoc dal=new Ixtalix.DAL.TrainLessonDoc();
		public TrainLessonDoc()
		{}
		#region  成员方法

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TLA_Code)
		{
			// Records are keyed by TLA_Code, the same key taken by Delete and GetModel.
			return dal.Exists(TLA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainLessonDoc model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainLessonDoc model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TLA_Code)
		{
			return dal.Delete(TLA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TLA_Codelist )
		{
			return dal.DeleteList(TLA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainLessonDoc GetModel(int TLA_Code)
		{
			
			return dal.GetModel(TLA_Code);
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
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TrainLessonDoc> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the result is converted; a DataSet with no tables makes the
			// indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.TrainLessonDoc>
		/// </summary>
		public List<Ixtalix.Model.TrainLessonDoc> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TrainLessonDoc> modelList = new List<Ixtalix.Model.TrainLessonDoc>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TrainLessonDoc model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// A row for which DataRowToModel returns null is left out, so the list may
					// have fewer entries than the table has rows.
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// The empty filter string goes through GetList(string) above, so any change made there
			// also affects this method.
			return GetList("");
		}

		/// <summary>
		/// 获得记录总数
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
	
		#endregion  成员方法
	}
}
