using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainStudent, where each row links a person (TS_Student) to a lesson
    /// (TS_Lesson). TS_Code is the identity key.
    /// </summary>
    public class TrainStudent {
        public TrainStudent() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TS_Code", "TB_TrainStudent");
        }

        public bool Exists(int TS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainStudent");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainStudent model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainStudent(");
            strSql.Append("TS_Lesson,TS_Student)");
            strSql.Append(" values (");
            strSql.Append("@TS_Lesson,@TS_Student)");
            // Returns the identity just generated on this connection. The method yields 0 when
            // nothing comes back.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TS_Student", SqlDbType.Int,4)};
            parameters[0].Value = model.TS_Lesson;
            parameters[1].Value = model.TS_Student;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites both link columns of the row keyed by model.TS_Code. Returns false when that
        /// code does not exist.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainStudent model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainStudent set ");
            strSql.Append("TS_Lesson=@TS_Lesson,");
            strSql.Append("TS_Student=@TS_Student");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TS_Student", SqlDbType.Int,4),
					new SqlParameter("@TS_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TS_Lesson;
            parameters[1].Value = model.TS_Student;
            parameters[2].Value = model.TS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainStudent ");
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
        /// TS_Codelist is placed inside IN (...) exactly as given and must be a comma-separated
        /// list of integer codes. An empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string TS_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainStudent ");
            strSql.Append(" where TS_Code in (" + TS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainStudent GetModel(int TS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TS_Code,TS_Lesson,TS_Student from TB_TrainStudent ");
            strSql.Append(" where TS_Code=@TS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TS_Code;

            Ixtalix.Model.TrainStudent model = new Ixtalix.Model.TrainStudent();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL columns arrive as DBNull with empty text and leave the property at its default. A
        /// column missing from the row makes the indexer throw.
        /// </summary>
        public Ixtalix.Model.TrainStudent DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainStudent model = new Ixtalix.Model.TrainStudent();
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
            }
            return model;
        }

        /// <summary>
        /// strWhere is a bare condition without "where". Pass "" for all rows, never null.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TS_Code,TS_Lesson,TS_Student ");
            strSql.Append(" FROM TB_TrainStudent ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TS_Code,TS_Lesson,TS_Student ");
            strSql.Append(" FROM TB_TrainStudent ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended and must name at least one column.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainStudent ");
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
        /// Rows are numbered from 1 with both bounds inclusive. For example, startIndex 11 and
        /// endIndex 20 is the second page of 10. orderby must begin with a TB_TrainStudent column,
        /// because only that column receives the T. prefix.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TS_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainStudent T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Lists the people enrolled in one lesson, one page at a time, with rows numbered from 1
        /// and both bounds inclusive. The inner join drops enrollments whose person row is missing.
        /// The department join is a left join, so DE_DeptName can be NULL.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strLesson) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order here is ascending TS_Code, unlike the descending default in
                // GetListByPage.
                strSql.Append("order by T.TS_Code");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_Name, P.PS_Dept, D.DE_DeptName ");
            strSql.Append(" from TB_TrainStudent T inner join TB_Person P on T.TS_Student=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.TS_Lesson=@TS_Lesson");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is joined with AND after the lesson filter, so it must be a bare
                // condition without "where".
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strLesson ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Removes every enrollment of the lesson in one statement. Returns false when the lesson
        /// had none.
        /// </summary>
        public bool DeleteByLesson(int TS_Lesson) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainStudent ");
            strSql.Append(" where TS_Lesson=@TS_Lesson");
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.Int,4)			};
            parameters[0].Value = TS_Lesson;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
