/*
 * Handles CalendarPerson records through one data-access object. Most methods pass calls and
 * results straight through. Unlike its sibling classes, it maps rows to models itself.
 * DataTableToList converts every row of a table. GetModelBySrcMainID converts only the first row
 * of the data layer's lookup. Both copy the same 34 columns, parsing 20 as int and 6 as DateTime
 * and copying 8 as text, and each column is set only when its cell is non-null and not empty.
 * Because the two mappings are written out separately, a column added to or dropped from one must
 * also be changed in the other.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类CalendarPerson 的摘要说明。
	/// </summary>
	public class CalendarPerson
	{
		/// <summary>
		/// Readonly and created with the instance, so all methods here, including the two row
		/// mappers' lookups, share this data-access object.
		/// </summary>
		private readonly Ixtalix.DAL.CalendarPerson dal=new Ixtalix.DAL.CalendarPerson();
		public CalendarPerson()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大序号
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int CP_Code)
		{
			return dal.Exists(CP_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.CalendarPerson model)
		{
			// Here Add reports success as a bool, where some sibling classes return an int.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CalendarPerson model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CP_Code)
		{
			
			return dal.Delete(CP_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string CP_Codelist )
		{
			// The list string goes to the data layer as given; its format is set there.
			return dal.DeleteList(CP_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.CalendarPerson GetModel(int CP_Code)
		{
			
			return dal.GetModel(CP_Code);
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
		public List<Ixtalix.Model.CalendarPerson> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped; a DataSet with no tables makes this indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable 转为 List<Ixtalix.Model.CalendarPerson>
		/// </summary>
		public List<Ixtalix.Model.CalendarPerson> DataTableToList(DataTable dt)
		{
			// Unlike the sibling classes, this mapping adds every row and drops none, so the list
			// count equals the table's row count.
			List<Ixtalix.Model.CalendarPerson> modelList = new List<Ixtalix.Model.CalendarPerson>();
			int rowsCount = dt.Rows.Count;
			// With zero rows the loop is skipped and an empty list comes back, not null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.CalendarPerson model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model for each row means unset columns keep the model's defaults
					// instead of values left over from the previous row.
					model = new Ixtalix.Model.CalendarPerson();
					// A database null becomes DBNull, whose ToString is the empty string, so the
					// second test is what skips nulls. Every column named in this loop must exist
					// in the table, or the DataRow indexer throws ArgumentException.
					if(dt.Rows[n]["CP_Code"]!=null && dt.Rows[n]["CP_Code"].ToString()!="")
					{
						// int.Parse works on the cell's text: a cell holding 42 becomes "42" and
						// then 42. Non-integer text throws FormatException, and a value outside
						// the Int32 range throws OverflowException, which stops the whole list.
						model.CP_Code=int.Parse(dt.Rows[n]["CP_Code"].ToString());
					}
					if(dt.Rows[n]["CP_Title"]!=null && dt.Rows[n]["CP_Title"].ToString()!="")
					{
					// For text columns, an empty string in the database is treated the same as
					// null, so CP_Title keeps the model's default instead of becoming "".
					model.CP_Title=dt.Rows[n]["CP_Title"].ToString();
					}
					if(dt.Rows[n]["CP_Addr"]!=null && dt.Rows[n]["CP_Addr"].ToString()!="")
					{
					model.CP_Addr=dt.Rows[n]["CP_Addr"].ToString();
					}
					if(dt.Rows[n]["CP_StartDate"]!=null && dt.Rows[n]["CP_StartDate"].ToString()!="")
					{
						// When the cell holds a DateTime, it is turned into text and parsed back
						// with the current culture, so fractional seconds are lost in the round
						// trip.
						model.CP_StartDate=DateTime.Parse(dt.Rows[n]["CP_StartDate"].ToString());
					}
					if(dt.Rows[n]["CP_EndDate"]!=null && dt.Rows[n]["CP_EndDate"].ToString()!="")
					{
						model.CP_EndDate=DateTime.Parse(dt.Rows[n]["CP_EndDate"].ToString());
					}
					if(dt.Rows[n]["CP_Type"]!=null && dt.Rows[n]["CP_Type"].ToString()!="")
					{
						model.CP_Type=int.Parse(dt.Rows[n]["CP_Type"].ToString());
					}
					if(dt.Rows[n]["CP_Mode"]!=null && dt.Rows[n]["CP_Mode"].ToString()!="")
					{
						model.CP_Mode=int.Parse(dt.Rows[n]["CP_Mode"].ToString());
					}
					if(dt.Rows[n]["CP_IsCheck"]!=null && dt.Rows[n]["CP_IsCheck"].ToString()!="")
					{
						// The value is kept as a plain int; nothing limits it to a fixed set of
						// values.
						model.CP_IsCheck=int.Parse(dt.Rows[n]["CP_IsCheck"].ToString());
					}
					if(dt.Rows[n]["CP_Company"]!=null && dt.Rows[n]["CP_Company"].ToString()!="")
					{
						model.CP_Company=int.Parse(dt.Rows[n]["CP_Company"].ToString());
					}
					if(dt.Rows[n]["CP_Dept"]!=null && dt.Rows[n]["CP_Dept"].ToString()!="")
					{
						model.CP_Dept=int.Parse(dt.Rows[n]["CP_Dept"].ToString());
					}
					if(dt.Rows[n]["CP_Maker"]!=null && dt.Rows[n]["CP_Maker"].ToString()!="")
					{
						model.CP_Maker=int.Parse(dt.Rows[n]["CP_Maker"].ToString());
					}
					if(dt.Rows[n]["CP_MakeDate"]!=null && dt.Rows[n]["CP_MakeDate"].ToString()!="")
					{
						model.CP_MakeDate=DateTime.Parse(dt.Rows[n]["CP_MakeDate"].ToString());
					}
					// Like every int column here, a DBNull cell leaves the model's default in
					// place instead of setting zero explicitly.
					if(dt.Rows[n]["CP_IsSyncMobile"]!=null && dt.Rows[n]["CP_IsSyncMobile"].ToString()!="")
					{
						model.CP_IsSyncMobile=int.Parse(dt.Rows[n]["CP_IsSyncMobile"].ToString());
					}
					if(dt.Rows[n]["CP_IsSyncOk"]!=null && dt.Rows[n]["CP_IsSyncOk"].ToString()!="")
					{
						model.CP_IsSyncOk=int.Parse(dt.Rows[n]["CP_IsSyncOk"].ToString());
					}
					if(dt.Rows[n]["CP_SourceData"]!=null && dt.Rows[n]["CP_SourceData"].ToString()!="")
					{
						model.CP_SourceData=int.Parse(dt.Rows[n]["CP_SourceData"].ToString());
					}
					// This column is what GetModelBySrcMainID looks records up by, and it is read
					// here in the same way.
					if(dt.Rows[n]["CP_SrcMainID"]!=null && dt.Rows[n]["CP_SrcMainID"].ToString()!="")
					{
						model.CP_SrcMainID=int.Parse(dt.Rows[n]["CP_SrcMainID"].ToString());
					}
					if(dt.Rows[n]["CP_SrcDetailID"]!=null && dt.Rows[n]["CP_SrcDetailID"].ToString()!="")
					{
						model.CP_SrcDetailID=int.Parse(dt.Rows[n]["CP_SrcDetailID"].ToString());
					}
					// Content text is copied whole, with no trimming or length limit.
					if(dt.Rows[n]["CP_Content"]!=null && dt.Rows[n]["CP_Content"].ToString()!="")
					{
					model.CP_Content=dt.Rows[n]["CP_Content"].ToString();
					}
					if(dt.Rows[n]["CP_RecStartDate"]!=null && dt.Rows[n]["CP_RecStartDate"].ToString()!="")
					{
						// Same round trip as CP_StartDate: it is parsed with the current culture,
						// and a malformed value throws FormatException.
						model.CP_RecStartDate=DateTime.Parse(dt.Rows[n]["CP_RecStartDate"].ToString());
					}
					if(dt.Rows[n]["CP_RecEndDate"]!=null && dt.Rows[n]["CP_RecEndDate"].ToString()!="")
					{
						model.CP_RecEndDate=DateTime.Parse(dt.Rows[n]["CP_RecEndDate"].ToString());
					}
					if(dt.Rows[n]["CP_RecTitle"]!=null && dt.Rows[n]["CP_RecTitle"].ToString()!="")
					{
					model.CP_RecTitle=dt.Rows[n]["CP_RecTitle"].ToString();
					}
					if(dt.Rows[n]["CP_RecAddr"]!=null && dt.Rows[n]["CP_RecAddr"].ToString()!="")
					{
					model.CP_RecAddr=dt.Rows[n]["CP_RecAddr"].ToString();
					}
					// The Rec-prefixed columns go through the same null-and-empty checks as their
					// unprefixed counterparts above.
					if(dt.Rows[n]["CP_RecType"]!=null && dt.Rows[n]["CP_RecType"].ToString()!="")
					{
						model.CP_RecType=int.Parse(dt.Rows[n]["CP_RecType"].ToString());
					}
					if(dt.Rows[n]["CP_RecMode"]!=null && dt.Rows[n]["CP_RecMode"].ToString()!="")
					{
						model.CP_RecMode=int.Parse(dt.Rows[n]["CP_RecMode"].ToString());
					}
					if(dt.Rows[n]["CP_RecIsCheck"]!=null && dt.Rows[n]["CP_RecIsCheck"].ToString()!="")
					{
						model.CP_RecIsCheck=int.Parse(dt.Rows[n]["CP_RecIsCheck"].ToString());
					}
					if(dt.Rows[n]["CP_RecCompany"]!=null && dt.Rows[n]["CP_RecCompany"].ToString()!="")
					{
						model.CP_RecCompany=int.Parse(dt.Rows[n]["CP_RecCompany"].ToString());
					}
					if(dt.Rows[n]["CP_RecDept"]!=null && dt.Rows[n]["CP_RecDept"].ToString()!="")
					{
						model.CP_RecDept=int.Parse(dt.Rows[n]["CP_RecDept"].ToString());
					}
					if(dt.Rows[n]["CP_RecContent"]!=null && dt.Rows[n]["CP_RecContent"].ToString()!="")
					{
					model.CP_RecContent=dt.Rows[n]["CP_RecContent"].ToString();
					}
					// Parsed as an int like the other int columns, so non-numeric text throws
					// here.
					if(dt.Rows[n]["CP_IsAudit"]!=null && dt.Rows[n]["CP_IsAudit"].ToString()!="")
					{
						model.CP_IsAudit=int.Parse(dt.Rows[n]["CP_IsAudit"].ToString());
					}
					if(dt.Rows[n]["CP_Evaluation"]!=null && dt.Rows[n]["CP_Evaluation"].ToString()!="")
					{
					model.CP_Evaluation=dt.Rows[n]["CP_Evaluation"].ToString();
					}
					if(dt.Rows[n]["CP_EvaluateMemo"]!=null && dt.Rows[n]["CP_EvaluateMemo"].ToString()!="")
					{
					model.CP_EvaluateMemo=dt.Rows[n]["CP_EvaluateMemo"].ToString();
					}
					// Stored as an int, while CP_Evaluation and CP_EvaluateMemo just above are
					// kept as text.
					if(dt.Rows[n]["CP_Evaluater"]!=null && dt.Rows[n]["CP_Evaluater"].ToString()!="")
					{
						model.CP_Evaluater=int.Parse(dt.Rows[n]["CP_Evaluater"].ToString());
					}
					if(dt.Rows[n]["CP_EvaluateDate"]!=null && dt.Rows[n]["CP_EvaluateDate"].ToString()!="")
					{
						model.CP_EvaluateDate=DateTime.Parse(dt.Rows[n]["CP_EvaluateDate"].ToString());
					}
					// This is the last of the 34 columns; any new column must be added both here
					// and in GetModelBySrcMainID.
					if(dt.Rows[n]["CP_ColorID"]!=null && dt.Rows[n]["CP_ColorID"].ToString()!="")
					{
						model.CP_ColorID=int.Parse(dt.Rows[n]["CP_ColorID"].ToString());
					}

					// Added without a null check, because the model was built here and cannot be
					// null.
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
			// Passes an empty condition to GetList, so the data layer's handling of it decides
			// which rows are listed.
			return GetList("");
		}

		/// <summary>
		/// 根据条件获得记录数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// The condition text goes to the data layer unchanged.
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Ordering text and paging bounds are passed on without checks.
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}

        /// <summary>
        /// 个人日程表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetListByPerson(string strWhere)
        {
            // strWhere is handed on as given, and the DataSet is returned without mapping.
            return dal.GetListByPerson(strWhere);
            
        }

        /// <summary>
        /// 首页日程安排（分页）
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex,int endIndex)
        {
            // strUser, ordering and bounds go straight to the data layer; this class does no
            // paging of its own.
            return dal.GetIndexListByPage(strUser,orderby,startIndex,endIndex);
        }

        /// <summary>
        /// Gives back null when the lookup finds nothing, and otherwise a model built from the
        /// first row found.
        /// </summary>
        public Ixtalix.Model.CalendarPerson GetModelBySrcMainID(int SrcMainID)
        {
            DataSet ds = dal.GetModelBySrcMainID(SrcMainID);
            // As in GetModelList, a DataSet with no tables makes this indexer throw.
            DataTable dt = ds.Tables[0];
            // An empty table is the only case that returns null, so callers must check for null
            // before using the model.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Only row 0 is mapped; if the lookup returns several rows sharing one SrcMainID,
                // the others are ignored.
                Ixtalix.Model.CalendarPerson model = new Ixtalix.Model.CalendarPerson();
                // Same rule as in DataTableToList: DBNull converts to empty text and is skipped,
                // so the model's default stays.
                if (dt.Rows[0]["CP_Code"] != null && dt.Rows[0]["CP_Code"].ToString() != "")
                {
                    model.CP_Code = int.Parse(dt.Rows[0]["CP_Code"].ToString());
                }
                if (dt.Rows[0]["CP_Title"] != null && dt.Rows[0]["CP_Title"].ToString() != "")
                {
                    model.CP_Title = dt.Rows[0]["CP_Title"].ToString();
                }
                if (dt.Rows[0]["CP_Addr"] != null && dt.Rows[0]["CP_Addr"].ToString() != "")
                {
                    model.CP_Addr = dt.Rows[0]["CP_Addr"].ToString();
                }
                if (dt.Rows[0]["CP_StartDate"] != null && dt.Rows[0]["CP_StartDate"].ToString() != "")
                {
                    // The cell is turned into text and parsed back with the current culture, so
                    // fractional seconds are dropped.
                    model.CP_StartDate = DateTime.Parse(dt.Rows[0]["CP_StartDate"].ToString());
                }
                if (dt.Rows[0]["CP_EndDate"] != null && dt.Rows[0]["CP_EndDate"].ToString() != "")
                {
                    model.CP_EndDate = DateTime.Parse(dt.Rows[0]["CP_EndDate"].ToString());
                }
                if (dt.Rows[0]["CP_Type"] != null && dt.Rows[0]["CP_Type"].ToString() != "")
                {
                    model.CP_Type = int.Parse(dt.Rows[0]["CP_Type"].ToString());
                }
                if (dt.Rows[0]["CP_Mode"] != null && dt.Rows[0]["CP_Mode"].ToString() != "")
                {
                    model.CP_Mode = int.Parse(dt.Rows[0]["CP_Mode"].ToString());
                }
                if (dt.Rows[0]["CP_IsCheck"] != null && dt.Rows[0]["CP_IsCheck"].ToString() != "")
                {
                    model.CP_IsCheck = int.Parse(dt.Rows[0]["CP_IsCheck"].ToString());
                }
                if (dt.Rows[0]["CP_Company"] != null && dt.Rows[0]["CP_Company"].ToString() != "")
                {
                    model.CP_Company = int.Parse(dt.Rows[0]["CP_Company"].ToString());
                }
                if (dt.Rows[0]["CP_Dept"] != null && dt.Rows[0]["CP_Dept"].ToString() != "")
                {
                    model.CP_Dept = int.Parse(dt.Rows[0]["CP_Dept"].ToString());
                }
                if (dt.Rows[0]["CP_Maker"] != null && dt.Rows[0]["CP_Maker"].ToString() != "")
                {
                    model.CP_Maker = int.Parse(dt.Rows[0]["CP_Maker"].ToString());
                }
                if (dt.Rows[0]["CP_MakeDate"] != null && dt.Rows[0]["CP_MakeDate"].ToString() != "")
                {
                    model.CP_MakeDate = DateTime.Parse(dt.Rows[0]["CP_MakeDate"].ToString());
                }
                if (dt.Rows[0]["CP_IsSyncMobile"] != null && dt.Rows[0]["CP_IsSyncMobile"].ToString() != "")
                {
                    model.CP_IsSyncMobile = int.Parse(dt.Rows[0]["CP_IsSyncMobile"].ToString());
                }
                if (dt.Rows[0]["CP_IsSyncOk"] != null && dt.Rows[0]["CP_IsSyncOk"].ToString() != "")
                {
                    model.CP_IsSyncOk = int.Parse(dt.Rows[0]["CP_IsSyncOk"].ToString());
                }
                if (dt.Rows[0]["CP_SourceData"] != null && dt.Rows[0]["CP_SourceData"].ToString() != "")
                {
                    model.CP_SourceData = int.Parse(dt.Rows[0]["CP_SourceData"].ToString());
                }
                // Set from the row rather than from the SrcMainID argument, so it shows what the
                // database actually stored.
                if (dt.Rows[0]["CP_SrcMainID"] != null && dt.Rows[0]["CP_SrcMainID"].ToString() != "")
                {
                    model.CP_SrcMainID = int.Parse(dt.Rows[0]["CP_SrcMainID"].ToString());
                }
                if (dt.Rows[0]["CP_SrcDetailID"] != null && dt.Rows[0]["CP_SrcDetailID"].ToString() != "")
                {
                    model.CP_SrcDetailID = int.Parse(dt.Rows[0]["CP_SrcDetailID"].ToString());
                }
                if (dt.Rows[0]["CP_Content"] != null && dt.Rows[0]["CP_Content"].ToString() != "")
                {
                    model.CP_Content = dt.Rows[0]["CP_Content"].ToString();
                }
                if (dt.Rows[0]["CP_RecStartDate"] != null && dt.Rows[0]["CP_RecStartDate"].ToString() != "")
                {
                    model.CP_RecStartDate = DateTime.Parse(dt.Rows[0]["CP_RecStartDate"].ToString());
                }
                if (dt.Rows[0]["CP_RecEndDate"] != null && dt.Rows[0]["CP_RecEndDate"].ToString() != "")
                {
                    model.CP_RecEndDate = DateTime.Parse(dt.Rows[0]["CP_RecEndDate"].ToString());
                }
                if (dt.Rows[0]["CP_RecTitle"] != null && dt.Rows[0]["CP_RecTitle"].ToString() != "")
                {
                    model.CP_RecTitle = dt.Rows[0]["CP_RecTitle"].ToString();
                }
                if (dt.Rows[0]["CP_RecAddr"] != null && dt.Rows[0]["CP_RecAddr"].ToString() != "")
                {
                    model.CP_RecAddr = dt.Rows[0]["CP_RecAddr"].ToString();
                }
                if (dt.Rows[0]["CP_RecType"] != null && dt.Rows[0]["CP_RecType"].ToString() != "")
                {
                    model.CP_RecType = int.Parse(dt.Rows[0]["CP_RecType"].ToString());
                }
                if (dt.Rows[0]["CP_RecMode"] != null && dt.Rows[0]["CP_RecMode"].ToString() != "")
                {
                    model.CP_RecMode = int.Parse(dt.Rows[0]["CP_RecMode"].ToString());
                }
                if (dt.Rows[0]["CP_RecIsCheck"] != null && dt.Rows[0]["CP_RecIsCheck"].ToString() != "")
                {
                    model.CP_RecIsCheck = int.Parse(dt.Rows[0]["CP_RecIsCheck"].ToString());
                }
                if (dt.Rows[0]["CP_RecCompany"] != null && dt.Rows[0]["CP_RecCompany"].ToString() != "")
                {
                    model.CP_RecCompany = int.Parse(dt.Rows[0]["CP_RecCompany"].ToString());
                }
                if (dt.Rows[0]["CP_RecDept"] != null && dt.Rows[0]["CP_RecDept"].ToString() != "")
                {
                    // Parse errors here throw out of the method instead of returning null.
                    model.CP_RecDept = int.Parse(dt.Rows[0]["CP_RecDept"].ToString());
                }
                if (dt.Rows[0]["CP_RecContent"] != null && dt.Rows[0]["CP_RecContent"].ToString() != "")
                {
                    model.CP_RecContent = dt.Rows[0]["CP_RecContent"].ToString();
                }
                if (dt.Rows[0]["CP_IsAudit"] != null && dt.Rows[0]["CP_IsAudit"].ToString() != "")
                {
                    model.CP_IsAudit = int.Parse(dt.Rows[0]["CP_IsAudit"].ToString());
                }
                if (dt.Rows[0]["CP_Evaluation"] != null && dt.Rows[0]["CP_Evaluation"].ToString() != "")
                {
                    model.CP_Evaluation = dt.Rows[0]["CP_Evaluation"].ToString();
                }
                if (dt.Rows[0]["CP_EvaluateMemo"] != null && dt.Rows[0]["CP_EvaluateMemo"].ToString() != "")
                {
                    model.CP_EvaluateMemo = dt.Rows[0]["CP_EvaluateMemo"].ToString();
                }
                if (dt.Rows[0]["CP_Evaluater"] != null && dt.Rows[0]["CP_Evaluater"].ToString() != "")
                {
                    model.CP_Evaluater = int.Parse(dt.Rows[0]["CP_Evaluater"].ToString());
                }
                if (dt.Rows[0]["CP_EvaluateDate"] != null && dt.Rows[0]["CP_EvaluateDate"].ToString() != "")
                {
                    model.CP_EvaluateDate = DateTime.Parse(dt.Rows[0]["CP_EvaluateDate"].ToString());
                }
                if (dt.Rows[0]["CP_ColorID"] != null && dt.Rows[0]["CP_ColorID"].ToString() != "")
                {
                    // This must stay in step with the column list in DataTableToList.
                    model.CP_ColorID = int.Parse(dt.Rows[0]["CP_ColorID"].ToString());
                }

                // This model is built from a fresh object, so only the columns with data carry
                // values.
                return model;
            }
        }

        public bool DeleteBySrcMainID(int SrcMainID)
        {
            // Returns the data layer's bool for the delete by SrcMainID; no lookup is made first.
            return dal.DeleteBySrcMainID(SrcMainID);
        }
        #endregion

        /// <summary>
        /// Sits outside the BasicMethod region and takes no condition; the data layer alone decides
        /// what it removes.
        /// </summary>
        public bool DeleteAll()
        {
            // The bool result comes straight from the data layer.
            return dal.DeleteAll();
        }
    }
}
