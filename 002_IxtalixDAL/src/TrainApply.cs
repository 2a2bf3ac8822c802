using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainApply rows, keyed by the integer TA_Code.
    /// </summary>
    public class TrainApply {
        public TrainApply() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TA_Code", "TB_TrainApply");
        }

        public bool Exists(int TA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainApply");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts a lesson/student pair and returns the new TA_Code, or 0 when the batch yields no
        /// value.
        /// </summary>
        public int Add(Ixtalix.Model.TrainApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainApply(");
            strSql.Append("TA_Lesson,TA_Student)");
            strSql.Append(" values (");
            strSql.Append("@TA_Lesson,@TA_Student)");
            // The second statement in the same batch returns the identity just generated, so no
            // separate lookup by lesson and student is needed.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TA_Student", SqlDbType.Int,4)};
            parameters[0].Value = model.TA_Lesson;
            parameters[1].Value = model.TA_Student;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY comes back as a numeric value, so it is converted here rather than
                // cast to int.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns false when no row has model.TA_Code, because nothing was updated.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainApply set ");
            strSql.Append("TA_Lesson=@TA_Lesson,");
            strSql.Append("TA_Student=@TA_Student");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TA_Student", SqlDbType.Int,4),
					new SqlParameter("@TA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TA_Lesson;
            parameters[1].Value = model.TA_Student;
            parameters[2].Value = model.TA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainApply ");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string TA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainApply ");
            strSql.Append(" where TA_Code in (" + TA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code, so callers must check before use.
        /// </summary>
        public Ixtalix.Model.TrainApply GetModel(int TA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TA_Code,TA_Lesson,TA_Student from TB_TrainApply ");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            Ixtalix.Model.TrainApply model = new Ixtalix.Model.TrainApply();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column turns into an empty string through ToString, so the field keeps its
        /// default value. A null row gives a model with every field at its default.
        /// </summary>
        public Ixtalix.Model.TrainApply DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainApply model = new Ixtalix.Model.TrainApply();
            if (row != null) {
                if (row["TA_Code"] != null && row["TA_Code"].ToString() != "") {
                    model.TA_Code = int.Parse(row["TA_Code"].ToString());
                }
                if (row["TA_Lesson"] != null && row["TA_Lesson"].ToString() != "") {
                    model.TA_Lesson = int.Parse(row["TA_Lesson"].ToString());
                }
                if (row["TA_Student"] != null && row["TA_Student"].ToString() != "") {
                    model.TA_Student = int.Parse(row["TA_Student"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is added as raw SQL after "where". It must not be null, because Trim would
        /// throw, and blank means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TA_Code,TA_Lesson,TA_Student ");
            strSql.Append(" FROM TB_TrainApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no row limit. filedOrder must be a non-empty ORDER BY list,
        /// because " order by " is always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TA_Code,TA_Lesson,TA_Student ");
            strSql.Append(" FROM TB_TrainApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainApply ");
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
        /// Row numbers start at 1 and both ends are inclusive. With 10 per page, page 2 is
        /// startIndex 11 and endIndex 20. The result carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby gets a "T." prefix, so only its first column is qualified. A blank value
                // falls back to newest code first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainApply T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
