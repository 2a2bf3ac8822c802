using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainCheckin rows, one per lesson and student, keyed by TC_Code.
    /// </summary>
    public class TrainCheckin {
        public TrainCheckin() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TC_Code", "TB_TrainCheckin");
        }

        public bool Exists(int TC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainCheckin");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Returns the new TC_Code, or 0 when the batch yields no value. TC_CheckinTime is sent as
        /// DateTime.
        /// </summary>
        public int Add(Ixtalix.Model.TrainCheckin model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainCheckin(");
            strSql.Append("TC_Lesson,TC_Student,TC_IsCheckin,TC_CheckinTime)");
            strSql.Append(" values (");
            strSql.Append("@TC_Lesson,@TC_Student,@TC_IsCheckin,@TC_CheckinTime)");
            // The identity is read in the same batch as the insert, so it belongs to this insert's
            // session.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TC_Student", SqlDbType.Int,4),
					new SqlParameter("@TC_IsCheckin", SqlDbType.Int,4),
					new SqlParameter("@TC_CheckinTime", SqlDbType.DateTime)};
            parameters[0].Value = model.TC_Lesson;
            parameters[1].Value = model.TC_Student;
            parameters[2].Value = model.TC_IsCheckin;
            parameters[3].Value = model.TC_CheckinTime;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row with code model.TC_Code. Returns false when that code
        /// does not exist.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainCheckin model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainCheckin set ");
            strSql.Append("TC_Lesson=@TC_Lesson,");
            strSql.Append("TC_Student=@TC_Student,");
            strSql.Append("TC_IsCheckin=@TC_IsCheckin,");
            strSql.Append("TC_CheckinTime=@TC_CheckinTime");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TC_Student", SqlDbType.Int,4),
					new SqlParameter("@TC_IsCheckin", SqlDbType.Int,4),
					new SqlParameter("@TC_CheckinTime", SqlDbType.DateTime),
					new SqlParameter("@TC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TC_Lesson;
            parameters[1].Value = model.TC_Student;
            parameters[2].Value = model.TC_IsCheckin;
            parameters[3].Value = model.TC_CheckinTime;
            parameters[4].Value = model.TC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainCheckin ");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string TC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainCheckin ");
            strSql.Append(" where TC_Code in (" + TC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code.
        /// </summary>
        public Ixtalix.Model.TrainCheckin GetModel(int TC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TC_Code,TC_Lesson,TC_Student,TC_IsCheckin,TC_CheckinTime from TB_TrainCheckin ");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            Ixtalix.Model.TrainCheckin model = new Ixtalix.Model.TrainCheckin();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL columns become "" through ToString and are skipped, so those fields keep their
        /// defaults. TC_CheckinTime is parsed from its string form, so it depends on the current
        /// culture's date format.
        /// </summary>
        public Ixtalix.Model.TrainCheckin DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainCheckin model = new Ixtalix.Model.TrainCheckin();
            if (row != null) {
                if (row["TC_Code"] != null && row["TC_Code"].ToString() != "") {
                    model.TC_Code = int.Parse(row["TC_Code"].ToString());
                }
                if (row["TC_Lesson"] != null && row["TC_Lesson"].ToString() != "") {
                    model.TC_Lesson = int.Parse(row["TC_Lesson"].ToString());
                }
                if (row["TC_Student"] != null && row["TC_Student"].ToString() != "") {
                    model.TC_Student = int.Parse(row["TC_Student"].ToString());
                }
                if (row["TC_IsCheckin"] != null && row["TC_IsCheckin"].ToString() != "") {
                    model.TC_IsCheckin = int.Parse(row["TC_IsCheckin"].ToString());
                }
                if (row["TC_CheckinTime"] != null && row["TC_CheckinTime"].ToString() != "") {
                    model.TC_CheckinTime = DateTime.Parse(row["TC_CheckinTime"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null, because Trim throws. A blank value means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TC_Code,TC_Lesson,TC_Student,TC_IsCheckin,TC_CheckinTime ");
            strSql.Append(" FROM TB_TrainCheckin ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no limit. filedOrder must not be empty, because the ORDER BY
        /// clause is always added.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TC_Code,TC_Lesson,TC_Student,TC_IsCheckin,TC_CheckinTime ");
            strSql.Append(" FROM TB_TrainCheckin ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainCheckin ");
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
        /// The window covers rows startIndex to endIndex, 1-based and inclusive. For example, 1 and
        /// 20 gives the first twenty.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainCheckin T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Same paging as GetListByPage, plus the student's and lesson's names. The joins are left
        /// joins, so check-ins whose person or lesson is missing still appear, with NULL names.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // "T." refers to TB_TrainCheckin, so orderby must name one of its columns.
                // strWhere may also use the P and L aliases.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TC_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name AS TC_StudentName, L.TL_Name AS TC_LessonName ");
            strSql.Append(" from TB_TrainCheckin T left join TB_Person P on T.TC_Student=P.PS_Code ");
            strSql.Append(" left join TB_TrainLesson L on T.TC_Lesson=L.TL_Code ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Deletes every check-in of the lesson whose code is passed in TC_Project. Returns false
        /// when that lesson had none.
        /// </summary>
        public bool DeleteByProject(int TC_Project) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainCheckin ");
            strSql.Append(" where TC_Lesson=@TC_Lesson");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Lesson", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Project;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Lists every student enrolled in the lesson through TB_TrainStudent, whether or not a
        /// check-in row exists, paged by Row.
        /// </summary>
        public DataSet GetCheckinDetailByProject(string strWhere, string orderby, int startIndex, int endIndex, string strProject) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // With no orderby the default is enrolment order. "T." here means TB_TrainStudent,
                // so orderby must name one of its columns.
                strSql.Append("order by T.TS_Code");
            }
            strSql.Append(")AS Row, T.TS_Lesson AS Project, P.PS_Code, P.PS_Name, D.DE_DeptName, C.TC_Code, ");
            // A student without a check-in row gets status 4, outside the stored range 0–3, so
            // every student still has a status value.
            strSql.Append("isnull(C.TC_IsCheckin,4) AS CheckinStatus, ");
            // 0 is signed in, 1 on leave, 2 late and 3 absent. Anything else shows the "please
            // select..." prompt text.
            strSql.Append("case isnull(C.TC_IsCheckin,4) when 0 then N'签到' when 1 then N'请假' when 2 then N'迟到' when 3 then N'缺席' else N'请选择...' end AS CheckinStatusText, ");
            // When there is no check-in row, the current server time is shown, so this value
            // changes on every query for such students.
            strSql.Append("isnull(C.TC_CheckinTime,getdate()) AS CheckinTime ");
            // The inner join drops enrolments whose student has no TB_Person row. The department
            // join is left, so a missing department gives a NULL name.
            strSql.Append(" from TB_TrainStudent T inner join TB_Person P on T.TS_Student=P.PS_Code ");
            strSql.Append(" left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" left join TB_TrainCheckin C on C.TC_Lesson=T.TS_Lesson and C.TC_Student=T.TS_Student ");
            strSql.Append(" WHERE T.TS_Lesson=@TS_Lesson");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is joined with AND because the lesson filter already opened the WHERE
                // clause.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@TS_Lesson", SqlDbType.NVarChar,50)			};
            // A null strProject is sent as DBNull. Under the usual NULL comparison rules, "= NULL"
            // matches nothing, so the result is empty.
            parameters[0].Value = (object)strProject ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
