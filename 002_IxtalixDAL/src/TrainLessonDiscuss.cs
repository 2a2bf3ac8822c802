using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainLessonDiscuss, keyed by TLD_Code, with the same return conventions
    /// as the lesson table.
    /// </summary>
    public class TrainLessonDiscuss {
        public TrainLessonDiscuss() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TLD_Code", "TB_TrainLessonDiscuss");
        }

        public bool Exists(int TLD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainLessonDiscuss");
            strSql.Append(" where TLD_Code=@TLD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TLD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainLessonDiscuss model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainLessonDiscuss(");
            strSql.Append("TLD_Lesson,TLD_Maker,TLD_MakeDate,TLD_Content)");
            strSql.Append(" values (");
            strSql.Append("@TLD_Lesson,@TLD_Maker,@TLD_MakeDate,@TLD_Content)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TLD_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TLD_Maker", SqlDbType.Int,4),
					new SqlParameter("@TLD_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@TLD_Content", SqlDbType.NVarChar)};
            // Values are bound by index, so keep these in step with the declarations. A null
            // TLD_Content reaches SqlClient as a missing parameter, not as SQL NULL.
            parameters[0].Value = model.TLD_Lesson;
            parameters[1].Value = model.TLD_Maker;
            parameters[2].Value = model.TLD_MakeDate;
            parameters[3].Value = model.TLD_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All four columns are rewritten, including TLD_MakeDate, so the stored date survives only
        /// if the model carries it. Returns false when TLD_Code matches no row.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainLessonDiscuss model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainLessonDiscuss set ");
            strSql.Append("TLD_Lesson=@TLD_Lesson,");
            strSql.Append("TLD_Maker=@TLD_Maker,");
            strSql.Append("TLD_MakeDate=@TLD_MakeDate,");
            strSql.Append("TLD_Content=@TLD_Content");
            strSql.Append(" where TLD_Code=@TLD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLD_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TLD_Maker", SqlDbType.Int,4),
					new SqlParameter("@TLD_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@TLD_Content", SqlDbType.NVarChar),
					new SqlParameter("@TLD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TLD_Lesson;
            parameters[1].Value = model.TLD_Maker;
            parameters[2].Value = model.TLD_MakeDate;
            parameters[3].Value = model.TLD_Content;
            parameters[4].Value = model.TLD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had that code.
        /// </summary>
        public bool Delete(int TLD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDiscuss ");
            strSql.Append(" where TLD_Code=@TLD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TLD_Codelist is spliced into IN ( ) as text and must be a comma-separated list of codes
        /// such as "4,9". An empty list is a syntax error.
        /// </summary>
        public bool DeleteList(string TLD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDiscuss ");
            strSql.Append(" where TLD_Code in (" + TLD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainLessonDiscuss GetModel(int TLD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TLD_Code,TLD_Lesson,TLD_Maker,TLD_MakeDate,TLD_Content from TB_TrainLessonDiscuss ");
            strSql.Append(" where TLD_Code=@TLD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLD_Code;

            Ixtalix.Model.TrainLessonDiscuss model = new Ixtalix.Model.TrainLessonDiscuss();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when the code is absent.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Missing columns make the indexer throw. NULL values arrive as DBNull, whose ToString is
        /// "", so the empty checks leave those properties at their defaults.
        /// </summary>
        public Ixtalix.Model.TrainLessonDiscuss DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainLessonDiscuss model = new Ixtalix.Model.TrainLessonDiscuss();
            if (row != null) {
                if (row["TLD_Code"] != null && row["TLD_Code"].ToString() != "") {
                    model.TLD_Code = int.Parse(row["TLD_Code"].ToString());
                }
                if (row["TLD_Lesson"] != null && row["TLD_Lesson"].ToString() != "") {
                    model.TLD_Lesson = int.Parse(row["TLD_Lesson"].ToString());
                }
                if (row["TLD_Maker"] != null && row["TLD_Maker"].ToString() != "") {
                    model.TLD_Maker = int.Parse(row["TLD_Maker"].ToString());
                }
                if (row["TLD_MakeDate"] != null && row["TLD_MakeDate"].ToString() != "") {
                    model.TLD_MakeDate = DateTime.Parse(row["TLD_MakeDate"].ToString());
                }
                // A NULL TLD_Content becomes "" rather than null.
                if (row["TLD_Content"] != null) {
                    model.TLD_Content = row["TLD_Content"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is raw SQL placed after where. A blank value returns the whole table, and null
        /// throws from Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TLD_Code,TLD_Lesson,TLD_Maker,TLD_MakeDate,TLD_Content ");
            strSql.Append(" FROM TB_TrainLessonDiscuss ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns every row. filedOrder is appended unconditionally and must
        /// not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TLD_Code,TLD_Lesson,TLD_Maker,TLD_MakeDate,TLD_Content ");
            strSql.Append(" FROM TB_TrainLessonDiscuss ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainLessonDiscuss ");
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
        /// Row numbers start at 1 and both bounds are inclusive, for example startIndex 1 and
        /// endIndex 20 for the first 20 rows. Without orderby, the highest TLD_Code comes first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column in orderby receives the T. prefix.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TLD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainLessonDiscuss T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
