/*
 * Gives the business layer access to ProductRange records, each row carrying PR_Code, PR_User and
 * PR_Product, by passing calls straight to one data-access instance. DataTableToList converts rows
 * itself, parsing the three integer columns, and GetModelList applies it to the first table of a
 * GetList query. Add reports its outcome as a boolean instead of returning a number.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类ProductRange 的摘要说明。
	/// </summary>
	public class ProductRange
	{
		private readonly Ixtalix.DAL.ProductRange dal=new Ixtalix.DAL.ProductRange();
		public ProductRange()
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
		public bool Exists(int PR_Code)
		{
			return dal.Exists(PR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.ProductRange model)
		{
			// The boolean comes straight from the data layer, so this method gives callers no key
			// for the inserted record.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ProductRange model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int PR_Code)
		{
			
			return dal.Delete(PR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string PR_Codelist )
		{
			return dal.DeleteList(PR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ProductRange GetModel(int PR_Code)
		{
			
			return dal.GetModel(PR_Code);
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
		public List<Ixtalix.Model.ProductRange> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.ProductRange>
		/// </summary>
		public List<Ixtalix.Model.ProductRange> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ProductRange> modelList = new List<Ixtalix.Model.ProductRange>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.ProductRange model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.ProductRange();
					// A database null reads as DBNull.Value, which prints as an empty string, so
					// such a column is skipped and the property keeps its constructed value.
					if(dt.Rows[n]["PR_Code"]!=null && dt.Rows[n]["PR_Code"].ToString()!="")
					{
						// All three columns go through int.Parse, which throws FormatException on
						// non-numeric text such as "abc" and OverflowException beyond the Int32
						// range.
						model.PR_Code=int.Parse(dt.Rows[n]["PR_Code"].ToString());
					}
					if(dt.Rows[n]["PR_User"]!=null && dt.Rows[n]["PR_User"].ToString()!="")
					{
						model.PR_User=int.Parse(dt.Rows[n]["PR_User"].ToString());
					}
					if(dt.Rows[n]["PR_Product"]!=null && dt.Rows[n]["PR_Product"].ToString()!="")
					{
						model.PR_Product=int.Parse(dt.Rows[n]["PR_Product"].ToString());
					}
					// Rows are added unconditionally, so the list has exactly one model per row
					// and stays empty for an empty table.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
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
