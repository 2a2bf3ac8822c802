/*
 * Exposes fee audit records to callers, forwarding each call unchanged to one data-access object
 * created with the instance. Key-based methods take an FA_Code integer, while GetModelByBill looks
 * an audit up by the bill code it refers to. DataTableToList is the only method with logic of its
 * own, mapping each row of a table to a typed model.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using Ixtalix.DAL;

namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类FeeAudit 的摘要说明。
    /// </summary>
    public class FeeAudit
    {
        /// <summary>
        /// Every forwarding method shares this single data-access instance; DataTableToList does
        /// not touch it.
        /// </summary>
        private readonly Ixtalix.DAL.FeeAudit dal = new Ixtalix.DAL.FeeAudit();
        public FeeAudit()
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
        public int Add(Ixtalix.Model.FeeAudit model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.FeeAudit model)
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
        public Ixtalix.Model.FeeAudit GetModel(int FA_Code)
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
        public List<Ixtalix.Model.FeeAudit> GetModelList(string strWhere)
        {
            // Only Tables[0] of the result is mapped; a DataSet with no tables makes that index
            // throw.
            DataSet ds = dal.GetList(strWhere);

            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTable转换为对应的对象实体
        /// </summary>
        public List<Ixtalix.Model.FeeAudit> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.FeeAudit> modelList = new List<Ixtalix.Model.FeeAudit>();
            // With zero rows the result is an empty list, never null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.FeeAudit model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Ixtalix.Model.FeeAudit();
                    // A NULL column arrives as DBNull, whose ToString is "", so the guard skips it
                    // and the property keeps a new model's value; a column missing from the table
                    // makes the indexer throw.
                    if (dt.Rows[n]["FA_Code"] != null && dt.Rows[n]["FA_Code"].ToString() != "")
                    {
                        model.FA_Code = int.Parse(dt.Rows[n]["FA_Code"].ToString());
                    }
                    if (dt.Rows[n]["FA_BillCode"] != null && dt.Rows[n]["FA_BillCode"].ToString() != "")
                    {
                        // FA_BillCode links the audit to a bill and must parse as a whole number,
                        // or int.Parse throws and no list is returned.
                        model.FA_BillCode = int.Parse(dt.Rows[n]["FA_BillCode"].ToString());
                    }
                    if (dt.Rows[n]["FA_Auditor"] != null && dt.Rows[n]["FA_Auditor"].ToString() != "")
                    {
                        model.FA_Auditor = int.Parse(dt.Rows[n]["FA_Auditor"].ToString());
                    }
                    if (dt.Rows[n]["FA_AuditDate"] != null && dt.Rows[n]["FA_AuditDate"].ToString() != "")
                    {
                        // DateTime.Parse reads the column's string form under the current culture,
                        // the same culture ToString used to produce it.
                        model.FA_AuditDate = DateTime.Parse(dt.Rows[n]["FA_AuditDate"].ToString());
                    }
                    if (dt.Rows[n]["FA_AuditView"] != null && dt.Rows[n]["FA_AuditView"].ToString() != "")
                    {
                        // Empty audit text is skipped by the guard, so empty and NULL both leave
                        // FA_AuditView unset.
                        model.FA_AuditView = dt.Rows[n]["FA_AuditView"].ToString();
                    }
                    if (dt.Rows[n]["FA_AuditStatus"] != null && dt.Rows[n]["FA_AuditStatus"].ToString() != "")
                    {
                        model.FA_AuditStatus = int.Parse(dt.Rows[n]["FA_AuditStatus"].ToString());
                    }
                    if (dt.Rows[n]["FA_Amount"] != null && dt.Rows[n]["FA_Amount"].ToString() != "")
                    {
                        // decimal.Parse keeps the fraction, so an amount of 250.75 maps to 250.75.
                        model.FA_Amount = decimal.Parse(dt.Rows[n]["FA_Amount"].ToString());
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
            // Uses this class's GetList with an empty filter; what that selects is decided by the
            // data-access query.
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
        /// 根据账单获取对象实体
        /// </summary>
        public Ixtalix.Model.FeeAudit GetModelByBill(int FA_BillCode)
        {
            // Takes a bill code, not an FA_Code, and returns whatever model the data-access lookup
            // yields.
            return dal.GetModelByBill(FA_BillCode);
        }
    }
}
