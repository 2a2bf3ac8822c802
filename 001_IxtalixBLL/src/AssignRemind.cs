/*
 * Business-layer class for reminder records that forwards CRUD, counting and paging calls
 * unchanged to its data-access object. Unlike a plain pass-through, DataTableToList maps each row
 * itself. It reads eleven named columns and copies only non-empty values into a new model, parsing
 * integer and date columns and keeping text columns as strings. GetModelList feeds it the first
 * table of the GetList result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// AssignRemind
	/// </summary>
	public class AssignRemind
	{
		/// <summary>
		/// Created with each instance and used by all forwarding methods.
		/// </summary>
		private readonly Ixtalix.DAL.AssignRemind dal=new Ixtalix.DAL.AssignRemind();
		public AssignRemind()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大的ID
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TR_Code)
		{
			return dal.Exists(TR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.AssignRemind model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.AssignRemind model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TR_Code)
		{
			return dal.Delete(TR_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TR_Codelist )
		{
			return dal.DeleteList(TR_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.AssignRemind GetModel(int TR_Code)
		{
			
			return dal.GetModel(TR_Code);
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
		public List<Ixtalix.Model.AssignRemind> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only Tables[0] of the returned DataSet is converted, so that table must exist.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将表结构DataTable转换为List
		/// </summary>
		public List<Ixtalix.Model.AssignRemind> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.AssignRemind> modelList = new List<Ixtalix.Model.AssignRemind>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.AssignRemind model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A fresh model per row means no value carries over from one row to the next.
					// Every row produces a list entry; none are skipped.
					model = new Ixtalix.Model.AssignRemind();
					// Database nulls come back as DBNull, whose ToString is empty, so the
					// empty-string test leaves the property at its default. A value of "42"
					// becomes TR_Code 42. Every named column must exist in the table, or the
					// DataRow indexer throws.
					if(dt.Rows[n]["TR_Code"]!=null && dt.Rows[n]["TR_Code"].ToString()!="")
					{
						model.TR_Code=int.Parse(dt.Rows[n]["TR_Code"].ToString());
					}
					if(dt.Rows[n]["TR_Task"]!=null && dt.Rows[n]["TR_Task"].ToString()!="")
					{
						// int.Parse throws FormatException on text that is not an integer, which
						// aborts the whole conversion.
						model.TR_Task=int.Parse(dt.Rows[n]["TR_Task"].ToString());
					}
					if(dt.Rows[n]["TR_Mode"]!=null && dt.Rows[n]["TR_Mode"].ToString()!="")
					{
						model.TR_Mode=int.Parse(dt.Rows[n]["TR_Mode"].ToString());
					}
					if(dt.Rows[n]["TR_Time"]!=null && dt.Rows[n]["TR_Time"].ToString()!="")
					{
						// DateTime.Parse uses the current culture, so the stored text must be in a
						// format that culture accepts.
						model.TR_Time=DateTime.Parse(dt.Rows[n]["TR_Time"].ToString());
					}
					if(dt.Rows[n]["TR_IsRepeat"]!=null && dt.Rows[n]["TR_IsRepeat"].ToString()!="")
					{
						model.TR_IsRepeat=int.Parse(dt.Rows[n]["TR_IsRepeat"].ToString());
					}
					if(dt.Rows[n]["TR_Frequency"]!=null && dt.Rows[n]["TR_Frequency"].ToString()!="")
					{
						model.TR_Frequency=int.Parse(dt.Rows[n]["TR_Frequency"].ToString());
					}
					if(dt.Rows[n]["TR_MailCode"]!=null && dt.Rows[n]["TR_MailCode"].ToString()!="")
					{
					// Text columns are copied as-is. An empty string is treated like null and left
					// unset.
					model.TR_MailCode=dt.Rows[n]["TR_MailCode"].ToString();
					}
					if(dt.Rows[n]["TR_MobilCode"]!=null && dt.Rows[n]["TR_MobilCode"].ToString()!="")
					{
					model.TR_MobilCode=dt.Rows[n]["TR_MobilCode"].ToString();
					}
					if(dt.Rows[n]["TR_MailContent"]!=null && dt.Rows[n]["TR_MailContent"].ToString()!="")
					{
					model.TR_MailContent=dt.Rows[n]["TR_MailContent"].ToString();
					}
					if(dt.Rows[n]["TR_SMSContent"]!=null && dt.Rows[n]["TR_SMSContent"].ToString()!="")
					{
					model.TR_SMSContent=dt.Rows[n]["TR_SMSContent"].ToString();
					}
					if(dt.Rows[n]["TR_MsgContent"]!=null && dt.Rows[n]["TR_MsgContent"].ToString()!="")
					{
					model.TR_MsgContent=dt.Rows[n]["TR_MsgContent"].ToString();
					}
					// Added after all eleven columns are checked, with any skipped column left at
					// the model's default.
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
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}

		#endregion  BasicMethod
	}
}
