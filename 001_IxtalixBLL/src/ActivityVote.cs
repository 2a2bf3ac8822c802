/*
 * Gives callers a business-layer entry point for activity-vote records by forwarding each call to
 * one data-access object and returning its result unchanged. The only logic of its own is in the
 * list helpers: GetModelList fetches rows with the DAL's GetList and hands the first table to
 * DataTableToList, which asks the DAL to turn each row into a model. No state is kept beyond the
 * DAL instance, and no argument is checked before it reaches that object.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类ActivityVote 的摘要说明。
    /// </summary>
    public class ActivityVote
    {
        /// <summary>
        /// Built by the field initializer once per BLL instance and never replaced, so every method
        /// of one ActivityVote object works through the same DAL object.
        /// </summary>
        private readonly Ixtalix.DAL.ActivityVote dal = new Ixtalix.DAL.ActivityVote();
        public ActivityVote()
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
        public bool Exists(int AV_Code)
        {
            return dal.Exists(AV_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.ActivityVote model)
        {
            // The DAL's int result is passed back as is; this layer gives it no meaning of its own
            // and does not validate the model first.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.ActivityVote model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AV_Code)
        {
            return dal.Delete(AV_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string AV_Codelist)
        {
            // The code list is one string forwarded without parsing or splitting, so its format is
            // whatever the DAL expects.
            return dal.DeleteList(AV_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.ActivityVote GetModel(int AV_Code)
        {

            return dal.GetModel(AV_Code);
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
        public List<Ixtalix.Model.ActivityVote> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only Tables[0] is read; if the returned set holds no table, the indexer throws
            // before any row is mapped.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.ActivityVote> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.ActivityVote> modelList = new List<Ixtalix.Model.ActivityVote>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.ActivityVote model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row is mapped by the DAL, and a null result drops that row, so the list
                    // can be shorter than dt.Rows.Count; an empty table gives an empty list, never
                    // null.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Routes through this class's GetList(string) with an empty condition, so a change to
            // that overload also changes what this returns.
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
            // startIndex and endIndex pass straight through; this layer checks neither their order
            // nor their range.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethods
    }
}
