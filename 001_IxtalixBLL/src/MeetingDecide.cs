/*
 * Handles meeting decision records by forwarding every lookup and change to one data-access object
 * and passing its results back. Unlike the classes that let the DAL map rows, DataTableToList here
 * builds each MeetingDecide itself from three MD_ columns, parsing the two numeric ones as int.
 * GetModelList chains the DAL's GetList into that mapper, so the query must return all three
 * columns. Add returns a bool taken from the DAL rather than an int.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类MeetingDecide 的摘要说明。
    /// </summary>
    public class MeetingDecide
    {
        /// <summary>
        /// Readonly DAL object shared by all methods of one MeetingDecide instance.
        /// </summary>
        private readonly Ixtalix.DAL.MeetingDecide dal = new Ixtalix.DAL.MeetingDecide();
        public MeetingDecide()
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
        public bool Exists(int MD_Code)
        {
            return dal.Exists(MD_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Ixtalix.Model.MeetingDecide model)
        {
            // Here the DAL's Add gives a bool, which is passed through unchanged; no validation is
            // done first.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.MeetingDecide model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int MD_Code)
        {
            return dal.Delete(MD_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string MD_Codelist)
        {
            // The code list is forwarded as one raw string; its format is set by the DAL.
            return dal.DeleteList(MD_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.MeetingDecide GetModel(int MD_Code)
        {

            return dal.GetModel(MD_Code);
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
        public List<Ixtalix.Model.MeetingDecide> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // The first table of the result is mapped; if the set has no table, this index throws.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.MeetingDecide> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.MeetingDecide> modelList = new List<Ixtalix.Model.MeetingDecide>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.MeetingDecide model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new model for each row; every row is added below, even if all its columns
                    // are empty.
                    model = new Ixtalix.Model.MeetingDecide();
                    // DBNull turns into an empty string through ToString, so database nulls and
                    // blank text are both skipped and the field keeps its default.
                    if (dt.Rows[n]["MD_Code"] != null && dt.Rows[n]["MD_Code"].ToString() != "")
                    {
                        // Text "7" becomes 7; non-integer text throws FormatException and ends the
                        // whole conversion.
                        model.MD_Code = int.Parse(dt.Rows[n]["MD_Code"].ToString());
                    }
                    if (dt.Rows[n]["MD_Meeting"] != null && dt.Rows[n]["MD_Meeting"].ToString() != "")
                    {
                        // Parsed like MD_Code, so the same empty-skip and FormatException rules
                        // hold.
                        model.MD_Meeting = int.Parse(dt.Rows[n]["MD_Meeting"].ToString());
                    }
                    if (dt.Rows[n]["MD_Decide"] != null && dt.Rows[n]["MD_Decide"].ToString() != "")
                    {
                        // Copied as text with no parsing, so any non-empty value is accepted.
                        model.MD_Decide = dt.Rows[n]["MD_Decide"].ToString();
                    }

                    modelList.Add(model);
                }
            }
            // Zero rows give an empty list rather than null.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Uses this class's GetList(string) with an empty condition.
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
            // Paging bounds are handed to the DAL without checks on order or range.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethods
    }
}
