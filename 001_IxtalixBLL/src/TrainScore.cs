/*
 * Exposes training score records to callers, forwarding each call unchanged to one data-access
 * object created with the instance. Unlike column-by-column mapping, DataTableToList hands each
 * row to the data-access object's row converter and keeps the non-null results.
 * GetListDetailByPage is a second paged query with the same parameters as GetListByPage.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类TrainScore 的摘要说明。
	/// </summary>
	public class TrainScore
	{
		/// <summary>
		/// Shared by every method here, including DataTableToList, which uses it for row
		/// conversion.
		/// </summary>
		private readonly Ixtalix.DAL.TrainScore dal=new Ixtalix.DAL.TrainScore();
		public TrainScore()
		{}
		#region  BasicMethod

		/// <summary>
		/// 返回最大ID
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
		public int Add(Ixtalix.Model.TrainScore model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainScore model)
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
		public Ixtalix.Model.TrainScore GetModel(int TS_Code)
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
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Ixtalix.Model.TrainScore> GetModelList(string strWhere)
        {
            // Only Tables[0] is converted; a DataSet without tables throws there.
            DataSet ds = dal.GetList(strWhere);

            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTable转换为对应的对象实体
        /// </summary>
        public List<Ixtalix.Model.TrainScore> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TrainScore> modelList = new List<Ixtalix.Model.TrainScore>();
            int rowsCount = dt.Rows.Count;
            // No rows means an empty list is returned, never null.
            if (rowsCount > 0)
            {
                Ixtalix.Model.TrainScore model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Row mapping rules, including how NULL columns are treated, live in the
                    // data-access converter rather than here.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    // Rows the converter returns null for are dropped, so the list can hold fewer
                    // models than the table has rows; for example, 5 rows with one null result
                    // give 4 models.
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
        /// 总条数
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
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Parameters go to the data-access detail query unchanged and its DataSet is returned
            // as is, not mapped to models.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex);
        }
        #endregion  ExtensionMethod
    }
}
