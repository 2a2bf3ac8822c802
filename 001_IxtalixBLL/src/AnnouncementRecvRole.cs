/*
 * Wraps the announcement-receiving-role records in a business layer whose methods all end in a
 * call on one data-access object held in the dal field. Arguments and results pass through that
 * object unchanged. The DataSet methods hand back raw query results. GetModelList and
 * DataTableToList build typed models from the first table by calling the data layer's
 * DataRowToModel once per row. The only state is the data-access object, so the methods can be
 * called in any order.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类AnnouncementRecvRole 的摘要说明。
    /// </summary>
    public class AnnouncementRecvRole
    {
        /// <summary>
        /// Created together with the instance, so each AnnouncementRecvRole object has its own
        /// data-access object, and readonly stops it from being replaced later.
        /// </summary>
        private readonly Ixtalix.DAL.AnnouncementRecvRole dal = new Ixtalix.DAL.AnnouncementRecvRole();
        public AnnouncementRecvRole()
        { }
        #region  BasicMethod
        /// <summary>
        /// 得到序号最大Id
        /// </summary>
        public int GetMaxId()
        {
            // Reading the largest key and then calling Add are two separate data-layer calls, so
            // the value read here can be out of date by the time a later Add runs.
            return dal.GetMaxId();
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ARR_Code)
        {
            return dal.Exists(ARR_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.AnnouncementRecvRole model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.AnnouncementRecvRole model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ARR_Code)
        {

            return dal.Delete(ARR_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string ARR_Codelist)
        {
            return dal.DeleteList(ARR_Codelist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.AnnouncementRecvRole GetModel(int ARR_Code)
        {

            return dal.GetModel(ARR_Code);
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
        public List<Ixtalix.Model.AnnouncementRecvRole> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the DataSet is read, and a DataSet with no tables makes
            // Tables[0] throw.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 从DataTable中获取泛型列表
        /// </summary>
        public List<Ixtalix.Model.AnnouncementRecvRole> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.AnnouncementRecvRole> modelList = new List<Ixtalix.Model.AnnouncementRecvRole>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.AnnouncementRecvRole model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows for which the data layer returns null are skipped, so the list can be
                    // shorter than the table. An empty table yields an empty list, not null.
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
            // Passes an empty condition string to GetList, so which rows come back depends on how
            // the data layer treats an empty filter.
            return GetList("");
        }

        /// <summary>
        /// 获取记录总数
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
            // The range bounds and the order text are passed on unchanged, so the data layer alone
            // decides whether the indexes are inclusive and where counting starts.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethod
    }
}
