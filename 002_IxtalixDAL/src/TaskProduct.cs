using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TaskProduct. Every query goes through DbHelperSQL, and key lookups bind
    /// TP_Code as a 4-byte int parameter.
    /// </summary>
    public class TaskProduct {
        public TaskProduct() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TP_Code", "TB_TaskProduct");
        }

        public bool Exists(int TP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TaskProduct");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TaskProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TaskProduct(");
            strSql.Append("TP_Calendar,TP_Product)");
            strSql.Append(" values (");
            strSql.Append("@TP_Calendar,@TP_Product)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Calendar", SqlDbType.Int,4),
					new SqlParameter("@TP_Product", SqlDbType.Int,4)};
            parameters[0].Value = model.TP_Calendar;
            parameters[1].Value = model.TP_Product;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Writes both columns to the row whose TP_Code equals model.TP_Code. False means no row
        /// matched; it is not an error.
        /// </summary>
        public bool Update(Ixtalix.Model.TaskProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TaskProduct set ");
            strSql.Append("TP_Calendar=@TP_Calendar,");
            strSql.Append("TP_Product=@TP_Product");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Calendar", SqlDbType.Int,4),
					new SqlParameter("@TP_Product", SqlDbType.Int,4),
					new SqlParameter("@TP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TP_Calendar;
            parameters[1].Value = model.TP_Product;
            parameters[2].Value = model.TP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskProduct ");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TP_Codelist is pasted into the IN list as SQL text, so it must be a non-empty
        /// comma-separated list such as "3,7,12". An empty string produces "in ()" and the
        /// statement fails. Returns true when at least one row was removed.
        /// </summary>
        public bool DeleteList(string TP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskProduct ");
            strSql.Append(" where TP_Code in (" + TP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TaskProduct GetModel(int TP_Code) {

            StringBuilder strSql = new StringBuilder();
            // Only the first matching row is mapped. Returns null when none match.
            strSql.Append("select  top 1 TP_Code,TP_Calendar,TP_Product from TB_TaskProduct ");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model with every field at its default. DBNull.ToString() returns "",
        /// so the empty-string checks skip SQL NULLs and keep the default instead of letting
        /// int.Parse throw.
        /// </summary>
        public Ixtalix.Model.TaskProduct DataRowToModel(DataRow row) {
            Ixtalix.Model.TaskProduct model = new Ixtalix.Model.TaskProduct();
            if (row != null) {
                if (row["TP_Code"] != null && row["TP_Code"].ToString() != "") {
                    model.TP_Code = int.Parse(row["TP_Code"].ToString());
                }
                if (row["TP_Calendar"] != null && row["TP_Calendar"].ToString() != "") {
                    model.TP_Calendar = int.Parse(row["TP_Calendar"].ToString());
                }
                if (row["TP_Product"] != null && row["TP_Product"].ToString() != "") {
                    model.TP_Product = int.Parse(row["TP_Product"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TP_Code,TP_Calendar,TP_Product ");
            strSql.Append(" FROM TB_TaskProduct ");
            // strWhere is appended verbatim after "where". It must not be null, because Trim is
            // called on it. An all-blank string means no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns all rows. filedOrder is always appended, so it must name
            // at least one column.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TP_Code,TP_Calendar,TP_Product ");
            strSql.Append(" FROM TB_TaskProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TaskProduct ");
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
        /// ROW_NUMBER counts from 1 and "between" includes both ends. For example, startIndex 11
        /// and endIndex 20 return rows 11 to 20, which is page 2 at 10 rows per page. Each row also
        /// carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby is prefixed with "T.", so it must begin with a column of the table, such
                // as "TP_Product asc". A blank value falls back to the highest code first. A null
                // value throws in Trim before IsNullOrEmpty runs.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TaskProduct T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
