/*
 * Serves CustomerDept records by passing each call to one data-layer object, and converts query
 * results into typed models in DataTableToList. GetModelList calls the data layer's GetList
 * directly, while GetAllList goes through this class's one-argument GetList, so a change to that
 * method reaches only GetAllList. The conversion maps ten columns per row. It parses the id,
 * manager, company, parent, layer and leaf columns as integers and keeps the name, description and
 * path as text.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// CustomerDept
	/// </summary>
	public class CustomerDept
	{
		/// <summary>
		/// Readonly and created with the instance, so all methods of one instance work through this
		/// same data-layer object.
		/// </summary>
		private readonly Ixtalix.DAL.CustomerDept dal=new Ixtalix.DAL.CustomerDept();
		public CustomerDept()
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
		public bool Exists(int DE_DeptID)
		{
			return dal.Exists(DE_DeptID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.CustomerDept model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CustomerDept model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DE_DeptID)
		{
			
			return dal.Delete(DE_DeptID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DE_DeptIDlist )
		{
			return dal.DeleteList(DE_DeptIDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CustomerDept GetModel(int DE_DeptID)
		{
			
			return dal.GetModel(DE_DeptID);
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
		public List<Ixtalix.Model.CustomerDept> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table; a DataSet without tables makes this throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得实体列表
		/// </summary>
		public List<Ixtalix.Model.CustomerDept> DataTableToList(DataTable dt)
		{
    	List<Ixtalix.Model.CustomerDept> modelList = new List<Ixtalix.Model.CustomerDept>();
        	int rowsCount =dt.Rows.Count;
    
		if(rowsCount>0)
    		{
        		Ixtalix.Model.CustomerDept model;
        		for(int n=0;n<rowsCount;n++)
        		{
        			// A new model for each row, so a skipped column keeps the model's default and
        			// never the previous row's value.
        			model = new Ixtalix.Model.CustomerDept();
                		
                		// A DBNull cell becomes an empty string through ToString and is skipped.
                		// For example, a row with DE_DeptID 5 and a null DE_ParentDept gives
                		// DE_DeptID 5 with DE_ParentDept at its default. A missing column throws
                		// from the row indexer, and non-numeric text throws FormatException from
                		// int.Parse.
                		if(dt.Rows[n]["DE_DeptID"]!=null && dt.Rows[n]["DE_DeptID"].ToString()!="")
                		{
                			model.DE_DeptID=int.Parse(dt.Rows[n]["DE_DeptID"].ToString());
                		}
                		if(dt.Rows[n]["DE_DeptName"]!=null && dt.Rows[n]["DE_DeptName"].ToString()!="")
                		{
                			// Text columns are copied as strings without parsing, so any non-empty
                			// value is accepted.
                			model.DE_DeptName=dt.Rows[n]["DE_DeptName"].ToString();
                		}
                		if(dt.Rows[n]["DE_ChiefManager"]!=null && dt.Rows[n]["DE_ChiefManager"].ToString()!="")
                		{
                			model.DE_ChiefManager=int.Parse(dt.Rows[n]["DE_ChiefManager"].ToString());
                		}
                		if(dt.Rows[n]["DE_MinorManager"]!=null && dt.Rows[n]["DE_MinorManager"].ToString()!="")
                		{
                			model.DE_MinorManager=int.Parse(dt.Rows[n]["DE_MinorManager"].ToString());
                		}
                		if(dt.Rows[n]["DE_CompanyID"]!=null && dt.Rows[n]["DE_CompanyID"].ToString()!="")
                		{
                			model.DE_CompanyID=int.Parse(dt.Rows[n]["DE_CompanyID"].ToString());
                		}
                		if(dt.Rows[n]["DE_ParentDept"]!=null && dt.Rows[n]["DE_ParentDept"].ToString()!="")
                		{
                			model.DE_ParentDept=int.Parse(dt.Rows[n]["DE_ParentDept"].ToString());
                		}
                		if(dt.Rows[n]["DE_DeptDesc"]!=null && dt.Rows[n]["DE_DeptDesc"].ToString()!="")
                		{
                			model.DE_DeptDesc=dt.Rows[n]["DE_DeptDesc"].ToString();
                		}
                		if(dt.Rows[n]["DE_Layer"]!=null && dt.Rows[n]["DE_Layer"].ToString()!="")
                		{
                			// Layer and leaf values are copied as read; nothing here checks them
                			// against DE_Path or DE_ParentDept.
                			model.DE_Layer=int.Parse(dt.Rows[n]["DE_Layer"].ToString());
                		}
                		if(dt.Rows[n]["DE_IsLeaf"]!=null && dt.Rows[n]["DE_IsLeaf"].ToString()!="")
                		{
                			model.DE_IsLeaf=int.Parse(dt.Rows[n]["DE_IsLeaf"].ToString());
                		}
                		if(dt.Rows[n]["DE_Path"]!=null && dt.Rows[n]["DE_Path"].ToString()!="")
                		{
                			model.DE_Path=dt.Rows[n]["DE_Path"].ToString();
                		}
                		
			// Every row is added, even one whose columns were all empty.
			modelList.Add(model);
       		 }
    	}
    	// An empty table returns an empty list, not null.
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
