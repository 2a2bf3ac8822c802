using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivityParticipant, which links a project (AP_Project) to a participant
    /// (AP_Participant). Rows are keyed by AP_Code.
    /// </summary>
    public class ActivityParticipant {
        public ActivityParticipant() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AP_Code", "TB_ActivityParticipant");
        }

        public bool Exists(int AP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivityParticipant");
            strSql.Append(" where AP_Code=@AP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivityParticipant model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivityParticipant(");
            strSql.Append("AP_Project,AP_Participant)");
            strSql.Append(" values (");
            strSql.Append("@AP_Project,@AP_Participant)");
            // The trailing select returns the identity created by this insert, which becomes the
            // new AP_Code.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AP_Project", SqlDbType.Int,4),
					new SqlParameter("@AP_Participant", SqlDbType.Int,4)};
            parameters[0].Value = model.AP_Project;
            parameters[1].Value = model.AP_Participant;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                // A null scalar becomes 0, not an exception.
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ActivityParticipant model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivityParticipant set ");
            strSql.Append("AP_Project=@AP_Project,");
            strSql.Append("AP_Participant=@AP_Participant");
            strSql.Append(" where AP_Code=@AP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AP_Project", SqlDbType.Int,4),
					new SqlParameter("@AP_Participant", SqlDbType.Int,4),
					new SqlParameter("@AP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AP_Project;
            parameters[1].Value = model.AP_Participant;
            parameters[2].Value = model.AP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row has this AP_Code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityParticipant ");
            strSql.Append(" where AP_Code=@AP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityParticipant ");
            // AP_Codelist is placed verbatim inside in (...). It must be a non-empty
            // comma-separated list of integers, such as "4,9".
            strSql.Append(" where AP_Code in (" + AP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ActivityParticipant GetModel(int AP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AP_Code,AP_Project,AP_Participant from TB_ActivityParticipant ");
            strSql.Append(" where AP_Code=@AP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AP_Code;

            Ixtalix.Model.ActivityParticipant model = new Ixtalix.Model.ActivityParticipant();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, the result is null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.ActivityParticipant DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivityParticipant model = new Ixtalix.Model.ActivityParticipant();
            if (row != null) {
                // A DBNull column converts to an empty string and leaves its property at the
                // default. All three columns are parsed as integers.
                if (row["AP_Code"] != null && row["AP_Code"].ToString() != "") {
                    model.AP_Code = int.Parse(row["AP_Code"].ToString());
                }
                if (row["AP_Project"] != null && row["AP_Project"].ToString() != "") {
                    model.AP_Project = int.Parse(row["AP_Project"].ToString());
                }
                if (row["AP_Participant"] != null && row["AP_Participant"].ToString() != "") {
                    model.AP_Participant = int.Parse(row["AP_Participant"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AP_Code,AP_Project,AP_Participant ");
            strSql.Append(" FROM TB_ActivityParticipant ");
            // strWhere is raw SQL placed after where. It must not be null, and a blank value means
            // no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less removes the row limit.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AP_Code,AP_Project,AP_Participant ");
            strSql.Append(" FROM TB_ActivityParticipant ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended and must not be blank.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivityParticipant ");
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
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix and must start with a TB_ActivityParticipant column. A
            // blank value falls back to the highest AP_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivityParticipant T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The bounds are inclusive and 1-based. For example, 1 and 10 return the first ten
            // rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Pages the participants of one project, joined to their person row and, where one exists,
        /// their department name.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strProject) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order here is ascending by AP_Code, unlike GetListByPage.
                strSql.Append("order by T.AP_Code");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_Name, P.PS_Dept, D.DE_DeptName ");
            // The inner join drops participants with no matching TB_Person row. The left join
            // keeps persons without a department and returns DE_DeptName as null for them.
            strSql.Append(" from TB_ActivityParticipant T inner join TB_Person P on T.AP_Participant=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.AP_Project=@AP_Project");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is joined with AND and may refer to the T, P and D aliases.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@AP_Project", SqlDbType.NVarChar,50)			};
            // A null project becomes DBNull, and comparing with NULL matches no row, so the page
            // comes back empty.
            parameters[0].Value = (object)strProject ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Removes every participant row of the project. Returns false when the project had none.
        /// </summary>
        public bool DeleteByProject(int nProject) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityParticipant ");
            strSql.Append(" where AP_Project=@AP_Project");
            SqlParameter[] parameters = {
					new SqlParameter("@AP_Project", SqlDbType.Int,4)			};
            parameters[0].Value = nProject;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
