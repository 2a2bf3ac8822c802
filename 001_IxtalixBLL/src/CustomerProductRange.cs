/*
 * Business-layer facade for CustomerProductRange records, where most methods forward to one
 * Ixtalix.DAL.CustomerProductRange instance unchanged. DataTableToList does not use a DAL mapper;
 * it maps the four integer columns CPR_Code, CPR_User, CPR_Customer and CPR_Product itself.
 * GetModelList therefore depends on the DAL's GetList returning tables with those column names.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// CustomerProductRange
	/// </summary>
	public class CustomerProductRange
	{
		private readonly Ixtalix.DAL.CustomerProductRange dal=new Ixtalix.DAL.CustomerProductRange();
		public CustomerProductRange()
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
		public bool Exists(int CPR_Code)
		{
			return dal.Exists(CPR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.CustomerProductRange model)
		{
			// Add returns a bool here, taken directly from the DAL.
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CustomerProductRange model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CPR_Code)
		{
			
			return dal.Delete(CPR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string CPR_Codelist )
		{
			return dal.DeleteList(CPR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CustomerProductRange GetModel(int CPR_Code)
		{
			
			return dal.GetModel(CPR_Code);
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
		public List<Ixtalix.Model.CustomerProductRange> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.CustomerProductRange> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.CustomerProductRange> modelList = new List<Ixtalix.Model.CustomerProductRange>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.CustomerProductRange model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A fresh model is made for each row, and each row adds exactly one model, so
                    // the list length equals the row count.
                    model = new Ixtalix.Model.CustomerProductRange();
                    // DBNull.ToString() gives an empty string, so a database null fails this check
                    // and the property keeps its default; non-numeric text makes int.Parse throw a
                    // FormatException.
                    if (dt.Rows[n]["CPR_Code"] != null && dt.Rows[n]["CPR_Code"].ToString() != "")
                    {
                        model.CPR_Code = int.Parse(dt.Rows[n]["CPR_Code"].ToString());
                    }
                    if (dt.Rows[n]["CPR_User"] != null && dt.Rows[n]["CPR_User"].ToString() != "")
                    {
                        model.CPR_User = int.Parse(dt.Rows[n]["CPR_User"].ToString());
                    }
                    if (dt.Rows[n]["CPR_Customer"] != null && dt.Rows[n]["CPR_Customer"].ToString() != "")
                    {
                        model.CPR_Customer = int.Parse(dt.Rows[n]["CPR_Customer"].ToString());
                    }
                    // The same guard-and-parse pattern repeats for each column; a column absent
                    // from the table makes the row indexer throw an ArgumentException instead of
                    // leaving a default.
                    if (dt.Rows[n]["CPR_Product"] != null && dt.Rows[n]["CPR_Product"].ToString() != "")
                    {
                        model.CPR_Product = int.Parse(dt.Rows[n]["CPR_Product"].ToString());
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
			// Paging arguments are forwarded without any checks.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		#endregion  BasicMethod
	}
}
