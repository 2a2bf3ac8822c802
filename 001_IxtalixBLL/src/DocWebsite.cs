/*
 * Serves DocWebsite records by forwarding lookups, counts, inserts, updates, deletes and paged
 * queries to an Ixtalix.DAL.DocWebsite instance. DataTableToList maps each row into a model
 * itself, copying text columns as strings and parsing the numeric and date columns. GetModelList
 * applies that mapping to the first table of dal.GetList. GetListDetailByPage adds a user ID to
 * the usual paging arguments and returns the dal's DataSet as is.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// DocWebsite
	/// </summary>
	public class DocWebsite
	{
		/// <summary>
		/// Shared by every method. No arguments are checked before they reach it.
		/// </summary>
		private readonly Ixtalix.DAL.DocWebsite dal=new Ixtalix.DAL.DocWebsite();
		public DocWebsite()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int DW_Code)
		{
			return dal.Exists(DW_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DocWebsite model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocWebsite model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DW_Code)
		{
			
			return dal.Delete(DW_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DW_Codelist )
		{
			return dal.DeleteList(DW_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocWebsite GetModel(int DW_Code)
		{
			
			return dal.GetModel(DW_Code);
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
		public List<Ixtalix.Model.DocWebsite> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is converted; a DataSet without tables throws here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DocWebsite> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.DocWebsite> modelList = new List<Ixtalix.Model.DocWebsite>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.DocWebsite model;
				for (int n = 0; n < rowsCount; n++)
				{
					// One new model per row. Fields whose columns are skipped keep the model's
					// constructor values.
					model = new Ixtalix.Model.DocWebsite();
					// A database NULL arrives as DBNull, whose ToString() is empty, so the second
					// test is what skips NULLs. An absent column name throws rather than being
					// skipped.
					if(dt.Rows[n]["DW_Code"]!=null && dt.Rows[n]["DW_Code"].ToString()!="")
					{
						model.DW_Code=int.Parse(dt.Rows[n]["DW_Code"].ToString());
					}
					if(dt.Rows[n]["DW_Site"]!=null && dt.Rows[n]["DW_Site"].ToString()!="")
					{
						model.DW_Site=dt.Rows[n]["DW_Site"].ToString();
					}
					if(dt.Rows[n]["DW_Name"]!=null && dt.Rows[n]["DW_Name"].ToString()!="")
					{
						model.DW_Name=dt.Rows[n]["DW_Name"].ToString();
					}
					if(dt.Rows[n]["DW_Tag"]!=null && dt.Rows[n]["DW_Tag"].ToString()!="")
					{
						model.DW_Tag=dt.Rows[n]["DW_Tag"].ToString();
					}
					if(dt.Rows[n]["DW_Parent"]!=null && dt.Rows[n]["DW_Parent"].ToString()!="")
					{
						// DW_Parent, DW_IsShare, DW_ShareRange, DW_Creator and DW_RecommandLevel
						// all go through int.Parse, so non-numeric text in any of them throws and
						// no list is returned.
						model.DW_Parent=int.Parse(dt.Rows[n]["DW_Parent"].ToString());
					}
					if(dt.Rows[n]["DW_IsShare"]!=null && dt.Rows[n]["DW_IsShare"].ToString()!="")
					{
						model.DW_IsShare=int.Parse(dt.Rows[n]["DW_IsShare"].ToString());
					}
					if(dt.Rows[n]["DW_ShareRange"]!=null && dt.Rows[n]["DW_ShareRange"].ToString()!="")
					{
						model.DW_ShareRange=int.Parse(dt.Rows[n]["DW_ShareRange"].ToString());
					}
					if(dt.Rows[n]["DW_Creator"]!=null && dt.Rows[n]["DW_Creator"].ToString()!="")
					{
						model.DW_Creator=int.Parse(dt.Rows[n]["DW_Creator"].ToString());
					}
					if(dt.Rows[n]["DW_CreateDate"]!=null && dt.Rows[n]["DW_CreateDate"].ToString()!="")
					{
						// DateTime.Parse works on the cell's text form under the current culture
						// and throws if that text cannot be read as a date.
						model.DW_CreateDate=DateTime.Parse(dt.Rows[n]["DW_CreateDate"].ToString());
					}
					if(dt.Rows[n]["DW_RecommandLevel"]!=null && dt.Rows[n]["DW_RecommandLevel"].ToString()!="")
					{
						model.DW_RecommandLevel=int.Parse(dt.Rows[n]["DW_RecommandLevel"].ToString());
					}
					if(dt.Rows[n]["DW_PromotWord"]!=null && dt.Rows[n]["DW_PromotWord"].ToString()!="")
					{
						model.DW_PromotWord=dt.Rows[n]["DW_PromotWord"].ToString();
					}
					if(dt.Rows[n]["DW_Memo"]!=null && dt.Rows[n]["DW_Memo"].ToString()!="")
					{
						model.DW_Memo=dt.Rows[n]["DW_Memo"].ToString();
					}
					// Rows are never dropped; each one adds a model, however many of its fields
					// were empty.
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
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex,string strUserID)
        {
            // Adds a user ID string to the usual paging arguments and forwards all five unchanged.
            return dal.GetListDetailByPage(strWhere,orderby,startIndex,endIndex,strUserID);
        }

		#endregion  BasicMethod
	}
}
