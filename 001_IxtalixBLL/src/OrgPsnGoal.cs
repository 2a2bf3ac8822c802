/*
 * Forwards staff and department goal operations to a data-access object and returns its results
 * unchanged. Besides the standard operations, it offers a paged goal list narrowed by user, by
 * year, month, week and day, and by two flag integers. It also offers a per-year staff goal table
 * and deletion of one user's goals for a year. GetModelList maps the first table from GetList
 * through DataTableToList, which uses the data-access object's row conversion and drops null
 * results.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 员工、部门的目标设定表业务逻辑类OrgPsnGoal 的摘要说明。
    /// </summary>
    public class OrgPsnGoal
    {
        /// <summary>
        /// Each instance owns one data-access object, and every method routes through it.
        /// </summary>
        private readonly Ixtalix.DAL.OrgPsnGoal dal = new Ixtalix.DAL.OrgPsnGoal();
        public OrgPsnGoal()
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
        public bool Exists(int OPG_Code)
        {
            return dal.Exists(OPG_Code);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.OrgPsnGoal model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.OrgPsnGoal model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int OPG_Code)
        {

            return dal.Delete(OPG_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string OPG_Codelist)
        {
            // The code list travels as a single string, forwarded without splitting or validation.
            return dal.DeleteList(OPG_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.OrgPsnGoal GetModel(int OPG_Code)
        {

            return dal.GetModel(OPG_Code);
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
        public List<Ixtalix.Model.OrgPsnGoal> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only Tables[0] is mapped, so the DataSet must hold at least one table.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.OrgPsnGoal> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.OrgPsnGoal> modelList = new List<Ixtalix.Model.OrgPsnGoal>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.OrgPsnGoal model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A null from the row conversion is skipped: 6 rows with 1 null give 5 goals.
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
        /// 获得全部数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty condition string on; the data-access layer decides what it selects.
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

        #region ExtensionMethods
        /// <summary>
        /// Eleven arguments are passed on in the order they arrive. Several are adjacent ints
        /// (nYear, nMonth, nWeek, nDay, nTimeFlag, nAll), and swapping two of them still compiles,
        /// so callers must keep that order. The data-access layer sets what the flag values mean.
        /// </summary>
        public DataSet GetMyGoalListByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser, int nYear,int nMonth,int nWeek,int nDay,int nTimeFlag,int nAll)
        {
            return dal.GetMyGoalListByPage(strWhere, orderby, startIndex, endIndex, strUser, nYear, nMonth,nWeek,nDay,nTimeFlag,nAll);
        }

        /// <summary>
        /// 取得某员工在某年度的目标统计的TABLE
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="strUser"></param>
        /// <param name="nYear"></param>
        /// <returns></returns>
        public DataSet GetStaffGoalListByPage(int startIndex, int endIndex, string strUser, int nYear)
        {
            // Unlike GetListByPage, this takes no condition or ordering text; only the page range,
            // the user string and the integer year are forwarded.
            return dal.GetStaffGoalListByPage(startIndex, endIndex, strUser, nYear);
        }

        /// <summary>
        /// 删除一年份的目标
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="strYear"></param>
        /// <returns></returns>
        public bool DeleteGialByUserAndYear(string strUser, string strYear)
        {
            // Both user and year arrive as strings and go through unparsed; the bool result comes
            // from the data-access layer.
            return dal.DeleteGialByUserAndYear(strUser, strYear);
        }
        #endregion
	}
}
