/*
 * Forwards create, read, update, delete, count and paging calls for MeetingRemind records to one
 * data-layer object, and converts query results into typed models itself. GetModelList hands the
 * first table of a data-layer GetList result to DataTableToList. That method fills a fresh model
 * from each row: MR_Time is parsed as a date, five columns as integers, and five content and code
 * columns are kept as text. GetAllList goes through this class's one-argument GetList rather than
 * the data layer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// MeetingRemind
	/// </summary>
	public class MeetingRemind
	{
		/// <summary>
		/// Readonly and created with the instance; all methods share this single data-layer object.
		/// </summary>
		private readonly Ixtalix.DAL.MeetingRemind dal=new Ixtalix.DAL.MeetingRemind();
		public MeetingRemind()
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
		public bool Exists(int MR_Code)
		{
			return dal.Exists(MR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.MeetingRemind model)
		{
			// Returns the data layer's bool, whereas AssignCooperator, AssignProduct,
			// BulletinRemind, CustomerDept and Documents return an int from Add, so callers here
			// get only a bool back.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.MeetingRemind model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MR_Code)
		{
			
			return dal.Delete(MR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MR_Codelist )
		{
			return dal.DeleteList(MR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.MeetingRemind GetModel(int MR_Code)
		{
			
			return dal.GetModel(MR_Code);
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
		public List<Ixtalix.Model.MeetingRemind> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table; a DataSet with no tables makes this index throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得实体列表
		/// </summary>
		public List<Ixtalix.Model.MeetingRemind> DataTableToList(DataTable dt)
		{
    	List<Ixtalix.Model.MeetingRemind> modelList = new List<Ixtalix.Model.MeetingRemind>();
        	int rowsCount =dt.Rows.Count;
    
		if(rowsCount>0)
    		{
        		Ixtalix.Model.MeetingRemind model;
        		for(int n=0;n<rowsCount;n++)
        		{
        			// A new model for each row, so an empty cell leaves the model's default rather
        			// than the previous row's value.
        			model = new Ixtalix.Model.MeetingRemind();
                		
                		// A DBNull cell gives an empty string through ToString and is skipped. For
                		// example, a row with MR_Code 3 and a null MR_Frequency gives MR_Code 3
                		// with MR_Frequency at its default. A missing column throws from the
                		// indexer, and non-numeric text makes int.Parse throw FormatException.
                		if(dt.Rows[n]["MR_Code"]!=null && dt.Rows[n]["MR_Code"].ToString()!="")
                		{
                			model.MR_Code=int.Parse(dt.Rows[n]["MR_Code"].ToString());
                		}
                		if(dt.Rows[n]["MR_Meeting"]!=null && dt.Rows[n]["MR_Meeting"].ToString()!="")
                		{
                			model.MR_Meeting=int.Parse(dt.Rows[n]["MR_Meeting"].ToString());
                		}
                		if(dt.Rows[n]["MR_Mode"]!=null && dt.Rows[n]["MR_Mode"].ToString()!="")
                		{
                			model.MR_Mode=int.Parse(dt.Rows[n]["MR_Mode"].ToString());
                		}
                		if(dt.Rows[n]["MR_Time"]!=null && dt.Rows[n]["MR_Time"].ToString()!="")
                		{
                			// DateTime.Parse reads the text under the current culture; text it
                			// cannot read throws FormatException and ends the whole conversion.
                			model.MR_Time=DateTime.Parse(dt.Rows[n]["MR_Time"].ToString());
                		}
                		if(dt.Rows[n]["MR_IsRepeat"]!=null && dt.Rows[n]["MR_IsRepeat"].ToString()!="")
                		{
                			model.MR_IsRepeat=int.Parse(dt.Rows[n]["MR_IsRepeat"].ToString());
                		}
                		if(dt.Rows[n]["MR_Frequency"]!=null && dt.Rows[n]["MR_Frequency"].ToString()!="")
                		{
                			model.MR_Frequency=int.Parse(dt.Rows[n]["MR_Frequency"].ToString());
                		}
              
                		// These five columns are copied as strings with no parsing, so any
                		// non-empty text is accepted.
                		if(dt.Rows[n]["MR_MailCode"]!=null && dt.Rows[n]["MR_MailCode"].ToString()!="")
                		{
                			model.MR_MailCode=dt.Rows[n]["MR_MailCode"].ToString();
                		}
                		if(dt.Rows[n]["MR_MobilCode"]!=null && dt.Rows[n]["MR_MobilCode"].ToString()!="")
                		{
                			model.MR_MobilCode=dt.Rows[n]["MR_MobilCode"].ToString();
                		}
                		if(dt.Rows[n]["MR_MailContent"]!=null && dt.Rows[n]["MR_MailContent"].ToString()!="")
                		{
                			model.MR_MailContent=dt.Rows[n]["MR_MailContent"].ToString();
                		}
                		if(dt.Rows[n]["MR_SMSContent"]!=null && dt.Rows[n]["MR_SMSContent"].ToString()!="")
                		{
                			model.MR_SMSContent=dt.Rows[n]["MR_SMSContent"].ToString();
                		}
                		if(dt.Rows[n]["MR_MsgContent"]!=null && dt.Rows[n]["MR_MsgContent"].ToString()!="")
                		{
                			model.MR_MsgContent=dt.Rows[n]["MR_MsgContent"].ToString();
                		}
                		
			// Added even if every column was empty, so the list has one model per row; an empty
			// table gives an empty list.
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
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
  
	}
}
