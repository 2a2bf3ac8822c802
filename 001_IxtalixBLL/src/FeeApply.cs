/*
 * Exposes fee application records to callers by passing each query and change straight to one
 * data-access object and returning its result unchanged. Key-based calls take an FA_Code integer,
 * list calls take a filter string, and paged calls take a filter, an order and a start and end
 * index, all forwarded as given. Only DataTableToList has logic of its own: it turns a table of
 * rows into typed models, one column at a time. The personal, pending-audit and audited paged
 * lists take a user string and return raw DataSets, not models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.DAL;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类FeeApply 的摘要说明。
    /// </summary>
    public class FeeApply
    {
        /// <summary>
        /// Built once per instance when the instance is created; the query and change methods all
        /// go through it, while DataTableToList works only on the table it is given.
        /// </summary>
        private readonly Ixtalix.DAL.FeeApply dal = new Ixtalix.DAL.FeeApply();
        public FeeApply()
        { }
        #region  BasicMethod

        /// <summary>
        /// 返回最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int FA_Code)
        {
            return dal.Exists(FA_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.FeeApply model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.FeeApply model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int FA_Code)
        {

            return dal.Delete(FA_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string FA_Codelist)
        {
            return dal.DeleteList(FA_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.FeeApply GetModel(int FA_Code)
        {

            return dal.GetModel(FA_Code);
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
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Ixtalix.Model.FeeApply> GetModelList(string strWhere)
        {
            // The filter string reaches the data-access list query unchanged, and only the first
            // table of the returned DataSet is converted; a DataSet with no tables makes Tables[0]
            // throw.
            DataSet ds = dal.GetList(strWhere);

            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTable转换为对应的对象实体
        /// </summary>
        public List<Ixtalix.Model.FeeApply> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.FeeApply> modelList = new List<Ixtalix.Model.FeeApply>();
            // An empty table skips the loop and yields an empty list, never null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.FeeApply model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new model per row, so a column skipped below leaves that property at a new
                    // model's value, not the previous row's.
                    model = new Ixtalix.Model.FeeApply();
                    // Every column uses the same guard: a database NULL arrives as DBNull, whose
                    // ToString is empty, so the comparison with "" skips it. A column name absent
                    // from the table makes the indexer throw.
                    if (dt.Rows[n]["FA_Code"] != null && dt.Rows[n]["FA_Code"].ToString() != "")
                    {
                        // int.Parse throws FormatException on text that is not a whole number,
                        // such as "12.5", which aborts the whole conversion with no partial list.
                        model.FA_Code = int.Parse(dt.Rows[n]["FA_Code"].ToString());
                    }
                    if (dt.Rows[n]["FA_Date"] != null && dt.Rows[n]["FA_Date"].ToString() != "")
                    {
                        model.FA_Date = DateTime.Parse(dt.Rows[n]["FA_Date"].ToString());
                    }
                    if (dt.Rows[n]["FA_Person"] != null && dt.Rows[n]["FA_Person"].ToString() != "")
                    {
                        model.FA_Person = int.Parse(dt.Rows[n]["FA_Person"].ToString());
                    }
                    if (dt.Rows[n]["FA_Amount"] != null && dt.Rows[n]["FA_Amount"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, so an amount of 1234.50 formats
                        // as "1234.50" and parses back to the same value under the same culture.
                        model.FA_Amount = decimal.Parse(dt.Rows[n]["FA_Amount"].ToString());
                    }
                    if (dt.Rows[n]["FA_UseTime"] != null && dt.Rows[n]["FA_UseTime"].ToString() != "")
                    {
                        model.FA_UseTime = int.Parse(dt.Rows[n]["FA_UseTime"].ToString());
                    }
                    if (dt.Rows[n]["FA_Status"] != null && dt.Rows[n]["FA_Status"].ToString() != "")
                    {
                        model.FA_Status = int.Parse(dt.Rows[n]["FA_Status"].ToString());
                    }
                    if (dt.Rows[n]["FA_Filler"] != null && dt.Rows[n]["FA_Filler"].ToString() != "")
                    {
                        model.FA_Filler = int.Parse(dt.Rows[n]["FA_Filler"].ToString());
                    }
                    if (dt.Rows[n]["FA_FillDate"] != null && dt.Rows[n]["FA_FillDate"].ToString() != "")
                    {
                        model.FA_FillDate = DateTime.Parse(dt.Rows[n]["FA_FillDate"].ToString());
                    }
                    if (dt.Rows[n]["FA_Cause"] != null && dt.Rows[n]["FA_Cause"].ToString() != "")
                    {
                        // Because empty text is skipped by the guard, an empty FA_Cause and a NULL
                        // one both leave the property unset.
                        model.FA_Cause = dt.Rows[n]["FA_Cause"].ToString();
                    }
                    if (dt.Rows[n]["FA_Guarantor"] != null && dt.Rows[n]["FA_Guarantor"].ToString() != "")
                    {
                        model.FA_Guarantor = int.Parse(dt.Rows[n]["FA_Guarantor"].ToString());
                    }
                    if (dt.Rows[n]["FA_RepayDate"] != null && dt.Rows[n]["FA_RepayDate"].ToString() != "")
                    {
                        model.FA_RepayDate = DateTime.Parse(dt.Rows[n]["FA_RepayDate"].ToString());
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
            // Goes through this class's own GetList with an empty filter; what that selects is up
            // to the data-access query.
            return GetList("");
        }
        /// <summary>
        /// 总条数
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
        #endregion  ExtensionMethod

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Returns the data-access DataSet directly, without DataTableToList, so callers read
            // columns rather than models.
            return dal.GetModelListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取个人费用申请列表
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            return dal.GetIndexListByPage(strUser, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取待审核费用申请列表
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            return dal.GetAuditingListByPage(strUser, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取已审核费用申请列表
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex)
        {
            return dal.GetAuditedListByPage(strUser, orderby, startIndex, endIndex);
        }
    }
}
