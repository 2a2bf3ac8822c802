using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivityVote, keyed by AV_Code. Each row holds an AV_Tickets count with
    /// AV_Project as an integer column.
    /// </summary>
    public class ActivityVote {
        public ActivityVote() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AV_Code", "TB_ActivityVote");
        }

        public bool Exists(int AV_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivityVote");
            strSql.Append(" where AV_Code=@AV_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AV_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AV_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivityVote model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivityVote(");
            strSql.Append("AV_Project,AV_Tickets)");
            strSql.Append(" values (");
            strSql.Append("@AV_Project,@AV_Tickets)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AV_Project", SqlDbType.Int,4),
					new SqlParameter("@AV_Tickets", SqlDbType.Int,4)};
            parameters[0].Value = model.AV_Project;
            parameters[1].Value = model.AV_Tickets;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// AV_Tickets is written as given, not added to the stored value, so two callers that read
        /// and then update the same row keep only the later count. Returns false when no row has
        /// that AV_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.ActivityVote model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivityVote set ");
            strSql.Append("AV_Project=@AV_Project,");
            strSql.Append("AV_Tickets=@AV_Tickets");
            strSql.Append(" where AV_Code=@AV_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AV_Project", SqlDbType.Int,4),
					new SqlParameter("@AV_Tickets", SqlDbType.Int,4),
					new SqlParameter("@AV_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AV_Project;
            parameters[1].Value = model.AV_Tickets;
            parameters[2].Value = model.AV_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false, not an error, when the code does not exist.
        /// </summary>
        public bool Delete(int AV_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityVote ");
            strSql.Append(" where AV_Code=@AV_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AV_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AV_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// AV_Codelist is placed verbatim inside in (...), so pass integers separated by commas,
        /// such as "1,4". An empty string fails as a syntax error.
        /// </summary>
        public bool DeleteList(string AV_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityVote ");
            strSql.Append(" where AV_Code in (" + AV_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has the code.
        /// </summary>
        public Ixtalix.Model.ActivityVote GetModel(int AV_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AV_Code,AV_Project,AV_Tickets from TB_ActivityVote ");
            strSql.Append(" where AV_Code=@AV_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AV_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AV_Code;

            Ixtalix.Model.ActivityVote model = new Ixtalix.Model.ActivityVote();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column is DBNull with an empty ToString(), so it is skipped and the model's
        /// default stays.
        /// </summary>
        public Ixtalix.Model.ActivityVote DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivityVote model = new Ixtalix.Model.ActivityVote();
            if (row != null) {
                if (row["AV_Code"] != null && row["AV_Code"].ToString() != "") {
                    model.AV_Code = int.Parse(row["AV_Code"].ToString());
                }
                if (row["AV_Project"] != null && row["AV_Project"].ToString() != "") {
                    model.AV_Project = int.Parse(row["AV_Project"].ToString());
                }
                if (row["AV_Tickets"] != null && row["AV_Tickets"].ToString() != "") {
                    model.AV_Tickets = int.Parse(row["AV_Tickets"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is predicate text after "where". Blank returns every row, and null throws at
        /// Trim().
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AV_Code,AV_Project,AV_Tickets ");
            strSql.Append(" FROM TB_ActivityVote ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less means no limit. filedOrder is required because "order by" is
        /// always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AV_Code,AV_Project,AV_Tickets ");
            strSql.Append(" FROM TB_ActivityVote ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivityVote ");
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
        /// startIndex and endIndex are inclusive 1-based row numbers, such as 11 and 20 for the
        /// second page of ten. A blank orderby sorts by AV_Code descending, and the filter applies
        /// before numbering.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AV_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivityVote T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
