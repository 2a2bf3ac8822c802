/*
 * Business-layer access to base information entries, each with a code, a name, a remark and a use
 * flag. Every call is forwarded unchanged to one private data-access object. The list builder here
 * copies the four columns of each row in the first result table into a model, skipping empty
 * cells.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 系统基础信息库
	/// </summary>
	public class SysBaseInfo
	{
		/// <summary>
		/// One data-access object per instance, used by all methods.
		/// </summary>
		private readonly Ixtalix.DAL.SysBaseInfo dal=new Ixtalix.DAL.SysBaseInfo();
		public SysBaseInfo()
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
		public bool Exists(int SBI_BaseCode)
		{
			return dal.Exists(SBI_BaseCode);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.SysBaseInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.SysBaseInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int SBI_BaseCode)
		{
			
			return dal.Delete(SBI_BaseCode);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SBI_BaseCodelist )
		{
			return dal.DeleteList(SBI_BaseCodelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.SysBaseInfo GetModel(int SBI_BaseCode)
		{
			
			return dal.GetModel(SBI_BaseCode);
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
		public List<Ixtalix.Model.SysBaseInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped, so the data-access result must carry one.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.SysBaseInfo> DataTableToList(DataTable dt)
		{
			// Returns an empty list rather than null when no rows come back.
			List<Ixtalix.Model.SysBaseInfo> modelList = new List<Ixtalix.Model.SysBaseInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.SysBaseInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.SysBaseInfo();
					// A cell is copied only when it is non-null with non-empty text. Example:
					// SBI_BaseCode "12", SBI_Name "A", SBI_Remark null and SBI_UseFlag "1" give
					// code 12, name "A" and flag 1, with the remark left at its default.
					if(dt.Rows[n]["SBI_BaseCode"]!=null && dt.Rows[n]["SBI_BaseCode"].ToString()!="")
					{
						model.SBI_BaseCode=int.Parse(dt.Rows[n]["SBI_BaseCode"].ToString());
					}
					if(dt.Rows[n]["SBI_Name"]!=null && dt.Rows[n]["SBI_Name"].ToString()!="")
					{
						model.SBI_Name=dt.Rows[n]["SBI_Name"].ToString();
					}
					if(dt.Rows[n]["SBI_Remark"]!=null && dt.Rows[n]["SBI_Remark"].ToString()!="")
					{
						model.SBI_Remark=dt.Rows[n]["SBI_Remark"].ToString();
					}
					if(dt.Rows[n]["SBI_UseFlag"]!=null && dt.Rows[n]["SBI_UseFlag"].ToString()!="")
					{
						// The use flag is parsed as an int, so text such as "true" throws and ends
						// the conversion.
						model.SBI_UseFlag=int.Parse(dt.Rows[n]["SBI_UseFlag"].ToString());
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
			// An empty filter through this class's GetList; the rows returned depend on how the
			// data-access layer treats it.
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
