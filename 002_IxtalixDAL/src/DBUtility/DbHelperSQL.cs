using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Ixtalix.DBUtility {
    /// <summary>
    /// Static helpers. Each call opens and disposes its own connection, so separate calls share no
    /// transaction.
    /// </summary>
    public abstract class DbHelperSQL {
        public DbHelperSQL() { }

        public static int GetMaxID(string FieldName, string TableName) {
            // FieldName and TableName go in as SQL text. On an empty table max() is NULL,
            // GetSingle returns null, and the result is 1.
            string strsql = "select max(" + FieldName + ")+1 from " + TableName;
            object obj = GetSingle(strsql);
            if (obj == null) {
                return 1;
            } else {
                return int.Parse(obj.ToString());
            }
        }

        public static bool Exists(string strSql, params SqlParameter[] cmdParms) {
            object obj = GetSingle(strSql, cmdParms);
            int cmdresult;
            if (obj == null) {
                cmdresult = 0;
            } else {
                cmdresult = int.Parse(obj.ToString());
            }
            return cmdresult != 0;
        }

        public static int ExecuteSql(string SQLString) {
            return ExecuteSql(SQLString, new SqlParameter[0]);
        }

        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms) {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString)) {
                using (SqlCommand cmd = new SqlCommand()) {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    int rows = cmd.ExecuteNonQuery();
                    // A SqlParameter can belong to only one collection. Clearing lets a caller
                    // pass the same parameter objects to another command.
                    cmd.Parameters.Clear();
                    return rows;
                }
            }
        }

        public static int ExecuteSqlTran(List<String> SQLStringList) {
            using (SqlConnection conn = new SqlConnection(PubConstant.ConnectionString)) {
                conn.Open();
                // All statements share one transaction. Any exception rolls every statement back
                // and is rethrown. The result is the sum of rows affected.
                SqlTransaction tx = conn.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.Transaction = tx;
                try {
                    int count = 0;
                    foreach (string strsql in SQLStringList) {
                        // Entries that trim to zero or one character are skipped. A null entry
                        // throws and rolls back.
                        if (strsql.Trim().Length > 1) {
                            cmd.CommandText = strsql;
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                    return count;
                } catch {
                    tx.Rollback();
                    throw;
                }
            }
        }

        public static object GetSingle(string SQLString) {
            return GetSingle(SQLString, new SqlParameter[0]);
        }

        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms) {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString)) {
                using (SqlCommand cmd = new SqlCommand()) {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    object obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    // No row (null) and SQL NULL (DBNull) both come back as null, which every
                    // caller here reads as 0 or absent.
                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value))) {
                        return null;
                    } else {
                        return obj;
                    }
                }
            }
        }

        public static DataSet Query(string SQLString) {
            return Query(SQLString, new SqlParameter[0]);
        }

        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms) {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString)) {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    DataSet ds = new DataSet();
                    // The single result set lands in Tables[0], which callers index directly.
                    da.Fill(ds, "ds");
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
        }

        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms) {
            // Every caller passes a new connection, so this always opens it.
            if (conn.State != ConnectionState.Open) {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null) {
                cmd.Transaction = trans;
            }
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null) {
                foreach (SqlParameter parameter in cmdParms) {
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null)) {
                        // An input parameter whose Value is null counts as not supplied, and the
                        // command fails. DBNull.Value sends SQL NULL instead.
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
