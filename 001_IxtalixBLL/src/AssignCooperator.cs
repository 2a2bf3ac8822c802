/*
 * Exposes AssignCooperator records by forwarding every call unchanged to one data-layer object;
 * the only work done here is turning query results into a model list. GetModelList calls the data
 * layer's GetList directly, while GetAllList goes through this class's one-argument GetList, so a
 * change to that method reaches only GetAllList. The three task-keyed methods at the end forward
 * to the same object.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AssignCooperator
	/// </summary>
	public class AssignCooperator
	{
		/// <summary>
		/// Created with the instance and readonly, so every method on one instance shares this
		/// single data-layer object.
		/// </summary>
		private readonly Ixtalix.DAL.AssignCooperator dal=new Ixtalix.DAL.AssignCooperator();
		public AssignCooperator()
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
		public bool Exists(int TC_Code)
		{
			return dal.Exists(TC_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AssignCooperator model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignCooperator model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TC_Code)
		{
			
			return dal.Delete(TC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TC_Codelist )
		{
			return dal.DeleteList(TC_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AssignCooperator GetModel(int TC_Code)
		{
			
			return dal.GetModel(TC_Code);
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
		public List<Ixtalix.Model.AssignCooperator> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is read; a DataSet with no tables makes
			// this index throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得实体列表
		/// </summary>
		public List<Ixtalix.Model.AssignCooperator> DataTableToList(DataTable dt)
		{
    	List<Ixtalix.Model.AssignCooperator> modelList = new List<Ixtalix.Model.AssignCooperator>();
        	int rowsCount =dt.Rows.Count;
    
		if(rowsCount>0)
    		{
        		Ixtalix.Model.AssignCooperator model;
        		for(int n=0;n<rowsCount;n++)
        		{
        			// Row mapping is left to the data layer here, unlike the sibling classes that
        			// map columns inline. A null result drops the row, so the list can be shorter
        			// than dt.Rows.Count.
        			model=dal.DataRowToModel(dt.Rows[n]);
				if (model != null)
				{
					modelList.Add(model);
				}
       		 }
    	}
    	return modelList;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty filter string through this class's own GetList rather than calling
			// the data layer directly.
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
 
		/// <summary>
		/// Keyed by a task value rather than by TC_Code; the result comes straight from the data
		/// layer.
		/// </summary>
		public bool DeleteAssignCooperator(int TC_Task) {
			return dal.DeleteAssignCooperator(TC_Task);
		}
		public DataSet GetPersonListByTask(int TC_Task) {
			return dal.GetPersonListByTask(TC_Task);
		}
		public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strTask) {
			return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex,strTask);
		}
	}
}
