using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for table TB_AssignAccomplish, keyed by the int column TA_Code. Every query goes
    /// through DbHelperSQL.
    /// </summary>
    public class AssignAccomplish {
        public AssignAccomplish() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TA_Code", "TB_AssignAccomplish");
        }

        /// <summary>
        /// Checks by key only. The count query is evaluated by DbHelperSQL.Exists.
        /// </summary>
        public bool Exists(int TA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AssignAccomplish");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one row and returns its new TA_Code, or 0 if the batch returned no value.
        /// </summary>
        public int Add(Ixtalix.Model.AssignAccomplish model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AssignAccomplish(");
            strSql.Append("TA_Task,TA_Person,TA_Status,TA_StartDate,TA_EndDate,TA_WorkTime,TA_WorkTimeUnit,TA_Precent,TA_Content,TA_LeaderStatus,TA_LeaderWorkTime,TA_LeaderWorkTimeUnit,TA_LeaderPrecent,TA_LeaderQuality,TA_LeaderQualityMemo,TA_Evaluation,TA_EvaluationGrade,TA_Evaluater,TA_EvaluateDate)");
            strSql.Append(" values (");
            strSql.Append("@TA_Task,@TA_Person,@TA_Status,@TA_StartDate,@TA_EndDate,@TA_WorkTime,@TA_WorkTimeUnit,@TA_Precent,@TA_Content,@TA_LeaderStatus,@TA_LeaderWorkTime,@TA_LeaderWorkTimeUnit,@TA_LeaderPrecent,@TA_LeaderQuality,@TA_LeaderQualityMemo,@TA_Evaluation,@TA_EvaluationGrade,@TA_Evaluater,@TA_EvaluateDate)");
            // Appending select @@IDENTITY makes the same batch return the key the database
            // assigned to the new row. TA_Code is left out of the column list so the database
            // supplies it.
            strSql.Append(";select @@IDENTITY");
            // Values are set by index further down, so this array order must match the
            // assignments. Adding or moving a parameter means renumbering every Value line after
            // it.
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4),
					new SqlParameter("@TA_Person", SqlDbType.Int,4),
					new SqlParameter("@TA_Status", SqlDbType.Int,4),
					new SqlParameter("@TA_StartDate", SqlDbType.DateTime),
					new SqlParameter("@TA_EndDate", SqlDbType.DateTime),
					new SqlParameter("@TA_WorkTime", SqlDbType.Decimal,9),
					new SqlParameter("@TA_WorkTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TA_Precent", SqlDbType.Decimal,9),
					new SqlParameter("@TA_Content", SqlDbType.NVarChar),
					new SqlParameter("@TA_LeaderStatus", SqlDbType.Int,4),
					new SqlParameter("@TA_LeaderWorkTime", SqlDbType.Decimal,9),
					new SqlParameter("@TA_LeaderWorkTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TA_LeaderPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@TA_LeaderQuality", SqlDbType.Int,4),
					new SqlParameter("@TA_LeaderQualityMemo", SqlDbType.NVarChar),
					new SqlParameter("@TA_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@TA_EvaluationGrade", SqlDbType.Int,4),
					new SqlParameter("@TA_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@TA_EvaluateDate", SqlDbType.DateTime)};
            parameters[0].Value = model.TA_Task;
            parameters[1].Value = model.TA_Person;
            parameters[2].Value = model.TA_Status;
            parameters[3].Value = model.TA_StartDate;
            parameters[4].Value = model.TA_EndDate;
            parameters[5].Value = model.TA_WorkTime;
            parameters[6].Value = model.TA_WorkTimeUnit;
            parameters[7].Value = model.TA_Precent;
            parameters[8].Value = model.TA_Content;
            parameters[9].Value = model.TA_LeaderStatus;
            parameters[10].Value = model.TA_LeaderWorkTime;
            parameters[11].Value = model.TA_LeaderWorkTimeUnit;
            parameters[12].Value = model.TA_LeaderPrecent;
            parameters[13].Value = model.TA_LeaderQuality;
            parameters[14].Value = model.TA_LeaderQualityMemo;
            parameters[15].Value = model.TA_Evaluation;
            parameters[16].Value = model.TA_EvaluationGrade;
            parameters[17].Value = model.TA_Evaluater;
            parameters[18].Value = model.TA_EvaluateDate;

            // GetSingle yields null when nothing comes back, and Add then returns 0. Otherwise the
            // identity value is converted to int.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row matching model.TA_Code. Returns false when no row has
        /// that code.
        /// </summary>
        public bool Update(Ixtalix.Model.AssignAccomplish model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AssignAccomplish set ");
            strSql.Append("TA_Task=@TA_Task,");
            strSql.Append("TA_Person=@TA_Person,");
            strSql.Append("TA_Status=@TA_Status,");
            strSql.Append("TA_StartDate=@TA_StartDate,");
            strSql.Append("TA_EndDate=@TA_EndDate,");
            strSql.Append("TA_WorkTime=@TA_WorkTime,");
            strSql.Append("TA_WorkTimeUnit=@TA_WorkTimeUnit,");
            strSql.Append("TA_Precent=@TA_Precent,");
            strSql.Append("TA_Content=@TA_Content,");
            strSql.Append("TA_LeaderStatus=@TA_LeaderStatus,");
            strSql.Append("TA_LeaderWorkTime=@TA_LeaderWorkTime,");
            strSql.Append("TA_LeaderWorkTimeUnit=@TA_LeaderWorkTimeUnit,");
            strSql.Append("TA_LeaderPrecent=@TA_LeaderPrecent,");
            strSql.Append("TA_LeaderQuality=@TA_LeaderQuality,");
            strSql.Append("TA_LeaderQualityMemo=@TA_LeaderQualityMemo,");
            strSql.Append("TA_Evaluation=@TA_Evaluation,");
            strSql.Append("TA_EvaluationGrade=@TA_EvaluationGrade,");
            strSql.Append("TA_Evaluater=@TA_Evaluater,");
            strSql.Append("TA_EvaluateDate=@TA_EvaluateDate");
            strSql.Append(" where TA_Code=@TA_Code");
            // TA_Code is the last entry (index 19) because it is only used in the WHERE clause.
            // Keep it at the end, or shift the index on its Value line to match.
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4),
					new SqlParameter("@TA_Person", SqlDbType.Int,4),
					new SqlParameter("@TA_Status", SqlDbType.Int,4),
					new SqlParameter("@TA_StartDate", SqlDbType.DateTime),
					new SqlParameter("@TA_EndDate", SqlDbType.DateTime),
					new SqlParameter("@TA_WorkTime", SqlDbType.Decimal,9),
					new SqlParameter("@TA_WorkTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TA_Precent", SqlDbType.Decimal,9),
					new SqlParameter("@TA_Content", SqlDbType.NVarChar),
					new SqlParameter("@TA_LeaderStatus", SqlDbType.Int,4),
					new SqlParameter("@TA_LeaderWorkTime", SqlDbType.Decimal,9),
					new SqlParameter("@TA_LeaderWorkTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TA_LeaderPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@TA_LeaderQuality", SqlDbType.Int,4),
					new SqlParameter("@TA_LeaderQualityMemo", SqlDbType.NVarChar),
					new SqlParameter("@TA_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@TA_EvaluationGrade", SqlDbType.Int,4),
					new SqlParameter("@TA_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@TA_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@TA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TA_Task;
            parameters[1].Value = model.TA_Person;
            parameters[2].Value = model.TA_Status;
            parameters[3].Value = model.TA_StartDate;
            parameters[4].Value = model.TA_EndDate;
            parameters[5].Value = model.TA_WorkTime;
            parameters[6].Value = model.TA_WorkTimeUnit;
            parameters[7].Value = model.TA_Precent;
            parameters[8].Value = model.TA_Content;
            parameters[9].Value = model.TA_LeaderStatus;
            parameters[10].Value = model.TA_LeaderWorkTime;
            parameters[11].Value = model.TA_LeaderWorkTimeUnit;
            parameters[12].Value = model.TA_LeaderPrecent;
            parameters[13].Value = model.TA_LeaderQuality;
            parameters[14].Value = model.TA_LeaderQualityMemo;
            parameters[15].Value = model.TA_Evaluation;
            parameters[16].Value = model.TA_EvaluationGrade;
            parameters[17].Value = model.TA_Evaluater;
            parameters[18].Value = model.TA_EvaluateDate;
            parameters[19].Value = model.TA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row has the given code.
        /// </summary>
        public bool Delete(int TA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignAccomplish ");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TA_Codelist is placed verbatim inside IN (...) and must be a comma-separated list such
        /// as "3,7,12". An empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string TA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignAccomplish ");
            strSql.Append(" where TA_Code in (" + TA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// top 1 caps the result at a single row. Returns null when no row has that code.
        /// </summary>
        public Ixtalix.Model.AssignAccomplish GetModel(int TA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TA_Code,TA_Task,TA_Person,TA_Status,TA_StartDate,TA_EndDate,TA_WorkTime,TA_WorkTimeUnit,TA_Precent,TA_Content,TA_LeaderStatus,TA_LeaderWorkTime,TA_LeaderWorkTimeUnit,TA_LeaderPrecent,TA_LeaderQuality,TA_LeaderQualityMemo,TA_Evaluation,TA_EvaluationGrade,TA_Evaluater,TA_EvaluateDate from TB_AssignAccomplish ");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives back a new model with default field values. DBNull.ToString() is the
        /// empty string, so NULL numeric and date columns keep their defaults instead of reaching
        /// Parse.
        /// </summary>
        public Ixtalix.Model.AssignAccomplish DataRowToModel(DataRow row) {
            Ixtalix.Model.AssignAccomplish model = new Ixtalix.Model.AssignAccomplish();
            if (row != null) {
                // Indexing a column that is not in the row's table throws, so every query feeding
                // this method must select all twenty columns.
                if (row["TA_Code"] != null && row["TA_Code"].ToString() != "") {
                    model.TA_Code = int.Parse(row["TA_Code"].ToString());
                }
                if (row["TA_Task"] != null && row["TA_Task"].ToString() != "") {
                    model.TA_Task = int.Parse(row["TA_Task"].ToString());
                }
                if (row["TA_Person"] != null && row["TA_Person"].ToString() != "") {
                    model.TA_Person = int.Parse(row["TA_Person"].ToString());
                }
                if (row["TA_Status"] != null && row["TA_Status"].ToString() != "") {
                    model.TA_Status = int.Parse(row["TA_Status"].ToString());
                }
                if (row["TA_StartDate"] != null && row["TA_StartDate"].ToString() != "") {
                    // Dates and decimals go through ToString and Parse under the current culture,
                    // so reading and writing must run under the same culture settings.
                    model.TA_StartDate = DateTime.Parse(row["TA_StartDate"].ToString());
                }
                if (row["TA_EndDate"] != null && row["TA_EndDate"].ToString() != "") {
                    model.TA_EndDate = DateTime.Parse(row["TA_EndDate"].ToString());
                }
                if (row["TA_WorkTime"] != null && row["TA_WorkTime"].ToString() != "") {
                    model.TA_WorkTime = decimal.Parse(row["TA_WorkTime"].ToString());
                }
                if (row["TA_WorkTimeUnit"] != null && row["TA_WorkTimeUnit"].ToString() != "") {
                    model.TA_WorkTimeUnit = int.Parse(row["TA_WorkTimeUnit"].ToString());
                }
                if (row["TA_Precent"] != null && row["TA_Precent"].ToString() != "") {
                    model.TA_Precent = decimal.Parse(row["TA_Precent"].ToString());
                }
                // Text columns only check for null, so a database NULL arrives as "" rather than
                // null.
                if (row["TA_Content"] != null) {
                    model.TA_Content = row["TA_Content"].ToString();
                }
                if (row["TA_LeaderStatus"] != null && row["TA_LeaderStatus"].ToString() != "") {
                    model.TA_LeaderStatus = int.Parse(row["TA_LeaderStatus"].ToString());
                }
                if (row["TA_LeaderWorkTime"] != null && row["TA_LeaderWorkTime"].ToString() != "") {
                    model.TA_LeaderWorkTime = decimal.Parse(row["TA_LeaderWorkTime"].ToString());
                }
                if (row["TA_LeaderWorkTimeUnit"] != null && row["TA_LeaderWorkTimeUnit"].ToString() != "") {
                    model.TA_LeaderWorkTimeUnit = int.Parse(row["TA_LeaderWorkTimeUnit"].ToString());
                }
                if (row["TA_LeaderPrecent"] != null && row["TA_LeaderPrecent"].ToString() != "") {
                    model.TA_LeaderPrecent = decimal.Parse(row["TA_LeaderPrecent"].ToString());
                }
                if (row["TA_LeaderQuality"] != null && row["TA_LeaderQuality"].ToString() != "") {
                    model.TA_LeaderQuality = int.Parse(row["TA_LeaderQuality"].ToString());
                }
                if (row["TA_LeaderQualityMemo"] != null) {
                    model.TA_LeaderQualityMemo = row["TA_LeaderQualityMemo"].ToString();
                }
                if (row["TA_Evaluation"] != null) {
                    model.TA_Evaluation = row["TA_Evaluation"].ToString();
                }
                if (row["TA_EvaluationGrade"] != null && row["TA_EvaluationGrade"].ToString() != "") {
                    model.TA_EvaluationGrade = int.Parse(row["TA_EvaluationGrade"].ToString());
                }
                if (row["TA_Evaluater"] != null && row["TA_Evaluater"].ToString() != "") {
                    model.TA_Evaluater = int.Parse(row["TA_Evaluater"].ToString());
                }
                if (row["TA_EvaluateDate"] != null && row["TA_EvaluateDate"].ToString() != "") {
                    model.TA_EvaluateDate = DateTime.Parse(row["TA_EvaluateDate"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TA_Code,TA_Task,TA_Person,TA_Status,TA_StartDate,TA_EndDate,TA_WorkTime,TA_WorkTimeUnit,TA_Precent,TA_Content,TA_LeaderStatus,TA_LeaderWorkTime,TA_LeaderWorkTimeUnit,TA_LeaderPrecent,TA_LeaderQuality,TA_LeaderQualityMemo,TA_Evaluation,TA_EvaluationGrade,TA_Evaluater,TA_EvaluateDate ");
            strSql.Append(" FROM TB_AssignAccomplish ");
            // strWhere is inserted as raw SQL without the word "where". A null strWhere throws on
            // Trim, and blank or whitespace-only means no filter.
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
            strSql.Append(" TA_Code,TA_Task,TA_Person,TA_Status,TA_StartDate,TA_EndDate,TA_WorkTime,TA_WorkTimeUnit,TA_Precent,TA_Content,TA_LeaderStatus,TA_LeaderWorkTime,TA_LeaderWorkTimeUnit,TA_LeaderPrecent,TA_LeaderQuality,TA_LeaderQualityMemo,TA_Evaluation,TA_EvaluationGrade,TA_Evaluater,TA_EvaluateDate ");
            strSql.Append(" FROM TB_AssignAccomplish ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // ORDER BY is always appended, so filedOrder must name at least one column. An empty
            // value yields invalid SQL.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AssignAccomplish ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // Returns 0 when GetSingle gives back null.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Row numbers start at 1 and BETWEEN includes both ends. For example, startIndex 11 and
        /// endIndex 20 returns the 11th to 20th rows, ten in all.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // Trim is called on orderby first, so a null orderby throws. An empty one falls back
            // to newest TA_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // The text is inserted after "T.", so it must begin with a column of this table.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AssignAccomplish T ");
            // strWhere is inserted as raw SQL and refers to columns through alias T or bare names.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The filter uses the outer alias TT, because ROW_NUMBER cannot be filtered inside the
            // query that computes it.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// A task can own several rows, and all of them are removed. Returns false only when none
        /// matched.
        /// </summary>
        public bool DeleteByTask(int TA_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignAccomplish ");
            strSql.Append(" where TA_Task=@TA_Task");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Task;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns the row with the highest TA_Code for the task, or null if the task has none.
        /// </summary>
        public Ixtalix.Model.AssignAccomplish GetModelByTask(int TA_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TA_Code,TA_Task,TA_Person,TA_Status,TA_StartDate,TA_EndDate,TA_WorkTime,TA_WorkTimeUnit,TA_Precent,TA_Content,TA_LeaderStatus,TA_LeaderWorkTime,TA_LeaderWorkTimeUnit,TA_LeaderPrecent,TA_LeaderQuality,TA_LeaderQualityMemo,TA_Evaluation,TA_EvaluationGrade,TA_Evaluater,TA_EvaluateDate from TB_AssignAccomplish ");
            strSql.Append(" where TA_Task=@TA_Task");
            // This ordering decides which row "top 1" picks when a task has several rows.
            strSql.Append(" order by TA_Code desc");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Task;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }
    }
}
