/*
 * Exposes training check-in records to callers by forwarding each call to one data-access object.
 * GetModelList sends the first table of a GetList query to DataTableToList, which has the DAL map
 * each row and drops null models. Besides the basic operations it adds project-keyed calls: a
 * detail page query, DeleteByProject, which removes rows by their project key, and
 * GetCheckinDetailByProject, which pages over one project given as a string. Arguments and results
 * pass through unchanged, and the DAL object is the only state kept.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类TrainCheckin 的摘要说明。
    /// </summary>
    public class TrainCheckin
    {
        /// <summary>
        /// The DAL object for this instance, built before the empty constructor body and used by
        /// every method.
        /// </summary>
        private readonly Ixtalix.DAL.TrainCheckin dal = new Ixtalix.DAL.TrainCheckin();
        public TrainCheckin()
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
        public bool Exists(int TC_Code)
        {
            return dal.Exists(TC_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.TrainCheckin model)
        {
            // The insert result is the DAL's int, passed back with no checks on the model.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.TrainCheckin model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int TC_Code)
        {
            // Removes one record by its own code; DeleteByProject below removes by project key
            // instead.
            return dal.Delete(TC_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string TC_Codelist)
        {
            return dal.DeleteList(TC_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.TrainCheckin GetModel(int TC_Code)
        {

            return dal.GetModel(TC_Code);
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
        public List<Ixtalix.Model.TrainCheckin> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table is converted; a result set without tables makes this throw.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.TrainCheckin> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TrainCheckin> modelList = new List<Ixtalix.Model.TrainCheckin>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.TrainCheckin model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // The DAL maps the row; a null model is skipped, so an empty table or all-null
                    // mapping yields an empty list.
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
            // Empty condition passed to the single-argument GetList.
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
            // Paging bounds go to the DAL untouched.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethods
        /// <summary>
        /// 根据训练项目ID获得签到详细信息
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Same four-argument shape as GetListByPage but calls the DAL's detail query instead.
            return dal.GetListDetailByPage(strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// 根据列表项外键删除所属的子项列表
        /// </summary>
        /// <param name="TC_Project"></param>
        /// <returns></returns>
        public bool DeleteByProject(int TC_Project)
        {
            // Deletes by the project foreign key, so every check-in row the DAL links to that
            // project is affected in one call; the bool comes from the DAL.
            return dal.DeleteByProject(TC_Project);
        }
        /// <summary>
        /// 根据项目编号查询该项目的签到详细信息
        /// </summary>
        /// <param name="strProject">项目编号</param>
        /// <returns></returns>
        public DataSet GetCheckinDetailByProject(string strWhere, string orderby, int startIndex, int endIndex, string strProject)
        {
            // The project is given as a string here, not an int as in DeleteByProject; all five
            // arguments are forwarded in order.
            return dal.GetCheckinDetailByProject(strWhere, orderby, startIndex, endIndex, strProject);
        }
    }
}
