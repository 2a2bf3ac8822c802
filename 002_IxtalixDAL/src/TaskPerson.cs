using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TaskPerson rows, each tying a TP_Task value to a TP_Person value. Each
    /// method issues one statement through DbHelperSQL.
    /// </summary>
    public class TaskPerson {
        public TaskPerson() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TP_Code", "TB_TaskPerson");
        }

        public bool Exists(int TP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TaskPerson");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TaskPerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TaskPerson(");
            strSql.Append("TP_Task,TP_Person)");
            strSql.Append(" values (");
            strSql.Append("@TP_Task,@TP_Person)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.Int,4),
					new SqlParameter("@TP_Person", SqlDbType.Int,4)};
            parameters[0].Value = model.TP_Task;
            parameters[1].Value = model.TP_Person;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Both link columns are rewritten for the row whose TP_Code matches. The method returns
        /// false if none does.
        /// </summary>
        public bool Update(Ixtalix.Model.TaskPerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TaskPerson set ");
            strSql.Append("TP_Task=@TP_Task,");
            strSql.Append("TP_Person=@TP_Person");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.Int,4),
					new SqlParameter("@TP_Person", SqlDbType.Int,4),
					new SqlParameter("@TP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TP_Task;
            parameters[1].Value = model.TP_Person;
            parameters[2].Value = model.TP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskPerson ");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TP_Codelist becomes the body of IN (...) verbatim. It must be a non-empty
        /// comma-separated list such as "12,15". An empty value yields "in ()" and the statement
        /// fails.
        /// </summary>
        public bool DeleteList(string TP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskPerson ");
            strSql.Append(" where TP_Code in (" + TP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Null means no row carries this TP_Code.
        /// </summary>
        public Ixtalix.Model.TaskPerson GetModel(int TP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TP_Code,TP_Task,TP_Person from TB_TaskPerson ");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// All three columns must be present, or the DataRow indexer throws. NULL cells arrive as
        /// DBNull, which prints as an empty string, so they are skipped and the model keeps its
        /// defaults.
        /// </summary>
        public Ixtalix.Model.TaskPerson DataRowToModel(DataRow row) {
            Ixtalix.Model.TaskPerson model = new Ixtalix.Model.TaskPerson();
            if (row != null) {
                if (row["TP_Code"] != null && row["TP_Code"].ToString() != "") {
                    model.TP_Code = int.Parse(row["TP_Code"].ToString());
                }
                if (row["TP_Task"] != null && row["TP_Task"].ToString() != "") {
                    model.TP_Task = int.Parse(row["TP_Task"].ToString());
                }
                if (row["TP_Person"] != null && row["TP_Person"].ToString() != "") {
                    model.TP_Person = int.Parse(row["TP_Person"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere follows WHERE as SQL text. Blank means every row, and null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TP_Code,TP_Task,TP_Person ");
            strSql.Append(" FROM TB_TaskPerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// When Top is 0 or negative, no TOP clause is added. filedOrder is required because ORDER
        /// BY is written unconditionally.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TP_Code,TP_Task,TP_Person ");
            strSql.Append(" FROM TB_TaskPerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TaskPerson ");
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
        /// ROW_NUMBER counts from 1, and BETWEEN is inclusive: startIndex 21 and endIndex 30 give
        /// ten rows. An empty orderby sorts by TP_Code descending, and only its first column
        /// receives the "T." prefix.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TaskPerson T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Deletes all person links of one task. It returns false when the task had no links.
        /// </summary>
        public bool DeleteTaskPerson(int TP_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskPerson ");
            strSql.Append(" where TP_Task=@TP_Task");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Task;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// People missing from TB_Person drop out through the inner join. The left join returns
        /// NULL DE_DeptName for people without a matching department.
        /// </summary>
        public DataSet GetPersonListByTask(int TP_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.TP_Code,T.TP_Task,T.TP_Person,P.PS_Code,P.PS_Name,D.DE_DeptName ");
            strSql.Append(" from TB_TaskPerson T inner join TB_Person P on T.TP_Person=P.PS_Code ");
            strSql.Append(" left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" where T.TP_Task=@TP_Task");
            strSql.Append(" order by T.TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Task;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// strWhere is added with AND after the task filter and can use T, P or D columns. Without
        /// orderby, the order is TP_Code ascending, unlike GetListByPage.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strTask) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TP_Code");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_Name, P.PS_Dept, D.DE_DeptName ");
            strSql.Append(" from TB_TaskPerson T inner join TB_Person P on T.TP_Person=P.PS_Code ");
            strSql.Append(" left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.TP_Task=@TP_Task");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.NVarChar,50)			};
            // A null strTask becomes DBNull. With default ANSI_NULLS, "= NULL" is never true, so
            // no rows return.
            parameters[0].Value = (object)strTask ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
