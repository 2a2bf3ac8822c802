using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ProductRange, which links a PR_User to a PR_Product.
    /// </summary>
    public class ProductRange {
        public ProductRange() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("PR_Code", "TB_ProductRange");
        }

        public bool Exists(int PR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ProductRange");
            strSql.Append(" where PR_Code=@PR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@PR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// PR_Code is left to the database and is not returned. Unlike the other Add methods, this
        /// one only reports whether a row was inserted.
        /// </summary>
        public bool Add(Ixtalix.Model.ProductRange model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ProductRange(");
            strSql.Append("PR_User,PR_Product)");
            strSql.Append(" values (");
            strSql.Append("@PR_User,@PR_Product)");
            SqlParameter[] parameters = {
					new SqlParameter("@PR_User", SqlDbType.Int,4),
					new SqlParameter("@PR_Product", SqlDbType.Int,4)};
            parameters[0].Value = model.PR_User;
            parameters[1].Value = model.PR_Product;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Rewrites both columns of the row with model.PR_Code. Returns false when that code does
        /// not exist.
        /// </summary>
        public bool Update(Ixtalix.Model.ProductRange model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ProductRange set ");
            strSql.Append("PR_User=@PR_User,");
            strSql.Append("PR_Product=@PR_Product");
            strSql.Append(" where PR_Code=@PR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PR_User", SqlDbType.Int,4),
					new SqlParameter("@PR_Product", SqlDbType.Int,4),
					new SqlParameter("@PR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.PR_User;
            parameters[1].Value = model.PR_Product;
            parameters[2].Value = model.PR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Removes one row by PR_Code and returns true only if a row was deleted.
        /// </summary>
        public bool Delete(int PR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ProductRange ");
            strSql.Append(" where PR_Code=@PR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// PR_Codelist is placed inside IN ( ) as text and must be a non-empty, comma-separated
        /// list of codes, such as "4,5". An empty string makes the statement fail.
        /// </summary>
        public bool DeleteList(string PR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ProductRange ");
            strSql.Append(" where PR_Code in (" + PR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this PR_Code.
        /// </summary>
        public Ixtalix.Model.ProductRange GetModel(int PR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 PR_Code,PR_User,PR_Product from TB_ProductRange ");
            strSql.Append(" where PR_Code=@PR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PR_Code;

            Ixtalix.Model.ProductRange model = new Ixtalix.Model.ProductRange();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL columns come back as DBNull, whose text is "", so the matching int fields keep the
        /// model defaults. A missing column throws.
        /// </summary>
        public Ixtalix.Model.ProductRange DataRowToModel(DataRow row) {
            Ixtalix.Model.ProductRange model = new Ixtalix.Model.ProductRange();
            if (row != null) {
                if (row["PR_Code"] != null && row["PR_Code"].ToString() != "") {
                    model.PR_Code = int.Parse(row["PR_Code"].ToString());
                }
                if (row["PR_User"] != null && row["PR_User"].ToString() != "") {
                    model.PR_User = int.Parse(row["PR_User"].ToString());
                }
                if (row["PR_Product"] != null && row["PR_Product"].ToString() != "") {
                    model.PR_Product = int.Parse(row["PR_Product"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended verbatim after WHERE. Blank returns all rows, and null throws on
        /// Trim().
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select PR_Code,PR_User,PR_Product ");
            strSql.Append(" FROM TB_ProductRange ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no limit. filedOrder is always appended and must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" PR_Code,PR_User,PR_Product ");
            strSql.Append(" FROM TB_ProductRange ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A null scalar from the count query is reported as 0.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ProductRange ");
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
        /// Rows numbered startIndex to endIndex inclusive, starting at 1 after filtering; for
        /// example, 1..20 is the first page of 20. Without an order, numbering runs by PR_Code
        /// descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // The "T." prefix applies only to the first column named in orderby.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.PR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ProductRange T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
