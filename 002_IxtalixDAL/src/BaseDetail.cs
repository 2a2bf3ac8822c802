using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BaseDetail rows keyed by BD_DetailCode. Each row belongs to one group
    /// named by BD_BaseID.
    /// </summary>
    public class BaseDetail {
        public BaseDetail() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BD_DetailCode", "TB_BaseDetail");
        }

        public bool Exists(int BD_DetailCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BaseDetail");
            strSql.Append(" where BD_DetailCode=@BD_DetailCode");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BD_DetailCode", SqlDbType.Int,4)			};
            parameters[0].Value = BD_DetailCode;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.BaseDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BaseDetail(");
            strSql.Append("BD_BaseID,BD_Value,BD_UseFlag,BD_Order)");
            strSql.Append(" values (");
            strSql.Append("@BD_BaseID,@BD_Value,@BD_UseFlag,@BD_Order)");
            // @@IDENTITY is numeric, so Convert.ToInt32 turns it into the new BD_DetailCode.
            strSql.Append(";select @@IDENTITY");
            // BD_Value is declared as 200 characters, and SqlClient sends no more than that. It
            // must be non-null, since a null Value counts as an unsupplied parameter.
            SqlParameter[] parameters = {
					new SqlParameter("@BD_BaseID", SqlDbType.Int,4),
					new SqlParameter("@BD_Value", SqlDbType.NVarChar,200),
					new SqlParameter("@BD_UseFlag", SqlDbType.Int,4),
					new SqlParameter("@BD_Order", SqlDbType.Int,4)};
            parameters[0].Value = model.BD_BaseID;
            parameters[1].Value = model.BD_Value;
            parameters[2].Value = model.BD_UseFlag;
            parameters[3].Value = model.BD_Order;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result from GetSingle is returned as 0, meaning no id was read back.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column, including BD_BaseID, is taken from the model, so an incomplete model
        /// overwrites stored values. Returns false when BD_DetailCode matches no row.
        /// </summary>
        public bool Update(Ixtalix.Model.BaseDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BaseDetail set ");
            strSql.Append("BD_BaseID=@BD_BaseID,");
            strSql.Append("BD_Value=@BD_Value,");
            strSql.Append("BD_UseFlag=@BD_UseFlag,");
            strSql.Append("BD_Order=@BD_Order");
            strSql.Append(" where BD_DetailCode=@BD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BD_BaseID", SqlDbType.Int,4),
					new SqlParameter("@BD_Value", SqlDbType.NVarChar,200),
					new SqlParameter("@BD_UseFlag", SqlDbType.Int,4),
					new SqlParameter("@BD_Order", SqlDbType.Int,4),
					new SqlParameter("@BD_DetailCode", SqlDbType.Int,4)};
            parameters[0].Value = model.BD_BaseID;
            parameters[1].Value = model.BD_Value;
            parameters[2].Value = model.BD_UseFlag;
            parameters[3].Value = model.BD_Order;
            parameters[4].Value = model.BD_DetailCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BD_DetailCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BaseDetail ");
            strSql.Append(" where BD_DetailCode=@BD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BD_DetailCode", SqlDbType.Int,4)			};
            parameters[0].Value = BD_DetailCode;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string BD_DetailCodelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BaseDetail ");
            // The list goes into IN verbatim as comma-separated integers such as "10,11". An empty
            // string makes "in ()", which SQL Server rejects.
            strSql.Append(" where BD_DetailCode in (" + BD_DetailCodelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns only the first matching row, or null when the code does not exist.
        /// </summary>
        public Ixtalix.Model.BaseDetail GetModel(int BD_DetailCode) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BD_DetailCode,BD_BaseID,BD_Value,BD_UseFlag,BD_Order from TB_BaseDetail ");
            strSql.Append(" where BD_DetailCode=@BD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BD_DetailCode", SqlDbType.Int,4)			};
            parameters[0].Value = BD_DetailCode;

            Ixtalix.Model.BaseDetail model = new Ixtalix.Model.BaseDetail();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row returns a default model. NULL numeric columns print as "" and keep defaults.
        /// A NULL BD_Value passes the null check and becomes "".
        /// </summary>
        public Ixtalix.Model.BaseDetail DataRowToModel(DataRow row) {
            Ixtalix.Model.BaseDetail model = new Ixtalix.Model.BaseDetail();
            if (row != null) {
                if (row["BD_DetailCode"] != null && row["BD_DetailCode"].ToString() != "") {
                    model.BD_DetailCode = int.Parse(row["BD_DetailCode"].ToString());
                }
                if (row["BD_BaseID"] != null && row["BD_BaseID"].ToString() != "") {
                    model.BD_BaseID = int.Parse(row["BD_BaseID"].ToString());
                }
                if (row["BD_Value"] != null) {
                    model.BD_Value = row["BD_Value"].ToString();
                }
                if (row["BD_UseFlag"] != null && row["BD_UseFlag"].ToString() != "") {
                    model.BD_UseFlag = int.Parse(row["BD_UseFlag"].ToString());
                }
                if (row["BD_Order"] != null && row["BD_Order"].ToString() != "") {
                    model.BD_Order = int.Parse(row["BD_Order"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BD_DetailCode,BD_BaseID,BD_Value,BD_UseFlag,BD_Order ");
            strSql.Append(" FROM TB_BaseDetail ");
            // strWhere must not be null, since Trim would throw. An empty string means all rows.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less means no limit. filedOrder must be supplied because "order by" is
            // always appended.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BD_DetailCode,BD_BaseID,BD_Value,BD_UseFlag,BD_Order ");
            strSql.Append(" FROM TB_BaseDetail ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BaseDetail ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN is inclusive, so 1 and 10 give the first ten rows.
        /// orderby is prefixed with "T.", and blank falls back to BD_DetailCode descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BD_DetailCode desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BaseDetail T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns all detail rows of one group, with no Top or UseFlag filter. Sorting by
        /// BD_Order, then BD_DetailCode, keeps rows with equal BD_Order in a fixed order between
        /// calls. No match gives an empty table, not null.
        /// </summary>
        public DataSet GetListByBaseID(int nBaseID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BD_DetailCode,BD_BaseID,BD_Value,BD_UseFlag,BD_Order ");
            strSql.Append(" FROM TB_BaseDetail ");
            strSql.Append(" where BD_BaseID=@BD_BaseID");
            strSql.Append(" order by BD_Order,BD_DetailCode");
            SqlParameter[] parameters = {
					new SqlParameter("@BD_BaseID", SqlDbType.Int,4)			};
            parameters[0].Value = nBaseID;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
