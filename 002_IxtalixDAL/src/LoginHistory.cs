using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_LoginHistory rows, keyed by the identity column LH_Code. Filter and order
    /// arguments of the list methods are raw SQL fragments.
    /// </summary>
    public class LoginHistory {
        public LoginHistory() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("LH_Code", "TB_LoginHistory");
        }

        public bool Exists(int LH_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_LoginHistory");
            strSql.Append(" where LH_Code=@LH_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@LH_Code", SqlDbType.Int,4)			};
            parameters[0].Value = LH_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.LoginHistory model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_LoginHistory(");
            strSql.Append("LH_User,LH_LoginTime,LH_ExitTime,US_IPAddress,US_MAC,US_ComputerName)");
            strSql.Append(" values (");
            strSql.Append("@LH_User,@LH_LoginTime,@LH_ExitTime,@US_IPAddress,@US_MAC,@US_ComputerName)");
            // Batching the identity select with the insert lets one round trip return the new
            // LH_Code.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@LH_User", SqlDbType.Int,4),
					new SqlParameter("@LH_LoginTime", SqlDbType.DateTime),
					new SqlParameter("@LH_ExitTime", SqlDbType.DateTime),
					new SqlParameter("@US_IPAddress", SqlDbType.NVarChar,50),
					new SqlParameter("@US_MAC", SqlDbType.NVarChar,50),
					new SqlParameter("@US_ComputerName", SqlDbType.NVarChar,100)};
            parameters[0].Value = model.LH_User;
            parameters[1].Value = model.LH_LoginTime;
            parameters[2].Value = model.LH_ExitTime;
            parameters[3].Value = model.US_IPAddress;
            parameters[4].Value = model.US_MAC;
            parameters[5].Value = model.US_ComputerName;

            // A null result gives 0, which callers must treat as "no code returned".
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rewrites all columns, both times included, for the row matching model.LH_Code. Returns
        /// false when that code does not exist.
        /// </summary>
        public bool Update(Ixtalix.Model.LoginHistory model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_LoginHistory set ");
            strSql.Append("LH_User=@LH_User,");
            strSql.Append("LH_LoginTime=@LH_LoginTime,");
            strSql.Append("LH_ExitTime=@LH_ExitTime,");
            strSql.Append("US_IPAddress=@US_IPAddress,");
            strSql.Append("US_MAC=@US_MAC,");
            strSql.Append("US_ComputerName=@US_ComputerName");
            strSql.Append(" where LH_Code=@LH_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@LH_User", SqlDbType.Int,4),
					new SqlParameter("@LH_LoginTime", SqlDbType.DateTime),
					new SqlParameter("@LH_ExitTime", SqlDbType.DateTime),
					new SqlParameter("@US_IPAddress", SqlDbType.NVarChar,50),
					new SqlParameter("@US_MAC", SqlDbType.NVarChar,50),
					new SqlParameter("@US_ComputerName", SqlDbType.NVarChar,100),
					new SqlParameter("@LH_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.LH_User;
            parameters[1].Value = model.LH_LoginTime;
            parameters[2].Value = model.LH_ExitTime;
            parameters[3].Value = model.US_IPAddress;
            parameters[4].Value = model.US_MAC;
            parameters[5].Value = model.US_ComputerName;
            parameters[6].Value = model.LH_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int LH_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_LoginHistory ");
            strSql.Append(" where LH_Code=@LH_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@LH_Code", SqlDbType.Int,4)			};
            parameters[0].Value = LH_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// LH_Codelist is pasted into IN (...) as given, for example "4,9". An empty list gives
        /// invalid SQL.
        /// </summary>
        public bool DeleteList(string LH_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_LoginHistory ");
            strSql.Append(" where LH_Code in (" + LH_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.LoginHistory GetModel(int LH_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 LH_Code,LH_User,LH_LoginTime,LH_ExitTime,US_IPAddress,US_MAC,US_ComputerName from TB_LoginHistory ");
            strSql.Append(" where LH_Code=@LH_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@LH_Code", SqlDbType.Int,4)			};
            parameters[0].Value = LH_Code;

            Ixtalix.Model.LoginHistory model = new Ixtalix.Model.LoginHistory();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when LH_Code matches nothing.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.LoginHistory DataRowToModel(DataRow row) {
            Ixtalix.Model.LoginHistory model = new Ixtalix.Model.LoginHistory();
            if (row != null) {
                if (row["LH_Code"] != null && row["LH_Code"].ToString() != "") {
                    model.LH_Code = int.Parse(row["LH_Code"].ToString());
                }
                if (row["LH_User"] != null && row["LH_User"].ToString() != "") {
                    model.LH_User = int.Parse(row["LH_User"].ToString());
                }
                // A NULL date column becomes "" through ToString(), so the model's default is
                // kept. Otherwise the text is parsed back into a DateTime.
                if (row["LH_LoginTime"] != null && row["LH_LoginTime"].ToString() != "") {
                    model.LH_LoginTime = DateTime.Parse(row["LH_LoginTime"].ToString());
                }
                if (row["LH_ExitTime"] != null && row["LH_ExitTime"].ToString() != "") {
                    model.LH_ExitTime = DateTime.Parse(row["LH_ExitTime"].ToString());
                }
                // String columns are copied without the empty check, so a NULL value arrives as ""
                // rather than null.
                if (row["US_IPAddress"] != null) {
                    model.US_IPAddress = row["US_IPAddress"].ToString();
                }
                if (row["US_MAC"] != null) {
                    model.US_MAC = row["US_MAC"].ToString();
                }
                if (row["US_ComputerName"] != null) {
                    model.US_ComputerName = row["US_ComputerName"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LH_Code,LH_User,LH_LoginTime,LH_ExitTime,US_IPAddress,US_MAC,US_ComputerName ");
            strSql.Append(" FROM TB_LoginHistory ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns all rows. filedOrder is required, since the ORDER BY clause
        /// is always emitted.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" LH_Code,LH_User,LH_LoginTime,LH_ExitTime,US_IPAddress,US_MAC,US_ComputerName ");
            strSql.Append(" FROM TB_LoginHistory ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A blank strWhere counts the whole table. A null one throws from Trim.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_LoginHistory ");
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
        /// ROW_NUMBER starts at 1, and both bounds are inclusive, so rows 1 to 20 are the first 20.
        /// The default order, newest LH_Code first, applies only when orderby is blank.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.LH_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_LoginHistory T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Uses the same left join as GetListByPage2, so the total matches the rows that method
        /// pages through. strWhere may filter on T. or P. columns.
        /// </summary>
        public int GetRecordCount2(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_LoginHistory T left join TB_Person P on T.LH_User=P.PS_Code ");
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
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // The "T." prefix means orderby can name only TB_LoginHistory columns. PS_Name cannot
            // be sorted on through this argument.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.LH_Code desc");
            }
            // The left join keeps logins whose LH_User matches no PS_Code. Their PS_Name is NULL.
            strSql.Append(")AS Row, T.*, P.PS_Name  from TB_LoginHistory T left join TB_Person P on T.LH_User=P.PS_Code ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
