/*
 * Forwards create, read, update, delete, count and paging calls for BulletinRemind records to one
 * data-layer object, and converts query results into typed models itself. GetModelList passes the
 * first table of a data-layer GetList result to DataTableToList. DataTableToList copies each
 * non-empty column into a fresh model: six columns are parsed, BR_Time as a date and the other
 * five as integers, and the five content and code columns are kept as text. GetAllList goes
 * through this class's one-argument GetList, not straight to the data layer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// BulletinRemind
	/// </summary>
	public class BulletinRemind
	{
		/// <summary>
		/// Readonly and created with the instance; every method shares this one data-layer object.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinRemind dal=new Ixtalix.DAL.BulletinRemind();
		public BulletinRemind()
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
		public bool Exists(int BR_Code)
		{
			return dal.Exists(BR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.BulletinRemind model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinRemind model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BR_Code)
		{
			
			return dal.Delete(BR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BR_Codelist )
		{
			return dal.DeleteList(BR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinRemind GetModel(int BR_Code)
		{
			
			return dal.GetModel(BR_Code);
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
		public List<Ixtalix.Model.BulletinRemind> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is used; a DataSet with no tables would throw on this index.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得实体列表
		/// </summary>
		public List<Ixtalix.Model.BulletinRemind> DataTableToList(DataTable dt)
		{
    	List<Ixtalix.Model.BulletinRemind> modelList = new List<Ixtalix.Model.BulletinRemind>();
        	int rowsCount =dt.Rows.Count;
    
		if(rowsCount>0)
    		{
        		Ixtalix.Model.BulletinRemind model;
        		for(int n=0;n<rowsCount;n++)
        		{
        			// A fresh model per row, so an empty cell leaves that property at the model's
        			// default rather than the previous row's value.
        			model = new Ixtalix.Model.BulletinRemind();
                		
                		// Every column follows the same rule: a DBNull cell gives an empty string
                		// through ToString and is skipped. For example, a row with BR_Code 12 and
                		// a null BR_Time yields a model with BR_Code 12 and BR_Time left at its
                		// default.
                		if(dt.Rows[n]["BR_Code"]!=null && dt.Rows[n]["BR_Code"].ToString()!="")
                		{
                			model.BR_Code=int.Parse(dt.Rows[n]["BR_Code"].ToString());
                		}
                		if(dt.Rows[n]["BR_Bulletin"]!=null && dt.Rows[n]["BR_Bulletin"].ToString()!="")
                		{
                			model.BR_Bulletin=int.Parse(dt.Rows[n]["BR_Bulletin"].ToString());
                		}
                		if(dt.Rows[n]["BR_Mode"]!=null && dt.Rows[n]["BR_Mode"].ToString()!="")
                		{
                			model.BR_Mode=int.Parse(dt.Rows[n]["BR_Mode"].ToString());
                		}
                		if(dt.Rows[n]["BR_Time"]!=null && dt.Rows[n]["BR_Time"].ToString()!="")
                		{
                			// DateTime.Parse reads the cell's text under the current culture; text
                			// it cannot read throws FormatException and ends the whole conversion.
                			model.BR_Time=DateTime.Parse(dt.Rows[n]["BR_Time"].ToString());
                		}
                		if(dt.Rows[n]["BR_IsRepeat"]!=null && dt.Rows[n]["BR_IsRepeat"].ToString()!="")
                		{
                			model.BR_IsRepeat=int.Parse(dt.Rows[n]["BR_IsRepeat"].ToString());
                		}
                		if(dt.Rows[n]["BR_Frequency"]!=null && dt.Rows[n]["BR_Frequency"].ToString()!="")
                		{
                			model.BR_Frequency=int.Parse(dt.Rows[n]["BR_Frequency"].ToString());
                		}
              
                		// These five columns are copied as strings without parsing, so any
                		// non-empty text is accepted as is.
                		if(dt.Rows[n]["BR_MailCode"]!=null && dt.Rows[n]["BR_MailCode"].ToString()!="")
                		{
                			model.BR_MailCode=dt.Rows[n]["BR_MailCode"].ToString();
                		}
                		if(dt.Rows[n]["BR_MobilCode"]!=null && dt.Rows[n]["BR_MobilCode"].ToString()!="")
                		{
                			model.BR_MobilCode=dt.Rows[n]["BR_MobilCode"].ToString();
                		}
                		if(dt.Rows[n]["BR_MailContent"]!=null && dt.Rows[n]["BR_MailContent"].ToString()!="")
                		{
                			model.BR_MailContent=dt.Rows[n]["BR_MailContent"].ToString();
                		}
                		if(dt.Rows[n]["BR_SMSContent"]!=null && dt.Rows[n]["BR_SMSContent"].ToString()!="")
                		{
                			model.BR_SMSContent=dt.Rows[n]["BR_SMSContent"].ToString();
                		}
                		if(dt.Rows[n]["BR_MsgContent"]!=null && dt.Rows[n]["BR_MsgContent"].ToString()!="")
                		{
                			model.BR_MsgContent=dt.Rows[n]["BR_MsgContent"].ToString();
                		}
                		
			// Added even when every column was empty, so the list holds one model per row.
			modelList.Add(model);
       		 }
    	}
    	// An empty table yields an empty list, never null.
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
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
  
	}
}
