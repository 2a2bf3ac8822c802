/*
 * Forwards user-menu permission supplement records to a data-access object and maps fetched rows
 * into models itself. DataTableToList reads five columns by name, parsing four as integers and
 * copying UME_Permission as text, so the table must contain all five. GetModelList maps the first
 * table from GetList this way; every other method is a single forwarding call.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 用户权限补充表业务逻辑类UserMenuExt 的摘要说明。
	/// </summary>
	public class UserMenuExt
	{
		/// <summary>
		/// One data-access object per instance, used by every method.
		/// </summary>
		private readonly Ixtalix.DAL.UserMenuExt dal=new Ixtalix.DAL.UserMenuExt();
		public UserMenuExt()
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
		public bool Exists(int UME_Code)
		{
			return dal.Exists(UME_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.UserMenuExt model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.UserMenuExt model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int UME_Code)
		{
			
			return dal.Delete(UME_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string UME_Codelist )
		{
			return dal.DeleteList(UME_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.UserMenuExt GetModel(int UME_Code)
		{
			
			return dal.GetModel(UME_Code);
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
		public List<Ixtalix.Model.UserMenuExt> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The DataSet must have at least one table; only Tables[0] is mapped.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.UserMenuExt> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.UserMenuExt> modelList = new List<Ixtalix.Model.UserMenuExt>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.UserMenuExt model;
				for (int n = 0; n < rowsCount; n++)
				{
					// One model is built per row, so the list always has as many entries as the
					// table has rows.
					model = new Ixtalix.Model.UserMenuExt();
					// A NULL column reads as DBNull, whose ToString() is "", so it is skipped and
					// the property keeps its default. A column name missing from the table throws
					// ArgumentException.
					if(dt.Rows[n]["UME_Code"]!=null && dt.Rows[n]["UME_Code"].ToString()!="")
					{
						model.UME_Code=int.Parse(dt.Rows[n]["UME_Code"].ToString());
					}
					if(dt.Rows[n]["UME_User"]!=null && dt.Rows[n]["UME_User"].ToString()!="")
					{
						model.UME_User=int.Parse(dt.Rows[n]["UME_User"].ToString());
					}
					if(dt.Rows[n]["UME_Menu"]!=null && dt.Rows[n]["UME_Menu"].ToString()!="")
					{
						model.UME_Menu=int.Parse(dt.Rows[n]["UME_Menu"].ToString());
					}
					if(dt.Rows[n]["UME_Permission"]!=null && dt.Rows[n]["UME_Permission"].ToString()!="")
					{
					// Copied as text without parsing, so the stored permission string reaches the
					// model unchanged.
					model.UME_Permission=dt.Rows[n]["UME_Permission"].ToString();
					}
					if(dt.Rows[n]["UME_Exclude"]!=null && dt.Rows[n]["UME_Exclude"].ToString()!="")
					{
						// int.Parse needs integer text: "1" gives 1, while "true" or "1.0" throws
						// FormatException and stops the conversion.
						model.UME_Exclude=int.Parse(dt.Rows[n]["UME_Exclude"].ToString());
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Forwards an empty condition; the data-access layer decides what it selects.
			return GetList("");
		}

        /// <summary>
        /// 获得记录总数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="endIndex">结束序号</param>
        /// <returns></returns>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethod
	}
}
