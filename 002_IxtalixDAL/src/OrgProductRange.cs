using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_OrgProductRange, one row per ORP_User, ORP_Org and ORP_Product
    /// combination.
    /// </summary>
    public class OrgProductRange {
        public OrgProductRange() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ORP_Code", "TB_OrgProductRange");
        }

        public bool Exists(int ORP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_OrgProductRange");
            strSql.Append(" where ORP_Code=@ORP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ORP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ORP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Unlike the other Add methods, no identity is selected. The caller only learns whether a
        /// row was written, not the new ORP_Code.
        /// </summary>
        public bool Add(Ixtalix.Model.OrgProductRange model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_OrgProductRange(");
            strSql.Append("ORP_User,ORP_Org,ORP_Product)");
            strSql.Append(" values (");
            strSql.Append("@ORP_User,@ORP_Org,@ORP_Product)");
            SqlParameter[] parameters = {
					new SqlParameter("@ORP_User", SqlDbType.Int,4),
					new SqlParameter("@ORP_Org", SqlDbType.Int,4),
					new SqlParameter("@ORP_Product", SqlDbType.Int,4)};
            parameters[0].Value = model.ORP_User;
            parameters[1].Value = model.ORP_Org;
            parameters[2].Value = model.ORP_Product;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Overwrites user, org and product on the row matching model.ORP_Code. Returns false when
        /// the code matches nothing.
        /// </summary>
        public bool Update(Ixtalix.Model.OrgProductRange model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_OrgProductRange set ");
            strSql.Append("ORP_User=@ORP_User,");
            strSql.Append("ORP_Org=@ORP_Org,");
            strSql.Append("ORP_Product=@ORP_Product");
            strSql.Append(" where ORP_Code=@ORP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ORP_User", SqlDbType.Int,4),
					new SqlParameter("@ORP_Org", SqlDbType.Int,4),
					new SqlParameter("@ORP_Product", SqlDbType.Int,4),
					new SqlParameter("@ORP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.ORP_User;
            parameters[1].Value = model.ORP_Org;
            parameters[2].Value = model.ORP_Product;
            parameters[3].Value = model.ORP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ORP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OrgProductRange ");
            strSql.Append(" where ORP_Code=@ORP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ORP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ORP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// ORP_Codelist goes inside IN ( ) verbatim; for example, "2,7" deletes two rows. It must
        /// be a non-empty comma-separated list.
        /// </summary>
        public bool DeleteList(string ORP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OrgProductRange ");
            strSql.Append(" where ORP_Code in (" + ORP_Codelist + ")  ");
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
        public Ixtalix.Model.OrgProductRange GetModel(int ORP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ORP_Code,ORP_User,ORP_Org,ORP_Product from TB_OrgProductRange ");
            strSql.Append(" where ORP_Code=@ORP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ORP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ORP_Code;

            Ixtalix.Model.OrgProductRange model = new Ixtalix.Model.OrgProductRange();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model of defaults. A column holding DBNull renders as "" and is
        /// skipped, so the field keeps its default.
        /// </summary>
        public Ixtalix.Model.OrgProductRange DataRowToModel(DataRow row) {
            Ixtalix.Model.OrgProductRange model = new Ixtalix.Model.OrgProductRange();
            if (row != null) {
                if (row["ORP_Code"] != null && row["ORP_Code"].ToString() != "") {
                    model.ORP_Code = int.Parse(row["ORP_Code"].ToString());
                }
                if (row["ORP_User"] != null && row["ORP_User"].ToString() != "") {
                    model.ORP_User = int.Parse(row["ORP_User"].ToString());
                }
                if (row["ORP_Org"] != null && row["ORP_Org"].ToString() != "") {
                    model.ORP_Org = int.Parse(row["ORP_Org"].ToString());
                }
                if (row["ORP_Product"] != null && row["ORP_Product"].ToString() != "") {
                    model.ORP_Product = int.Parse(row["ORP_Product"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null, since Trim is called on it. A blank value returns all rows.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ORP_Code,ORP_User,ORP_Org,ORP_Product ");
            strSql.Append(" FROM TB_OrgProductRange ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less omits TOP. filedOrder always follows "order by" and must not be
        /// blank.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ORP_Code,ORP_User,ORP_Org,ORP_Product ");
            strSql.Append(" FROM TB_OrgProductRange ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A blank strWhere counts the whole table.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_OrgProductRange ");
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
        /// Rows are numbered from 1 with inclusive bounds, so page 2 at 25 rows per page is 26 to
        /// 50. strWhere filters before numbering.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // The "T." prefix applies to the first orderby column only.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // A blank orderby numbers the highest ORP_Code first.
                strSql.Append("order by T.ORP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_OrgProductRange T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
