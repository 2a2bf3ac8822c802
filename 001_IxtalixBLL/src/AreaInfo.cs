/*
 * Passes create, read, update, delete, count and paging requests for AreaInfo records straight
 * through to one data-access object, adding no checks of its own. Its only logic is
 * DataTableToList, which GetModelList and GetModelListByPage use to turn the first table of a
 * returned DataSet into model objects. Records are keyed by a string AI_Code, and each mapped
 * column is copied as text with no parsing, so no cell can fail conversion.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类AreaInfo 的摘要说明。
	/// </summary>
	public class AreaInfo
	{
		/// <summary>
		/// Created with the instance and never replaced; every call here that reaches the data
		/// layer goes through this one object.
		/// </summary>
		private readonly Ixtalix.DAL.AreaInfo dal=new Ixtalix.DAL.AreaInfo();
		public AreaInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string AI_Code)
		{
			return dal.Exists(AI_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.AreaInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AreaInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string AI_Code)
		{
			
			return dal.Delete(AI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AI_Codelist )
		{
			return dal.DeleteList(AI_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AreaInfo GetModel(string AI_Code)
		{
			return dal.GetModel(AI_Code);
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
		public List<Ixtalix.Model.AreaInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped; a DataSet with no tables makes Tables[0] throw
			// instead of giving an empty list.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得数据实体列表
		/// </summary>
		public List<Ixtalix.Model.AreaInfo> DataTableToList(DataTable dt)
		{
			// Built fresh on each call, so a table with no rows gives an empty list, not null.
			List<Ixtalix.Model.AreaInfo> modelList = new List<Ixtalix.Model.AreaInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AreaInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.AreaInfo();
					// A database null reads back as DBNull, whose ToString() is empty, so null and
					// empty-text cells are both skipped and the property keeps its default. The
					// indexer throws if the table lacks a column of this name, so the query behind
					// the table must return all eight columns.
					if(dt.Rows[n]["AI_Code"]!=null && dt.Rows[n]["AI_Code"].ToString()!="")
					{
					model.AI_Code=dt.Rows[n]["AI_Code"].ToString();
					}
					if(dt.Rows[n]["AI_Name"]!=null && dt.Rows[n]["AI_Name"].ToString()!="")
					{
					model.AI_Name=dt.Rows[n]["AI_Name"].ToString();
					}
					if(dt.Rows[n]["AI_ParentCode"]!=null && dt.Rows[n]["AI_ParentCode"].ToString()!="")
					{
					model.AI_ParentCode=dt.Rows[n]["AI_ParentCode"].ToString();
					}
					if(dt.Rows[n]["AI_Zip"]!=null && dt.Rows[n]["AI_Zip"].ToString()!="")
					{
					model.AI_Zip=dt.Rows[n]["AI_Zip"].ToString();
					}
					if(dt.Rows[n]["AI_TP"]!=null && dt.Rows[n]["AI_TP"].ToString()!="")
					{
					model.AI_TP=dt.Rows[n]["AI_TP"].ToString();
					}
					if(dt.Rows[n]["AI_NationCode"]!=null && dt.Rows[n]["AI_NationCode"].ToString()!="")
					{
					model.AI_NationCode=dt.Rows[n]["AI_NationCode"].ToString();
					}
					if(dt.Rows[n]["AI_Layer"]!=null && dt.Rows[n]["AI_Layer"].ToString()!="")
					{
					model.AI_Layer=dt.Rows[n]["AI_Layer"].ToString();
					}
					if(dt.Rows[n]["AI_LayerDesc"]!=null && dt.Rows[n]["AI_LayerDesc"].ToString()!="")
					{
					model.AI_LayerDesc=dt.Rows[n]["AI_LayerDesc"].ToString();
					}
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
			// Goes through this class's GetList(string) rather than the data layer, so any change
			// to that overload changes this one too.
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

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<Ixtalix.Model.AreaInfo> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
           // Uses the same mapping as GetModelList, so the paged query must return the same column
           // set.
           return DataTableToList(ds.Tables[0]);
        }
		#endregion  BasicMethod
	}
}
