/*
 * Business-layer wrapper for rows that link a document number to a department number, each with
 * its own code. Lookups, writes, counts and paging go straight to a private DAL object.
 * GetModelList maps the first table of the DAL's filtered list through DataTableToList, which
 * parses all three columns as integers itself instead of calling a DAL converter. No extension
 * methods are defined.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// DocPrivilDeptExclude
	/// </summary>
	public class DocPrivilDeptExclude
	{
		/// <summary>
		/// Each instance owns its own readonly DAL object, and the class keeps no other state.
		/// </summary>
		private readonly Ixtalix.DAL.DocPrivilDeptExclude dal=new Ixtalix.DAL.DocPrivilDeptExclude();
		public DocPrivilDeptExclude()
		{}
		#region  BasicMethod

		/// <summary>
		/// 查询数据库中当前最大编号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int DPDE_Code)
		{
			return dal.Exists(DPDE_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DocPrivilDeptExclude model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocPrivilDeptExclude model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DPDE_Code)
		{
			
			return dal.Delete(DPDE_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DPDE_Codelist )
		{
			return dal.DeleteList(DPDE_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocPrivilDeptExclude GetModel(int DPDE_Code)
		{
			
			return dal.GetModel(DPDE_Code);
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
		public List<Ixtalix.Model.DocPrivilDeptExclude> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Tables[0] is the only table converted, so an empty DataSet would throw here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DocPrivilDeptExclude> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.DocPrivilDeptExclude> modelList = new List<Ixtalix.Model.DocPrivilDeptExclude>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.DocPrivilDeptExclude model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model is made for each row, and each column is copied only when it has
					// a value.
					model = new Ixtalix.Model.DocPrivilDeptExclude();
					// DBNull gives an empty string through ToString, so NULL columns are skipped
					// and the property keeps the model's default. Text such as "4" parses to 4,
					// while anything that is not an integer makes int.Parse throw.
					if(dt.Rows[n]["DPDE_Code"]!=null && dt.Rows[n]["DPDE_Code"].ToString()!="")
					{
						model.DPDE_Code=int.Parse(dt.Rows[n]["DPDE_Code"].ToString());
					}
					if(dt.Rows[n]["DPDE_Doc"]!=null && dt.Rows[n]["DPDE_Doc"].ToString()!="")
					{
						// Document and department numbers are parsed the same way as the code, so
						// a row may come out with either link left at its default when that column
						// is NULL.
						model.DPDE_Doc=int.Parse(dt.Rows[n]["DPDE_Doc"].ToString());
					}
					if(dt.Rows[n]["DPDE_Dept"]!=null && dt.Rows[n]["DPDE_Dept"].ToString()!="")
					{
						model.DPDE_Dept=int.Parse(dt.Rows[n]["DPDE_Dept"].ToString());
					}
					// No row is filtered out, so the result has exactly one model per table row.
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
			// Sends an empty filter to GetList, and the DAL's handling of an empty condition
			// decides which rows return.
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
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		#endregion  BasicMethod
	}
}
