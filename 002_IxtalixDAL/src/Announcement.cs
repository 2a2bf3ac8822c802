/*
 * Reads and writes rows of TB_Announcement through the shared DbHelperSQL helper. It offers
 * single-row insert, read, update and delete by the integer key AN_Code, plus listing, counting
 * and ROW_NUMBER-based paging. Add and Update bind the same 23 model fields to typed parameters in
 * the same order, and GetModel hands its one row to DataRowToModel, which callers can also use on
 * list rows. Filters and sort clauses arrive as SQL text and are appended to the query, while
 * keys, row values and the announcement id in the reader and signer lists go through parameters.
 * The class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;//Please add references
namespace Ixtalix.DAL
{
	/// <summary>
	/// 数据访问类:Announcement
	/// </summary>
	public class Announcement
	{
		public Announcement()
		{}
		#region  BasicMethod
	
		/// <summary>
		/// 获取最大编号(当前最大编号+1)
		/// </summary>
		/// <returns></returns>
		public int GetMaxId()
		{
            // The key column and table name are passed to the helper as plain strings, so renaming
            // either in the database means changing them here as well.
            return Ixtalix.DBUtility.DbHelperSQL.GetMaxID("AN_Code", "TB_Announcement"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AN_Code)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) on the key column gives the number of rows with this code, and the helper's
			// Exists turns that count into the boolean result.
			strSql.Append("select count(1) from TB_Announcement");
			strSql.Append(" where AN_Code=@AN_Code");
			SqlParameter[] parameters = {
					new SqlParameter("@AN_Code", SqlDbType.Int,4)			};
			parameters[0].Value = AN_Code;

			return Ixtalix.DBUtility.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Announcement model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into TB_Announcement(");
			strSql.Append("AN_Title,AN_Type,AN_FileNo,AN_Seq,AN_CtTemplate,AN_Content,AN_StartDate,AN_ExpDate,AN_IsAudit,AN_IsSign,AN_IsSetTop,AN_SetTopDays,AN_IsAllPerson,AN_IsMailNotice,AN_IsPaperNotice,AN_IsSMSNotice,AN_MailNoticeText,AN_PaperNoticeText,AN_SMSNoticeText,AN_Maker,AN_MakeDept,AN_MakeDate,AN_PageCount)");
			strSql.Append(" values (");
			strSql.Append("@AN_Title,@AN_Type,@AN_FileNo,@AN_Seq,@AN_CtTemplate,@AN_Content,@AN_StartDate,@AN_ExpDate,@AN_IsAudit,@AN_IsSign,@AN_IsSetTop,@AN_SetTopDays,@AN_IsAllPerson,@AN_IsMailNotice,@AN_IsPaperNotice,@AN_IsSMSNotice,@AN_MailNoticeText,@AN_PaperNoticeText,@AN_SMSNoticeText,@AN_Maker,@AN_MakeDept,@AN_MakeDate,@AN_PageCount)");
			// The trailing select @@IDENTITY runs in the same batch as the insert, so GetSingle
			// gets back the identity generated for the new row; AN_Code is absent from the column
			// list because the database assigns it.
			strSql.Append(";select @@IDENTITY");
			// Declaration order here fixes the indexes used below; AN_Content is declared without
			// a size, so its length comes from the value assigned.
			SqlParameter[] parameters = {
					new SqlParameter("@AN_Title", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_Type", SqlDbType.Int,4),
					new SqlParameter("@AN_FileNo", SqlDbType.NVarChar,50),
					new SqlParameter("@AN_Seq", SqlDbType.Int,4),
					new SqlParameter("@AN_CtTemplate", SqlDbType.Int,4),
					new SqlParameter("@AN_Content", SqlDbType.NVarChar),
					new SqlParameter("@AN_StartDate", SqlDbType.DateTime),
					new SqlParameter("@AN_ExpDate", SqlDbType.DateTime),
					new SqlParameter("@AN_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@AN_IsSign", SqlDbType.Int,4),
					new SqlParameter("@AN_IsSetTop", SqlDbType.Int,4),
					new SqlParameter("@AN_SetTopDays", SqlDbType.Int,4),
					new SqlParameter("@AN_IsAllPerson", SqlDbType.Int,4),
					new SqlParameter("@AN_IsMailNotice", SqlDbType.Int,4),
					new SqlParameter("@AN_IsPaperNotice", SqlDbType.Int,4),
					new SqlParameter("@AN_IsSMSNotice", SqlDbType.Int,4),
					new SqlParameter("@AN_MailNoticeText", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_PaperNoticeText", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_SMSNoticeText", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_Maker", SqlDbType.Int,4),
					new SqlParameter("@AN_MakeDept", SqlDbType.Int,4),
					new SqlParameter("@AN_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@AN_PageCount", SqlDbType.Int,4)};
			// Values are set by array index, so indexes 0 to 22 must match the declaration order
			// above; adding a column in the middle means shifting every later index in both lists.
			parameters[0].Value = model.AN_Title;
			parameters[1].Value = model.AN_Type;
			parameters[2].Value = model.AN_FileNo;
			parameters[3].Value = model.AN_Seq;
			parameters[4].Value = model.AN_CtTemplate;
			parameters[5].Value = model.AN_Content;
			parameters[6].Value = model.AN_StartDate;
			parameters[7].Value = model.AN_ExpDate;
			parameters[8].Value = model.AN_IsAudit;
			parameters[9].Value = model.AN_IsSign;
			parameters[10].Value = model.AN_IsSetTop;
			parameters[11].Value = model.AN_SetTopDays;
			parameters[12].Value = model.AN_IsAllPerson;
			parameters[13].Value = model.AN_IsMailNotice;
			parameters[14].Value = model.AN_IsPaperNotice;
			parameters[15].Value = model.AN_IsSMSNotice;
			parameters[16].Value = model.AN_MailNoticeText;
			parameters[17].Value = model.AN_PaperNoticeText;
			parameters[18].Value = model.AN_SMSNoticeText;
			parameters[19].Value = model.AN_Maker;
			parameters[20].Value = model.AN_MakeDept;
			parameters[21].Value = model.AN_MakeDate;
			parameters[22].Value = model.AN_PageCount;

			object obj = Ixtalix.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null scalar is reported as 0; otherwise the identity value, which SQL Server
			// returns as a decimal, is converted to int and becomes the new AN_Code.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Announcement model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except the key is overwritten, so a model loaded with GetModel and
			// partly edited keeps its other values, while a freshly built model resets unset
			// fields to their defaults.
			strSql.Append("update TB_Announcement set ");
			strSql.Append("AN_Title=@AN_Title,");
			strSql.Append("AN_Type=@AN_Type,");
			strSql.Append("AN_FileNo=@AN_FileNo,");
			strSql.Append("AN_Seq=@AN_Seq,");
			strSql.Append("AN_CtTemplate=@AN_CtTemplate,");
			strSql.Append("AN_Content=@AN_Content,");
			strSql.Append("AN_StartDate=@AN_StartDate,");
			strSql.Append("AN_ExpDate=@AN_ExpDate,");
			strSql.Append("AN_IsAudit=@AN_IsAudit,");
			strSql.Append("AN_IsSign=@AN_IsSign,");
			strSql.Append("AN_IsSetTop=@AN_IsSetTop,");
			strSql.Append("AN_SetTopDays=@AN_SetTopDays,");
			strSql.Append("AN_IsAllPerson=@AN_IsAllPerson,");
			strSql.Append("AN_IsMailNotice=@AN_IsMailNotice,");
			strSql.Append("AN_IsPaperNotice=@AN_IsPaperNotice,");
			strSql.Append("AN_IsSMSNotice=@AN_IsSMSNotice,");
			strSql.Append("AN_MailNoticeText=@AN_MailNoticeText,");
			strSql.Append("AN_PaperNoticeText=@AN_PaperNoticeText,");
			strSql.Append("AN_SMSNoticeText=@AN_SMSNoticeText,");
			strSql.Append("AN_Maker=@AN_Maker,");
			strSql.Append("AN_MakeDept=@AN_MakeDept,");
			strSql.Append("AN_MakeDate=@AN_MakeDate,");
			strSql.Append("AN_PageCount=@AN_PageCount");
			strSql.Append(" where AN_Code=@AN_Code");
			// Same 23 parameters as Add, in the same order, with the key appended last at index 23
			// for the where clause.
			SqlParameter[] parameters = {
					new SqlParameter("@AN_Title", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_Type", SqlDbType.Int,4),
					new SqlParameter("@AN_FileNo", SqlDbType.NVarChar,50),
					new SqlParameter("@AN_Seq", SqlDbType.Int,4),
					new SqlParameter("@AN_CtTemplate", SqlDbType.Int,4),
					new SqlParameter("@AN_Content", SqlDbType.NVarChar),
					new SqlParameter("@AN_StartDate", SqlDbType.DateTime),
					new SqlParameter("@AN_ExpDate", SqlDbType.DateTime),
					new SqlParameter("@AN_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@AN_IsSign", SqlDbType.Int,4),
					new SqlParameter("@AN_IsSetTop", SqlDbType.Int,4),
					new SqlParameter("@AN_SetTopDays", SqlDbType.Int,4),
					new SqlParameter("@AN_IsAllPerson", SqlDbType.Int,4),
					new SqlParameter("@AN_IsMailNotice", SqlDbType.Int,4),
					new SqlParameter("@AN_IsPaperNotice", SqlDbType.Int,4),
					new SqlParameter("@AN_IsSMSNotice", SqlDbType.Int,4),
					new SqlParameter("@AN_MailNoticeText", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_PaperNoticeText", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_SMSNoticeText", SqlDbType.NVarChar,200),
					new SqlParameter("@AN_Maker", SqlDbType.Int,4),
					new SqlParameter("@AN_MakeDept", SqlDbType.Int,4),
					new SqlParameter("@AN_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@AN_PageCount", SqlDbType.Int,4),
					new SqlParameter("@AN_Code", SqlDbType.Int,4)};
			parameters[0].Value = model.AN_Title;
			parameters[1].Value = model.AN_Type;
			parameters[2].Value = model.AN_FileNo;
			parameters[3].Value = model.AN_Seq;
			parameters[4].Value = model.AN_CtTemplate;
			parameters[5].Value = model.AN_Content;
			parameters[6].Value = model.AN_StartDate;
			parameters[7].Value = model.AN_ExpDate;
			parameters[8].Value = model.AN_IsAudit;
			parameters[9].Value = model.AN_IsSign;
			parameters[10].Value = model.AN_IsSetTop;
			parameters[11].Value = model.AN_SetTopDays;
			parameters[12].Value = model.AN_IsAllPerson;
			parameters[13].Value = model.AN_IsMailNotice;
			parameters[14].Value = model.AN_IsPaperNotice;
			parameters[15].Value = model.AN_IsSMSNotice;
			parameters[16].Value = model.AN_MailNoticeText;
			parameters[17].Value = model.AN_PaperNoticeText;
			parameters[18].Value = model.AN_SMSNoticeText;
			parameters[19].Value = model.AN_Maker;
			parameters[20].Value = model.AN_MakeDept;
			parameters[21].Value = model.AN_MakeDate;
			parameters[22].Value = model.AN_PageCount;
			// The key goes into the where clause, so a model whose AN_Code matches no row updates
			// nothing.
			parameters[23].Value = model.AN_Code;

			// ExecuteSql gives the affected row count; 0 means no row had this key, which is
			// reported as false.
			int rows=Ixtalix.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AN_Code)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from TB_Announcement ");
			strSql.Append(" where AN_Code=@AN_Code");
			SqlParameter[] parameters = {
					new SqlParameter("@AN_Code", SqlDbType.Int,4)			};
			parameters[0].Value = AN_Code;

			// True only when a row with this key existed and was removed; a missing key gives 0
			// rows and false.
			int rows=Ixtalix.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AN_Codelist )
		{
			// Every comma-separated piece must parse as an int, with surrounding spaces allowed,
			// before the text is used. For example "3, 7,12" passes, "3,,7" fails on the empty
			// middle piece, and null or "" also fails because it becomes a single empty piece. Any
			// failure returns false without touching the table.
			foreach (string code in (AN_Codelist ?? "").Split(','))
			{
				int value;
				if (!int.TryParse(code.Trim(), out value))
				{
					return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from TB_Announcement ");
			// The caller's text is inserted as given, spaces included, so "3, 7" becomes in (3,
			// 7); the check above is what keeps every element numeric.
			strSql.Append(" where AN_Code in ("+AN_Codelist + ")  ");
			// Rows above 0 returns true even when only some of the listed codes existed, e.g.
			// "3,99" with only row 3 present deletes one row and reports true.
			int rows=Ixtalix.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Announcement GetModel(int AN_Code)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Lists the same 24 columns DataRowToModel reads, so the result row has every column
			// that method indexes.
			strSql.Append("select  top 1 AN_Code,AN_Title,AN_Type,AN_FileNo,AN_Seq,AN_CtTemplate,AN_Content,AN_StartDate,AN_ExpDate,AN_IsAudit,AN_IsSign,AN_IsSetTop,AN_SetTopDays,AN_IsAllPerson,AN_IsMailNotice,AN_IsPaperNotice,AN_IsSMSNotice,AN_MailNoticeText,AN_PaperNoticeText,AN_SMSNoticeText,AN_Maker,AN_MakeDept,AN_MakeDate,AN_PageCount from TB_Announcement ");
			strSql.Append(" where AN_Code=@AN_Code");
			SqlParameter[] parameters = {
					new SqlParameter("@AN_Code", SqlDbType.Int,4)			};
			parameters[0].Value = AN_Code;

			Ixtalix.Model.Announcement model=new Ixtalix.Model.Announcement();
			DataSet ds=Ixtalix.DBUtility.DbHelperSQL.Query(strSql.ToString(),parameters);
			// An empty result returns null rather than an empty model, so callers must check for
			// null before use.
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Announcement DataRowToModel(DataRow row)
		{
			// A null row gives back a model with every property at its default instead of null.
			Ixtalix.Model.Announcement model=new Ixtalix.Model.Announcement();
			if (row != null)
			{
				// DataRow's indexer throws when the table lacks a named column, so every row
				// passed in must carry all 24 columns. A database NULL arrives as DBNull, whose
				// ToString is empty, so numeric and date properties keep their defaults in that
				// case.
				if(row["AN_Code"]!=null && row["AN_Code"].ToString()!="")
				{
					model.AN_Code=int.Parse(row["AN_Code"].ToString());
				}
				// Text columns are only checked against null, so a database NULL becomes an empty
				// string on the model rather than null.
				if(row["AN_Title"]!=null)
				{
					model.AN_Title=row["AN_Title"].ToString();
				}
				if(row["AN_Type"]!=null && row["AN_Type"].ToString()!="")
				{
					model.AN_Type=int.Parse(row["AN_Type"].ToString());
				}
				if(row["AN_FileNo"]!=null)
				{
					model.AN_FileNo=row["AN_FileNo"].ToString();
				}
				if(row["AN_Seq"]!=null && row["AN_Seq"].ToString()!="")
				{
					model.AN_Seq=int.Parse(row["AN_Seq"].ToString());
				}
				if(row["AN_CtTemplate"]!=null && row["AN_CtTemplate"].ToString()!="")
				{
					model.AN_CtTemplate=int.Parse(row["AN_CtTemplate"].ToString());
				}
				if(row["AN_Content"]!=null)
				{
					model.AN_Content=row["AN_Content"].ToString();
				}
				if(row["AN_StartDate"]!=null && row["AN_StartDate"].ToString()!="")
				{
					// Dates go through ToString and DateTime.Parse, so both steps use the current
					// culture and a culture change between them would break the parse.
					model.AN_StartDate=DateTime.Parse(row["AN_StartDate"].ToString());
				}
				if(row["AN_ExpDate"]!=null && row["AN_ExpDate"].ToString()!="")
				{
					model.AN_ExpDate=DateTime.Parse(row["AN_ExpDate"].ToString());
				}
				if(row["AN_IsAudit"]!=null && row["AN_IsAudit"].ToString()!="")
				{
					model.AN_IsAudit=int.Parse(row["AN_IsAudit"].ToString());
				}
				if(row["AN_IsSign"]!=null && row["AN_IsSign"].ToString()!="")
				{
					model.AN_IsSign=int.Parse(row["AN_IsSign"].ToString());
				}
				if(row["AN_IsSetTop"]!=null && row["AN_IsSetTop"].ToString()!="")
				{
					model.AN_IsSetTop=int.Parse(row["AN_IsSetTop"].ToString());
				}
				if(row["AN_SetTopDays"]!=null && row["AN_SetTopDays"].ToString()!="")
				{
					model.AN_SetTopDays=int.Parse(row["AN_SetTopDays"].ToString());
				}
				if(row["AN_IsAllPerson"]!=null && row["AN_IsAllPerson"].ToString()!="")
				{
					model.AN_IsAllPerson=int.Parse(row["AN_IsAllPerson"].ToString());
				}
				if(row["AN_IsMailNotice"]!=null && row["AN_IsMailNotice"].ToString()!="")
				{
					model.AN_IsMailNotice=int.Parse(row["AN_IsMailNotice"].ToString());
				}
				if(row["AN_IsPaperNotice"]!=null && row["AN_IsPaperNotice"].ToString()!="")
				{
					model.AN_IsPaperNotice=int.Parse(row["AN_IsPaperNotice"].ToString());
				}
				if(row["AN_IsSMSNotice"]!=null && row["AN_IsSMSNotice"].ToString()!="")
				{
					model.AN_IsSMSNotice=int.Parse(row["AN_IsSMSNotice"].ToString());
				}
				if(row["AN_MailNoticeText"]!=null)
				{
					model.AN_MailNoticeText=row["AN_MailNoticeText"].ToString();
				}
				if(row["AN_PaperNoticeText"]!=null)
				{
					model.AN_PaperNoticeText=row["AN_PaperNoticeText"].ToString();
				}
				if(row["AN_SMSNoticeText"]!=null)
				{
					model.AN_SMSNoticeText=row["AN_SMSNoticeText"].ToString();
				}
				if(row["AN_Maker"]!=null && row["AN_Maker"].ToString()!="")
				{
					model.AN_Maker=int.Parse(row["AN_Maker"].ToString());
				}
				if(row["AN_MakeDept"]!=null && row["AN_MakeDept"].ToString()!="")
				{
					model.AN_MakeDept=int.Parse(row["AN_MakeDept"].ToString());
				}
				if(row["AN_MakeDate"]!=null && row["AN_MakeDate"].ToString()!="")
				{
					model.AN_MakeDate=DateTime.Parse(row["AN_MakeDate"].ToString());
				}
				if(row["AN_PageCount"]!=null && row["AN_PageCount"].ToString()!="")
				{
					model.AN_PageCount=int.Parse(row["AN_PageCount"].ToString());
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// strWhere must be non-null because Trim is called on it; pass "" for no filter,
			// otherwise a complete condition over these columns that is placed after where as
			// written.
			strSql.Append("select AN_Code,AN_Title,AN_Type,AN_FileNo,AN_Seq,AN_CtTemplate,AN_Content,AN_StartDate,AN_ExpDate,AN_IsAudit,AN_IsSign,AN_IsSetTop,AN_SetTopDays,AN_IsAllPerson,AN_IsMailNotice,AN_IsPaperNotice,AN_IsSMSNotice,AN_MailNoticeText,AN_PaperNoticeText,AN_SMSNoticeText,AN_Maker,AN_MakeDept,AN_MakeDate,AN_PageCount ");
			strSql.Append(" FROM TB_Announcement ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Ixtalix.DBUtility.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less adds no TOP clause, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" AN_Code,AN_Title,AN_Type,AN_FileNo,AN_Seq,AN_CtTemplate,AN_Content,AN_StartDate,AN_ExpDate,AN_IsAudit,AN_IsSign,AN_IsSetTop,AN_SetTopDays,AN_IsAllPerson,AN_IsMailNotice,AN_IsPaperNotice,AN_IsSMSNotice,AN_MailNoticeText,AN_PaperNoticeText,AN_SMSNoticeText,AN_Maker,AN_MakeDept,AN_MakeDate,AN_PageCount ");
			strSql.Append(" FROM TB_Announcement ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by is always added, so filedOrder must be a non-empty sort expression such
			// as "AN_Seq asc"; an empty string leaves "order by" with nothing after it.
			strSql.Append(" order by " + filedOrder);
			return Ixtalix.DBUtility.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM TB_Announcement ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null scalar is reported as 0; otherwise the count is converted to int.
			object obj = Ixtalix.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 分页获取公告列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <param name="orderby">排序</param>
		/// <param name="startIndex">起始页</param>
		/// <param name="endIndex">结束页</param>
		/// <returns></returns>
		public DataSet GetListByPage(string strWhere,string orderby, int startIndex, int endIndex)
		{
			// startIndex and endIndex are inclusive 1-based row numbers, not page numbers: page 3
			// with 10 rows per page needs 21 and 30.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// Only the first term is prefixed with T., so "AN_Seq asc" becomes order by T.AN_Seq
			// asc; an empty orderby falls back to newest code first, and a null one throws on
			// Trim.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.AN_Code desc");
			}
			// The numbered rows come back with an extra Row column ahead of all table columns.
			strSql.Append(")AS Row, T.*  from TB_Announcement T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// The bounds are ints formatted into the text, so only numbers reach this part of the
			// query.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQL.Query(strSql.ToString());
		}
        /// <summary>
        /// 分页获取公告详细列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始页</param>
        /// <param name="endIndex">结束页</param>
        /// <returns></returns>
        public DataSet GetDetailListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            // The ordering here is fixed in the query text rather than taken from the orderby
            // argument.
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            //置顶公告在前 => 若当前时间>=公告发布时间+置顶天数,则该公告不置顶;其他情况的置顶公告全部置顶
            strSql.Append("order by case when getdate()<dateadd(day,AN_SetTopDays,AN_StartDate) and AN_IsSetTop=1 then 1 ");
            // For example, with AN_IsSetTop 1 and AN_SetTopDays 3, a row ranks in the top group
            // from its start time until three days after it. It then sorts with the others by
            // AN_Seq ascending, then newer AN_MakeDate, then newer AN_StartDate.
            strSql.Append("else 0 end desc,AN_Seq asc,AN_MakeDate desc,AN_StartDate desc ");
            strSql.Append(")AS Row, T.*,P.PS_Name,P.PS_User,DE_DeptName,");
            // IsExpire is the number of minutes from start to expiry, independent of the current
            // time; it is negative when expiry precedes start and NULL when either date is NULL.
            strSql.Append("datediff(minute,AN_StartDate,AN_ExpDate) as IsExpire,");
            //公告类型名称
            strSql.Append("(select top 1 BD_Value from TB_BaseDetail where BD_DetailCode=AN_Type) as AN_TypeName ");
            // These comma joins are inner joins, so an announcement whose maker has no person row,
            // or whose maker's department has no dept row, is left out of the list.
            strSql.Append("from TB_Announcement T,TB_Person P,TB_Dept WHERE T.AN_Maker=P.PS_Code and PS_Dept=DE_DeptID ");
            
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                // The join conditions already open a WHERE, so the filter is joined with AND; its
                // column names must not be ambiguous across the three tables.
                strSql.Append(" AND " + strWhere);
            }
            
            strSql.Append(" ) TT");

            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 分页获取公告阅读列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始页</param>
        /// <param name="endIndex">结束页</param>
        /// <param name="IsAll">0:公告阅读人员列表,1:所有人员列表</param>
        /// <returns></returns>
        public DataSet GetReadedListByPage(string strWhere, string orderby, int startIndex, int endIndex, string strAnnID, int IsAll)
        {
            // Whitespace-only ids return null with no query; a null strAnnID throws on Trim, as do
            // null strWhere and orderby further on.
            if (string.IsNullOrEmpty(strAnnID.Trim()))
                return null;
            StringBuilder strSql = new StringBuilder();
            // IsAll values other than 0 and 1 run neither branch, so the query text stays empty.
            if (IsAll == 0)
            {
                //指定阅读人员列表
                strSql.Append("SELECT * FROM ( ");
                strSql.Append(" SELECT ROW_NUMBER() OVER (");
                if (!string.IsNullOrEmpty(orderby.Trim()))
                {
                    strSql.Append("order by " + orderby);
                }
                else
                {
                    strSql.Append("order by AR_Announce desc");
                }
                // Both branches, and both branches of the signer list, return the same aliases, so
                // one grid layout can show any of them.
                strSql.Append(")AS Row, AR_Announce as code,AR_Receiver as recv,ARR_ReadDate as readdate, ");
                // The label depends only on whether a read record matched, so a receiver with no
                // read row shows the first label.
                strSql.Append("case when ARR_ReadDate is null then '未读' else '已读' end IsRead, ");
                strSql.Append("PS_Name as PName,DE_DeptName as DeptName ");
                // The left join keeps every receiver of the announcement, with ARR_ReadDate NULL
                // for those who have not read it.
                strSql.Append("FROM TB_AnnouncementReceiver LEFT OUTER JOIN TB_AnnouncementReadRec ");
                strSql.Append("ON AR_Announce=");
                strSql.Append("@AnnID");
                strSql.Append(" and ARR_Announce=AR_Announce and AR_Receiver=ARR_User inner join TB_Person on PS_Code=AR_Receiver ");
                strSql.Append(" inner join TB_Dept on PS_Dept=DE_DeptID ");
                // Restricts receivers to this announcement; the same @AnnID also appears in the
                // join condition above.
                strSql.Append(" where AR_Announce=@AnnID ");
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                {
                    strSql.Append(" AND " + strWhere);
                }
                strSql.Append(" ) TT");
                strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            }
            else if (IsAll == 1)
            {
                //所有人员列表
                strSql.Append("SELECT * FROM ( ");
                strSql.Append(" SELECT ROW_NUMBER() OVER (");
                if (!string.IsNullOrEmpty(orderby.Trim()))
                {
                    strSql.Append("order by " + orderby);
                }
                else
                {
                    strSql.Append("order by ARR_Announce desc");

                }
                // Every person is listed whether or not they read it, so code is ARR_Announce and
                // is NULL for people with no read record.
                strSql.Append(")AS Row, ARR_Announce as code,PS_Code as recv,ARR_ReadDate as readdate, ");
                strSql.Append("case when ARR_ReadDate is null then '未读' else '已读' end IsRead, ");
                strSql.Append("PS_Name as PName,DE_DeptName as DeptName ");
                // The announcement filter sits in the ON clause so people without a read record
                // stay in the result; the same test in a WHERE would drop them.
                strSql.Append("from TB_Person left join TB_AnnouncementReadRec ");
                strSql.Append("ON ARR_Announce=");
                strSql.Append("@AnnID");
                strSql.Append(" and PS_Code=ARR_User ");
                strSql.Append(" inner join TB_Dept on PS_Dept=DE_DeptID ");
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                {
                    // This branch has no WHERE, so the filter is joined to the dept join's
                    // condition with AND; on an inner join that acts as an ordinary filter.
                    strSql.Append(" AND " + strWhere);
                }
                strSql.Append(" ) TT");
                strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);

            }
            
            // Both branches use @AnnID, so one parameter is bound, declared as text of up to 50
            // characters.
            SqlParameter[] parameters = {
                    new SqlParameter("@AnnID", SqlDbType.NVarChar, 50) };
            parameters[0].Value = strAnnID;

            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 分页获取公告签阅列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="startIndex">起始页</param>
        /// <param name="endIndex">结束页</param>
        /// <param name="IsAll">0:公告签阅人员列表,1:所有人员列表</param>
        /// <returns></returns>
        public DataSet GetSignerListByPage(string strWhere, string orderby, int startIndex, int endIndex, string strAnnID, int IsAll)
        {
            // Same preconditions as the reader list: an empty id returns null, and a null argument
            // throws on Trim.
            if (string.IsNullOrEmpty(strAnnID.Trim()))
                return null;
            StringBuilder strSql = new StringBuilder();
            // Mirrors GetReadedListByPage, swapping receivers and read records for signers and
            // sign records.
            if (IsAll == 0)
            {
                //指定签阅人员列表
                strSql.Append("SELECT * FROM ( ");
                strSql.Append(" SELECT ROW_NUMBER() OVER (");
                if (!string.IsNullOrEmpty(orderby.Trim()))
                {
                    strSql.Append("order by " + orderby);
                }
                else
                {
                    strSql.Append("order by AS_Announce desc");
                }
                strSql.Append(")AS Row, AS_Announce as code,AS_Signer as recv,ASR_SignDate as readdate, ");
                // Same labels and test as the reader list, driven by whether a sign record exists.
                strSql.Append("case when ASR_SignDate is null then '未读' else '已读' end IsRead, ");
                strSql.Append("PS_Name as PName,DE_DeptName as DeptName ");
                // The left join keeps every signer assigned to the announcement, with ASR_SignDate
                // NULL for those who have not signed.
                strSql.Append("FROM TB_AnnouncementSigner LEFT OUTER JOIN TB_AnnouncementSignRec ");
                strSql.Append("ON AS_Announce=");
                strSql.Append("@AnnID");
                strSql.Append(" and ASR_Announce=AS_Announce and ASR_User=AS_Signer inner join TB_Person on PS_Code=AS_Signer ");
                strSql.Append(" inner join TB_Dept on PS_Dept=DE_DeptID ");
                strSql.Append(" where AS_Announce=@AnnID ");
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                {
                    strSql.Append(" AND " + strWhere);
                }
                strSql.Append(" ) TT");
                strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            }
            else if (IsAll == 1)
            {
                //所有人员列表
                strSql.Append("SELECT * FROM ( ");
                strSql.Append(" SELECT ROW_NUMBER() OVER (");
                if (!string.IsNullOrEmpty(orderby.Trim()))
                {
                    strSql.Append("order by " + orderby);
                }
                else
                {
                    strSql.Append("order by ASR_Announce desc");

                }
                // code comes from the sign record, so it is NULL for people who have not signed
                // this announcement.
                strSql.Append(")AS Row, ASR_Announce as code,PS_Code as recv,ASR_SignDate as readdate, ");
                strSql.Append("case when ASR_SignDate is null then '未读' else '已读' end IsRead, ");
                strSql.Append("PS_Name as PName,DE_DeptName as DeptName ");
                // The announcement test stays in the ON clause so unsigned people are still
                // listed.
                strSql.Append("from TB_Person left join TB_AnnouncementSignRec ");
                strSql.Append("ON ASR_Announce=");
                strSql.Append("@AnnID");
                strSql.Append(" and PS_Code=ASR_User ");
                strSql.Append(" inner join TB_Dept on PS_Dept=DE_DeptID ");
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                {
                    // As in the reader list, the filter becomes part of the dept join condition,
                    // which filters rows because the join is inner.
                    strSql.Append(" AND " + strWhere);
                }
                strSql.Append(" ) TT");
                strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);

            }

            // One parameter serves both branches; it is declared as text of up to 50 characters.
            SqlParameter[] parameters = {
                    new SqlParameter("@AnnID", SqlDbType.NVarChar, 50) };
            parameters[0].Value = strAnnID;

            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

		#endregion  BasicMethod
	}
}
