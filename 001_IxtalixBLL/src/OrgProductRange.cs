/*
 * Passes each request for OrgProductRange records to one data-layer object unchanged and builds
 * models from query results. GetModelList sends the first table of a data-layer GetList result to
 * DataTableToList, which fills the four integer columns ORP_Code, ORP_User, ORP_Org and
 * ORP_Product of each row. GetAllList goes through this class's one-argument GetList rather than
 * the data layer.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// OrgProductRange
	/// </summary>
	public class OrgProductRange
	{
		/// <summary>
		/// Readonly and created with the instance, so every call on one instance uses the same
		/// data-layer object.
		/// </summary>
		private readonly Ixtalix.DAL.OrgProductRange dal=new Ixtalix.DAL.OrgProductRange();
		public OrgProductRange()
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
		public bool Exists(int ORP_Code)
		{
			return dal.Exists(ORP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.OrgProductRange model)
		{
			// Returns the data layer's bool, unlike the Add methods that return int in several
			// sibling classes.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.OrgProductRange model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ORP_Code)
		{
			
			return dal.Delete(ORP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string ORP_Codelist )
		{
			return dal.DeleteList(ORP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.OrgProductRange GetModel(int ORP_Code)
		{
			
			return dal.GetModel(ORP_Code);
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
		public List<Ixtalix.Model.OrgProductRange> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is read; a DataSet with no tables makes this throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得实体列表
		/// </summary>
		public List<Ixtalix.Model.OrgProductRange> DataTableToList(DataTable dt)
		{
    	List<Ixtalix.Model.OrgProductRange> modelList = new List<Ixtalix.Model.OrgProductRange>();
        	int rowsCount =dt.Rows.Count;
    
		if(rowsCount>0)
    		{
        		Ixtalix.Model.OrgProductRange model;
        		for(int n=0;n<rowsCount;n++)
        		{
        			// A fresh model per row, so skipped columns keep the model's default and never
        			// the previous row's value.
        			model = new Ixtalix.Model.OrgProductRange();
                		
                		// All four columns follow one rule: a DBNull cell becomes an empty string
                		// and is skipped, and other text goes through int.Parse. For example, a
                		// row with ORP_User 9 and a null ORP_Org gives ORP_User 9 with ORP_Org at
                		// its default. Non-numeric text throws FormatException, and a missing
                		// column throws from the row indexer.
                		if(dt.Rows[n]["ORP_Code"]!=null && dt.Rows[n]["ORP_Code"].ToString()!="")
                		{
                			model.ORP_Code=int.Parse(dt.Rows[n]["ORP_Code"].ToString());
                		}
                		if(dt.Rows[n]["ORP_User"]!=null && dt.Rows[n]["ORP_User"].ToString()!="")
                		{
                			model.ORP_User=int.Parse(dt.Rows[n]["ORP_User"].ToString());
                		}
                		if(dt.Rows[n]["ORP_Org"]!=null && dt.Rows[n]["ORP_Org"].ToString()!="")
                		{
                			model.ORP_Org=int.Parse(dt.Rows[n]["ORP_Org"].ToString());
                		}
                		if(dt.Rows[n]["ORP_Product"]!=null && dt.Rows[n]["ORP_Product"].ToString()!="")
                		{
                			model.ORP_Product=int.Parse(dt.Rows[n]["ORP_Product"].ToString());
                		}
                		
			// Every row is added, even one whose four columns were all empty.
			modelList.Add(model);
       		 }
    	}
    	// An empty table yields an empty list, not null.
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
