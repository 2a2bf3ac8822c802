/*
 * Business-layer facade for product records that forwards each call to one Ixtalix.DAL.ProdInfo
 * instance and returns its result unchanged. DataTableToList maps every product column by hand: it
 * parses ids, type and unit as int and the five prices as decimal, and copies all other columns as
 * strings. GetModelListByPage, outside the basic region, joins paging and mapping. It fetches one
 * page through the DAL and converts its first table with the same mapper, so paged model lists
 * follow the same column rules as GetModelList.
 */
using System.Data;
using System.Collections.Generic;
namespace Ixtalix.BLL
{
	/// <summary>
	/// ProdInfo
	/// </summary>
	public class ProdInfo
	{
        /// <summary>
        /// Each facade creates and keeps its own DAL object.
        /// </summary>
        private readonly Ixtalix.DAL.ProdInfo dal=new Ixtalix.DAL.ProdInfo();
		public ProdInfo()
		{}
		#region  BasicMethod

        /// <summary>
        /// Forwards to dal.GetMaxId and returns its int unchanged.
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int PI_ProdID)
		{
			return dal.Exists(PI_ProdID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.ProdInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.ProdInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int PI_ProdID)
		{
			
			return dal.Delete(PI_ProdID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string PI_ProdIDlist )
		{
			return dal.DeleteList(PI_ProdIDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.ProdInfo GetModel(int PI_ProdID)
		{
			
			return dal.GetModel(PI_ProdID);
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
		public List<Ixtalix.Model.ProdInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped; a DataSet without tables throws at Tables[0].
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.ProdInfo> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.ProdInfo> modelList = new List<Ixtalix.Model.ProdInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.ProdInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model=new Ixtalix.Model.ProdInfo();
					// Every field uses the same guard: a null or DBNull cell, whose ToString() is
					// empty, is skipped and the property keeps its default; otherwise the text is
					// parsed or copied. A column the table lacks makes the indexer throw
					// ArgumentException, so the source query must return all of these columns.
					if(dt.Rows[n]["PI_ProdID"]!=null && dt.Rows[n]["PI_ProdID"].ToString()!="")
					{
						model.PI_ProdID=int.Parse(dt.Rows[n]["PI_ProdID"].ToString());
					}
					if(dt.Rows[n]["PI_HandCode"]!=null && dt.Rows[n]["PI_HandCode"].ToString()!="")
					{
					model.PI_HandCode=dt.Rows[n]["PI_HandCode"].ToString();
					}
					if(dt.Rows[n]["PI_Type"]!=null && dt.Rows[n]["PI_Type"].ToString()!="")
					{
						model.PI_Type=int.Parse(dt.Rows[n]["PI_Type"].ToString());
					}
					if(dt.Rows[n]["PI_Unit"]!=null && dt.Rows[n]["PI_Unit"].ToString()!="")
					{
						model.PI_Unit=int.Parse(dt.Rows[n]["PI_Unit"].ToString());
					}
					if(dt.Rows[n]["PI_Spec"]!=null && dt.Rows[n]["PI_Spec"].ToString()!="")
					{
					model.PI_Spec=dt.Rows[n]["PI_Spec"].ToString();
					}
					if(dt.Rows[n]["PI_PackageSpec"]!=null && dt.Rows[n]["PI_PackageSpec"].ToString()!="")
					{
					model.PI_PackageSpec=dt.Rows[n]["PI_PackageSpec"].ToString();
					}
					if(dt.Rows[n]["PI_BuyPrice"]!=null && dt.Rows[n]["PI_BuyPrice"].ToString()!="")
					{
						// Prices are parsed with decimal.Parse under the current culture. For
						// example, a cell holding 12.5 becomes "12.5" and then 12.5m, while a
						// non-numeric value throws FormatException and abandons the whole list.
						model.PI_BuyPrice=decimal.Parse(dt.Rows[n]["PI_BuyPrice"].ToString());
					}
					if(dt.Rows[n]["PI_BatchPrice"]!=null && dt.Rows[n]["PI_BatchPrice"].ToString()!="")
					{
						model.PI_BatchPrice=decimal.Parse(dt.Rows[n]["PI_BatchPrice"].ToString());
					}
					if(dt.Rows[n]["PI_SupplyPrice"]!=null && dt.Rows[n]["PI_SupplyPrice"].ToString()!="")
					{
						model.PI_SupplyPrice=decimal.Parse(dt.Rows[n]["PI_SupplyPrice"].ToString());
					}
					if(dt.Rows[n]["PI_RetailPrice"]!=null && dt.Rows[n]["PI_RetailPrice"].ToString()!="")
					{
						model.PI_RetailPrice=decimal.Parse(dt.Rows[n]["PI_RetailPrice"].ToString());
					}
					if(dt.Rows[n]["PI_CostPrice"]!=null && dt.Rows[n]["PI_CostPrice"].ToString()!="")
					{
						model.PI_CostPrice=decimal.Parse(dt.Rows[n]["PI_CostPrice"].ToString());
					}
					if(dt.Rows[n]["PI_StockBound"]!=null && dt.Rows[n]["PI_StockBound"].ToString()!="")
					{
					// PI_StockBound, PI_Stock and PI_Discount are copied as strings, not parsed,
					// so a non-numeric value in them causes no error in this method.
					model.PI_StockBound=dt.Rows[n]["PI_StockBound"].ToString();
					}
					if(dt.Rows[n]["PI_Stock"]!=null && dt.Rows[n]["PI_Stock"].ToString()!="")
					{
					model.PI_Stock=dt.Rows[n]["PI_Stock"].ToString();
					}
					if(dt.Rows[n]["PI_Discount"]!=null && dt.Rows[n]["PI_Discount"].ToString()!="")
					{
					model.PI_Discount=dt.Rows[n]["PI_Discount"].ToString();
					}
					if(dt.Rows[n]["PI_Specification"]!=null && dt.Rows[n]["PI_Specification"].ToString()!="")
					{
					model.PI_Specification=dt.Rows[n]["PI_Specification"].ToString();
					}
					if(dt.Rows[n]["PI_Technical"]!=null && dt.Rows[n]["PI_Technical"].ToString()!="")
					{
					model.PI_Technical=dt.Rows[n]["PI_Technical"].ToString();
					}
					if(dt.Rows[n]["PI_FAQ"]!=null && dt.Rows[n]["PI_FAQ"].ToString()!="")
					{
					model.PI_FAQ=dt.Rows[n]["PI_FAQ"].ToString();
					}
					if(dt.Rows[n]["PI_Name"]!=null && dt.Rows[n]["PI_Name"].ToString()!="")
					{
					model.PI_Name=dt.Rows[n]["PI_Name"].ToString();
					}
					if(dt.Rows[n]["PI_Abbr"]!=null && dt.Rows[n]["PI_Abbr"].ToString()!="")
					{
					model.PI_Abbr=dt.Rows[n]["PI_Abbr"].ToString();
					}
					if(dt.Rows[n]["PI_Model"]!=null && dt.Rows[n]["PI_Model"].ToString()!="")
					{
					model.PI_Model=dt.Rows[n]["PI_Model"].ToString();
					}
					if(dt.Rows[n]["PI_Factory"]!=null && dt.Rows[n]["PI_Factory"].ToString()!="")
					{
					model.PI_Factory=dt.Rows[n]["PI_Factory"].ToString();
					}
					if(dt.Rows[n]["PI_Memo"]!=null && dt.Rows[n]["PI_Memo"].ToString()!="")
					{
					model.PI_Memo=dt.Rows[n]["PI_Memo"].ToString();
					}
					// Every row is added, so the list has exactly dt.Rows.Count entries.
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
			// GetAllList goes through this class's GetList with an empty string and returns a
			// DataSet rather than models.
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

        /// <summary>
        /// 分页获取数据列表(扩展方法)
        /// </summary>
        public List<Ixtalix.Model.ProdInfo> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex go straight to dal.GetListByPage, which decides which rows
            // they select; this method only converts the first table of that result.
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
            // An empty page gives an empty list rather than null.
            return DataTableToList(ds.Tables[0]);
        }
	}
}
