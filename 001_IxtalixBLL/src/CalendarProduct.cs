/*
 * Business-layer class for links between calendar entries and products. Most methods forward to
 * one data-access object, but Add returns a bool instead of a new ID. DataTableToList maps the
 * three columns itself instead of calling a data-access row mapper. Each row is turned into a
 * model, a column is copied only when its text is non-empty, and every row is added to the list.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// CalendarProduct
	/// </summary>
	public class CalendarProduct
	{
		/// <summary>
		/// A single readonly data-access object shared by all methods of this instance.
		/// </summary>
		private readonly Ixtalix.DAL.CalendarProduct dal=new Ixtalix.DAL.CalendarProduct();
		public CalendarProduct()
		{}
		#region  BasicMethod
        /// <summary>
        /// 取得日程商品关联表新的顺序号
        /// </summary>
        public int GetMaxId()
        {

            return dal.GetMaxId();
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int CP_Code)
		{
			return dal.Exists(CP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.CalendarProduct model)
		{
			// Returns a bool, not an int as Add does in the other business classes here, so
			// callers get no new key back from this call.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CalendarProduct model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CP_Code)
		{
			
			return dal.Delete(CP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string CP_Codelist )
		{
			return dal.DeleteList(CP_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CalendarProduct GetModel(int CP_Code)
		{
			
			return dal.GetModel(CP_Code);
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
		public List<Ixtalix.Model.CalendarProduct> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is read; a DataSet with no tables throws here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 把数据表转换为类
		/// </summary>
		public List<Ixtalix.Model.CalendarProduct> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.CalendarProduct> modelList = new List<Ixtalix.Model.CalendarProduct>();
			int rowsCount = dt.Rows.Count;
			// Zero rows gives an empty list, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.CalendarProduct model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new Ixtalix.Model.CalendarProduct();
					// A DBNull cell turns into an empty string through ToString, so this test is
					// what skips NULL columns and leaves that property as the model's constructor
					// set it. A column missing from the table throws from the name indexer
					// instead.
					if(dt.Rows[n]["CP_Code"]!=null && dt.Rows[n]["CP_Code"].ToString()!="")
					{
						// Example: a cell holding 12 becomes "12" and then 12. Text that is not an
						// integer makes int.Parse throw and stops the whole conversion.
						model.CP_Code=int.Parse(dt.Rows[n]["CP_Code"].ToString());
					}
					if(dt.Rows[n]["CP_Calendar"]!=null && dt.Rows[n]["CP_Calendar"].ToString()!="")
					{
						model.CP_Calendar=int.Parse(dt.Rows[n]["CP_Calendar"].ToString());
					}
					if(dt.Rows[n]["CP_Product"]!=null && dt.Rows[n]["CP_Product"].ToString()!="")
					{
						model.CP_Product=int.Parse(dt.Rows[n]["CP_Product"].ToString());
					}
					// Unlike the mapper-based conversions, there is no null check, so every row
					// yields one model, even if all its columns were empty.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Reuses this class's GetList with an empty filter.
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
	}
}
