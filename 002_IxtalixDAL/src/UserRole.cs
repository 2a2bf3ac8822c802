using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_UserRole, which links a user (UR_User) to a role (UR_Role).
    /// </summary>
    public class UserRole {
        public UserRole() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("UR_Code", "TB_UserRole");
        }

        public bool Exists(int UR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_UserRole");
            strSql.Append(" where UR_Code=@UR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@UR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = UR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts a link and returns the generated UR_Code, or 0 when GetSingle returns null.
        /// </summary>
        public int Add(Ixtalix.Model.UserRole model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_UserRole(");
            strSql.Append("UR_User,UR_Role)");
            strSql.Append(" values (");
            strSql.Append("@UR_User,@UR_Role)");
            // Batched with the insert so the new identity comes back as the scalar result.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_User", SqlDbType.Int,4),
					new SqlParameter("@UR_Role", SqlDbType.Int,4)};
            parameters[0].Value = model.UR_User;
            parameters[1].Value = model.UR_Role;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rewrites user and role for the row matching model.UR_Code. Returns false when nothing
        /// matched.
        /// </summary>
        public bool Update(Ixtalix.Model.UserRole model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_UserRole set ");
            strSql.Append("UR_User=@UR_User,");
            strSql.Append("UR_Role=@UR_Role");
            strSql.Append(" where UR_Code=@UR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_User", SqlDbType.Int,4),
					new SqlParameter("@UR_Role", SqlDbType.Int,4),
					new SqlParameter("@UR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.UR_User;
            parameters[1].Value = model.UR_Role;
            // @UR_Code is the last array entry, so keep it at index 2 to match the array order.
            parameters[2].Value = model.UR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int UR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_UserRole ");
            strSql.Append(" where UR_Code=@UR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = UR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// UR_Codelist is inserted into IN (...) as is. It must be a non-empty comma-separated list
        /// such as "4,9".
        /// </summary>
        public bool DeleteList(string UR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_UserRole ");
            strSql.Append(" where UR_Code in (" + UR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code does not exist.
        /// </summary>
        public Ixtalix.Model.UserRole GetModel(int UR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UR_Code,UR_User,UR_Role from TB_UserRole ");
            strSql.Append(" where UR_Code=@UR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = UR_Code;

            Ixtalix.Model.UserRole model = new Ixtalix.Model.UserRole();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. DBNull columns become "" via ToString and are skipped,
        /// so the properties keep their defaults.
        /// </summary>
        public Ixtalix.Model.UserRole DataRowToModel(DataRow row) {
            Ixtalix.Model.UserRole model = new Ixtalix.Model.UserRole();
            if (row != null) {
                if (row["UR_Code"] != null && row["UR_Code"].ToString() != "") {
                    model.UR_Code = int.Parse(row["UR_Code"].ToString());
                }
                if (row["UR_User"] != null && row["UR_User"].ToString() != "") {
                    model.UR_User = int.Parse(row["UR_User"].ToString());
                }
                if (row["UR_Role"] != null && row["UR_Role"].ToString() != "") {
                    model.UR_Role = int.Parse(row["UR_Role"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// Empty or blank strWhere means no filter. Null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UR_Code,UR_User,UR_Role ");
            strSql.Append(" FROM TB_UserRole ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no row limit. filedOrder must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" UR_Code,UR_User,UR_Role ");
            strSql.Append(" FROM TB_UserRole ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_UserRole ");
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
        /// The page covers rows numbered startIndex..endIndex inclusive, counted from 1 after
        /// strWhere is applied.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix, so it must start with a TB_UserRole column.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.UR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_UserRole T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Removes every role link of the user. Returns false when the user had none.
        /// </summary>
        public bool DeleteByUser(int UR_User) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_UserRole ");
            strSql.Append(" where UR_User=@UR_User");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_User", SqlDbType.Int,4)			};
            parameters[0].Value = UR_User;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// When a user has several roles, the one with the lowest UR_Code wins. The scalar is
        /// returned unconverted, so the caller handles conversion and the no-row case.
        /// </summary>
        public object GetRoleByUser(int UR_User) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UR_Role from TB_UserRole ");
            strSql.Append(" where UR_User=@UR_User");
            strSql.Append(" order by UR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_User", SqlDbType.Int,4)			};
            parameters[0].Value = UR_User;

            return DbHelperSQL.GetSingle(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Paged like GetListByPage, but it adds person and role-name columns.
        /// </summary>
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Because of the "T." prefix, sorting through this parameter can only use
                // TB_UserRole columns, not person or role columns.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.UR_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_User, P.PS_Name, P.PS_Lock, R.RI_Name ");
            // Left joins keep links whose person or role row is missing, with those columns null.
            // strWhere may refer to aliases T, P and R.
            strSql.Append(" from TB_UserRole T left join TB_Person P on T.UR_User=P.PS_Code left join TB_RoleInfo R on T.UR_Role=R.RI_Code ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
