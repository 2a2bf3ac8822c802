using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CustomerDept, keyed by the integer DE_DeptID. Each call builds its own
    /// SQL text and runs it through DbHelperSQL.
    /// </summary>
    public class CustomerDept {
        public CustomerDept() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DE_DeptID", "TB_CustomerDept");
        }

        public bool Exists(int DE_DeptID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CustomerDept");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)			};
            parameters[0].Value = DE_DeptID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one department and returns the new DE_DeptID. It returns 0 when the batch gives
        /// back no value.
        /// </summary>
        public int Add(Ixtalix.Model.CustomerDept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CustomerDept(");
            strSql.Append("DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path)");
            strSql.Append(" values (");
            strSql.Append("@DE_DeptName,@DE_ChiefManager,@DE_MinorManager,@DE_CompanyID,@DE_ParentDept,@DE_DeptDesc,@DE_Layer,@DE_IsLeaf,@DE_Path)");
            // The identity is read back in the same batch as the insert, so both run on one
            // command and session.
            strSql.Append(";select @@IDENTITY");
            // The indexes used below must stay in step with this array's order; the SQL binds by
            // name, but the values are placed by position.
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptName", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_ChiefManager", SqlDbType.Int,4),
					new SqlParameter("@DE_MinorManager", SqlDbType.Int,4),
					new SqlParameter("@DE_CompanyID", SqlDbType.Int,4),
					new SqlParameter("@DE_ParentDept", SqlDbType.Int,4),
					new SqlParameter("@DE_DeptDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_Layer", SqlDbType.Int,4),
					new SqlParameter("@DE_IsLeaf", SqlDbType.Int,4),
					new SqlParameter("@DE_Path", SqlDbType.NVarChar,500)};
            // The cast to object lets a null reference or an empty nullable fall through to
            // DBNull.Value. A parameter whose Value is null is treated as not supplied rather than
            // as SQL NULL.
            parameters[0].Value = (object)model.DE_DeptName ?? DBNull.Value;
            parameters[1].Value = (object)model.DE_ChiefManager ?? DBNull.Value;
            parameters[2].Value = (object)model.DE_MinorManager ?? DBNull.Value;
            // Unlike its neighbours, this value is passed with no DBNull fallback.
            parameters[3].Value = model.DE_CompanyID;
            parameters[4].Value = (object)model.DE_ParentDept ?? DBNull.Value;
            parameters[5].Value = (object)model.DE_DeptDesc ?? DBNull.Value;
            parameters[6].Value = (object)model.DE_Layer ?? DBNull.Value;
            parameters[7].Value = (object)model.DE_IsLeaf ?? DBNull.Value;
            parameters[8].Value = (object)model.DE_Path ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY comes back as a numeric value rather than an int, so it goes through
                // Convert instead of a cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row with the model's values, so a null property clears
        /// its column. It returns false when no row has that DE_DeptID.
        /// </summary>
        public bool Update(Ixtalix.Model.CustomerDept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CustomerDept set ");
            strSql.Append("DE_DeptName=@DE_DeptName,");
            strSql.Append("DE_ChiefManager=@DE_ChiefManager,");
            strSql.Append("DE_MinorManager=@DE_MinorManager,");
            strSql.Append("DE_CompanyID=@DE_CompanyID,");
            strSql.Append("DE_ParentDept=@DE_ParentDept,");
            strSql.Append("DE_DeptDesc=@DE_DeptDesc,");
            strSql.Append("DE_Layer=@DE_Layer,");
            strSql.Append("DE_IsLeaf=@DE_IsLeaf,");
            strSql.Append("DE_Path=@DE_Path");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptName", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_ChiefManager", SqlDbType.Int,4),
					new SqlParameter("@DE_MinorManager", SqlDbType.Int,4),
					new SqlParameter("@DE_CompanyID", SqlDbType.Int,4),
					new SqlParameter("@DE_ParentDept", SqlDbType.Int,4),
					new SqlParameter("@DE_DeptDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_Layer", SqlDbType.Int,4),
					new SqlParameter("@DE_IsLeaf", SqlDbType.Int,4),
					new SqlParameter("@DE_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)};
            parameters[0].Value = (object)model.DE_DeptName ?? DBNull.Value;
            parameters[1].Value = (object)model.DE_ChiefManager ?? DBNull.Value;
            parameters[2].Value = (object)model.DE_MinorManager ?? DBNull.Value;
            parameters[3].Value = model.DE_CompanyID;
            parameters[4].Value = (object)model.DE_ParentDept ?? DBNull.Value;
            parameters[5].Value = (object)model.DE_DeptDesc ?? DBNull.Value;
            parameters[6].Value = (object)model.DE_Layer ?? DBNull.Value;
            parameters[7].Value = (object)model.DE_IsLeaf ?? DBNull.Value;
            parameters[8].Value = (object)model.DE_Path ?? DBNull.Value;
            // The key is the last parameter and only selects the row; it is never written.
            parameters[9].Value = model.DE_DeptID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns true only if a row was removed. An id that does not exist gives false, not an
        /// exception.
        /// </summary>
        public bool Delete(int DE_DeptID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerDept ");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)			};
            parameters[0].Value = DE_DeptID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is spliced into the IN clause as written, so it must be a comma-separated list
        /// of integers such as "3,7,12". An empty string produces "in ()", which SQL Server
        /// rejects.
        /// </summary>
        public bool DeleteList(string DE_DeptIDlist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerDept ");
            strSql.Append(" where DE_DeptID in (" + DE_DeptIDlist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no department has this id. Otherwise the first row is mapped through
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.CustomerDept GetModel(int DE_DeptID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DE_DeptID,DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path from TB_CustomerDept ");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)			};
            parameters[0].Value = DE_DeptID;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // This assumes Query always returns at least one table, even when the table has no
            // rows.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Every column read below must exist in the row, or the indexer throws. A null row yields
        /// an empty model, not null.
        /// </summary>
        public Ixtalix.Model.CustomerDept DataRowToModel(DataRow row) {
            Ixtalix.Model.CustomerDept model = new Ixtalix.Model.CustomerDept();
            if (row != null) {
                // A DataRow reports a SQL NULL as DBNull.Value, not null, and its ToString is
                // empty. The empty-string test is therefore what skips NULL columns and leaves the
                // property at its default.
                if (row["DE_DeptID"] != null && row["DE_DeptID"].ToString() != "") {
                    model.DE_DeptID = int.Parse(row["DE_DeptID"].ToString());
                }
                // Text columns have no empty-string test, so a NULL name becomes "" rather than
                // null.
                if (row["DE_DeptName"] != null) {
                    model.DE_DeptName = row["DE_DeptName"].ToString();
                }
                if (row["DE_ChiefManager"] != null && row["DE_ChiefManager"].ToString() != "") {
                    model.DE_ChiefManager = int.Parse(row["DE_ChiefManager"].ToString());
                }
                if (row["DE_MinorManager"] != null && row["DE_MinorManager"].ToString() != "") {
                    model.DE_MinorManager = int.Parse(row["DE_MinorManager"].ToString());
                }
                if (row["DE_CompanyID"] != null && row["DE_CompanyID"].ToString() != "") {
                    model.DE_CompanyID = int.Parse(row["DE_CompanyID"].ToString());
                }
                if (row["DE_ParentDept"] != null && row["DE_ParentDept"].ToString() != "") {
                    model.DE_ParentDept = int.Parse(row["DE_ParentDept"].ToString());
                }
                if (row["DE_DeptDesc"] != null) {
                    model.DE_DeptDesc = row["DE_DeptDesc"].ToString();
                }
                if (row["DE_Layer"] != null && row["DE_Layer"].ToString() != "") {
                    model.DE_Layer = int.Parse(row["DE_Layer"].ToString());
                }
                if (row["DE_IsLeaf"] != null && row["DE_IsLeaf"].ToString() != "") {
                    model.DE_IsLeaf = int.Parse(row["DE_IsLeaf"].ToString());
                }
                if (row["DE_Path"] != null) {
                    model.DE_Path = row["DE_Path"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null, since Trim is called on it. Pass "" or whitespace to return
        /// every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DE_DeptID,DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path ");
            strSql.Append(" FROM TB_CustomerDept ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of 0 or less means no row limit.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DE_DeptID,DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path ");
            strSql.Append(" FROM TB_CustomerDept ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // The order clause is always added, so filedOrder must be a non-empty column list.
            // Otherwise the statement ends in a bare "order by".
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// The filter follows the same rules as GetList, so counts match the rows GetList would
        /// return for the same strWhere.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CustomerDept ");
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
        /// Returns rows startIndex through endIndex inclusive, numbered from 1 in the chosen order.
        /// For example, 11 and 20 give the second page of ten. The result carries an extra Row
        /// column ahead of the table columns.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column gets the "T." prefix, so orderby must start with a column
                // of TB_CustomerDept. orderby must not be null.
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the newest ids come first.
                strSql.Append("order by T.DE_DeptID desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CustomerDept T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // BETWEEN includes both ends, so startIndex 1 and endIndex 1 return one row.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
