using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainScore. Every method builds one SQL batch and runs it through
    /// DbHelperSQL. Rows are keyed by the identity column TS_Code.
    /// </summary>
    public class TrainScore {
        public TrainScore() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TS_Code", "TB_TrainScore");
        }

        public bool Exists(int TS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainScore");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainScore model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainScore(");
            strSql.Append("TS_Lesson,TS_Student,TS_ExamScore,TS_IsPass,TS_ExamTime)");
            strSql.Append(" values (");
            strSql.Append("@TS_Lesson,@TS_Student,@TS_ExamScore,@TS_IsPass,@TS_ExamTime)");
            // The second statement returns the identity value just generated on this connection,
            // which becomes the new TS_Code.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TS_Student", SqlDbType.Int,4),
					new SqlParameter("@TS_ExamScore", SqlDbType.Int,4),
					new SqlParameter("@TS_IsPass", SqlDbType.Int,4),
					new SqlParameter("@TS_ExamTime", SqlDbType.DateTime)};
            parameters[0].Value = model.TS_Lesson;
            parameters[1].Value = model.TS_Student;
            parameters[2].Value = model.TS_ExamScore;
            parameters[3].Value = model.TS_IsPass;
            parameters[4].Value = model.TS_ExamTime;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // No value back means no key, and 0 is returned, so callers must treat 0 as a failed
            // insert.
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is numeric rather than int, so it is converted instead of cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose key is model.TS_Code, so the model must be
        /// fully loaded first. Returns false when no row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainScore model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainScore set ");
            strSql.Append("TS_Lesson=@TS_Lesson,");
            strSql.Append("TS_Student=@TS_Student,");
            strSql.Append("TS_ExamScore=@TS_ExamScore,");
            strSql.Append("TS_IsPass=@TS_IsPass,");
            strSql.Append("TS_ExamTime=@TS_ExamTime");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TS_Student", SqlDbType.Int,4),
					new SqlParameter("@TS_ExamScore", SqlDbType.Int,4),
					new SqlParameter("@TS_IsPass", SqlDbType.Int,4),
					new SqlParameter("@TS_ExamTime", SqlDbType.DateTime),
					new SqlParameter("@TS_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TS_Lesson;
            parameters[1].Value = model.TS_Student;
            parameters[2].Value = model.TS_ExamScore;
            parameters[3].Value = model.TS_IsPass;
            parameters[4].Value = model.TS_ExamTime;
            parameters[5].Value = model.TS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainScore ");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TS_Codelist is placed inside IN (...) exactly as given, so it must be a comma-separated
        /// list of integer codes such as "3,7,12". An empty string produces "in ()", which SQL
        /// Server rejects.
        /// </summary>
        public bool DeleteList(string TS_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainScore ");
            strSql.Append(" where TS_Code in (" + TS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainScore GetModel(int TS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TS_Code,TS_Lesson,TS_Student,TS_ExamScore,TS_IsPass,TS_ExamTime from TB_TrainScore ");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TS_Code;

            Ixtalix.Model.TrainScore model = new Ixtalix.Model.TrainScore();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Filtering on the key returns at most one row. An absent code returns null, not an
            // empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column reads as DBNull, whose ToString is empty, so that property keeps its
        /// default value. The row must still contain every column named here, or the indexer
        /// throws.
        /// </summary>
        public Ixtalix.Model.TrainScore DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainScore model = new Ixtalix.Model.TrainScore();
            if (row != null) {
                if (row["TS_Code"] != null && row["TS_Code"].ToString() != "") {
                    model.TS_Code = int.Parse(row["TS_Code"].ToString());
                }
                if (row["TS_Lesson"] != null && row["TS_Lesson"].ToString() != "") {
                    model.TS_Lesson = int.Parse(row["TS_Lesson"].ToString());
                }
                if (row["TS_Student"] != null && row["TS_Student"].ToString() != "") {
                    model.TS_Student = int.Parse(row["TS_Student"].ToString());
                }
                if (row["TS_ExamScore"] != null && row["TS_ExamScore"].ToString() != "") {
                    model.TS_ExamScore = int.Parse(row["TS_ExamScore"].ToString());
                }
                if (row["TS_IsPass"] != null && row["TS_IsPass"].ToString() != "") {
                    model.TS_IsPass = int.Parse(row["TS_IsPass"].ToString());
                }
                if (row["TS_ExamTime"] != null && row["TS_ExamTime"].ToString() != "") {
                    // The date is converted to text and parsed back using the current culture, so
                    // both steps must use the same culture.
                    model.TS_ExamTime = DateTime.Parse(row["TS_ExamTime"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is a bare condition without the "where" keyword and is appended as given. Pass
        /// "" for all rows, never null, because Trim is called on it.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TS_Code,TS_Lesson,TS_Student,TS_ExamScore,TS_IsPass,TS_ExamTime ");
            strSql.Append(" FROM TB_TrainScore ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less means no row limit.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TS_Code,TS_Lesson,TS_Student,TS_ExamScore,TS_IsPass,TS_ExamTime ");
            strSql.Append(" FROM TB_TrainScore ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // The order clause is always appended, so filedOrder must name at least one column. An
            // empty value leaves a bare "order by", which fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainScore ");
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
        /// Rows are numbered from 1 and both bounds are inclusive. For example, page 3 with 10 rows
        /// per page is startIndex 21 and endIndex 30. The result includes an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column receives the T. prefix, so orderby must start with a
                // TB_TrainScore column, such as "TS_ExamTime desc".
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TS_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainScore T ");
            // Numbering happens after this filter, so the page bounds count only matching rows.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages the same way as GetListByPage and adds the student and lesson names. The left
        /// joins keep scores whose person or lesson is missing, with those names NULL. Columns in
        /// strWhere should be qualified with T, P or L.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TS_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name AS TS_StudentName, L.TL_Name AS TS_LessonName ");
            strSql.Append(" from TB_TrainScore T left join TB_Person P on T.TS_Student=P.PS_Code ");
            strSql.Append(" left join TB_TrainLesson L on T.TS_Lesson=L.TL_Code ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
