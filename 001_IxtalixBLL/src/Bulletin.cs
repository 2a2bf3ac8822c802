/*
 * Exposes bulletin records by forwarding queries and changes to one DAL object, while doing its
 * own row-to-model mapping. DataTableToList copies seven BU_ columns into a new Bulletin per row,
 * parsing the code and maker as int and the three dates with DateTime.Parse. GetModelList feeds it
 * the first table from the DAL's GetList, and GetModelListByPage feeds it the first table from
 * GetListByPage2, so both queries must return every BU_ column. GetIndexContent is a further
 * pass-through taking two strings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类Bulletin 的摘要说明。
    /// </summary>
    public class Bulletin
    {
        /// <summary>
        /// The one DAL object used by every method of this instance; it is readonly and set by the
        /// field initializer.
        /// </summary>
        private readonly Ixtalix.DAL.Bulletin dal = new Ixtalix.DAL.Bulletin();
        public Bulletin()
        { }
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
        public bool Exists(int BU_Code)
        {
            return dal.Exists(BU_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.Bulletin model)
        {
            // The model goes to the DAL without checks, and its int result is returned unchanged.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.Bulletin model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int BU_Code)
        {
            return dal.Delete(BU_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string BU_Codelist)
        {
            return dal.DeleteList(BU_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.Bulletin GetModel(int BU_Code)
        {

            return dal.GetModel(BU_Code);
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
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.Bulletin> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table is mapped; it must contain all seven BU_ columns read below or
            // the column indexer throws.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.Bulletin> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.Bulletin> modelList = new List<Ixtalix.Model.Bulletin>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.Bulletin model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A fresh model per row; a field whose column is skipped below keeps the
                    // model's default value, and every row is added, so none is dropped.
                    model = new Ixtalix.Model.Bulletin();
                    // A database null comes back as DBNull, whose ToString is empty, so this test
                    // skips nulls as well as blank text; a column absent from the table throws
                    // instead.
                    if (dt.Rows[n]["BU_Code"] != null && dt.Rows[n]["BU_Code"].ToString() != "")
                    {
                        // int.Parse turns text "42" into 42, but throws FormatException on text
                        // such as "4.2", which stops the whole list build.
                        model.BU_Code = int.Parse(dt.Rows[n]["BU_Code"].ToString());
                    }
                    if (dt.Rows[n]["BU_Title"] != null && dt.Rows[n]["BU_Title"].ToString() != "")
                    {
                        model.BU_Title = dt.Rows[n]["BU_Title"].ToString();
                    }
                    if (dt.Rows[n]["BU_Content"] != null && dt.Rows[n]["BU_Content"].ToString() != "")
                    {
                        model.BU_Content = dt.Rows[n]["BU_Content"].ToString();
                    }
                    if (dt.Rows[n]["BU_StartDate"] != null && dt.Rows[n]["BU_StartDate"].ToString() != "")
                    {
                        // DateTime.Parse reads the text under the current culture; text it cannot
                        // read throws, and a null or empty value leaves the default date.
                        model.BU_StartDate = DateTime.Parse(dt.Rows[n]["BU_StartDate"].ToString());
                    }
                    if (dt.Rows[n]["BU_EndDate"] != null && dt.Rows[n]["BU_EndDate"].ToString() != "")
                    {
                        model.BU_EndDate = DateTime.Parse(dt.Rows[n]["BU_EndDate"].ToString());
                    }
                    if (dt.Rows[n]["BU_Maker"] != null && dt.Rows[n]["BU_Maker"].ToString() != "")
                    {
                        // Parsed the same way as BU_Code, so the same FormatException applies to
                        // non-integer text.
                        model.BU_Maker = int.Parse(dt.Rows[n]["BU_Maker"].ToString());
                    }
                    if (dt.Rows[n]["BU_MakeDate"] != null && dt.Rows[n]["BU_MakeDate"].ToString() != "")
                    {
                        model.BU_MakeDate = DateTime.Parse(dt.Rows[n]["BU_MakeDate"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            // An empty table gives an empty list, never null.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Sends an empty condition through this class's GetList(string), not straight to the
            // DAL.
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
        /// 分页获得数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public List<Ixtalix.Model.Bulletin> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Uses GetListByPage2, not GetListByPage, and maps its first table with the inline
            // code above, so that query's table needs every BU_ column.
            DataSet ds = dal.GetListByPage2(strWhere, orderby, startIndex, endIndex);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Returns the raw set from the same DAL query that GetModelListByPage maps into
            // models.
            return dal.GetListByPage2(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethods
        public DataSet GetIndexContent(string strUserID, string strName)
        {
            // Both strings reach the DAL unchanged; this class adds no checks to them.
            return dal.GetIndexContent(strUserID, strName);
        }
    }
}
