using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CalendarProduct rows, each linking a CP_Calendar value to a CP_Product
    /// value under the key CP_Code.
    /// </summary>
    public class CalendarProduct {
        public CalendarProduct() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CP_Code", "TB_CalendarProduct");
        }

        public bool Exists(int CP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CalendarProduct");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// CP_Code is not sent, so the database supplies it. Returns true when at least one row was
        /// inserted; the new key is not returned.
        /// </summary>
        public bool Add(Ixtalix.Model.CalendarProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CalendarProduct(");
            strSql.Append("CP_Calendar,CP_Product)");
            strSql.Append(" values (");
            strSql.Append("@CP_Calendar,@CP_Product)");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Calendar", SqlDbType.Int,4),
					new SqlParameter("@CP_Product", SqlDbType.Int,4)};
            parameters[0].Value = model.CP_Calendar;
            parameters[1].Value = model.CP_Product;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Every column is overwritten from the model. Returns false when no row has model.CP_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.CalendarProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CalendarProduct set ");
            strSql.Append("CP_Calendar=@CP_Calendar,");
            strSql.Append("CP_Product=@CP_Product");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Calendar", SqlDbType.Int,4),
					new SqlParameter("@CP_Product", SqlDbType.Int,4),
					new SqlParameter("@CP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.CP_Calendar;
            parameters[1].Value = model.CP_Product;
            parameters[2].Value = model.CP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had this CP_Code, so a repeated delete of the same code
        /// returns false.
        /// </summary>
        public bool Delete(int CP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarProduct ");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string CP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarProduct ");
            // CP_Codelist becomes the body of the IN list as written, so it must be
            // comma-separated integers such as "3,7,9". An empty string gives "in ()", which SQL
            // Server rejects.
            strSql.Append(" where CP_Code in (" + CP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches, never an empty model.
        /// </summary>
        public Ixtalix.Model.CalendarProduct GetModel(int CP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CP_Code,CP_Calendar,CP_Product from TB_CalendarProduct ");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Row values that are DBNull turn into "" through ToString and are skipped, so those
        /// fields keep the model's defaults. Indexing a column the row does not have throws.
        /// </summary>
        public Ixtalix.Model.CalendarProduct DataRowToModel(DataRow row) {
            Ixtalix.Model.CalendarProduct model = new Ixtalix.Model.CalendarProduct();
            if (row != null) {
                if (row["CP_Code"] != null && row["CP_Code"].ToString() != "") {
                    model.CP_Code = int.Parse(row["CP_Code"].ToString());
                }
                if (row["CP_Calendar"] != null && row["CP_Calendar"].ToString() != "") {
                    model.CP_Calendar = int.Parse(row["CP_Calendar"].ToString());
                }
                if (row["CP_Product"] != null && row["CP_Product"].ToString() != "") {
                    model.CP_Product = int.Parse(row["CP_Product"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CP_Code,CP_Calendar,CP_Product ");
            strSql.Append(" FROM TB_CalendarProduct ");
            // strWhere is a bare predicate without the WHERE keyword, and "" means no filter. Null
            // throws on Trim.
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
            strSql.Append(" CP_Code,CP_Calendar,CP_Product ");
            strSql.Append(" FROM TB_CalendarProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must be a non-empty ORDER BY list. An empty
            // value leaves a dangling "order by".
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CalendarProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // Treats a null scalar as a count of zero.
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
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the start of orderby gets the T. prefix, so it must begin with a column of
                // TB_CalendarProduct, e.g. "CP_Product asc" becomes "T.CP_Product asc".
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CalendarProduct T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // The filter runs inside the subquery before paging, so row numbers count only the
                // matching rows.
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER starts at 1 and BETWEEN includes both ends: 11 and 20 return ten rows.
            // The result also carries the extra Row column.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
