/*
 * Provides business-layer access to DocLink records by forwarding each call to one data-access
 * instance. DataTableToList maps the DL_Code, DL_Doc, DL_Link, DL_Name and DL_Memo columns itself
 * rather than calling the data layer, so a column rename in the query must also be made in this
 * method. GetModelList feeds it the first table returned by GetList.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类DocLink 的摘要说明。
	/// </summary>
	public class DocLink
	{
		private readonly Ixtalix.DAL.DocLink dal=new Ixtalix.DAL.DocLink();
		public DocLink()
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
		public bool Exists(int DL_Code)
		{
			return dal.Exists(DL_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DocLink model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocLink model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DL_Code)
		{
			
			return dal.Delete(DL_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DL_Codelist )
		{
			return dal.DeleteList(DL_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocLink GetModel(int DL_Code)
		{
			
			return dal.GetModel(DL_Code);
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
		public List<Ixtalix.Model.DocLink> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.DocLink>
		/// </summary>
		public List<Ixtalix.Model.DocLink> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.DocLink> modelList = new List<Ixtalix.Model.DocLink>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.DocLink model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.DocLink();
					// The indexer returns DBNull.Value for a database null, whose ToString() is
					// empty, so the empty-string test is what skips nulls; a column missing from
					// the table makes the indexer throw instead.
					if(dt.Rows[n]["DL_Code"]!=null && dt.Rows[n]["DL_Code"].ToString()!="")
					{
						// int.Parse throws on text that is not a whole number or lies outside the
						// Int32 range; for example "42" becomes 42.
						model.DL_Code=int.Parse(dt.Rows[n]["DL_Code"].ToString());
					}
					if(dt.Rows[n]["DL_Doc"]!=null && dt.Rows[n]["DL_Doc"].ToString()!="")
					{
						model.DL_Doc=int.Parse(dt.Rows[n]["DL_Doc"].ToString());
					}
					if(dt.Rows[n]["DL_Link"]!=null && dt.Rows[n]["DL_Link"].ToString()!="")
					{
						// Text columns are copied as strings, so an empty string and a database
						// null both leave the property at the value it had after construction.
						model.DL_Link=dt.Rows[n]["DL_Link"].ToString();
					}
					if(dt.Rows[n]["DL_Name"]!=null && dt.Rows[n]["DL_Name"].ToString()!="")
					{
						model.DL_Name=dt.Rows[n]["DL_Name"].ToString();
					}
					if(dt.Rows[n]["DL_Memo"]!=null && dt.Rows[n]["DL_Memo"].ToString()!="")
					{
						model.DL_Memo=dt.Rows[n]["DL_Memo"].ToString();
					}
					// Every row yields a model, even one whose columns were all skipped, so the
					// list length equals the row count.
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
