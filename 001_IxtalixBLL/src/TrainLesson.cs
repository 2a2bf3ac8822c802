/*
 * Provides a business-layer wrapper for training lesson records that forwards each lookup, insert,
 * update, delete, count and paged query to one data-access object. GetModelList takes the first
 * table of the DAL's GetList result and converts it with DataTableToList, where the DAL maps each
 * row and null models are dropped. GetListDetailByTrainID adds a paged detail query filtered by a
 * train id passed as a string. The readonly DAL field is the only state, and no argument is
 * validated here.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类TrainLesson 的摘要说明。
    /// </summary>
    public class TrainLesson
    {
        /// <summary>
        /// Single DAL object per BLL instance, set by the field initializer.
        /// </summary>
        private readonly Ixtalix.DAL.TrainLesson dal = new Ixtalix.DAL.TrainLesson();
        public TrainLesson()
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
        public bool Exists(int TL_Code)
        {
            return dal.Exists(TL_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.TrainLesson model)
        {
            // Returns the DAL's int result as is; the model is not checked first.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.TrainLesson model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int TL_Code)
        {
            return dal.Delete(TL_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string TL_Codelist)
        {
            // The code list string reaches the DAL unparsed.
            return dal.DeleteList(TL_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.TrainLesson GetModel(int TL_Code)
        {

            // Passes back whatever model object the DAL produces for the code.
            return dal.GetModel(TL_Code);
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
        public List<Ixtalix.Model.TrainLesson> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Maps the first table only; a set with no table throws on this index.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.TrainLesson> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TrainLesson> modelList = new List<Ixtalix.Model.TrainLesson>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.TrainLesson model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Row mapping is delegated, and null models are left out, so the count can be
                    // below the row count.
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
            // Empty condition routed through GetList(string) rather than the DAL.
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
            // startIndex and endIndex are forwarded without any range check.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethods

        public DataSet GetListDetailByTrainID(string strWhere, string orderby, int startIndex, int endIndex, string strTrainID)
        {
            // The train id arrives as a string and is forwarded with the paging arguments in the
            // same order, unchanged.
            return dal.GetListDetailByTrainID(strWhere, orderby, startIndex, endIndex, strTrainID);
        }
    }
}
