/*
 * Gives training-notice records a business layer in which each method ends in a call on the
 * data-access object in dal. DataSet queries come back unchanged. GetModelList passes the first
 * table of GetList to DataTableToList, which asks the data layer's DataRowToModel to map each row
 * and drops rows that map to null. The methods share no state apart from that object.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类TrainNotice 的摘要说明。
	/// </summary>
	public class TrainNotice
	{
		/// <summary>
		/// Each TrainNotice instance holds its own data-access object, set when the instance is
		/// created.
		/// </summary>
		private readonly Ixtalix.DAL.TrainNotice dal=new Ixtalix.DAL.TrainNotice();
		public TrainNotice()
		{}
		#region  BasicMethod
        /// <summary>
        /// 得到序号最大Id
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TN_Code)
		{
			return dal.Exists(TN_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainNotice model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainNotice model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TN_Code)
		{
			
			return dal.Delete(TN_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TN_Codelist )
		{
			return dal.DeleteList(TN_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainNotice GetModel(int TN_Code)
		{
			
			return dal.GetModel(TN_Code);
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
		public List<Ixtalix.Model.TrainNotice> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The first table must exist, because Tables[0] throws on a DataSet with no tables.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获取泛型列表
		/// </summary>
		public List<Ixtalix.Model.TrainNotice> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TrainNotice> modelList = new List<Ixtalix.Model.TrainNotice>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TrainNotice model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Mapping is left to the data layer. A null return is skipped, so the list can
					// have fewer entries than the table has rows, and an empty table gives an
					// empty list.
					model = dal.DataRowToModel(dt.Rows[n]);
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
			// Forwards an empty condition string to GetList, so what comes back depends on the
			// data layer's handling of an empty filter.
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
			// The paging bounds are passed through unchanged, so whether they are inclusive and
			// where counting starts is decided by the data layer.
			return dal.GetListByPage( strWhere,  orderby,  startIndex,  endIndex);
		}

		#endregion  BasicMethod
	}
}
