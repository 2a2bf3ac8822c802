/*
 * Business-layer facade for TrainTeacher records: each method forwards to one
 * Ixtalix.DAL.TrainTeacher instance and returns its result unchanged. GetModelList and
 * DataTableToList turn the first table of a DAL query into models through the DAL's
 * DataRowToModel. GetListDetailByPage adds a paged detail query taking the same four arguments as
 * GetListByPage.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TrainTeacher
	/// </summary>
	public class TrainTeacher
	{
		/// <summary>
		/// One DAL object per BLL instance, shared by all methods.
		/// </summary>
		private readonly Ixtalix.DAL.TrainTeacher dal=new Ixtalix.DAL.TrainTeacher();
		public TrainTeacher()
		{}
		#region  BasicMethod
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
		public bool Exists(int TT_Code)
		{
			return dal.Exists(TT_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainTeacher model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainTeacher model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TT_Code)
		{
			
			return dal.Delete(TT_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TT_Codelist )
		{
			return dal.DeleteList(TT_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainTeacher GetModel(int TT_Code)
		{
			
			return dal.GetModel(TT_Code);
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
		public List<Ixtalix.Model.TrainTeacher> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the result is converted.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.TrainTeacher> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TrainTeacher> modelList = new List<Ixtalix.Model.TrainTeacher>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.TrainTeacher model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // The DAL maps each row; a null result is dropped, so 3 rows with one null
                    // mapping return 2 models.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            // Never null: an empty table gives an empty list.
            return modelList;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Routes through GetList(string) with an empty filter string rather than calling the
			// DAL directly.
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

		#endregion  BasicMethod

        #region ExtensionMethod
        /// <summary>
        /// 获得详细的内部讲师列表
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Arguments pass through as given; the detail query itself is defined in the DAL.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex);
        }
        #endregion ExtensionMethod
	}
}
