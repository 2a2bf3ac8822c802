/*
 * Forwards task-attachment operations to a data-access object and maps table rows to attachment
 * models itself. Most methods are one-line pass-throughs. DataTableToList reads each column by
 * name, so the table it receives must contain every column it reads. GetModelList feeds the first
 * table from GetList into that mapping, and two extra methods delete or list attachments by task.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 项目任务附件表业务逻辑类AssignAttachment 的摘要说明。
	/// </summary>
	public class AssignAttachment
	{
		/// <summary>
		/// Each instance owns one data-access object for its lifetime, and all calls route through
		/// it.
		/// </summary>
		private readonly Ixtalix.DAL.AssignAttachment dal=new Ixtalix.DAL.AssignAttachment();
		public AssignAttachment()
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
		public bool Exists(int TA_Code)
		{
			return dal.Exists(TA_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.AssignAttachment model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignAttachment model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TA_Code)
		{
			
			return dal.Delete(TA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TA_Codelist )
		{
			return dal.DeleteList(TA_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AssignAttachment GetModel(int TA_Code)
		{
			
			return dal.GetModel(TA_Code);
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
		public List<Ixtalix.Model.AssignAttachment> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The returned DataSet must contain at least one table; only Tables[0] is mapped.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.AssignAttachment> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AssignAttachment> modelList = new List<Ixtalix.Model.AssignAttachment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AssignAttachment model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A fresh model is built for each row, so every row adds exactly one entry: 3
					// rows give 3 models even if some columns are empty.
					model = new Ixtalix.Model.AssignAttachment();
					// A database NULL reads back as DBNull, whose ToString() is "", so such a
					// column is skipped and the property keeps the model's default. Reading a
					// column name the table lacks throws ArgumentException.
					if(dt.Rows[n]["TA_Code"]!=null && dt.Rows[n]["TA_Code"].ToString()!="")
					{
						// int.Parse turns text such as "17" into 17. Text that is not a plain
						// integer, such as "17.5", throws FormatException and ends the whole
						// conversion.
						model.TA_Code=int.Parse(dt.Rows[n]["TA_Code"].ToString());
					}
					if(dt.Rows[n]["TA_Task"]!=null && dt.Rows[n]["TA_Task"].ToString()!="")
					{
						model.TA_Task=int.Parse(dt.Rows[n]["TA_Task"].ToString());
					}
					if(dt.Rows[n]["TA_FileName"]!=null && dt.Rows[n]["TA_FileName"].ToString()!="")
					{
					model.TA_FileName=dt.Rows[n]["TA_FileName"].ToString();
					}
					if(dt.Rows[n]["TA_FilePath"]!=null && dt.Rows[n]["TA_FilePath"].ToString()!="")
					{
					model.TA_FilePath=dt.Rows[n]["TA_FilePath"].ToString();
					}
					if(dt.Rows[n]["TA_FileDesc"]!=null && dt.Rows[n]["TA_FileDesc"].ToString()!="")
					{
					model.TA_FileDesc=dt.Rows[n]["TA_FileDesc"].ToString();
					}
					if(dt.Rows[n]["TA_FileType"]!=null && dt.Rows[n]["TA_FileType"].ToString()!="")
					{
					model.TA_FileType=dt.Rows[n]["TA_FileType"].ToString();
					}
					if(dt.Rows[n]["TA_FileSize"]!=null && dt.Rows[n]["TA_FileSize"].ToString()!="")
					{
					// The size is copied as text without parsing, so whatever format the column
					// holds reaches the model unchanged.
					model.TA_FileSize=dt.Rows[n]["TA_FileSize"].ToString();
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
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


        #region Extended functions
        public bool DeleteByTask(int TA_Task)
        {
            // Forwards the task key unchanged; the data-access layer decides how many attachments
            // are removed and what the result means.
            return dal.DeleteByTask(TA_Task);
        }

        /// <summary>
        /// 根据任务的ID获取SET
        /// </summary>
        /// <param name="strTask"></param>
        /// <returns></returns>
        public DataSet GetListByTaskID(string strTask)
        {
            // Takes the task identifier as a string and passes it through without parsing.
            return dal.GetListByTaskID(strTask);
        }
        #endregion 
	}
}
