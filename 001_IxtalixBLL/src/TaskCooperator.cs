/*
 * Manages task cooperator records by forwarding every call to one data-access object and returning
 * its result unchanged. GetModelList takes the first table of the DAL's GetList result and
 * DataTableToList has the DAL map each row, dropping null models. Beyond the basic methods it
 * offers task-keyed calls: DeleteTaskCooperator removes by task id, GetPersonListByTask reads by
 * task id, and GetPersonDetailList pages over a task given as a string. No state is kept apart
 * from the DAL instance.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类TaskCooperator 的摘要说明。
    /// </summary>
    public class TaskCooperator
    {
        /// <summary>
        /// Readonly DAL object, created with the BLL instance and shared by all its methods.
        /// </summary>
        private readonly Ixtalix.DAL.TaskCooperator dal = new Ixtalix.DAL.TaskCooperator();
        public TaskCooperator()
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
        public int Add(Ixtalix.Model.TaskCooperator model)
        {
            // The int from the DAL is returned unchanged; no model checks happen here.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.TaskCooperator model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int TC_Code)
        {
            // Deletes by the record's own code, as opposed to DeleteTaskCooperator below, which is
            // keyed by task.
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
        public Ixtalix.Model.TaskCooperator GetModel(int TC_Code)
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
        public List<Ixtalix.Model.TaskCooperator> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // The first table of the result is mapped; if there is no table, this index throws.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.TaskCooperator> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TaskCooperator> modelList = new List<Ixtalix.Model.TaskCooperator>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.TaskCooperator model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Mapping is left to the DAL, and a null result drops the row, so the list may
                    // hold fewer items than the table has rows.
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
            // Empty condition routed through this class's GetList(string).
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

        #endregion  BasicMethods
        public bool DeleteTaskCooperator(int TC_Task)
        {
            // Keyed by task id rather than by TC_Code, so one call can cover every cooperator row
            // the DAL links to that task; the bool comes straight from the DAL.
            return dal.DeleteTaskCooperator(TC_Task);
        }

        /// <summary>
        /// 根据任务ID，获得该任务的所有执行人名称
        /// </summary>
        public DataSet GetPersonListByTask(int TC_Task)
        {
            // Takes the task id as int, while GetPersonDetailList below takes it as a string, so
            // callers convert as needed.
            return dal.GetPersonListByTask(TC_Task);
        }

        /// <summary>
        /// 根据任务编号，查询该任务的执行详细信息
        /// </summary>
        /// <param name="strTask">任务编号</param>
        /// <returns></returns>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strTask)
        {
            // All five arguments, including the paging bounds and the task string, go to the DAL
            // in the same order without checks.
            return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex, strTask);
        }
    }
}
