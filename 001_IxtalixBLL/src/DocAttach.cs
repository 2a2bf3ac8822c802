/*
 * Business-layer facade for DocAttach records, forwarding each call to one Ixtalix.DAL.DocAttach
 * instance. DataTableToList maps row columns itself: DA_Code and DA_Doc are parsed as integers,
 * while the five file fields are copied as strings. The extension region adds removal and lookup
 * by document id. GetListByDocID takes that id as a string, while DeleteByDocID and
 * GetListDetailByDocID take an int.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// DocAttach
	/// </summary>
	public class DocAttach
	{
		private readonly Ixtalix.DAL.DocAttach dal=new Ixtalix.DAL.DocAttach();
		public DocAttach()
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
		public bool Exists(int DA_Code)
		{
			return dal.Exists(DA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.DocAttach model)
		{
			// Returns the DAL's int result as is.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.DocAttach model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DA_Code)
		{
			
			return dal.Delete(DA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DA_Codelist )
		{
			return dal.DeleteList(DA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.DocAttach GetModel(int DA_Code)
		{
			
			return dal.GetModel(DA_Code);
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
		public List<Ixtalix.Model.DocAttach> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.DocAttach> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.DocAttach> modelList = new List<Ixtalix.Model.DocAttach>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.DocAttach model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Every row yields one model; no row is skipped.
                    model = new Ixtalix.Model.DocAttach();
                    // A DBNull value converts to an empty string, so null columns are passed over
                    // and keep the model's default; non-numeric text in DA_Code or DA_Doc makes
                    // int.Parse throw.
                    if (dt.Rows[n]["DA_Code"] != null && dt.Rows[n]["DA_Code"].ToString() != "")
                    {
                        model.DA_Code = int.Parse(dt.Rows[n]["DA_Code"].ToString());
                    }
                    if (dt.Rows[n]["DA_Doc"] != null && dt.Rows[n]["DA_Doc"].ToString() != "")
                    {
                        model.DA_Doc = int.Parse(dt.Rows[n]["DA_Doc"].ToString());
                    }
                    // String columns are copied as their ToString() text; an empty string in the
                    // database is treated like null and leaves the property at its default.
                    if (dt.Rows[n]["DA_FileName"] != null && dt.Rows[n]["DA_FileName"].ToString() != "")
                    {
                        model.DA_FileName = dt.Rows[n]["DA_FileName"].ToString();
                    }
                    if (dt.Rows[n]["DA_FilePath"] != null && dt.Rows[n]["DA_FilePath"].ToString() != "")
                    {
                        model.DA_FilePath = dt.Rows[n]["DA_FilePath"].ToString();
                    }
                    if (dt.Rows[n]["DA_FileType"] != null && dt.Rows[n]["DA_FileType"].ToString() != "")
                    {
                        model.DA_FileType = dt.Rows[n]["DA_FileType"].ToString();
                    }
                    // DA_FileSize is kept as text, not parsed, so a value of 1024 is stored as the
                    // string "1024".
                    if (dt.Rows[n]["DA_FileSize"] != null && dt.Rows[n]["DA_FileSize"].ToString() != "")
                    {
                        model.DA_FileSize = dt.Rows[n]["DA_FileSize"].ToString();
                    }
                    if (dt.Rows[n]["DA_FileDesc"] != null && dt.Rows[n]["DA_FileDesc"].ToString() != "")
                    {
                        model.DA_FileDesc = dt.Rows[n]["DA_FileDesc"].ToString();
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
			// Paging bounds reach the DAL unchecked.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		#endregion  BasicMethod
        #region ExtenMethod

        /// <summary>
        /// 通过DocID删除一条数据
        /// </summary>
        public bool DeleteByDocID(int nDoc)                                             
        {
            // Removes by document id, unlike Delete, which takes a DA_Code; the DAL decides how
            // many rows that removes.
            return dal.DeleteByDocID(nDoc);
        }

        /// <summary>
        /// 通过DocID查询数据列表
        /// </summary>
        public DataSet GetListByDocID(string strDoc)
        {
            // The string id goes to the DAL unparsed, so a caller holding an int must convert it
            // first.
            return dal.GetListByDocID(strDoc);

        }

        /// <summary>
        /// 通过DocID查询附件明细
        /// </summary>
        public DataSet GetListDetailByDocID(int nDoc)
        {
            return dal.GetListDetailByDocID(nDoc);
        }
        #endregion ExtenMethod
	}
}
