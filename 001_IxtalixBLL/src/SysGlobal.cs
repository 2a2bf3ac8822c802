/*
 * Serves SysGlobal records by forwarding lookups, counts, inserts, updates, deletes and paged
 * queries to an Ixtalix.DAL.SysGlobal instance. DataTableToList maps rows into models here, where
 * every column except SG_Code is copied as text. GetModelList converts the first table from
 * dal.GetList that way. The other list methods hand back the dal's DataSet untouched.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// SysGlobal
	/// </summary>
	public class SysGlobal
	{
		/// <summary>
		/// Used by every method, with no checks on arguments here.
		/// </summary>
		private readonly Ixtalix.DAL.SysGlobal dal=new Ixtalix.DAL.SysGlobal();
		public SysGlobal()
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
		public bool Exists(int SG_Code)
		{
			return dal.Exists(SG_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.SysGlobal model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.SysGlobal model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int SG_Code)
		{
			
			return dal.Delete(SG_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SG_Codelist )
		{
			return dal.DeleteList(SG_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.SysGlobal GetModel(int SG_Code)
		{
			
			return dal.GetModel(SG_Code);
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
		public List<Ixtalix.Model.SysGlobal> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Converts only Tables[0]; a DataSet with no tables throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.SysGlobal> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.SysGlobal> modelList = new List<Ixtalix.Model.SysGlobal>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				Ixtalix.Model.SysGlobal model;
				for (int n = 0; n < rowsCount; n++)
				{
					// One model per row. Columns skipped below leave the constructor's values.
					model = new Ixtalix.Model.SysGlobal();
					// A database NULL arrives as DBNull rather than null, and DBNull.ToString() is
					// empty, so the empty-string test does the skipping. A column name absent from
					// the table throws.
					if(dt.Rows[n]["SG_Code"]!=null && dt.Rows[n]["SG_Code"].ToString()!="")
					{
						// SG_Code is the only parsed column. Every other field is copied as its
						// string form, so only a non-numeric SG_Code can make a parse throw.
						model.SG_Code=int.Parse(dt.Rows[n]["SG_Code"].ToString());
					}
					if(dt.Rows[n]["SG_FileVersion"]!=null && dt.Rows[n]["SG_FileVersion"].ToString()!="")
					{
						model.SG_FileVersion=dt.Rows[n]["SG_FileVersion"].ToString();
					}
					if(dt.Rows[n]["SG_FileDescription"]!=null && dt.Rows[n]["SG_FileDescription"].ToString()!="")
					{
						model.SG_FileDescription=dt.Rows[n]["SG_FileDescription"].ToString();
					}
					if(dt.Rows[n]["SG_InternalName"]!=null && dt.Rows[n]["SG_InternalName"].ToString()!="")
					{
						model.SG_InternalName=dt.Rows[n]["SG_InternalName"].ToString();
					}
					if(dt.Rows[n]["SG_PrivateBuild"]!=null && dt.Rows[n]["SG_PrivateBuild"].ToString()!="")
					{
						model.SG_PrivateBuild=dt.Rows[n]["SG_PrivateBuild"].ToString();
					}
					if(dt.Rows[n]["SG_CopyrightOrg"]!=null && dt.Rows[n]["SG_CopyrightOrg"].ToString()!="")
					{
						model.SG_CopyrightOrg=dt.Rows[n]["SG_CopyrightOrg"].ToString();
					}
					if(dt.Rows[n]["SG_LoginPic"]!=null && dt.Rows[n]["SG_LoginPic"].ToString()!="")
					{
						model.SG_LoginPic=dt.Rows[n]["SG_LoginPic"].ToString();
					}
					if(dt.Rows[n]["SG_TopPanelPic"]!=null && dt.Rows[n]["SG_TopPanelPic"].ToString()!="")
					{
						model.SG_TopPanelPic=dt.Rows[n]["SG_TopPanelPic"].ToString();
					}
					if(dt.Rows[n]["SG_SysTheme"]!=null && dt.Rows[n]["SG_SysTheme"].ToString()!="")
					{
						model.SG_SysTheme=dt.Rows[n]["SG_SysTheme"].ToString();
					}
					// Rows are never filtered out, so the list has one entry per row.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty filter string to the one-argument GetList.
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
