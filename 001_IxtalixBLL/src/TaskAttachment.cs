/*
 * Business-layer access to attachments of tasks: file name, path, description, type and size, plus
 * the owning task number. Methods forward to one private data-access object, and the list builder
 * maps seven columns per row itself. Two extra calls work by task: one deletes the attachments of
 * a task number, the other lists them from a task id passed as a string.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 任务的附件实体
	/// </summary>
	public class TaskAttachment
	{
		/// <summary>
		/// Created with the instance and used by every call.
		/// </summary>
		private readonly Ixtalix.DAL.TaskAttachment dal=new Ixtalix.DAL.TaskAttachment();
		public TaskAttachment()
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
		public int Add(Ixtalix.Model.TaskAttachment model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TaskAttachment model)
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
		public Ixtalix.Model.TaskAttachment GetModel(int TA_Code)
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
		public List<Ixtalix.Model.TaskAttachment> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first result table is mapped, and at least one table must be returned.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Ixtalix.Model.TaskAttachment> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TaskAttachment> modelList = new List<Ixtalix.Model.TaskAttachment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TaskAttachment model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.TaskAttachment();
					// Each cell is copied only when non-null with non-empty text. Example: TA_Code
					// "7", TA_Task "2", TA_FileName "a.doc" and the other columns null give code 7
					// for task 2 named "a.doc", with the rest at defaults.
					if(dt.Rows[n]["TA_Code"]!=null && dt.Rows[n]["TA_Code"].ToString()!="")
					{
						model.TA_Code=int.Parse(dt.Rows[n]["TA_Code"].ToString());
					}
					if(dt.Rows[n]["TA_Task"]!=null && dt.Rows[n]["TA_Task"].ToString()!="")
					{
						// The owning task number is parsed as an int; non-numeric text throws and
						// stops the list.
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
						// File size is kept as text, not parsed, so any value passes through
						// unchanged.
						model.TA_FileSize=dt.Rows[n]["TA_FileSize"].ToString();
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
		/// 记录总数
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
			return dal.GetListByPage(strWhere,orderby, startIndex, endIndex);
		}

		#endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 根据任务删除附件
		/// </summary>
		public bool DeleteByTask(int TA_Task)
		{
			// Deletes by owning task number rather than by attachment code; the bool is whatever
			// the data-access call reports.
			return dal.DeleteByTask(TA_Task);
		}
		/// <summary>
		/// 根据任务ID号查找附件
		/// </summary>
		public DataSet GetListByTaskID(string strTask)
		{
			// Takes the task id as a string, while DeleteByTask takes an int, so callers convert
			// as needed.
			return dal.GetListByTaskID(strTask);
		}
		#endregion  ExtensionMethod
	}
}
