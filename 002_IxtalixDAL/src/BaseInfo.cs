using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BaseInfo, keyed by BI_BaseCode. Each method builds one SQL statement and
    /// runs it through DbHelperSQL.
    /// </summary>
    public class BaseInfo {
        public BaseInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BI_BaseCode", "TB_BaseInfo");
        }

        public bool Exists(int BI_BaseCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BaseInfo");
            strSql.Append(" where BI_BaseCode=@BI_BaseCode");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BI_BaseCode", SqlDbType.Int,4)			};
            parameters[0].Value = BI_BaseCode;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// BI_BaseCode is not inserted. The trailing select returns the key the database generated,
        /// in the same round trip. A null result is returned as 0.
        /// </summary>
        public int Add(Ixtalix.Model.BaseInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BaseInfo(");
            strSql.Append("BI_Name,BI_Remark,BI_UseFlag)");
            strSql.Append(" values (");
            strSql.Append("@BI_Name,@BI_Remark,@BI_UseFlag)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@BI_Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@BI_UseFlag", SqlDbType.Int,4)};
            // A null string here leaves the parameter without a value, and the statement fails for
            // a missing parameter. DBNull.Value stores NULL.
            parameters[0].Value = model.BI_Name;
            parameters[1].Value = model.BI_Remark;
            parameters[2].Value = model.BI_UseFlag;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column is written from the model, so fields left unset overwrite the stored
        /// values. Returns false when no row has this BI_BaseCode.
        /// </summary>
        public bool Update(Ixtalix.Model.BaseInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BaseInfo set ");
            strSql.Append("BI_Name=@BI_Name,");
            strSql.Append("BI_Remark=@BI_Remark,");
            strSql.Append("BI_UseFlag=@BI_UseFlag");
            strSql.Append(" where BI_BaseCode=@BI_BaseCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@BI_Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@BI_UseFlag", SqlDbType.Int,4),
					new SqlParameter("@BI_BaseCode", SqlDbType.Int,4)};
            parameters[0].Value = model.BI_Name;
            parameters[1].Value = model.BI_Remark;
            parameters[2].Value = model.BI_UseFlag;
            parameters[3].Value = model.BI_BaseCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BI_BaseCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BaseInfo ");
            strSql.Append(" where BI_BaseCode=@BI_BaseCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BI_BaseCode", SqlDbType.Int,4)			};
            parameters[0].Value = BI_BaseCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string BI_BaseCodelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BaseInfo ");
            // The list goes inside in(...) as written, so it must be comma-separated codes.
            // Returns true if at least one row was removed.
            strSql.Append(" where BI_BaseCode in (" + BI_BaseCodelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BaseInfo GetModel(int BI_BaseCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BI_BaseCode,BI_Name,BI_Remark,BI_UseFlag from TB_BaseInfo ");
            strSql.Append(" where BI_BaseCode=@BI_BaseCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BI_BaseCode", SqlDbType.Int,4)			};
            parameters[0].Value = BI_BaseCode;

            Ixtalix.Model.BaseInfo model = new Ixtalix.Model.BaseInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row gives null, not an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Indexing a DataRow gives DBNull.Value for SQL NULL, never null, and DBNull converts to
        /// an empty string. So a NULL number is skipped and keeps the model default, while NULL
        /// text becomes an empty string. A column absent from the row throws instead.
        /// </summary>
        public Ixtalix.Model.BaseInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.BaseInfo model = new Ixtalix.Model.BaseInfo();
            if (row != null) {
                if (row["BI_BaseCode"] != null && row["BI_BaseCode"].ToString() != "") {
                    model.BI_BaseCode = int.Parse(row["BI_BaseCode"].ToString());
                }
                if (row["BI_Name"] != null) {
                    model.BI_Name = row["BI_Name"].ToString();
                }
                if (row["BI_Remark"] != null) {
                    model.BI_Remark = row["BI_Remark"].ToString();
                }
                if (row["BI_UseFlag"] != null && row["BI_UseFlag"].ToString() != "") {
                    model.BI_UseFlag = int.Parse(row["BI_UseFlag"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null because it is trimmed. A blank value returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BI_BaseCode,BI_Name,BI_Remark,BI_UseFlag ");
            strSql.Append(" FROM TB_BaseInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less places no row limit.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BI_BaseCode,BI_Name,BI_Remark,BI_UseFlag ");
            strSql.Append(" FROM TB_BaseInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BaseInfo ");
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
        /// ROW_NUMBER counts from 1 and BETWEEN includes both ends, so both indexes are 1-based and
        /// inclusive. For example, page 3 with 10 rows per page is startIndex 21 and endIndex 30.
        /// The filter sits inside the subquery, so only matching rows are numbered.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // The text is prefixed with "T.", so it must begin with a TB_BaseInfo column and
                // may end in "desc". A blank value falls back to the highest code first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BI_BaseCode desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BaseInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetTreeList() {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BI_BaseCode,BI_Name,BI_Remark,BI_UseFlag ");
            strSql.Append(" FROM TB_BaseInfo ");
            strSql.Append(" order by BI_BaseCode");
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
