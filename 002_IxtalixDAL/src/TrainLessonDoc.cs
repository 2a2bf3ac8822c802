using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainLessonDoc, keyed by TLA_Code.
    /// </summary>
    public class TrainLessonDoc {
        public TrainLessonDoc() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TLA_Code", "TB_TrainLessonDoc");
        }

        public bool Exists(int TLA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainLessonDoc");
            strSql.Append(" where TLA_Code=@TLA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TLA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainLessonDoc model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainLessonDoc(");
            strSql.Append("TLA_Lesson,TLA_Title,TLA_PublicPsn,TLA_PublicDate,TLA_Content)");
            strSql.Append(" values (");
            strSql.Append("@TLA_Lesson,@TLA_Title,@TLA_PublicPsn,@TLA_PublicDate,@TLA_Content)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TLA_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TLA_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@TLA_PublicPsn", SqlDbType.Int,4),
					new SqlParameter("@TLA_PublicDate", SqlDbType.DateTime),
					new SqlParameter("@TLA_Content", SqlDbType.NVarChar)};
            // Index order must match the declarations above. A TLA_Title longer than its declared
            // 100 characters is cut to that size, and a null string goes to SqlClient as an
            // unsupplied parameter.
            parameters[0].Value = model.TLA_Lesson;
            parameters[1].Value = model.TLA_Title;
            parameters[2].Value = model.TLA_PublicPsn;
            parameters[3].Value = model.TLA_PublicDate;
            parameters[4].Value = model.TLA_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column is overwritten, TLA_PublicPsn and TLA_PublicDate included. Returns false
        /// when no row has model.TLA_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainLessonDoc model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainLessonDoc set ");
            strSql.Append("TLA_Lesson=@TLA_Lesson,");
            strSql.Append("TLA_Title=@TLA_Title,");
            strSql.Append("TLA_PublicPsn=@TLA_PublicPsn,");
            strSql.Append("TLA_PublicDate=@TLA_PublicDate,");
            strSql.Append("TLA_Content=@TLA_Content");
            strSql.Append(" where TLA_Code=@TLA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLA_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TLA_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@TLA_PublicPsn", SqlDbType.Int,4),
					new SqlParameter("@TLA_PublicDate", SqlDbType.DateTime),
					new SqlParameter("@TLA_Content", SqlDbType.NVarChar),
					new SqlParameter("@TLA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TLA_Lesson;
            parameters[1].Value = model.TLA_Title;
            parameters[2].Value = model.TLA_PublicPsn;
            parameters[3].Value = model.TLA_PublicDate;
            parameters[4].Value = model.TLA_Content;
            parameters[5].Value = model.TLA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when nothing was deleted.
        /// </summary>
        public bool Delete(int TLA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDoc ");
            strSql.Append(" where TLA_Code=@TLA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list text goes inside IN ( ) unchanged, for example "2,5". An empty string produces
        /// invalid SQL.
        /// </summary>
        public bool DeleteList(string TLA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDoc ");
            strSql.Append(" where TLA_Code in (" + TLA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainLessonDoc GetModel(int TLA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TLA_Code,TLA_Lesson,TLA_Title,TLA_PublicPsn,TLA_PublicDate,TLA_Content from TB_TrainLessonDoc ");
            strSql.Append(" where TLA_Code=@TLA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLA_Code;

            Ixtalix.Model.TrainLessonDoc model = new Ixtalix.Model.TrainLessonDoc();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no document has that code.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with defaults. All columns must be present in the row. NULL
        /// values come back as DBNull.Value, which prints as "" and is skipped by the checks below.
        /// </summary>
        public Ixtalix.Model.TrainLessonDoc DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainLessonDoc model = new Ixtalix.Model.TrainLessonDoc();
            if (row != null) {
                if (row["TLA_Code"] != null && row["TLA_Code"].ToString() != "") {
                    model.TLA_Code = int.Parse(row["TLA_Code"].ToString());
                }
                if (row["TLA_Lesson"] != null && row["TLA_Lesson"].ToString() != "") {
                    model.TLA_Lesson = int.Parse(row["TLA_Lesson"].ToString());
                }
                // A NULL title becomes "" rather than null.
                if (row["TLA_Title"] != null) {
                    model.TLA_Title = row["TLA_Title"].ToString();
                }
                if (row["TLA_PublicPsn"] != null && row["TLA_PublicPsn"].ToString() != "") {
                    model.TLA_PublicPsn = int.Parse(row["TLA_PublicPsn"].ToString());
                }
                // The date is rebuilt with DateTime.Parse from its current-culture string form.
                if (row["TLA_PublicDate"] != null && row["TLA_PublicDate"].ToString() != "") {
                    model.TLA_PublicDate = DateTime.Parse(row["TLA_PublicDate"].ToString());
                }
                if (row["TLA_Content"] != null) {
                    model.TLA_Content = row["TLA_Content"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere goes in as SQL text after where. Whitespace returns every row, and null throws.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TLA_Code,TLA_Lesson,TLA_Title,TLA_PublicPsn,TLA_PublicDate,TLA_Content ");
            strSql.Append(" FROM TB_TrainLessonDoc ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top at or below 0 drops TOP. filedOrder must be non-empty because order by is always
        /// emitted.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TLA_Code,TLA_Lesson,TLA_Title,TLA_PublicPsn,TLA_PublicDate,TLA_Content ");
            strSql.Append(" FROM TB_TrainLessonDoc ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainLessonDoc ");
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
        /// Numbering is 1-based and inclusive, so startIndex 21 and endIndex 30 is the third page
        /// of 10. The default ordering puts the highest TLA_Code first, and a supplied orderby gets
        /// T. only before its first column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TLA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainLessonDoc T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
