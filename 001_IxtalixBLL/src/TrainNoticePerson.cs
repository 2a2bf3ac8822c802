/*
 * Serves TrainNoticePerson records by forwarding lookups, counts, inserts, updates, deletes and
 * paged queries unchanged to an Ixtalix.DAL.TrainNoticePerson instance. The one piece of logic
 * kept here is building a model list. GetModelList takes the first table from dal.GetList, and
 * DataTableToList asks dal.DataRowToModel to map each row, keeping only non-null results.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TrainNoticePerson
	/// </summary>
	public class TrainNoticePerson
	{
		/// <summary>
		/// Created with the object and shared by all methods. Arguments are never validated before
		/// being passed on.
		/// </summary>
		private readonly Ixtalix.DAL.TrainNoticePerson dal=new Ixtalix.DAL.TrainNoticePerson();
		public TrainNoticePerson()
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
		public bool Exists(int TN_Code)
		{
			return dal.Exists(TN_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TrainNoticePerson model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TrainNoticePerson model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TN_Code)
		{
			
			return dal.Delete(TN_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TN_Codelist )
		{
			return dal.DeleteList(TN_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TrainNoticePerson GetModel(int TN_Code)
		{
			
			return dal.GetModel(TN_Code);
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
		public List<Ixtalix.Model.TrainNoticePerson> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] is read, so the DataSet must contain a table or this throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TrainNoticePerson> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TrainNoticePerson> modelList = new List<Ixtalix.Model.TrainNoticePerson>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.TrainNoticePerson model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The dal decides how a row becomes a model. A null return leaves that row
					// out, so the result may have fewer entries than the table.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			// No rows means an empty list, never null.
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

		#endregion  BasicMethod
	}
}
