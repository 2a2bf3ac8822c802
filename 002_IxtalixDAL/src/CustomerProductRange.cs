using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CustomerProductRange. Each call opens its own connection through
    /// DbHelperSQL, so two calls never run in one transaction.
    /// </summary>
    public class CustomerProductRange {
        public CustomerProductRange() { }

        public int GetMaxId() {
            // Returns max(CPR_Code)+1, so codes 3 and 7 give 8. An empty table makes max NULL and
            // the result 1. Add never writes CPR_Code, so this value is not used by an insert
            // here.
            return DbHelperSQL.GetMaxID("CPR_Code", "TB_CustomerProductRange");
        }

        public bool Exists(int CPR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CustomerProductRange");
            strSql.Append(" where CPR_Code=@CPR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CPR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CPR_Code;

            // count(1) returns a row even when nothing matches, so the result is true exactly when
            // the count is nonzero.
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// CPR_Code is not part of the insert, and the new code is not returned, so a caller who
        /// needs it must query for it. Returns true when a row was written.
        /// </summary>
        public bool Add(Ixtalix.Model.CustomerProductRange model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CustomerProductRange(");
            strSql.Append("CPR_User,CPR_Customer,CPR_Product)");
            strSql.Append(" values (");
            strSql.Append("@CPR_User,@CPR_Customer,@CPR_Product)");
            SqlParameter[] parameters = {
					new SqlParameter("@CPR_User", SqlDbType.Int,4),
					new SqlParameter("@CPR_Customer", SqlDbType.Int,4),
					new SqlParameter("@CPR_Product", SqlDbType.Int,4)};
            parameters[0].Value = model.CPR_User;
            parameters[1].Value = model.CPR_Customer;
            parameters[2].Value = model.CPR_Product;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Update(Ixtalix.Model.CustomerProductRange model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CustomerProductRange set ");
            strSql.Append("CPR_User=@CPR_User,");
            strSql.Append("CPR_Customer=@CPR_Customer,");
            strSql.Append("CPR_Product=@CPR_Product");
            strSql.Append(" where CPR_Code=@CPR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CPR_User", SqlDbType.Int,4),
					new SqlParameter("@CPR_Customer", SqlDbType.Int,4),
					new SqlParameter("@CPR_Product", SqlDbType.Int,4),
					new SqlParameter("@CPR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.CPR_User;
            parameters[1].Value = model.CPR_Customer;
            parameters[2].Value = model.CPR_Product;
            // CPR_Code only picks the row and is never changed. An unknown code gives false, not
            // an exception.
            parameters[3].Value = model.CPR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int CPR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerProductRange ");
            strSql.Append(" where CPR_Code=@CPR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CPR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CPR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string CPR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerProductRange ");
            // CPR_Codelist goes in as SQL text and must be integers separated by commas, such as
            // "3,7,12". An empty string produces "in ()", which SQL Server rejects.
            strSql.Append(" where CPR_Code in (" + CPR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.CustomerProductRange GetModel(int CPR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CPR_Code,CPR_User,CPR_Customer,CPR_Product from TB_CustomerProductRange ");
            strSql.Append(" where CPR_Code=@CPR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CPR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CPR_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row gives null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row returns an empty model, not null. DBNull columns turn into "" through
        /// ToString and are skipped, so their properties keep their defaults.
        /// </summary>
        public Ixtalix.Model.CustomerProductRange DataRowToModel(DataRow row) {
            Ixtalix.Model.CustomerProductRange model = new Ixtalix.Model.CustomerProductRange();
            if (row != null) {
                if (row["CPR_Code"] != null && row["CPR_Code"].ToString() != "") {
                    model.CPR_Code = int.Parse(row["CPR_Code"].ToString());
                }
                if (row["CPR_User"] != null && row["CPR_User"].ToString() != "") {
                    model.CPR_User = int.Parse(row["CPR_User"].ToString());
                }
                if (row["CPR_Customer"] != null && row["CPR_Customer"].ToString() != "") {
                    model.CPR_Customer = int.Parse(row["CPR_Customer"].ToString());
                }
                if (row["CPR_Product"] != null && row["CPR_Product"].ToString() != "") {
                    model.CPR_Product = int.Parse(row["CPR_Product"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CPR_Code,CPR_User,CPR_Customer,CPR_Product ");
            strSql.Append(" FROM TB_CustomerProductRange ");
            // strWhere must not be null; pass "" for no filter. Any other text is appended after
            // "where" as written.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less leaves the result unlimited.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CPR_Code,CPR_User,CPR_Customer,CPR_Product ");
            strSql.Append(" FROM TB_CustomerProductRange ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must be a non-empty order expression. An empty
            // one leaves a bare "order by", which fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CustomerProductRange ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // count(1) always yields one row, so this branch only covers GetSingle turning NULL
            // into null.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// startIndex and endIndex are 1-based and inclusive, so 11 and 20 return the second page
        /// of ten. With an empty orderby, rows are numbered by CPR_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby gets a "T." prefix, so its first term must be a column of this table,
                // such as "CPR_User asc". Any further term needs its own "T." prefix. A null
                // orderby or strWhere throws on Trim.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CPR_Code desc");
            }
            // Row numbers are given after strWhere filters the inner query, so startIndex and
            // endIndex count only matching rows.
            strSql.Append(")AS Row, T.*  from TB_CustomerProductRange T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
