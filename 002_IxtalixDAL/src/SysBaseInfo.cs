using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_SysBaseInfo rows, keyed by the identity column SBI_BaseCode.
    /// TB_SysBaseDetail rows refer to these codes through SBD_BaseID, as the shown queries use it.
    /// </summary>
    public class SysBaseInfo {
        public SysBaseInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("SBI_BaseCode", "TB_SysBaseInfo");
        }

        public bool Exists(int SBI_BaseCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_SysBaseInfo");
            strSql.Append(" where SBI_BaseCode=@SBI_BaseCode");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@SBI_BaseCode", SqlDbType.Int,4)			};
            parameters[0].Value = SBI_BaseCode;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.SysBaseInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_SysBaseInfo(");
            strSql.Append("SBI_Name,SBI_Remark,SBI_UseFlag)");
            strSql.Append(" values (");
            strSql.Append("@SBI_Name,@SBI_Remark,@SBI_UseFlag)");
            // SBI_BaseCode is not inserted. This trailing select returns the identity value the
            // insert produced in this session, and Add returns that as the new key.
            strSql.Append(";select @@IDENTITY");
            // Parameter sizes follow the columns: 100 for SBI_Name and 500 for SBI_Remark.
            // SqlParameter cuts longer strings to those lengths.
            SqlParameter[] parameters = {
					new SqlParameter("@SBI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@SBI_Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@SBI_UseFlag", SqlDbType.Int,4)};
            parameters[0].Value = model.SBI_Name;
            parameters[1].Value = model.SBI_Remark;
            parameters[2].Value = model.SBI_UseFlag;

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
        /// Overwrites name, remark and flag from the model. Returns true only when
        /// model.SBI_BaseCode matched a row.
        /// </summary>
        public bool Update(Ixtalix.Model.SysBaseInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_SysBaseInfo set ");
            strSql.Append("SBI_Name=@SBI_Name,");
            strSql.Append("SBI_Remark=@SBI_Remark,");
            strSql.Append("SBI_UseFlag=@SBI_UseFlag");
            strSql.Append(" where SBI_BaseCode=@SBI_BaseCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@SBI_Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@SBI_UseFlag", SqlDbType.Int,4),
					new SqlParameter("@SBI_BaseCode", SqlDbType.Int,4)};
            parameters[0].Value = model.SBI_Name;
            parameters[1].Value = model.SBI_Remark;
            parameters[2].Value = model.SBI_UseFlag;
            parameters[3].Value = model.SBI_BaseCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Removes only this row. TB_SysBaseDetail rows carrying the same code in SBD_BaseID are
        /// not touched by this statement.
        /// </summary>
        public bool Delete(int SBI_BaseCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_SysBaseInfo ");
            strSql.Append(" where SBI_BaseCode=@SBI_BaseCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBI_BaseCode", SqlDbType.Int,4)			};
            parameters[0].Value = SBI_BaseCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string SBI_BaseCodelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_SysBaseInfo ");
            // The list is pasted into the parentheses as SQL text and must look like "1,2,5". An
            // empty string gives "in ()", which SQL Server rejects.
            strSql.Append(" where SBI_BaseCode in (" + SBI_BaseCodelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.SysBaseInfo GetModel(int SBI_BaseCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 SBI_BaseCode,SBI_Name,SBI_Remark,SBI_UseFlag from TB_SysBaseInfo ");
            strSql.Append(" where SBI_BaseCode=@SBI_BaseCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBI_BaseCode", SqlDbType.Int,4)			};
            parameters[0].Value = SBI_BaseCode;

            Ixtalix.Model.SysBaseInfo model = new Ixtalix.Model.SysBaseInfo();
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
        public Ixtalix.Model.SysBaseInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.SysBaseInfo model = new Ixtalix.Model.SysBaseInfo();
            if (row != null) {
                // A database NULL reads as DBNull.Value with an empty ToString, so int fields keep
                // their defaults and text fields become empty strings.
                if (row["SBI_BaseCode"] != null && row["SBI_BaseCode"].ToString() != "") {
                    model.SBI_BaseCode = int.Parse(row["SBI_BaseCode"].ToString());
                }
                if (row["SBI_Name"] != null) {
                    model.SBI_Name = row["SBI_Name"].ToString();
                }
                if (row["SBI_Remark"] != null) {
                    model.SBI_Remark = row["SBI_Remark"].ToString();
                }
                if (row["SBI_UseFlag"] != null && row["SBI_UseFlag"].ToString() != "") {
                    model.SBI_UseFlag = int.Parse(row["SBI_UseFlag"].ToString());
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
            strSql.Append("select SBI_BaseCode,SBI_Name,SBI_Remark,SBI_UseFlag ");
            strSql.Append(" FROM TB_SysBaseInfo ");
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
            strSql.Append(" SBI_BaseCode,SBI_Name,SBI_Remark,SBI_UseFlag ");
            strSql.Append(" FROM TB_SysBaseInfo ");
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
            strSql.Append("select count(1) FROM TB_SysBaseInfo ");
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
        /// For page 1 of size 15, pass 1 and 15. Each result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column gets the "T." prefix, so orderby should be one column with
                // an optional direction, e.g. "SBI_Name asc".
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes come first.
                strSql.Append("order by T.SBI_BaseCode desc");
            }
            strSql.Append(")AS Row, T.*  from TB_SysBaseInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
