using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivitySummarize, keyed by AS_Code, with AS_Activity and AS_Maker as
    /// integer columns and AS_Summarize as free text.
    /// </summary>
    public class ActivitySummarize {
        public ActivitySummarize() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AS_Code", "TB_ActivitySummarize");
        }

        public bool Exists(int AS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivitySummarize");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivitySummarize model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivitySummarize(");
            strSql.Append("AS_Activity,AS_Maker,AS_MakeDate,AS_Summarize)");
            strSql.Append(" values (");
            strSql.Append("@AS_Activity,@AS_Maker,@AS_MakeDate,@AS_Summarize)");
            strSql.Append(";select @@IDENTITY");
            // @AS_Summarize has no size, so its length is taken from each value rather than capped
            // at a fixed width.
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Activity", SqlDbType.Int,4),
					new SqlParameter("@AS_Maker", SqlDbType.Int,4),
					new SqlParameter("@AS_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@AS_Summarize", SqlDbType.NVarChar)};
            parameters[0].Value = model.AS_Activity;
            parameters[1].Value = model.AS_Maker;
            parameters[2].Value = model.AS_MakeDate;
            parameters[3].Value = model.AS_Summarize;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all four columns for the row with AS_Code. Returns false when no row matched.
        /// </summary>
        public bool Update(Ixtalix.Model.ActivitySummarize model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivitySummarize set ");
            strSql.Append("AS_Activity=@AS_Activity,");
            strSql.Append("AS_Maker=@AS_Maker,");
            strSql.Append("AS_MakeDate=@AS_MakeDate,");
            strSql.Append("AS_Summarize=@AS_Summarize");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Activity", SqlDbType.Int,4),
					new SqlParameter("@AS_Maker", SqlDbType.Int,4),
					new SqlParameter("@AS_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@AS_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@AS_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AS_Activity;
            parameters[1].Value = model.AS_Maker;
            parameters[2].Value = model.AS_MakeDate;
            parameters[3].Value = model.AS_Summarize;
            parameters[4].Value = model.AS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivitySummarize ");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// AS_Codelist is inserted verbatim in in (...), so it must be integers separated by
        /// commas, such as "5,9". An empty string is a syntax error.
        /// </summary>
        public bool DeleteList(string AS_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivitySummarize ");
            strSql.Append(" where AS_Code in (" + AS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ActivitySummarize GetModel(int AS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AS_Code,AS_Activity,AS_Maker,AS_MakeDate,AS_Summarize from TB_ActivitySummarize ");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            Ixtalix.Model.ActivitySummarize model = new Ixtalix.Model.ActivitySummarize();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column is DBNull with an empty ToString(), so integer and date fields keep the
        /// model's defaults, and AS_Summarize becomes an empty string. AS_MakeDate goes through
        /// ToString and DateTime.Parse under the current culture, so only whole seconds survive:
        /// 10:15:30.250 comes back as 10:15:30.
        /// </summary>
        public Ixtalix.Model.ActivitySummarize DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivitySummarize model = new Ixtalix.Model.ActivitySummarize();
            if (row != null) {
                if (row["AS_Code"] != null && row["AS_Code"].ToString() != "") {
                    model.AS_Code = int.Parse(row["AS_Code"].ToString());
                }
                if (row["AS_Activity"] != null && row["AS_Activity"].ToString() != "") {
                    model.AS_Activity = int.Parse(row["AS_Activity"].ToString());
                }
                if (row["AS_Maker"] != null && row["AS_Maker"].ToString() != "") {
                    model.AS_Maker = int.Parse(row["AS_Maker"].ToString());
                }
                if (row["AS_MakeDate"] != null && row["AS_MakeDate"].ToString() != "") {
                    model.AS_MakeDate = DateTime.Parse(row["AS_MakeDate"].ToString());
                }
                if (row["AS_Summarize"] != null) {
                    model.AS_Summarize = row["AS_Summarize"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is predicate text after "where". Blank means all rows, and null throws at
        /// Trim().
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AS_Code,AS_Activity,AS_Maker,AS_MakeDate,AS_Summarize ");
            strSql.Append(" FROM TB_ActivitySummarize ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less means no limit. filedOrder must be non-empty because "order by" is
        /// always written.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AS_Code,AS_Activity,AS_Maker,AS_MakeDate,AS_Summarize ");
            strSql.Append(" FROM TB_ActivitySummarize ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivitySummarize ");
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
        /// The bounds are inclusive 1-based row numbers. orderby is prefixed with "T.", and a blank
        /// one sorts by AS_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AS_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivitySummarize T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// The parameter is NVarChar although Add binds AS_Activity as Int. SQL Server converts it
        /// for the comparison, so strActivity must hold an integer such as "42". Null becomes
        /// DBNull, matches no row and returns false.
        /// </summary>
        public bool DeleteByActivity(string strActivity) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivitySummarize ");
            strSql.Append(" where AS_Activity=@AS_Activity");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Activity", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strActivity ?? DBNull.Value;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
