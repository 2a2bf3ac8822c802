using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_UserMenuExt. Every method builds its SQL text here and hands it to
    /// DbHelperSQL.
    /// </summary>
    public class UserMenuExt {
        public UserMenuExt() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("UME_Code", "TB_UserMenuExt");
        }

        public bool Exists(int UME_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_UserMenuExt");
            strSql.Append(" where UME_Code=@UME_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@UME_Code", SqlDbType.Int,4)			};
            parameters[0].Value = UME_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one row and returns its new UME_Code. UME_Code is not in the column list, so the
        /// database generates it.
        /// </summary>
        public int Add(Ixtalix.Model.UserMenuExt model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_UserMenuExt(");
            strSql.Append("UME_User,UME_Menu,UME_Permission,UME_Exclude)");
            strSql.Append(" values (");
            strSql.Append("@UME_User,@UME_Menu,@UME_Permission,@UME_Exclude)");
            // Runs in the same batch so that GetSingle returns the generated identity rather than
            // a row count.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@UME_User", SqlDbType.Int,4),
					new SqlParameter("@UME_Menu", SqlDbType.Int,4),
					new SqlParameter("@UME_Permission", SqlDbType.NVarChar,10),
					new SqlParameter("@UME_Exclude", SqlDbType.Int,4)};
            parameters[0].Value = model.UME_User;
            parameters[1].Value = model.UME_Menu;
            parameters[2].Value = model.UME_Permission;
            parameters[3].Value = model.UME_Exclude;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is reported as 0, so callers must read 0 as "no code returned".
            if (obj == null) {
                return 0;
            } else {
                // The identity value comes back as a numeric type, so it is converted rather than
                // cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all four data columns of the row matching model.UME_Code. Returns false when
        /// no row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.UserMenuExt model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_UserMenuExt set ");
            strSql.Append("UME_User=@UME_User,");
            strSql.Append("UME_Menu=@UME_Menu,");
            strSql.Append("UME_Permission=@UME_Permission,");
            strSql.Append("UME_Exclude=@UME_Exclude");
            strSql.Append(" where UME_Code=@UME_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UME_User", SqlDbType.Int,4),
					new SqlParameter("@UME_Menu", SqlDbType.Int,4),
					new SqlParameter("@UME_Permission", SqlDbType.NVarChar,10),
					new SqlParameter("@UME_Exclude", SqlDbType.Int,4),
					new SqlParameter("@UME_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.UME_User;
            parameters[1].Value = model.UME_Menu;
            parameters[2].Value = model.UME_Permission;
            parameters[3].Value = model.UME_Exclude;
            // @UME_Code is last in the array but only appears in the WHERE clause. Keep indexes
            // aligned with the array order, not the SQL order.
            parameters[4].Value = model.UME_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int UME_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_UserMenuExt ");
            strSql.Append(" where UME_Code=@UME_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UME_Code", SqlDbType.Int,4)			};
            parameters[0].Value = UME_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// UME_Codelist is pasted between the IN parentheses unchanged. It must be a non-empty
        /// comma-separated list such as "3,7,12", because an empty string produces "in ( )", which
        /// does not parse.
        /// </summary>
        public bool DeleteList(string UME_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_UserMenuExt ");
            strSql.Append(" where UME_Code in (" + UME_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has the code, not an empty model.
        /// </summary>
        public Ixtalix.Model.UserMenuExt GetModel(int UME_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UME_Code,UME_User,UME_Menu,UME_Permission,UME_Exclude from TB_UserMenuExt ");
            strSql.Append(" where UME_Code=@UME_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UME_Code", SqlDbType.Int,4)			};
            parameters[0].Value = UME_Code;

            Ixtalix.Model.UserMenuExt model = new Ixtalix.Model.UserMenuExt();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with default property values. DBNull.ToString() is "", so null
        /// numeric columns are skipped and keep their defaults.
        /// </summary>
        public Ixtalix.Model.UserMenuExt DataRowToModel(DataRow row) {
            Ixtalix.Model.UserMenuExt model = new Ixtalix.Model.UserMenuExt();
            if (row != null) {
                if (row["UME_Code"] != null && row["UME_Code"].ToString() != "") {
                    model.UME_Code = int.Parse(row["UME_Code"].ToString());
                }
                if (row["UME_User"] != null && row["UME_User"].ToString() != "") {
                    model.UME_User = int.Parse(row["UME_User"].ToString());
                }
                if (row["UME_Menu"] != null && row["UME_Menu"].ToString() != "") {
                    model.UME_Menu = int.Parse(row["UME_Menu"].ToString());
                }
                // There is no empty check here, so a DBNull permission becomes "" rather than
                // null.
                if (row["UME_Permission"] != null) {
                    model.UME_Permission = row["UME_Permission"].ToString();
                }
                if (row["UME_Exclude"] != null && row["UME_Exclude"].ToString() != "") {
                    model.UME_Exclude = int.Parse(row["UME_Exclude"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" verbatim. Empty or blank text means no filter, and
        /// null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UME_Code,UME_User,UME_Menu,UME_Permission,UME_Exclude ");
            strSql.Append(" FROM TB_UserMenuExt ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 omits the TOP clause and returns all rows. filedOrder is required, because
        /// an empty value leaves a bare "order by".
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" UME_Code,UME_User,UME_Menu,UME_Permission,UME_Exclude ");
            strSql.Append(" FROM TB_UserMenuExt ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_UserMenuExt ");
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
        /// Returns rows whose 1-based ROW_NUMBER lies in [startIndex, endIndex], both ends
        /// inclusive. For example, with 10 rows per page, page 2 is 11..20. A "Row" column is added
        /// to the result.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // The "T." prefix is applied only to the start of orderby, so it must begin with a
                // TB_UserMenuExt column, optionally followed by asc/desc.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.UME_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_UserMenuExt T ");
            // The filter sits inside the subquery, so rows are numbered after filtering and page
            // bounds refer to filtered rows. The filter may use alias T.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
