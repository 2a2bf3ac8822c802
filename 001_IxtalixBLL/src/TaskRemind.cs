/*
 * Exposes TaskRemind records to the business layer, forwarding each call to one data-access
 * instance and returning its result unchanged. DataTableToList builds models by hand from eleven
 * columns: integers for TR_Code, TR_Task, TR_Mode, TR_IsRepeat and TR_Frequency, a DateTime for
 * TR_Time, and strings for the five remaining text columns. GetModelList runs a GetList query and
 * converts its first table this way.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类TaskRemind 的摘要说明。
	/// </summary>
	public class TaskRemind
	{
		private readonly Ixtalix.DAL.TaskRemind dal=new Ixtalix.DAL.TaskRemind();
		public TaskRemind()
		{}
		#region  成员方法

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
		public bool Exists(int TR_Code)
		{
			return dal.Exists(TR_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.TaskRemind model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.TaskRemind model)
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
		public Ixtalix.Model.TaskRemind GetModel(int TR_Code)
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
		public List<Ixtalix.Model.TaskRemind> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Tables[0] throws if the returned DataSet holds no tables, so an empty result must
			// still come back as a DataSet with one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.TaskRemind>
		/// </summary>
		public List<Ixtalix.Model.TaskRemind> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.TaskRemind> modelList = new List<Ixtalix.Model.TaskRemind>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.TaskRemind model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.TaskRemind();
					// Each column is read only when its text is non-empty, which is how database
					// nulls (DBNull.Value, printing as an empty string) are skipped; the property
					// then keeps its constructed value.
					if(dt.Rows[n]["TR_Code"]!=null && dt.Rows[n]["TR_Code"].ToString()!="")
					{
						model.TR_Code=int.Parse(dt.Rows[n]["TR_Code"].ToString());
					}
					if(dt.Rows[n]["TR_Task"]!=null && dt.Rows[n]["TR_Task"].ToString()!="")
					{
						model.TR_Task=int.Parse(dt.Rows[n]["TR_Task"].ToString());
					}
					if(dt.Rows[n]["TR_Mode"]!=null && dt.Rows[n]["TR_Mode"].ToString()!="")
					{
						model.TR_Mode=int.Parse(dt.Rows[n]["TR_Mode"].ToString());
					}
					if(dt.Rows[n]["TR_Time"]!=null && dt.Rows[n]["TR_Time"].ToString()!="")
					{
						// DateTime.Parse reads the column's string form using the current culture,
						// so the value passes through text; a string the culture cannot parse
						// throws FormatException.
						model.TR_Time=DateTime.Parse(dt.Rows[n]["TR_Time"].ToString());
					}
					if(dt.Rows[n]["TR_IsRepeat"]!=null && dt.Rows[n]["TR_IsRepeat"].ToString()!="")
					{
						// TR_IsRepeat and TR_Frequency are parsed as integers, not booleans; "1"
						// becomes 1, while text such as "true" throws FormatException.
						model.TR_IsRepeat=int.Parse(dt.Rows[n]["TR_IsRepeat"].ToString());
					}
					if(dt.Rows[n]["TR_Frequency"]!=null && dt.Rows[n]["TR_Frequency"].ToString()!="")
					{
						model.TR_Frequency=int.Parse(dt.Rows[n]["TR_Frequency"].ToString());
					}
					if(dt.Rows[n]["TR_MailCode"]!=null && dt.Rows[n]["TR_MailCode"].ToString()!="")
					{
						// The remaining columns are copied as text without parsing, so no format
						// errors can arise from them.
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
					// One model is added per row regardless of how many columns were filled.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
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
	
		#endregion  成员方法
	}
}
