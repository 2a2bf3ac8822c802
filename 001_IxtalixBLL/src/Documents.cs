/*
 * Passes each request for Documents records to one data-layer object and builds typed models from
 * query results. GetModelList sends the first table of a data-layer GetList result to
 * DataTableToList, which maps seventeen columns per row: nine parsed as integers, three as dates
 * and five kept as text. GetAllList goes through this class's one-argument GetList instead of the
 * data layer. GetListDetailByPage is the one paging call that also takes a user id, which is
 * forwarded with the other arguments.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// Documents
	/// </summary>
	public class Documents
	{
		/// <summary>
		/// Readonly and created with the instance, so every method shares this one data-layer
		/// object.
		/// </summary>
		private readonly Ixtalix.DAL.Documents dal=new Ixtalix.DAL.Documents();
		public Documents()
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
		public bool Exists(int DOC_Code)
		{
			return dal.Exists(DOC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Documents model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Documents model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DOC_Code)
		{
			
			return dal.Delete(DOC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DOC_Codelist )
		{
			return dal.DeleteList(DOC_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Documents GetModel(int DOC_Code)
		{
			
			return dal.GetModel(DOC_Code);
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
		public List<Ixtalix.Model.Documents> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is read; a DataSet with no tables makes this index throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得实体列表
		/// </summary>
		public List<Ixtalix.Model.Documents> DataTableToList(DataTable dt)
		{
    	List<Ixtalix.Model.Documents> modelList = new List<Ixtalix.Model.Documents>();
        	int rowsCount =dt.Rows.Count;
    
		if(rowsCount>0)
    		{
        		Ixtalix.Model.Documents model;
        		for(int n=0;n<rowsCount;n++)
        		{
        			// A new model per row, so a skipped column keeps the model's default rather
        			// than a value from an earlier row.
        			model = new Ixtalix.Model.Documents();
                		
                		// Each column is copied only when its text is non-empty; a DBNull cell
                		// becomes an empty string through ToString and is skipped. For example, a
                		// row with DOC_Code 40 and a null DOC_Parent gives DOC_Code 40 with
                		// DOC_Parent at its default. A missing column throws from the row indexer,
                		// and non-numeric text makes int.Parse throw FormatException.
                		if(dt.Rows[n]["DOC_Code"]!=null && dt.Rows[n]["DOC_Code"].ToString()!="")
                		{
                			model.DOC_Code=int.Parse(dt.Rows[n]["DOC_Code"].ToString());
                		}
                		if(dt.Rows[n]["DOC_Title"]!=null && dt.Rows[n]["DOC_Title"].ToString()!="")
                		{
                			model.DOC_Title=dt.Rows[n]["DOC_Title"].ToString();
                		}
                		if(dt.Rows[n]["DOC_Subject"]!=null && dt.Rows[n]["DOC_Subject"].ToString()!="")
                		{
                			model.DOC_Subject=dt.Rows[n]["DOC_Subject"].ToString();
                		}
                		if(dt.Rows[n]["DOC_Tag"]!=null && dt.Rows[n]["DOC_Tag"].ToString()!="")
                		{
                			model.DOC_Tag=dt.Rows[n]["DOC_Tag"].ToString();
                		}
                		if(dt.Rows[n]["DOC_Parent"]!=null && dt.Rows[n]["DOC_Parent"].ToString()!="")
                		{
                			// DOC_Parent is copied as a plain integer; nothing here checks that it
                			// matches another row's DOC_Code.
                			model.DOC_Parent=int.Parse(dt.Rows[n]["DOC_Parent"].ToString());
                		}
                		if(dt.Rows[n]["DOC_IsShare"]!=null && dt.Rows[n]["DOC_IsShare"].ToString()!="")
                		{
                			model.DOC_IsShare=int.Parse(dt.Rows[n]["DOC_IsShare"].ToString());
                		}
                		if(dt.Rows[n]["DOC_ShareRange"]!=null && dt.Rows[n]["DOC_ShareRange"].ToString()!="")
                		{
                			model.DOC_ShareRange=int.Parse(dt.Rows[n]["DOC_ShareRange"].ToString());
                		}
                		if(dt.Rows[n]["DOC_Creator"]!=null && dt.Rows[n]["DOC_Creator"].ToString()!="")
                		{
                			model.DOC_Creator=int.Parse(dt.Rows[n]["DOC_Creator"].ToString());
                		}
                		if(dt.Rows[n]["DOC_CreateDate"]!=null && dt.Rows[n]["DOC_CreateDate"].ToString()!="")
                		{
                			// DOC_CreateDate, DOC_TimeLimit and DOC_LastReviseDate go through
                			// DateTime.Parse under the current culture; unreadable text throws
                			// FormatException and stops the conversion.
                			model.DOC_CreateDate=DateTime.Parse(dt.Rows[n]["DOC_CreateDate"].ToString());
                		}
                		if(dt.Rows[n]["DOC_Type"]!=null && dt.Rows[n]["DOC_Type"].ToString()!="")
                		{
                			model.DOC_Type=int.Parse(dt.Rows[n]["DOC_Type"].ToString());
                		}
                		if(dt.Rows[n]["DOC_RecommandLevel"]!=null && dt.Rows[n]["DOC_RecommandLevel"].ToString()!="")
                		{
                			model.DOC_RecommandLevel=int.Parse(dt.Rows[n]["DOC_RecommandLevel"].ToString());
                		}
                		if(dt.Rows[n]["DOC_IsExpire"]!=null && dt.Rows[n]["DOC_IsExpire"].ToString()!="")
                		{
                			// DOC_IsExpire is read from the row as stored; it is not derived from
                			// DOC_TimeLimit here.
                			model.DOC_IsExpire=int.Parse(dt.Rows[n]["DOC_IsExpire"].ToString());
                		}
                		if(dt.Rows[n]["DOC_TimeLimit"]!=null && dt.Rows[n]["DOC_TimeLimit"].ToString()!="")
                		{
                			model.DOC_TimeLimit=DateTime.Parse(dt.Rows[n]["DOC_TimeLimit"].ToString());
                		}
                		if(dt.Rows[n]["DOC_LastRevisor"]!=null && dt.Rows[n]["DOC_LastRevisor"].ToString()!="")
                		{
                			model.DOC_LastRevisor=int.Parse(dt.Rows[n]["DOC_LastRevisor"].ToString());
                		}
                		if(dt.Rows[n]["DOC_LastReviseDate"]!=null && dt.Rows[n]["DOC_LastReviseDate"].ToString()!="")
                		{
                			model.DOC_LastReviseDate=DateTime.Parse(dt.Rows[n]["DOC_LastReviseDate"].ToString());
                		}
                		if(dt.Rows[n]["DOC_PromotWord"]!=null && dt.Rows[n]["DOC_PromotWord"].ToString()!="")
                		{
                			// The text columns are copied without parsing, so any non-empty value
                			// is accepted.
                			model.DOC_PromotWord=dt.Rows[n]["DOC_PromotWord"].ToString();
                		}
                		if(dt.Rows[n]["DOC_Summary"]!=null && dt.Rows[n]["DOC_Summary"].ToString()!="")
                		{
                			model.DOC_Summary=dt.Rows[n]["DOC_Summary"].ToString();
                		}
                		
			// Added even when every column was empty, so the list has one model per row.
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
			// All four arguments go to the data layer unchanged, so the meaning of the start and
			// end indexes is set there.
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		/// <summary>
		/// Takes the same paging arguments as GetListByPage plus strUserID, a user id passed as a
		/// string. All five arguments are forwarded unchanged.
		/// </summary>
		public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex,string strUserID)
		{
			return dal.GetListDetailByPage(strWhere,  orderby,  startIndex,  endIndex,strUserID);
		}

		#endregion  BasicMethod
  
	}
}
