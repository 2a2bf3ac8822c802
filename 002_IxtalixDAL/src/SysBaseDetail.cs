using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_SysBaseDetail rows, keyed by the identity column SBD_DetailCode. Each row
    /// belongs to a group named by SBD_BaseID and is ranked within it by SBD_Order.
    /// </summary>
    public class SysBaseDetail {
        public SysBaseDetail() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("SBD_DetailCode", "TB_SysBaseDetail");
        }

        public bool Exists(int SBD_DetailCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_SysBaseDetail");
            strSql.Append(" where SBD_DetailCode=@SBD_DetailCode");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@SBD_DetailCode", SqlDbType.Int,4)			};
            parameters[0].Value = SBD_DetailCode;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.SysBaseDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_SysBaseDetail(");
            strSql.Append("SBD_BaseID,SBD_Value,SBD_UseFlag,SBD_Order)");
            strSql.Append(" values (");
            strSql.Append("@SBD_BaseID,@SBD_Value,@SBD_UseFlag,@SBD_Order)");
            // SBD_DetailCode is not inserted. This trailing select returns the identity value the
            // insert produced in this session, and Add returns that as the new key.
            strSql.Append(";select @@IDENTITY");
            // SBD_Value is sent with size 200, so SqlParameter cuts a longer string to 200
            // characters instead of rejecting it.
            SqlParameter[] parameters = {
					new SqlParameter("@SBD_BaseID", SqlDbType.Int,4),
					new SqlParameter("@SBD_Value", SqlDbType.NVarChar,200),
					new SqlParameter("@SBD_UseFlag", SqlDbType.Int,4),
					new SqlParameter("@SBD_Order", SqlDbType.Int,4)};
            parameters[0].Value = model.SBD_BaseID;
            parameters[1].Value = model.SBD_Value;
            parameters[2].Value = model.SBD_UseFlag;
            parameters[3].Value = model.SBD_Order;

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
        /// Overwrites all four non-key columns, including SBD_BaseID, so a row can move to another
        /// group. Returns true only when model.SBD_DetailCode matched a row.
        /// </summary>
        public bool Update(Ixtalix.Model.SysBaseDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_SysBaseDetail set ");
            strSql.Append("SBD_BaseID=@SBD_BaseID,");
            strSql.Append("SBD_Value=@SBD_Value,");
            strSql.Append("SBD_UseFlag=@SBD_UseFlag,");
            strSql.Append("SBD_Order=@SBD_Order");
            strSql.Append(" where SBD_DetailCode=@SBD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBD_BaseID", SqlDbType.Int,4),
					new SqlParameter("@SBD_Value", SqlDbType.NVarChar,200),
					new SqlParameter("@SBD_UseFlag", SqlDbType.Int,4),
					new SqlParameter("@SBD_Order", SqlDbType.Int,4),
					new SqlParameter("@SBD_DetailCode", SqlDbType.Int,4)};
            parameters[0].Value = model.SBD_BaseID;
            parameters[1].Value = model.SBD_Value;
            parameters[2].Value = model.SBD_UseFlag;
            parameters[3].Value = model.SBD_Order;
            parameters[4].Value = model.SBD_DetailCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int SBD_DetailCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_SysBaseDetail ");
            strSql.Append(" where SBD_DetailCode=@SBD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBD_DetailCode", SqlDbType.Int,4)			};
            parameters[0].Value = SBD_DetailCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string SBD_DetailCodelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_SysBaseDetail ");
            // The list is pasted into the parentheses as SQL text and must look like "4,9,15". An
            // empty string gives "in ()", which SQL Server rejects.
            strSql.Append(" where SBD_DetailCode in (" + SBD_DetailCodelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.SysBaseDetail GetModel(int SBD_DetailCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 SBD_DetailCode,SBD_BaseID,SBD_Value,SBD_UseFlag,SBD_Order from TB_SysBaseDetail ");
            strSql.Append(" where SBD_DetailCode=@SBD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBD_DetailCode", SqlDbType.Int,4)			};
            parameters[0].Value = SBD_DetailCode;

            Ixtalix.Model.SysBaseDetail model = new Ixtalix.Model.SysBaseDetail();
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
        public Ixtalix.Model.SysBaseDetail DataRowToModel(DataRow row) {
            Ixtalix.Model.SysBaseDetail model = new Ixtalix.Model.SysBaseDetail();
            if (row != null) {
                // A database NULL reads as DBNull.Value with an empty ToString, so the int fields
                // keep their defaults instead of failing in int.Parse.
                if (row["SBD_DetailCode"] != null && row["SBD_DetailCode"].ToString() != "") {
                    model.SBD_DetailCode = int.Parse(row["SBD_DetailCode"].ToString());
                }
                if (row["SBD_BaseID"] != null && row["SBD_BaseID"].ToString() != "") {
                    model.SBD_BaseID = int.Parse(row["SBD_BaseID"].ToString());
                }
                // A NULL value becomes an empty string here, not null.
                if (row["SBD_Value"] != null) {
                    model.SBD_Value = row["SBD_Value"].ToString();
                }
                if (row["SBD_UseFlag"] != null && row["SBD_UseFlag"].ToString() != "") {
                    model.SBD_UseFlag = int.Parse(row["SBD_UseFlag"].ToString());
                }
                if (row["SBD_Order"] != null && row["SBD_Order"].ToString() != "") {
                    model.SBD_Order = int.Parse(row["SBD_Order"].ToString());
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
            strSql.Append("select SBD_DetailCode,SBD_BaseID,SBD_Value,SBD_UseFlag,SBD_Order ");
            strSql.Append(" FROM TB_SysBaseDetail ");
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
            strSql.Append(" SBD_DetailCode,SBD_BaseID,SBD_Value,SBD_UseFlag,SBD_Order ");
            strSql.Append(" FROM TB_SysBaseDetail ");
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
            strSql.Append("select count(1) FROM TB_SysBaseDetail ");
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
        /// For page 2 of size 20, pass 21 and 40. Each result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column gets the "T." prefix, so orderby should be one column with
                // an optional direction, e.g. "SBD_Order asc".
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes come first.
                strSql.Append("order by T.SBD_DetailCode desc");
            }
            strSql.Append(")AS Row, T.*  from TB_SysBaseDetail T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns every row of one group, including rows whose SBD_UseFlag is off. An unknown
        /// group gives an empty table.
        /// </summary>
        public DataSet GetListByBaseID(int nBaseID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SBD_DetailCode,SBD_BaseID,SBD_Value,SBD_UseFlag,SBD_Order ");
            strSql.Append(" FROM TB_SysBaseDetail ");
            strSql.Append(" where SBD_BaseID=@SBD_BaseID");
            // SBD_DetailCode breaks ties between equal SBD_Order values, so the order stays the
            // same from call to call.
            strSql.Append(" order by SBD_Order,SBD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@SBD_BaseID", SqlDbType.Int,4)			};
            parameters[0].Value = nBaseID;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
