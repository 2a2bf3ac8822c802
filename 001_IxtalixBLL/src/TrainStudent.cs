/*
 * Business-layer facade for TrainStudent records, where every method forwards to one
 * Ixtalix.DAL.TrainStudent instance and returns its result unchanged. Model lists come from the
 * first table of a GetList result, converted row by row through dal.DataRowToModel with null rows
 * dropped. Beyond the basic set, GetPersonDetailList passes a lesson string to the DAL, and
 * DeleteByLesson takes a lesson id as an int.
 */
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TrainStudent
	/// </summary>
	public class TrainStudent
	{
		/// <summary>
		/// Created with the facade and readonly, so all calls on one facade share this DAL object.
		/// </summary>
		private readonly Ixtalix.DAL.TrainStudent dal=new Ixtalix.DAL.TrainStudent();
		public TrainStudent()
		{}
		#region  BasicMethod

        /// <summary>
        /// 获取最大Id
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TS_Code)
		{
			return dal.Exists(TS_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainStudent model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainStudent model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TS_Code)
		{
			
			return dal.Delete(TS_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TS_Codelist )
		{
			return dal.DeleteList(TS_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainStudent GetModel(int TS_Code)
		{
			
			return dal.GetModel(TS_Code);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
        /// 获得数据列表
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top, strWhere, filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TrainStudent> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// A DataSet with no tables throws at Tables[0].
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TrainStudent> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TrainStudent> modelList = new List<Ixtalix.Model.TrainStudent>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TrainStudent model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Null models are left out, so the result may hold fewer entries than the
					// table has rows.
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		/// <summary>
		/// 获取记录总数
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

        /// <summary>
        /// 分页（查询）获取数据列表
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strLesson)
        {
            // strLesson is a string, while DeleteByLesson takes an int lesson id, so callers must
            // convert between the two themselves.
            return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex, strLesson);
        }
		#endregion  BasicMethod
		#region  ExtensionMethod

        public bool DeleteByLesson(int TS_Lesson)
        {
            // Returns dal.DeleteByLesson's bool unchanged; this layer adds no existence check
            // before the delete.
            return dal.DeleteByLesson(TS_Lesson);
        }
		#endregion  ExtensionMethod
	}
}
