/*
 * Business-layer access to records that tie a document to a department, each holding a code, a
 * document number and a department number. Every method hands its arguments to one private
 * data-access object and returns that object's result. The only logic added here is in list
 * building, which turns the first table of a query result into model objects one column at a time.
 * Filter text, ordering text and page bounds pass through unchanged, so their meaning is set by
 * the data-access class.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 文档权限部门附加
	/// </summary>
	public class DocPrivilDeptInclude
	{
		/// <summary>
		/// Created along with each instance and never replaced; every call on this object goes
		/// through it.
		/// </summary>
		private readonly Ixtalix.DAL.DocPrivilDeptInclude dal=new Ixtalix.DAL.DocPrivilDeptInclude();
		public DocPrivilDeptInclude()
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
		public bool Exists(int DPDI_Code)
		{
			return dal.Exists(DPDI_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DocPrivilDeptInclude model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocPrivilDeptInclude model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DPDI_Code)
		{
			
			return dal.Delete(DPDI_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DPDI_Codelist )
		{
			return dal.DeleteList(DPDI_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocPrivilDeptInclude GetModel(int DPDI_Code)
		{
			
			return dal.GetModel(DPDI_Code);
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
		public List<Ixtalix.Model.DocPrivilDeptInclude> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the result is read, so the data-access query must return at
			// least one table or this line throws before any mapping runs.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.DocPrivilDeptInclude> DataTableToList(DataTable dt)
		{
			// An empty table gives an empty list, never null.
			List<Ixtalix.Model.DocPrivilDeptInclude> modelList = new List<Ixtalix.Model.DocPrivilDeptInclude>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.DocPrivilDeptInclude model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.DocPrivilDeptInclude();
					// A cell is copied only when it is not null and its text is not empty; DBNull
					// prints as an empty string, so database nulls leave the model's default.
					// Example: a row with DPDI_Code "5", DPDI_Doc null and DPDI_Dept "3" gives a
					// model with code 5 and department 3, with the document left untouched.
					// Non-numeric text makes int.Parse throw, which stops the whole list.
					if(dt.Rows[n]["DPDI_Code"]!=null && dt.Rows[n]["DPDI_Code"].ToString()!="")
					{
						model.DPDI_Code=int.Parse(dt.Rows[n]["DPDI_Code"].ToString());
					}
					if(dt.Rows[n]["DPDI_Doc"]!=null && dt.Rows[n]["DPDI_Doc"].ToString()!="")
					{
						model.DPDI_Doc=int.Parse(dt.Rows[n]["DPDI_Doc"].ToString());
					}
					if(dt.Rows[n]["DPDI_Dept"]!=null && dt.Rows[n]["DPDI_Dept"].ToString()!="")
					{
						model.DPDI_Dept=int.Parse(dt.Rows[n]["DPDI_Dept"].ToString());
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
			// Goes through this class's own GetList with an empty filter, so it returns whatever
			// the data-access layer gives for no condition.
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
	}
}
