using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Documents. Each call builds its SQL text and runs it through DbHelperSQL,
    /// and nothing is kept between calls.
    /// </summary>
    public class Documents {
        public Documents() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DOC_Code", "TB_Documents");
        }

        public bool Exists(int DOC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Documents");
            strSql.Append(" where DOC_Code=@DOC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DOC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DOC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts every column except DOC_Code, which the database assigns. Returns the new key,
        /// or 0 when the batch yields no value.
        /// </summary>
        public int Add(Ixtalix.Model.Documents model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Documents(");
            strSql.Append("DOC_Title,DOC_Subject,DOC_Tag,DOC_Parent,DOC_IsShare,DOC_ShareRange,DOC_Creator,DOC_CreateDate,DOC_Type,DOC_RecommandLevel,DOC_IsExpire,DOC_TimeLimit,DOC_LastRevisor,DOC_LastReviseDate,DOC_PromotWord,DOC_Summary,DOC_ClickNum)");
            strSql.Append(" values (");
            strSql.Append("@DOC_Title,@DOC_Subject,@DOC_Tag,@DOC_Parent,@DOC_IsShare,@DOC_ShareRange,@DOC_Creator,@DOC_CreateDate,@DOC_Type,@DOC_RecommandLevel,@DOC_IsExpire,@DOC_TimeLimit,@DOC_LastRevisor,@DOC_LastReviseDate,@DOC_PromotWord,@DOC_Summary,@DOC_ClickNum)");
            // Runs in the same batch as the insert, so the identity is read in the same session.
            // Convert.ToInt32 below accepts the numeric type that @@IDENTITY returns.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DOC_Title", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Subject", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Tag", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Parent", SqlDbType.Int,4),
					new SqlParameter("@DOC_IsShare", SqlDbType.Int,4),
					new SqlParameter("@DOC_ShareRange", SqlDbType.Int,4),
					new SqlParameter("@DOC_Creator", SqlDbType.Int,4),
					new SqlParameter("@DOC_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@DOC_Type", SqlDbType.Int,4),
					new SqlParameter("@DOC_RecommandLevel", SqlDbType.Int,4),
					new SqlParameter("@DOC_IsExpire", SqlDbType.Int,4),
					new SqlParameter("@DOC_TimeLimit", SqlDbType.DateTime),
					new SqlParameter("@DOC_LastRevisor", SqlDbType.Int,4),
					new SqlParameter("@DOC_LastReviseDate", SqlDbType.DateTime),
					new SqlParameter("@DOC_PromotWord", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Summary", SqlDbType.NVarChar),
					new SqlParameter("@DOC_ClickNum", SqlDbType.Int,4)};
            // Null strings become DBNull so the column is stored as NULL. A plain null Value would
            // leave the parameter unsupplied, and the command would fail.
            parameters[0].Value = (object)model.DOC_Title ?? DBNull.Value;
            parameters[1].Value = (object)model.DOC_Subject ?? DBNull.Value;
            parameters[2].Value = (object)model.DOC_Tag ?? DBNull.Value;
            parameters[3].Value = model.DOC_Parent;
            parameters[4].Value = model.DOC_IsShare;
            parameters[5].Value = model.DOC_ShareRange;
            parameters[6].Value = model.DOC_Creator;
            // SqlDbType.DateTime accepts only dates from 1753-01-01 onward, so every date field
            // needs a value in that range before saving.
            parameters[7].Value = model.DOC_CreateDate;
            parameters[8].Value = model.DOC_Type;
            parameters[9].Value = model.DOC_RecommandLevel;
            parameters[10].Value = model.DOC_IsExpire;
            parameters[11].Value = model.DOC_TimeLimit;
            parameters[12].Value = model.DOC_LastRevisor;
            parameters[13].Value = model.DOC_LastReviseDate;
            parameters[14].Value = (object)model.DOC_PromotWord ?? DBNull.Value;
            parameters[15].Value = (object)model.DOC_Summary ?? DBNull.Value;
            parameters[16].Value = (object)model.DOC_ClickNum ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column, creator and create date included, so the model should be fully
        /// loaded, for example from GetModel. Returns false when no row has DOC_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.Documents model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Documents set ");
            strSql.Append("DOC_Title=@DOC_Title,");
            strSql.Append("DOC_Subject=@DOC_Subject,");
            strSql.Append("DOC_Tag=@DOC_Tag,");
            strSql.Append("DOC_Parent=@DOC_Parent,");
            strSql.Append("DOC_IsShare=@DOC_IsShare,");
            strSql.Append("DOC_ShareRange=@DOC_ShareRange,");
            strSql.Append("DOC_Creator=@DOC_Creator,");
            strSql.Append("DOC_CreateDate=@DOC_CreateDate,");
            strSql.Append("DOC_Type=@DOC_Type,");
            strSql.Append("DOC_RecommandLevel=@DOC_RecommandLevel,");
            strSql.Append("DOC_IsExpire=@DOC_IsExpire,");
            strSql.Append("DOC_TimeLimit=@DOC_TimeLimit,");
            strSql.Append("DOC_LastRevisor=@DOC_LastRevisor,");
            strSql.Append("DOC_LastReviseDate=@DOC_LastReviseDate,");
            strSql.Append("DOC_PromotWord=@DOC_PromotWord,");
            strSql.Append("DOC_Summary=@DOC_Summary,");
            strSql.Append("DOC_ClickNum=@DOC_ClickNum");
            strSql.Append(" where DOC_Code=@DOC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DOC_Title", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Subject", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Tag", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Parent", SqlDbType.Int,4),
					new SqlParameter("@DOC_IsShare", SqlDbType.Int,4),
					new SqlParameter("@DOC_ShareRange", SqlDbType.Int,4),
					new SqlParameter("@DOC_Creator", SqlDbType.Int,4),
					new SqlParameter("@DOC_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@DOC_Type", SqlDbType.Int,4),
					new SqlParameter("@DOC_RecommandLevel", SqlDbType.Int,4),
					new SqlParameter("@DOC_IsExpire", SqlDbType.Int,4),
					new SqlParameter("@DOC_TimeLimit", SqlDbType.DateTime),
					new SqlParameter("@DOC_LastRevisor", SqlDbType.Int,4),
					new SqlParameter("@DOC_LastReviseDate", SqlDbType.DateTime),
					new SqlParameter("@DOC_PromotWord", SqlDbType.NVarChar),
					new SqlParameter("@DOC_Summary", SqlDbType.NVarChar),
					new SqlParameter("@DOC_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@DOC_Code", SqlDbType.Int,4)};
            parameters[0].Value = (object)model.DOC_Title ?? DBNull.Value;
            parameters[1].Value = (object)model.DOC_Subject ?? DBNull.Value;
            parameters[2].Value = (object)model.DOC_Tag ?? DBNull.Value;
            parameters[3].Value = model.DOC_Parent;
            parameters[4].Value = model.DOC_IsShare;
            parameters[5].Value = model.DOC_ShareRange;
            parameters[6].Value = model.DOC_Creator;
            parameters[7].Value = model.DOC_CreateDate;
            parameters[8].Value = model.DOC_Type;
            parameters[9].Value = model.DOC_RecommandLevel;
            parameters[10].Value = model.DOC_IsExpire;
            parameters[11].Value = model.DOC_TimeLimit;
            parameters[12].Value = model.DOC_LastRevisor;
            parameters[13].Value = model.DOC_LastReviseDate;
            parameters[14].Value = (object)model.DOC_PromotWord ?? DBNull.Value;
            parameters[15].Value = (object)model.DOC_Summary ?? DBNull.Value;
            parameters[16].Value = (object)model.DOC_ClickNum ?? DBNull.Value;
            parameters[17].Value = model.DOC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int DOC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Documents ");
            strSql.Append(" where DOC_Code=@DOC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DOC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DOC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is spliced into IN (...) as SQL text and must be comma-separated integers such
        /// as "3,5,8". An empty string yields "in ()", which SQL Server rejects. Returns true when
        /// at least one row was deleted.
        /// </summary>
        public bool DeleteList(string DOC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Documents ");
            strSql.Append(" where DOC_Code in (" + DOC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches, never an empty model.
        /// </summary>
        public Ixtalix.Model.Documents GetModel(int DOC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DOC_Code,DOC_Title,DOC_Subject,DOC_Tag,DOC_Parent,DOC_IsShare,DOC_ShareRange,DOC_Creator,DOC_CreateDate,DOC_Type,DOC_RecommandLevel,DOC_IsExpire,DOC_TimeLimit,DOC_LastRevisor,DOC_LastReviseDate,DOC_PromotWord,DOC_Summary,DOC_ClickNum from TB_Documents ");
            strSql.Append(" where DOC_Code=@DOC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DOC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DOC_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column reads back as DBNull, whose ToString() is "". The empty-string checks
        /// therefore leave numeric and date fields at their defaults, while string fields get ""
        /// rather than null. A null row gives an empty model, and a missing column throws.
        /// </summary>
        public Ixtalix.Model.Documents DataRowToModel(DataRow row) {
            Ixtalix.Model.Documents model = new Ixtalix.Model.Documents();
            if (row != null) {
                if (row["DOC_Code"] != null && row["DOC_Code"].ToString() != "") {
                    model.DOC_Code = int.Parse(row["DOC_Code"].ToString());
                }
                if (row["DOC_Title"] != null) {
                    model.DOC_Title = row["DOC_Title"].ToString();
                }
                if (row["DOC_Subject"] != null) {
                    model.DOC_Subject = row["DOC_Subject"].ToString();
                }
                if (row["DOC_Tag"] != null) {
                    model.DOC_Tag = row["DOC_Tag"].ToString();
                }
                if (row["DOC_Parent"] != null && row["DOC_Parent"].ToString() != "") {
                    model.DOC_Parent = int.Parse(row["DOC_Parent"].ToString());
                }
                if (row["DOC_IsShare"] != null && row["DOC_IsShare"].ToString() != "") {
                    model.DOC_IsShare = int.Parse(row["DOC_IsShare"].ToString());
                }
                if (row["DOC_ShareRange"] != null && row["DOC_ShareRange"].ToString() != "") {
                    model.DOC_ShareRange = int.Parse(row["DOC_ShareRange"].ToString());
                }
                if (row["DOC_Creator"] != null && row["DOC_Creator"].ToString() != "") {
                    model.DOC_Creator = int.Parse(row["DOC_Creator"].ToString());
                }
                if (row["DOC_CreateDate"] != null && row["DOC_CreateDate"].ToString() != "") {
                    // Dates round-trip through text, so parsing depends on the current culture
                    // matching the one ToString used.
                    model.DOC_CreateDate = DateTime.Parse(row["DOC_CreateDate"].ToString());
                }
                if (row["DOC_Type"] != null && row["DOC_Type"].ToString() != "") {
                    model.DOC_Type = int.Parse(row["DOC_Type"].ToString());
                }
                if (row["DOC_RecommandLevel"] != null && row["DOC_RecommandLevel"].ToString() != "") {
                    model.DOC_RecommandLevel = int.Parse(row["DOC_RecommandLevel"].ToString());
                }
                if (row["DOC_IsExpire"] != null && row["DOC_IsExpire"].ToString() != "") {
                    model.DOC_IsExpire = int.Parse(row["DOC_IsExpire"].ToString());
                }
                if (row["DOC_TimeLimit"] != null && row["DOC_TimeLimit"].ToString() != "") {
                    model.DOC_TimeLimit = DateTime.Parse(row["DOC_TimeLimit"].ToString());
                }
                if (row["DOC_LastRevisor"] != null && row["DOC_LastRevisor"].ToString() != "") {
                    model.DOC_LastRevisor = int.Parse(row["DOC_LastRevisor"].ToString());
                }
                if (row["DOC_LastReviseDate"] != null && row["DOC_LastReviseDate"].ToString() != "") {
                    model.DOC_LastReviseDate = DateTime.Parse(row["DOC_LastReviseDate"].ToString());
                }
                if (row["DOC_PromotWord"] != null) {
                    model.DOC_PromotWord = row["DOC_PromotWord"].ToString();
                }
                if (row["DOC_Summary"] != null) {
                    model.DOC_Summary = row["DOC_Summary"].ToString();
                }
                if (row["DOC_ClickNum"] != null && row["DOC_ClickNum"].ToString() != "") {
                    model.DOC_ClickNum = int.Parse(row["DOC_ClickNum"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere goes in verbatim after WHERE and must be a complete predicate over TB_Documents
        /// columns. A blank string omits the clause, and null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DOC_Code,DOC_Title,DOC_Subject,DOC_Tag,DOC_Parent,DOC_IsShare,DOC_ShareRange,DOC_Creator,DOC_CreateDate,DOC_Type,DOC_RecommandLevel,DOC_IsExpire,DOC_TimeLimit,DOC_LastRevisor,DOC_LastReviseDate,DOC_PromotWord,DOC_Summary,DOC_ClickNum ");
            strSql.Append(" FROM TB_Documents ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns all rows. filedOrder is always appended, so it must be
        /// non-empty, for example "DOC_CreateDate desc".
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DOC_Code,DOC_Title,DOC_Subject,DOC_Tag,DOC_Parent,DOC_IsShare,DOC_ShareRange,DOC_Creator,DOC_CreateDate,DOC_Type,DOC_RecommandLevel,DOC_IsExpire,DOC_TimeLimit,DOC_LastRevisor,DOC_LastReviseDate,DOC_PromotWord,DOC_Summary,DOC_ClickNum ");
            strSql.Append(" FROM TB_Documents ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Documents ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Row numbers are 1-based and BETWEEN is inclusive. Page p of size n is startIndex
        /// (p-1)*n+1 to endIndex p*n, so page 3 of 20 is rows 41 to 60.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first ordering column gets the T. prefix: "DOC_Title desc, DOC_Code"
                // becomes "T.DOC_Title desc, DOC_Code".
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DOC_Code desc");
            }
            // The filter sits inside the numbered query, so Row counts only matching rows.
            strSql.Append(")AS Row, T.*  from TB_Documents T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Lists documents the user created, plus shared ones the user is not excluded from. Each
        /// row carries the folder name, the content and the type label.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DOC_Code desc");
            }
            // Column names in the derived table TT must be unique, hence the Row and TypeName
            // aliases. A new joined column whose name clashes with T.* needs its own alias.
            strSql.Append(")AS Row, T.*, F.DF_Name, C.DC_Content, B.BD_Value AS TypeName ");
            strSql.Append(" from TB_Documents T left join TB_DocFolder F on F.DF_Code=T.DOC_Parent ");
            // A document yields one row only while TB_DocContent holds at most one row per
            // DC_Code. More rows would repeat it and shift the paging.
            strSql.Append(" left join TB_DocContent C on C.DC_Code=T.DOC_Code ");
            strSql.Append(" left join TB_BaseDetail B on B.BD_DetailCode=T.DOC_Type and B.BD_BaseID=10 ");
            // The visibility test is wrapped in parentheses so the appended strWhere is ANDed to
            // it as a whole. An OR inside strWhere must carry its own parentheses, or its branch
            // is not limited by the visibility test.
            strSql.Append(" WHERE (T.DOC_Creator=@DOC_Creator or (T.DOC_IsShare=1 and not exists (select 1 from TB_DocPrivilPersonExclude E where E.DPPE_Doc=T.DOC_Code and E.DPPE_Person=@DOC_Creator)))");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // @DOC_Creator is NVarChar but is compared with the int DOC_Creator column. SQL Server
            // converts the text to int, so a non-numeric user id fails at run time.
            SqlParameter[] parameters = {
					new SqlParameter("@DOC_Creator", SqlDbType.NVarChar)			};
            parameters[0].Value = (object)strUserID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
