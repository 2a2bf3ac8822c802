using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_WeekReportProduct, which pairs a WRP_Calendar with a WRP_Product under
    /// the identity key WRP_Code.
    /// </summary>
    public class WeekReportProduct {
        public WeekReportProduct() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("WRP_Code", "TB_WeekReportProduct");
        }

        public bool Exists(int WRP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_WeekReportProduct");
            strSql.Append(" where WRP_Code=@WRP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@WRP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WRP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public bool Add(Ixtalix.Model.WeekReportProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_WeekReportProduct(");
            strSql.Append("WRP_Calendar,WRP_Product)");
            strSql.Append(" values (");
            strSql.Append("@WRP_Calendar,@WRP_Product)");
            // The identity is read in the same batch as the insert. Add returns true whenever a
            // value comes back, and the key itself is not returned.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@WRP_Calendar", SqlDbType.Int,4),
					new SqlParameter("@WRP_Product", SqlDbType.Int,4)};
            parameters[0].Value = model.WRP_Calendar;
            parameters[1].Value = model.WRP_Product;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }
        public bool Update(Ixtalix.Model.WeekReportProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_WeekReportProduct set ");
            strSql.Append("WRP_Calendar=@WRP_Calendar,");
            strSql.Append("WRP_Product=@WRP_Product");
            strSql.Append(" where WRP_Code=@WRP_Code");
            // @WRP_Code must stay at index 2 to match the assignment below.
            SqlParameter[] parameters = {
					new SqlParameter("@WRP_Calendar", SqlDbType.Int,4),
					new SqlParameter("@WRP_Product", SqlDbType.Int,4),
					new SqlParameter("@WRP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.WRP_Calendar;
            parameters[1].Value = model.WRP_Product;
            parameters[2].Value = model.WRP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Returns false when no row has this WRP_Code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int WRP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReportProduct ");
            strSql.Append(" where WRP_Code=@WRP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WRP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WRP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// WRP_Codelist is inserted verbatim, so it must be comma-separated codes such as "4,9". An
        /// empty value yields "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string WRP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReportProduct ");
            strSql.Append(" where WRP_Code in (" + WRP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.WeekReportProduct GetModel(int WRP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 WRP_Code,WRP_Calendar,WRP_Product from TB_WeekReportProduct ");
            strSql.Append(" where WRP_Code=@WRP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WRP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WRP_Code;

            Ixtalix.Model.WeekReportProduct model = new Ixtalix.Model.WeekReportProduct();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, the method returns null, not a default model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row needs the WRP_Code, WRP_Calendar and WRP_Product columns. NULL values read as ""
        /// and leave the int fields at their defaults.
        /// </summary>
        public Ixtalix.Model.WeekReportProduct DataRowToModel(DataRow row) {
            Ixtalix.Model.WeekReportProduct model = new Ixtalix.Model.WeekReportProduct();
            if (row != null) {
                if (row["WRP_Code"] != null && row["WRP_Code"].ToString() != "") {
                    model.WRP_Code = int.Parse(row["WRP_Code"].ToString());
                }
                if (row["WRP_Calendar"] != null && row["WRP_Calendar"].ToString() != "") {
                    model.WRP_Calendar = int.Parse(row["WRP_Calendar"].ToString());
                }
                if (row["WRP_Product"] != null && row["WRP_Product"].ToString() != "") {
                    model.WRP_Product = int.Parse(row["WRP_Product"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select WRP_Code,WRP_Calendar,WRP_Product ");
            strSql.Append(" FROM TB_WeekReportProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// When Top &lt;= 0, all rows are returned. filedOrder is required, because "order by" is
        /// always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" WRP_Code,WRP_Calendar,WRP_Product ");
            strSql.Append(" FROM TB_WeekReportProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_WeekReportProduct ");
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
        /// The bounds are inclusive and 1-based. For example, startIndex 1 and endIndex 10 give the
        /// first ten rows. A blank orderby sorts by WRP_Code descending, and any supplied orderby
        /// gets the "T." prefix.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.WRP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_WeekReportProduct T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
