/*
 * Forwards storage operations for Meetings records to one data-access object, keyed by an integer
 * MT_Code, and adds three paged list queries and a participant lookup. The main logic is
 * DataTableToList, which GetModelList uses to map each row of the first returned table into a
 * model by hand. Each column is copied as text, parsed with int.Parse, or parsed with
 * DateTime.Parse, and null or empty cells are skipped so the model keeps its defaults. A row whose
 * cells are all null still yields a model, and any unparsable value aborts the whole list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类Meetings 的摘要说明。
	/// </summary>
	public class Meetings
	{
		/// <summary>
		/// Created once per instance; every data call in this class goes through it.
		/// </summary>
		private readonly Ixtalix.DAL.Meetings dal=new Ixtalix.DAL.Meetings();
		public Meetings()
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
		public bool Exists(int MT_Code)
		{
			return dal.Exists(MT_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Meetings model)
		{
			// Passes back the int that the data layer's Add produces, without interpreting it.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Meetings model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MT_Code)
		{
			
			return dal.Delete(MT_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MT_Codelist )
		{
			return dal.DeleteList(MT_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Meetings GetModel(int MT_Code)
		{
			
			return dal.GetModel(MT_Code);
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
		public List<Ixtalix.Model.Meetings> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped, and only on this path; GetListByPage and the
			// extension queries return unmapped DataSets.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DataTable中获得数据实体列表
		/// </summary>
		public List<Ixtalix.Model.Meetings> DataTableToList(DataTable dt)
		{
			// New list on every call, so an empty table gives an empty list rather than null.
			List<Ixtalix.Model.Meetings> modelList = new List<Ixtalix.Model.Meetings>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.Meetings model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.Meetings();
					// The same guard applies to each column below: DBNull gives an empty
					// ToString(), so null cells are skipped, and the indexer throws if the table
					// lacks the named column, so the query must return every column read here.
					if(dt.Rows[n]["MT_Code"]!=null && dt.Rows[n]["MT_Code"].ToString()!="")
					{
						// int.Parse throws FormatException on non-integer text such as "3.5",
						// which aborts the whole conversion.
						model.MT_Code=int.Parse(dt.Rows[n]["MT_Code"].ToString());
					}
					if(dt.Rows[n]["MT_Tite"]!=null && dt.Rows[n]["MT_Tite"].ToString()!="")
					{
					// Text columns are copied exactly as read, without trimming.
					model.MT_Tite=dt.Rows[n]["MT_Tite"].ToString();
					}
					if(dt.Rows[n]["MT_Addr"]!=null && dt.Rows[n]["MT_Addr"].ToString()!="")
					{
					model.MT_Addr=dt.Rows[n]["MT_Addr"].ToString();
					}
					if(dt.Rows[n]["MT_StartDate"]!=null && dt.Rows[n]["MT_StartDate"].ToString()!="")
					{
						// The value goes through text: the cell's ToString() and DateTime.Parse
						// both use the current culture, so a DateTime column round-trips under one
						// culture, while a text column must hold a form that culture accepts. The
						// default ToString() drops fractional seconds, so 10:15:30.750 comes back
						// as 10:15:30.
						model.MT_StartDate=DateTime.Parse(dt.Rows[n]["MT_StartDate"].ToString());
					}
					if(dt.Rows[n]["MT_EndDate"]!=null && dt.Rows[n]["MT_EndDate"].ToString()!="")
					{
						model.MT_EndDate=DateTime.Parse(dt.Rows[n]["MT_EndDate"].ToString());
					}
					if(dt.Rows[n]["MT_Type"]!=null && dt.Rows[n]["MT_Type"].ToString()!="")
					{
						// Stored as an int; the meaning of each code is not set here.
						model.MT_Type=int.Parse(dt.Rows[n]["MT_Type"].ToString());
					}
					if(dt.Rows[n]["MT_TStartDate"]!=null && dt.Rows[n]["MT_TStartDate"].ToString()!="")
					{
						model.MT_TStartDate=DateTime.Parse(dt.Rows[n]["MT_TStartDate"].ToString());
					}
					if(dt.Rows[n]["MT_IsCancel"]!=null && dt.Rows[n]["MT_IsCancel"].ToString()!="")
					{
						// Parsed as an int, so the column must come back as a number; a bit column
						// would give "True" or "False", which int.Parse rejects.
						model.MT_IsCancel=int.Parse(dt.Rows[n]["MT_IsCancel"].ToString());
					}
					if(dt.Rows[n]["MT_Priority"]!=null && dt.Rows[n]["MT_Priority"].ToString()!="")
					{
						model.MT_Priority=int.Parse(dt.Rows[n]["MT_Priority"].ToString());
					}
					if(dt.Rows[n]["MT_Maker"]!=null && dt.Rows[n]["MT_Maker"].ToString()!="")
					{
						model.MT_Maker=int.Parse(dt.Rows[n]["MT_Maker"].ToString());
					}
					if(dt.Rows[n]["MT_MakeDate"]!=null && dt.Rows[n]["MT_MakeDate"].ToString()!="")
					{
						// Same text round-trip and culture rule as MT_StartDate.
						model.MT_MakeDate=DateTime.Parse(dt.Rows[n]["MT_MakeDate"].ToString());
					}
					if(dt.Rows[n]["MT_SponsorDept"]!=null && dt.Rows[n]["MT_SponsorDept"].ToString()!="")
					{
					model.MT_SponsorDept=dt.Rows[n]["MT_SponsorDept"].ToString();
					}
					if(dt.Rows[n]["MT_Compere"]!=null && dt.Rows[n]["MT_Compere"].ToString()!="")
					{
					model.MT_Compere=dt.Rows[n]["MT_Compere"].ToString();
					}
					if(dt.Rows[n]["MT_ParticipantDept"]!=null && dt.Rows[n]["MT_ParticipantDept"].ToString()!="")
					{
					model.MT_ParticipantDept=dt.Rows[n]["MT_ParticipantDept"].ToString();
					}
					if(dt.Rows[n]["MT_OtherPersons"]!=null && dt.Rows[n]["MT_OtherPersons"].ToString()!="")
					{
					model.MT_OtherPersons=dt.Rows[n]["MT_OtherPersons"].ToString();
					}
					if(dt.Rows[n]["MT_Content"]!=null && dt.Rows[n]["MT_Content"].ToString()!="")
					{
					model.MT_Content=dt.Rows[n]["MT_Content"].ToString();
					}
					if(dt.Rows[n]["MT_MRID"]!=null && dt.Rows[n]["MT_MRID"].ToString()!="")
					{
						// MT_MRID is parsed as an integer, while the MT_MRName column next to it
						// is kept as text.
						model.MT_MRID=int.Parse(dt.Rows[n]["MT_MRID"].ToString());
					}
					if(dt.Rows[n]["MT_MRName"]!=null && dt.Rows[n]["MT_MRName"].ToString()!="")
					{
					model.MT_MRName=dt.Rows[n]["MT_MRName"].ToString();
					}
					// The MR_ columns come from the same row as the MT_ columns, so the query must
					// return both sets together.
					if(dt.Rows[n]["MR_Mode"]!=null && dt.Rows[n]["MR_Mode"].ToString()!="")
					{
						model.MR_Mode=int.Parse(dt.Rows[n]["MR_Mode"].ToString());
					}
					if(dt.Rows[n]["MR_Time"]!=null && dt.Rows[n]["MR_Time"].ToString()!="")
					{
						// Same DateTime text round-trip as the other date columns.
						model.MR_Time=DateTime.Parse(dt.Rows[n]["MR_Time"].ToString());
					}
					if(dt.Rows[n]["MR_IsRepeat"]!=null && dt.Rows[n]["MR_IsRepeat"].ToString()!="")
					{
						model.MR_IsRepeat=int.Parse(dt.Rows[n]["MR_IsRepeat"].ToString());
					}
					if(dt.Rows[n]["MR_Frequency"]!=null && dt.Rows[n]["MR_Frequency"].ToString()!="")
					{
						model.MR_Frequency=int.Parse(dt.Rows[n]["MR_Frequency"].ToString());
					}
					if(dt.Rows[n]["MT_TimeMode"]!=null && dt.Rows[n]["MT_TimeMode"].ToString()!="")
					{
						model.MT_TimeMode=int.Parse(dt.Rows[n]["MT_TimeMode"].ToString());
					}
					if(dt.Rows[n]["MT_TimeModeOption"]!=null && dt.Rows[n]["MT_TimeModeOption"].ToString()!="")
					{
						// Integer option codes, parsed like the other int columns.
						model.MT_TimeModeOption=int.Parse(dt.Rows[n]["MT_TimeModeOption"].ToString());
					}
					if(dt.Rows[n]["MT_TimeModeVal1"]!=null && dt.Rows[n]["MT_TimeModeVal1"].ToString()!="")
					{
					// The three TimeModeVal columns are kept as raw text and not parsed here.
					model.MT_TimeModeVal1=dt.Rows[n]["MT_TimeModeVal1"].ToString();
					}
					if(dt.Rows[n]["MT_TimeModeVal2"]!=null && dt.Rows[n]["MT_TimeModeVal2"].ToString()!="")
					{
					model.MT_TimeModeVal2=dt.Rows[n]["MT_TimeModeVal2"].ToString();
					}
					if(dt.Rows[n]["MT_TimeModeVal3"]!=null && dt.Rows[n]["MT_TimeModeVal3"].ToString()!="")
					{
					model.MT_TimeModeVal3=dt.Rows[n]["MT_TimeModeVal3"].ToString();
					}
					if(dt.Rows[n]["MT_CalendarType"]!=null && dt.Rows[n]["MT_CalendarType"].ToString()!="")
					{
						model.MT_CalendarType=int.Parse(dt.Rows[n]["MT_CalendarType"].ToString());
					}
					if(dt.Rows[n]["MR_RepeatRange"]!=null && dt.Rows[n]["MR_RepeatRange"].ToString()!="")
					{
						// A DateTime, while MR_RepeatRangeVal below stays text.
						model.MR_RepeatRange=DateTime.Parse(dt.Rows[n]["MR_RepeatRange"].ToString());
					}
					if(dt.Rows[n]["MR_RepeatRangeOption"]!=null && dt.Rows[n]["MR_RepeatRangeOption"].ToString()!="")
					{
						model.MR_RepeatRangeOption=int.Parse(dt.Rows[n]["MR_RepeatRangeOption"].ToString());
					}
					if(dt.Rows[n]["MR_RepeatRangeVal"]!=null && dt.Rows[n]["MR_RepeatRangeVal"].ToString()!="")
					{
					model.MR_RepeatRangeVal=dt.Rows[n]["MR_RepeatRangeVal"].ToString();
					}
					if(dt.Rows[n]["MR_MailCode"]!=null && dt.Rows[n]["MR_MailCode"].ToString()!="")
					{
					// The mail, SMS and message columns are all copied as text without checks.
					model.MR_MailCode=dt.Rows[n]["MR_MailCode"].ToString();
					}
					if(dt.Rows[n]["MR_MobilCode"]!=null && dt.Rows[n]["MR_MobilCode"].ToString()!="")
					{
					model.MR_MobilCode=dt.Rows[n]["MR_MobilCode"].ToString();
					}
					if(dt.Rows[n]["MR_MailContent"]!=null && dt.Rows[n]["MR_MailContent"].ToString()!="")
					{
					model.MR_MailContent=dt.Rows[n]["MR_MailContent"].ToString();
					}
					if(dt.Rows[n]["MR_SMSContent"]!=null && dt.Rows[n]["MR_SMSContent"].ToString()!="")
					{
					model.MR_SMSContent=dt.Rows[n]["MR_SMSContent"].ToString();
					}
					if(dt.Rows[n]["MR_MsgContent"]!=null && dt.Rows[n]["MR_MsgContent"].ToString()!="")
					{
					model.MR_MsgContent=dt.Rows[n]["MR_MsgContent"].ToString();
					}
					if(dt.Rows[n]["MT_NotesBefore"]!=null && dt.Rows[n]["MT_NotesBefore"].ToString()!="")
					{
					model.MT_NotesBefore=dt.Rows[n]["MT_NotesBefore"].ToString();
					}
					// Last column read; adding a column to the model also needs a matching block
					// here.
					if(dt.Rows[n]["MT_Decide"]!=null && dt.Rows[n]["MT_Decide"].ToString()!="")
					{
					model.MT_Decide=dt.Rows[n]["MT_Decide"].ToString();
					}
					// Added even if every cell was skipped, so an all-null row becomes a model
					// with default values rather than being dropped.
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
			// Uses this class's GetList(string), so any change there applies here.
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

		#region  ExtensionMethod
        /// <summary>
        /// 分页获取会议列表
        /// </summary>
        public DataSet GetListOpeningByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            // The three paged meeting queries share GetListByPage's signature, and each forwards
            // to its own data-layer method; their results are raw DataSets.
            return dal.GetListOpeningByPage(strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// 分页获取会议列表
        /// </summary>
        public DataSet GetListOpenedByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            return dal.GetListOpenedByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 分页获取会议列表
        /// </summary>
        public DataSet GetListOpenByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            return dal.GetListOpenByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 获得会议的所有参加人员
        /// </summary>
        public DataSet GetMeetingPerson(string MT_Code)
        {
            // Takes MT_Code as a string, whereas Exists, GetModel and Delete take it as an int.
            return dal.GetMeetingPerson(MT_Code);
        }
		#endregion  ExtensionMethod
	}
}
