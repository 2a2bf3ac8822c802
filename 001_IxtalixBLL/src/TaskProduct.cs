/*
 * Business-layer access to TaskProduct records, each of which links a TP_Calendar value to a
 * TP_Product value. Most methods forward their arguments unchanged to a private
 * Ixtalix.DAL.TaskProduct object. DataTableToList reads its three columns itself instead of
 * calling a data-access row mapper. GetModelList depends on it, so the table returned by the
 * data-access GetList must contain TP_Code, TP_Calendar and TP_Product.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class TaskProduct
	{
		/// <summary>
		/// Created once for each instance of this class and used by every call on it.
		/// </summary>
		private readonly Ixtalix.DAL.TaskProduct dal=new Ixtalix.DAL.TaskProduct();
		public TaskProduct()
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
		public bool Exists(int TP_Code)
		{
			return dal.Exists(TP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.TaskProduct model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TaskProduct model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TP_Code)
		{
			
			return dal.Delete(TP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TP_Codelist )
		{
			return dal.DeleteList(TP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TaskProduct GetModel(int TP_Code)
		{
			
			return dal.GetModel(TP_Code);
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
		public List<Ixtalix.Model.TaskProduct> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, and a missing column in it makes the row indexer
			// below throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.TaskProduct> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TaskProduct> modelList = new List<Ixtalix.Model.TaskProduct>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TaskProduct model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Every row yields one model. A field is set only when the cell is non-null
					// and its text is non-empty. A database null reads as DBNull, whose ToString()
					// is empty, so that field keeps the value from the model's constructor.
					model = new Ixtalix.Model.TaskProduct();
					if(dt.Rows[n]["TP_Code"] != null && dt.Rows[n]["TP_Code"].ToString() != "")
					{
						// int.Parse uses the current culture. For example, "15" becomes 15, text
						// that is not an integer throws FormatException, and values beyond the int
						// range throw OverflowException, ending the conversion of the whole table.
						model.TP_Code=int.Parse(dt.Rows[n]["TP_Code"].ToString());
					}
					if(dt.Rows[n]["TP_Calendar"] != null && dt.Rows[n]["TP_Calendar"].ToString() != "")
					{
						model.TP_Calendar=int.Parse(dt.Rows[n]["TP_Calendar"].ToString());
					}
					if(dt.Rows[n]["TP_Product"] != null && dt.Rows[n]["TP_Product"].ToString() != "")
					{
						model.TP_Product=int.Parse(dt.Rows[n]["TP_Product"].ToString());
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有的数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Goes through this class's GetList overload with an empty filter string.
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

		#endregion  BasicMethod
	}
}
