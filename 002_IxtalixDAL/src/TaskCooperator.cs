using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TaskCooperator rows, each linking a TC_Task value to a TC_Person value.
    /// Every method builds one SQL statement and runs it through DbHelperSQL.
    /// </summary>
    public class TaskCooperator {
        public TaskCooperator() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TC_Code", "TB_TaskCooperator");
        }

        public bool Exists(int TC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TaskCooperator");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TaskCooperator model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TaskCooperator(");
            strSql.Append("TC_Task,TC_Person)");
            strSql.Append(" values (");
            strSql.Append("@TC_Task,@TC_Person)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Task", SqlDbType.Int,4),
					new SqlParameter("@TC_Person", SqlDbType.Int,4)};
            parameters[0].Value = model.TC_Task;
            parameters[1].Value = model.TC_Person;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites both link columns of the row keyed by model.TC_Code. It returns false when no
        /// row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.TaskCooperator model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TaskCooperator set ");
            strSql.Append("TC_Task=@TC_Task,");
            strSql.Append("TC_Person=@TC_Person");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Task", SqlDbType.Int,4),
					new SqlParameter("@TC_Person", SqlDbType.Int,4),
					new SqlParameter("@TC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TC_Task;
            parameters[1].Value = model.TC_Person;
            parameters[2].Value = model.TC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskCooperator ");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TC_Codelist is placed inside IN (...) as raw SQL text, so it must be a non-empty
        /// comma-separated list. For example, "3,7,9" removes up to three rows. An empty string
        /// leaves "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string TC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskCooperator ");
            strSql.Append(" where TC_Code in (" + TC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code; otherwise the first row is mapped by
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.TaskCooperator GetModel(int TC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TC_Code,TC_Task,TC_Person from TB_TaskCooperator ");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must carry all three columns, because the DataRow indexer throws for an unknown
        /// column name. A NULL cell holds DBNull, whose ToString is empty, so the check keeps the
        /// model's default value instead of letting int.Parse fail.
        /// </summary>
        public Ixtalix.Model.TaskCooperator DataRowToModel(DataRow row) {
            Ixtalix.Model.TaskCooperator model = new Ixtalix.Model.TaskCooperator();
            if (row != null) {
                if (row["TC_Code"] != null && row["TC_Code"].ToString() != "") {
                    model.TC_Code = int.Parse(row["TC_Code"].ToString());
                }
                if (row["TC_Task"] != null && row["TC_Task"].ToString() != "") {
                    model.TC_Task = int.Parse(row["TC_Task"].ToString());
                }
                if (row["TC_Person"] != null && row["TC_Person"].ToString() != "") {
                    model.TC_Person = int.Parse(row["TC_Person"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after WHERE as SQL text. A whitespace-only string means no filter,
        /// and null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TC_Code,TC_Task,TC_Person ");
            strSql.Append(" FROM TB_TaskCooperator ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less returns every matching row. ORDER BY is always appended, so
        /// filedOrder must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TC_Code,TC_Task,TC_Person ");
            strSql.Append(" FROM TB_TaskCooperator ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TaskCooperator ");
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
        /// Row numbers start at 1 and BETWEEN includes both ends, so startIndex 11 and endIndex 20
        /// return ten rows. Only the first column in orderby gets the "T." prefix. An empty orderby
        /// falls back to TC_Code descending. Each result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TaskCooperator T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Removes every cooperator link of one task. It returns false when the task had none.
        /// </summary>
        public bool DeleteTaskCooperator(int TC_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskCooperator ");
            strSql.Append(" where TC_Task=@TC_Task");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Task;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The inner join drops links whose person is absent from TB_Person. The left join keeps
        /// people without a department, leaving DE_DeptName NULL.
        /// </summary>
        public DataSet GetPersonListByTask(int TC_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.TC_Code,T.TC_Task,T.TC_Person,P.PS_Code,P.PS_Name,D.DE_DeptName ");
            strSql.Append(" from TB_TaskCooperator T inner join TB_Person P on T.TC_Person=P.PS_Code ");
            strSql.Append(" left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" where T.TC_Task=@TC_Task");
            strSql.Append(" order by T.TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Task;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// strWhere is joined with AND to the task filter and may refer to P and D columns as well
        /// as T. The default order here is TC_Code ascending, the reverse of GetListByPage.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strTask) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TC_Code");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_Name, P.PS_Dept, D.DE_DeptName ");
            strSql.Append(" from TB_TaskCooperator T inner join TB_Person P on T.TC_Person=P.PS_Code ");
            strSql.Append(" left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.TC_Task=@TC_Task");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Task", SqlDbType.NVarChar,50)			};
            // A null strTask is sent as DBNull. Under the default ANSI_NULLS setting, "= NULL"
            // matches no row, so the page comes back empty.
            parameters[0].Value = (object)strTask ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
