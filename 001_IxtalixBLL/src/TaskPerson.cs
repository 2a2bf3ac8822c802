/*
 * Business-layer facade for TaskPerson rows, each holding the integer columns TP_Code, TP_Task and
 * TP_Person. Calls go unchanged to one Ixtalix.DAL.TaskPerson instance. The exception is
 * DataTableToList, which parses those three columns itself and is fed the first table of a DAL
 * query by GetModelList. The extension methods work per task: removing its rows, listing them, and
 * listing them in pages with detail.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
using  Ixtalix.DAL;
namespace Ixtalix.BLL
{
	/// <summary>
	/// TaskPerson
	/// </summary>
	public class TaskPerson
	{
		/// <summary>
		/// Each BLL instance builds and keeps its own DAL object through this initializer.
		/// </summary>
		private readonly Ixtalix.DAL.TaskPerson dal=new Ixtalix.DAL.TaskPerson();
		public TaskPerson()
		{}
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
		public bool Exists(int TP_Code)
		{
			return dal.Exists(TP_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TaskPerson model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TaskPerson model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TP_Code)
		{
			
			return dal.Delete(TP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TP_Codelist )
		{
			return dal.DeleteList(TP_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.TaskPerson GetModel(int TP_Code)
		{
			
			return dal.GetModel(TP_Code);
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
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TaskPerson> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为数据实体
		/// </summary>
        public List<Ixtalix.Model.TaskPerson> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.TaskPerson> modelList = new List<Ixtalix.Model.TaskPerson>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.TaskPerson model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // One model per row, so the list always has as many entries as the table has
                    // rows.
                    model = new Ixtalix.Model.TaskPerson();
                    // A database null reads as empty text and is skipped, leaving the default; any
                    // non-numeric text makes int.Parse throw a FormatException.
                    if (dt.Rows[n]["TP_Code"] != null && dt.Rows[n]["TP_Code"].ToString() != "")
                    {
                        model.TP_Code = int.Parse(dt.Rows[n]["TP_Code"].ToString());
                    }
                    if (dt.Rows[n]["TP_Task"] != null && dt.Rows[n]["TP_Task"].ToString() != "")
                    {
                        model.TP_Task = int.Parse(dt.Rows[n]["TP_Task"].ToString());
                    }
                    // A missing TP_Person column makes the row indexer throw an ArgumentException,
                    // so the DAL query feeding this must select all three columns.
                    if (dt.Rows[n]["TP_Person"] != null && dt.Rows[n]["TP_Person"].ToString() != "")
                    {
                        model.TP_Person = int.Parse(dt.Rows[n]["TP_Person"].ToString());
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
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}

		#endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// Takes a TP_Task value, not a TP_Code, so it acts on the rows for a task rather than one
        /// row by key; the bool comes from the DAL.
        /// </summary>
        public bool DeleteTaskPerson(int TP_Task)
        {
            return dal.DeleteTaskPerson(TP_Task);
        }

        /// <summary>
        /// 得到一个任务下参与人的列表
        /// </summary>
        /// <param name="TP_Task">任务编号</param>
        /// <returns>人员列表</returns>
        public DataSet GetPersonListByTask(int TP_Task)
        {
            return dal.GetPersonListByTask(TP_Task);
        }

        /// <summary>
        /// 得到一个任务下的任务参与人列表(详细信息)
        /// </summary>
        /// <param name="strWhere">where条件</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="startIndex">起始条数</param>
        /// <param name="endIndex">结束条数</param>
        /// <param name="strTask">任务ID</param>
        /// <returns>人员列表</returns>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strTask)
        {
            // strTask is a string here, while the other two methods in this region take the task
            // as an int.
            return dal.GetPersonDetailList(strWhere, orderby, startIndex, endIndex, strTask);
        }
        #endregion ExtensionMethod
	}
}
