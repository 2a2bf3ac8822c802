using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_RoleMenu rows, keyed by the identity column RM_Code. Each method builds
    /// one SQL statement and runs it through DbHelperSQL.
    /// </summary>
    public class RoleMenu {
        public RoleMenu() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("RM_Code", "TB_RoleMenu");
        }

        public bool Exists(int RM_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_RoleMenu");
            strSql.Append(" where RM_Code=@RM_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@RM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = RM_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.RoleMenu model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_RoleMenu(");
            strSql.Append("RM_Role,RM_Menu,RM_Permission)");
            strSql.Append(" values (");
            strSql.Append("@RM_Role,@RM_Menu,@RM_Permission)");
            // RM_Code is not inserted. This trailing select returns the identity value the insert
            // produced in this session, and Add hands that back as the new key.
            strSql.Append(";select @@IDENTITY");
            // RM_Permission is sent with size 10, so SqlParameter cuts a longer string to 10
            // characters instead of rejecting it.
            SqlParameter[] parameters = {
					new SqlParameter("@RM_Role", SqlDbType.Int,4),
					new SqlParameter("@RM_Menu", SqlDbType.Int,4),
					new SqlParameter("@RM_Permission", SqlDbType.NVarChar,10)};
            parameters[0].Value = model.RM_Role;
            parameters[1].Value = model.RM_Menu;
            parameters[2].Value = model.RM_Permission;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0, so 0 means no key came back. @@IDENTITY arrives as a
            // decimal, which Convert.ToInt32 narrows.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every non-key column from the model. Returns true only when a row with
        /// model.RM_Code existed.
        /// </summary>
        public bool Update(Ixtalix.Model.RoleMenu model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_RoleMenu set ");
            strSql.Append("RM_Role=@RM_Role,");
            strSql.Append("RM_Menu=@RM_Menu,");
            strSql.Append("RM_Permission=@RM_Permission");
            strSql.Append(" where RM_Code=@RM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@RM_Role", SqlDbType.Int,4),
					new SqlParameter("@RM_Menu", SqlDbType.Int,4),
					new SqlParameter("@RM_Permission", SqlDbType.NVarChar,10),
					new SqlParameter("@RM_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.RM_Role;
            parameters[1].Value = model.RM_Menu;
            parameters[2].Value = model.RM_Permission;
            parameters[3].Value = model.RM_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int RM_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_RoleMenu ");
            strSql.Append(" where RM_Code=@RM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@RM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = RM_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string RM_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_RoleMenu ");
            // RM_Codelist is pasted into the parentheses as SQL text, so it must be a
            // comma-separated list of codes such as "3,7,12". An empty string gives "in ()", which
            // SQL Server rejects.
            strSql.Append(" where RM_Code in (" + RM_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.RoleMenu GetModel(int RM_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 RM_Code,RM_Role,RM_Menu,RM_Permission from TB_RoleMenu ");
            strSql.Append(" where RM_Code=@RM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@RM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = RM_Code;

            Ixtalix.Model.RoleMenu model = new Ixtalix.Model.RoleMenu();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when the code is not found.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Converts one result row. A null row yields a model holding only default values.
        /// </summary>
        public Ixtalix.Model.RoleMenu DataRowToModel(DataRow row) {
            Ixtalix.Model.RoleMenu model = new Ixtalix.Model.RoleMenu();
            if (row != null) {
                // A database NULL comes back as DBNull.Value, whose ToString is empty. The int
                // field then keeps its default instead of failing in int.Parse.
                if (row["RM_Code"] != null && row["RM_Code"].ToString() != "") {
                    model.RM_Code = int.Parse(row["RM_Code"].ToString());
                }
                if (row["RM_Role"] != null && row["RM_Role"].ToString() != "") {
                    model.RM_Role = int.Parse(row["RM_Role"].ToString());
                }
                if (row["RM_Menu"] != null && row["RM_Menu"].ToString() != "") {
                    model.RM_Menu = int.Parse(row["RM_Menu"].ToString());
                }
                // A NULL permission becomes an empty string here, not null.
                if (row["RM_Permission"] != null) {
                    model.RM_Permission = row["RM_Permission"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended as raw SQL after "where". It must not be null, because Trim would
        /// throw; a blank value means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select RM_Code,RM_Role,RM_Menu,RM_Permission ");
            strSql.Append(" FROM TB_RoleMenu ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns all rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" RM_Code,RM_Role,RM_Menu,RM_Permission ");
            strSql.Append(" FROM TB_RoleMenu ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required. An empty value leaves a bare "order by" and the statement
            // fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_RoleMenu ");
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
        /// Returns rows whose 1-based ROW_NUMBER lies between startIndex and endIndex inclusive.
        /// For page 3 of size 10, pass 21 and 30. Each result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column gets the "T." prefix, so orderby is meant to be one column
                // with an optional direction, e.g. "RM_Menu asc".
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes come first.
                strSql.Append("order by T.RM_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_RoleMenu T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
