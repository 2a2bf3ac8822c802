using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TaskPress, which holds one record per entry against a task, with
    /// departments, people, dates, text fields and status codes. Each method runs one statement
    /// through DbHelperSQL.
    /// </summary>
    public class TaskPress {
        public TaskPress() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TP_Code", "TB_TaskPress");
        }

        public bool Exists(int TP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TaskPress");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TaskPress model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TaskPress(");
            strSql.Append("TP_Task,TP_PressDept,TP_PressPerson,TP_PressDate,TP_PressItem,TP_PressRequest,TP_UrgencyDegree,TP_RequestDL,TP_CoordinateDept,TP_CoordinatePerson,TP_RespDept,TP_RespPerson,TP_SignStatus,TP_FinishStatus,TP_Result)");
            strSql.Append(" values (");
            strSql.Append("@TP_Task,@TP_PressDept,@TP_PressPerson,@TP_PressDate,@TP_PressItem,@TP_PressRequest,@TP_UrgencyDegree,@TP_RequestDL,@TP_CoordinateDept,@TP_CoordinatePerson,@TP_RespDept,@TP_RespPerson,@TP_SignStatus,@TP_FinishStatus,@TP_Result)");
            strSql.Append(";select @@IDENTITY");
            // The NVarChar parameters have no size, so SqlClient takes the size from each value.
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.Int,4),
					new SqlParameter("@TP_PressDept", SqlDbType.Int,4),
					new SqlParameter("@TP_PressPerson", SqlDbType.Int,4),
					new SqlParameter("@TP_PressDate", SqlDbType.DateTime),
					new SqlParameter("@TP_PressItem", SqlDbType.NVarChar),
					new SqlParameter("@TP_PressRequest", SqlDbType.NVarChar),
					new SqlParameter("@TP_UrgencyDegree", SqlDbType.Int,4),
					new SqlParameter("@TP_RequestDL", SqlDbType.DateTime),
					new SqlParameter("@TP_CoordinateDept", SqlDbType.Int,4),
					new SqlParameter("@TP_CoordinatePerson", SqlDbType.Int,4),
					new SqlParameter("@TP_RespDept", SqlDbType.Int,4),
					new SqlParameter("@TP_RespPerson", SqlDbType.Int,4),
					new SqlParameter("@TP_SignStatus", SqlDbType.Int,4),
					new SqlParameter("@TP_FinishStatus", SqlDbType.Int,4),
					new SqlParameter("@TP_Result", SqlDbType.NVarChar)};
            // Each index matches the position in the array above. Inserting a parameter in the
            // middle shifts every index after it, so both lists must change together.
            parameters[0].Value = model.TP_Task;
            parameters[1].Value = model.TP_PressDept;
            parameters[2].Value = model.TP_PressPerson;
            parameters[3].Value = model.TP_PressDate;
            parameters[4].Value = model.TP_PressItem;
            parameters[5].Value = model.TP_PressRequest;
            parameters[6].Value = model.TP_UrgencyDegree;
            parameters[7].Value = model.TP_RequestDL;
            parameters[8].Value = model.TP_CoordinateDept;
            parameters[9].Value = model.TP_CoordinatePerson;
            parameters[10].Value = model.TP_RespDept;
            parameters[11].Value = model.TP_RespPerson;
            parameters[12].Value = model.TP_SignStatus;
            parameters[13].Value = model.TP_FinishStatus;
            parameters[14].Value = model.TP_Result;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rewrites all fifteen data columns of the row keyed by model.TP_Code. It returns false
        /// when no row matches.
        /// </summary>
        public bool Update(Ixtalix.Model.TaskPress model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TaskPress set ");
            strSql.Append("TP_Task=@TP_Task,");
            strSql.Append("TP_PressDept=@TP_PressDept,");
            strSql.Append("TP_PressPerson=@TP_PressPerson,");
            strSql.Append("TP_PressDate=@TP_PressDate,");
            strSql.Append("TP_PressItem=@TP_PressItem,");
            strSql.Append("TP_PressRequest=@TP_PressRequest,");
            strSql.Append("TP_UrgencyDegree=@TP_UrgencyDegree,");
            strSql.Append("TP_RequestDL=@TP_RequestDL,");
            strSql.Append("TP_CoordinateDept=@TP_CoordinateDept,");
            strSql.Append("TP_CoordinatePerson=@TP_CoordinatePerson,");
            strSql.Append("TP_RespDept=@TP_RespDept,");
            strSql.Append("TP_RespPerson=@TP_RespPerson,");
            strSql.Append("TP_SignStatus=@TP_SignStatus,");
            strSql.Append("TP_FinishStatus=@TP_FinishStatus,");
            strSql.Append("TP_Result=@TP_Result");
            strSql.Append(" where TP_Code=@TP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TP_Task", SqlDbType.Int,4),
					new SqlParameter("@TP_PressDept", SqlDbType.Int,4),
					new SqlParameter("@TP_PressPerson", SqlDbType.Int,4),
					new SqlParameter("@TP_PressDate", SqlDbType.DateTime),
					new SqlParameter("@TP_PressItem", SqlDbType.NVarChar),
					new SqlParameter("@TP_PressRequest", SqlDbType.NVarChar),
					new SqlParameter("@TP_UrgencyDegree", SqlDbType.Int,4),
					new SqlParameter("@TP_RequestDL", SqlDbType.DateTime),
					new SqlParameter("@TP_CoordinateDept", SqlDbType.Int,4),
					new SqlParameter("@TP_CoordinatePerson", SqlDbType.Int,4),
					new SqlParameter("@TP_RespDept", SqlDbType.Int,4),
					new SqlParameter("@TP_RespPerson", SqlDbType.Int,4),
					new SqlParameter("@TP_SignStatus", SqlDbType.Int,4),
					new SqlParameter("@TP_FinishStatus", SqlDbType.Int,4),
					new SqlParameter("@TP_Result", SqlDbType.NVarChar),
					new SqlParameter("@TP_Code", SqlDbType.Int,4)};
            // TP_Code sits last, at index 15, because it only feeds the WHERE clause. The indexes
            // before it follow the same order as in Add.
            parameters[0].Value = model.TP_Task;
            parameters[1].Value = model.TP_PressDept;
            parameters[2].Value = model.TP_PressPerson;
            parameters[3].Value = model.TP_PressDate;
            parameters[4].Value = model.TP_PressItem;
            parameters[5].Value = model.TP_PressRequest;
            parameters[6].Value = model.TP_UrgencyDegree;
            parameters[7].Value = model.TP_RequestDL;
            parameters[8].Value = model.TP_CoordinateDept;
            parameters[9].Value = model.TP_CoordinatePerson;
            parameters[10].Value = model.TP_RespDept;
            parameters[11].Value = model.TP_RespPerson;
            parameters[12].Value = model.TP_SignStatus;
            parameters[13].Value = model.TP_FinishStatus;
            parameters[14].Value = model.TP_Result;
            parameters[15].Value = model.TP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskPress ");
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
        /// TP_Codelist is inserted into IN (...) as SQL text. It must be a non-empty
        /// comma-separated list: "8,9,10" removes up to three rows, and "" gives invalid SQL.
        /// </summary>
        public bool DeleteList(string TP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskPress ");
            strSql.Append(" where TP_Code in (" + TP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this TP_Code.
        /// </summary>
        public Ixtalix.Model.TaskPress GetModel(int TP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TP_Code,TP_Task,TP_PressDept,TP_PressPerson,TP_PressDate,TP_PressItem,TP_PressRequest,TP_UrgencyDegree,TP_RequestDL,TP_CoordinateDept,TP_CoordinatePerson,TP_RespDept,TP_RespPerson,TP_SignStatus,TP_FinishStatus,TP_Result from TB_TaskPress ");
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
        /// All sixteen columns must exist in the row, or the indexer throws. NULL cells arrive as
        /// DBNull, which prints as an empty string. The int and date fields therefore keep their
        /// model defaults when NULL, while the three text fields receive an empty string rather
        /// than null.
        /// </summary>
        public Ixtalix.Model.TaskPress DataRowToModel(DataRow row) {
            Ixtalix.Model.TaskPress model = new Ixtalix.Model.TaskPress();
            if (row != null) {
                if (row["TP_Code"] != null && row["TP_Code"].ToString() != "") {
                    model.TP_Code = int.Parse(row["TP_Code"].ToString());
                }
                if (row["TP_Task"] != null && row["TP_Task"].ToString() != "") {
                    model.TP_Task = int.Parse(row["TP_Task"].ToString());
                }
                if (row["TP_PressDept"] != null && row["TP_PressDept"].ToString() != "") {
                    model.TP_PressDept = int.Parse(row["TP_PressDept"].ToString());
                }
                if (row["TP_PressPerson"] != null && row["TP_PressPerson"].ToString() != "") {
                    model.TP_PressPerson = int.Parse(row["TP_PressPerson"].ToString());
                }
                // The date is turned into text and parsed back, both with the current culture, so
                // a culture change between the two steps can alter or reject it.
                if (row["TP_PressDate"] != null && row["TP_PressDate"].ToString() != "") {
                    model.TP_PressDate = DateTime.Parse(row["TP_PressDate"].ToString());
                }
                if (row["TP_PressItem"] != null) {
                    model.TP_PressItem = row["TP_PressItem"].ToString();
                }
                if (row["TP_PressRequest"] != null) {
                    model.TP_PressRequest = row["TP_PressRequest"].ToString();
                }
                if (row["TP_UrgencyDegree"] != null && row["TP_UrgencyDegree"].ToString() != "") {
                    model.TP_UrgencyDegree = int.Parse(row["TP_UrgencyDegree"].ToString());
                }
                if (row["TP_RequestDL"] != null && row["TP_RequestDL"].ToString() != "") {
                    model.TP_RequestDL = DateTime.Parse(row["TP_RequestDL"].ToString());
                }
                if (row["TP_CoordinateDept"] != null && row["TP_CoordinateDept"].ToString() != "") {
                    model.TP_CoordinateDept = int.Parse(row["TP_CoordinateDept"].ToString());
                }
                if (row["TP_CoordinatePerson"] != null && row["TP_CoordinatePerson"].ToString() != "") {
                    model.TP_CoordinatePerson = int.Parse(row["TP_CoordinatePerson"].ToString());
                }
                if (row["TP_RespDept"] != null && row["TP_RespDept"].ToString() != "") {
                    model.TP_RespDept = int.Parse(row["TP_RespDept"].ToString());
                }
                if (row["TP_RespPerson"] != null && row["TP_RespPerson"].ToString() != "") {
                    model.TP_RespPerson = int.Parse(row["TP_RespPerson"].ToString());
                }
                if (row["TP_SignStatus"] != null && row["TP_SignStatus"].ToString() != "") {
                    model.TP_SignStatus = int.Parse(row["TP_SignStatus"].ToString());
                }
                if (row["TP_FinishStatus"] != null && row["TP_FinishStatus"].ToString() != "") {
                    model.TP_FinishStatus = int.Parse(row["TP_FinishStatus"].ToString());
                }
                if (row["TP_Result"] != null) {
                    model.TP_Result = row["TP_Result"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TP_Code,TP_Task,TP_PressDept,TP_PressPerson,TP_PressDate,TP_PressItem,TP_PressRequest,TP_UrgencyDegree,TP_RequestDL,TP_CoordinateDept,TP_CoordinatePerson,TP_RespDept,TP_RespPerson,TP_SignStatus,TP_FinishStatus,TP_Result ");
            strSql.Append(" FROM TB_TaskPress ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// If Top is 0 or below, all matching rows come back. filedOrder must be non-empty, since
        /// ORDER BY is always written.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TP_Code,TP_Task,TP_PressDept,TP_PressPerson,TP_PressDate,TP_PressItem,TP_PressRequest,TP_UrgencyDegree,TP_RequestDL,TP_CoordinateDept,TP_CoordinatePerson,TP_RespDept,TP_RespPerson,TP_SignStatus,TP_FinishStatus,TP_Result ");
            strSql.Append(" FROM TB_TaskPress ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TaskPress ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN includes both bounds: startIndex 1 and endIndex 20
        /// give the first twenty rows. Empty orderby means TP_Code descending. Only the first
        /// column named in orderby gets "T." in front, and results include an extra Row column.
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
            strSql.Append(")AS Row, T.*  from TB_TaskPress T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
