/*
 * Business-layer access to operation log entries: a date, a user number, an object name and parent
 * object name, an event and a recorded SQL text. Calls are forwarded to one private data-access
 * object. The list builder maps each row's columns into a model here, parsing the date with
 * DateTime.Parse. The class has no GetMaxId, and its extra paging call is served by a second
 * paging query, GetListByPage2, on the data-access side.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 操作日志
	/// </summary>
	public class OperateLog
	{
		/// <summary>
		/// Created with the instance and shared by every method.
		/// </summary>
		private readonly Ixtalix.DAL.OperateLog dal=new Ixtalix.DAL.OperateLog();
		public OperateLog()
		{}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int OL_Code)
		{
			return dal.Exists(OL_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.OperateLog model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.OperateLog model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int OL_Code)
		{
			
			return dal.Delete(OL_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string OL_Codelist )
		{
			return dal.DeleteList(OL_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.OperateLog GetModel(int OL_Code)
		{
			
			return dal.GetModel(OL_Code);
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
		public List<Ixtalix.Model.OperateLog> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table of the result; a result with no tables throws here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.OperateLog> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.OperateLog> modelList = new List<Ixtalix.Model.OperateLog>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.OperateLog model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.OperateLog();
					// Each column is set only when the cell is present and non-empty, so nulls
					// leave defaults. Numeric columns go through int.Parse. The date goes through
					// DateTime.Parse, which follows the current culture, so a date string in
					// another format throws and aborts the whole conversion.
					if(dt.Rows[n]["OL_Code"]!=null && dt.Rows[n]["OL_Code"].ToString()!="")
					{
						model.OL_Code=int.Parse(dt.Rows[n]["OL_Code"].ToString());
					}
					if(dt.Rows[n]["OL_Date"]!=null && dt.Rows[n]["OL_Date"].ToString()!="")
					{
						model.OL_Date=DateTime.Parse(dt.Rows[n]["OL_Date"].ToString());
					}
					if(dt.Rows[n]["OL_User"]!=null && dt.Rows[n]["OL_User"].ToString()!="")
					{
						model.OL_User=int.Parse(dt.Rows[n]["OL_User"].ToString());
					}
					if(dt.Rows[n]["OL_ObjectName"]!=null && dt.Rows[n]["OL_ObjectName"].ToString()!="")
					{
					// Text columns are copied as their string form; an empty string is treated
					// like null and left unset.
					model.OL_ObjectName=dt.Rows[n]["OL_ObjectName"].ToString();
					}
					if(dt.Rows[n]["OL_ParentObjectName"]!=null && dt.Rows[n]["OL_ParentObjectName"].ToString()!="")
					{
					model.OL_ParentObjectName=dt.Rows[n]["OL_ParentObjectName"].ToString();
					}
					if(dt.Rows[n]["OL_Event"]!=null && dt.Rows[n]["OL_Event"].ToString()!="")
					{
					model.OL_Event=dt.Rows[n]["OL_Event"].ToString();
					}
					if(dt.Rows[n]["OL_SQL"]!=null && dt.Rows[n]["OL_SQL"].ToString()!="")
					{
					model.OL_SQL=dt.Rows[n]["OL_SQL"].ToString();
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
			// Uses this class's GetList with an empty filter, so a change to GetList affects this
			// call too.
			return GetList("");
		}

		/// <summary>
		/// 记录总数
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
			return dal.GetListByPage(strWhere,orderby, startIndex, endIndex);
		}

		#endregion  BasicMethod
		#region  ExtensionMethod
		public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Takes the same parameters as GetListByPage but runs a different data-access query,
			// so the two can return different columns or rows.
			return dal.GetListByPage2(strWhere,orderby, startIndex, endIndex);
		}

		#endregion  ExtensionMethod
	}
}
