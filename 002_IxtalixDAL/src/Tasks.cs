using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Tasks, plus the listing and report queries over tasks and their person
    /// and cooperator links.
    /// </summary>
    public class Tasks {
        public Tasks() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TK_Code", "TB_Tasks");
        }

        public bool Exists(int TK_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Tasks");
            strSql.Append(" where TK_Code=@TK_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TK_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TK_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.Tasks model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Tasks(");
            strSql.Append("TK_Name,TK_StartDate,TK_EndDate,TK_Type,TK_TStartDate,TK_Status,TK_Priority,TK_IsImportant,TK_Maker,TK_MakeDate,TK_IsActivate,TK_WorkTime,TK_WorkTimeUnit,TK_DeadLine,TK_IsNeedAudit,TK_IsAudit,TK_Source,TK_TaskType,TK_Content,TK_Target,TK_TempOrder,TK_IsPrivate,TK_IsWork,TK_ParentTask,TK_SrcDesc,TK_Sequense,TK_IsRemind,TK_IsSync)");
            strSql.Append(" values (");
            strSql.Append("@TK_Name,@TK_StartDate,@TK_EndDate,@TK_Type,@TK_TStartDate,@TK_Status,@TK_Priority,@TK_IsImportant,@TK_Maker,@TK_MakeDate,@TK_IsActivate,@TK_WorkTime,@TK_WorkTimeUnit,@TK_DeadLine,@TK_IsNeedAudit,@TK_IsAudit,@TK_Source,@TK_TaskType,@TK_Content,@TK_Target,@TK_TempOrder,@TK_IsPrivate,@TK_IsWork,@TK_ParentTask,@TK_SrcDesc,@TK_Sequense,@TK_IsRemind,@TK_IsSync)");
            // The batch ends by selecting @@IDENTITY, so GetSingle returns the new TK_Code. If
            // nothing comes back, the method returns 0.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TK_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TK_StartDate", SqlDbType.DateTime),
					new SqlParameter("@TK_EndDate", SqlDbType.DateTime),
					new SqlParameter("@TK_Type", SqlDbType.Int,4),
					new SqlParameter("@TK_TStartDate", SqlDbType.DateTime),
					new SqlParameter("@TK_Status", SqlDbType.Int,4),
					new SqlParameter("@TK_Priority", SqlDbType.Int,4),
					new SqlParameter("@TK_IsImportant", SqlDbType.Int,4),
					new SqlParameter("@TK_Maker", SqlDbType.Int,4),
					new SqlParameter("@TK_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@TK_IsActivate", SqlDbType.Int,4),
					new SqlParameter("@TK_WorkTime", SqlDbType.Decimal,9),
					new SqlParameter("@TK_WorkTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TK_DeadLine", SqlDbType.DateTime),
					new SqlParameter("@TK_IsNeedAudit", SqlDbType.Int,4),
					new SqlParameter("@TK_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@TK_Source", SqlDbType.Int,4),
					new SqlParameter("@TK_TaskType", SqlDbType.Int,4),
					new SqlParameter("@TK_Content", SqlDbType.NVarChar),
					new SqlParameter("@TK_Target", SqlDbType.NVarChar),
					new SqlParameter("@TK_TempOrder", SqlDbType.Int,4),
					new SqlParameter("@TK_IsPrivate", SqlDbType.Int,4),
					new SqlParameter("@TK_IsWork", SqlDbType.Int,4),
					new SqlParameter("@TK_ParentTask", SqlDbType.Int,4),
					new SqlParameter("@TK_SrcDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@TK_Sequense", SqlDbType.Int,4),
					new SqlParameter("@TK_IsRemind", SqlDbType.Int,4),
					new SqlParameter("@TK_IsSync", SqlDbType.Int,4)};
            parameters[0].Value = model.TK_Name;
            parameters[1].Value = model.TK_StartDate;
            parameters[2].Value = model.TK_EndDate;
            parameters[3].Value = model.TK_Type;
            parameters[4].Value = model.TK_TStartDate;
            parameters[5].Value = model.TK_Status;
            parameters[6].Value = model.TK_Priority;
            parameters[7].Value = model.TK_IsImportant;
            parameters[8].Value = model.TK_Maker;
            parameters[9].Value = model.TK_MakeDate;
            parameters[10].Value = model.TK_IsActivate;
            parameters[11].Value = model.TK_WorkTime;
            parameters[12].Value = model.TK_WorkTimeUnit;
            parameters[13].Value = model.TK_DeadLine;
            parameters[14].Value = model.TK_IsNeedAudit;
            parameters[15].Value = model.TK_IsAudit;
            parameters[16].Value = model.TK_Source;
            parameters[17].Value = model.TK_TaskType;
            parameters[18].Value = model.TK_Content;
            parameters[19].Value = model.TK_Target;
            parameters[20].Value = model.TK_TempOrder;
            parameters[21].Value = model.TK_IsPrivate;
            parameters[22].Value = model.TK_IsWork;
            parameters[23].Value = model.TK_ParentTask;
            parameters[24].Value = model.TK_SrcDesc;
            parameters[25].Value = model.TK_Sequense;
            parameters[26].Value = model.TK_IsRemind;
            parameters[27].Value = model.TK_IsSync;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Matches on TK_Code and overwrites all 28 other columns. A false result means no row had
        /// that code.
        /// </summary>
        public bool Update(Ixtalix.Model.Tasks model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Tasks set ");
            strSql.Append("TK_Name=@TK_Name,");
            strSql.Append("TK_StartDate=@TK_StartDate,");
            strSql.Append("TK_EndDate=@TK_EndDate,");
            strSql.Append("TK_Type=@TK_Type,");
            strSql.Append("TK_TStartDate=@TK_TStartDate,");
            strSql.Append("TK_Status=@TK_Status,");
            strSql.Append("TK_Priority=@TK_Priority,");
            strSql.Append("TK_IsImportant=@TK_IsImportant,");
            strSql.Append("TK_Maker=@TK_Maker,");
            strSql.Append("TK_MakeDate=@TK_MakeDate,");
            strSql.Append("TK_IsActivate=@TK_IsActivate,");
            strSql.Append("TK_WorkTime=@TK_WorkTime,");
            strSql.Append("TK_WorkTimeUnit=@TK_WorkTimeUnit,");
            strSql.Append("TK_DeadLine=@TK_DeadLine,");
            strSql.Append("TK_IsNeedAudit=@TK_IsNeedAudit,");
            strSql.Append("TK_IsAudit=@TK_IsAudit,");
            strSql.Append("TK_Source=@TK_Source,");
            strSql.Append("TK_TaskType=@TK_TaskType,");
            strSql.Append("TK_Content=@TK_Content,");
            strSql.Append("TK_Target=@TK_Target,");
            strSql.Append("TK_TempOrder=@TK_TempOrder,");
            strSql.Append("TK_IsPrivate=@TK_IsPrivate,");
            strSql.Append("TK_IsWork=@TK_IsWork,");
            strSql.Append("TK_ParentTask=@TK_ParentTask,");
            strSql.Append("TK_SrcDesc=@TK_SrcDesc,");
            strSql.Append("TK_Sequense=@TK_Sequense,");
            strSql.Append("TK_IsRemind=@TK_IsRemind,");
            strSql.Append("TK_IsSync=@TK_IsSync");
            strSql.Append(" where TK_Code=@TK_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TK_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TK_StartDate", SqlDbType.DateTime),
					new SqlParameter("@TK_EndDate", SqlDbType.DateTime),
					new SqlParameter("@TK_Type", SqlDbType.Int,4),
					new SqlParameter("@TK_TStartDate", SqlDbType.DateTime),
					new SqlParameter("@TK_Status", SqlDbType.Int,4),
					new SqlParameter("@TK_Priority", SqlDbType.Int,4),
					new SqlParameter("@TK_IsImportant", SqlDbType.Int,4),
					new SqlParameter("@TK_Maker", SqlDbType.Int,4),
					new SqlParameter("@TK_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@TK_IsActivate", SqlDbType.Int,4),
					new SqlParameter("@TK_WorkTime", SqlDbType.Decimal,9),
					new SqlParameter("@TK_WorkTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TK_DeadLine", SqlDbType.DateTime),
					new SqlParameter("@TK_IsNeedAudit", SqlDbType.Int,4),
					new SqlParameter("@TK_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@TK_Source", SqlDbType.Int,4),
					new SqlParameter("@TK_TaskType", SqlDbType.Int,4),
					new SqlParameter("@TK_Content", SqlDbType.NVarChar),
					new SqlParameter("@TK_Target", SqlDbType.NVarChar),
					new SqlParameter("@TK_TempOrder", SqlDbType.Int,4),
					new SqlParameter("@TK_IsPrivate", SqlDbType.Int,4),
					new SqlParameter("@TK_IsWork", SqlDbType.Int,4),
					new SqlParameter("@TK_ParentTask", SqlDbType.Int,4),
					new SqlParameter("@TK_SrcDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@TK_Sequense", SqlDbType.Int,4),
					new SqlParameter("@TK_IsRemind", SqlDbType.Int,4),
					new SqlParameter("@TK_IsSync", SqlDbType.Int,4),
					new SqlParameter("@TK_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TK_Name;
            parameters[1].Value = model.TK_StartDate;
            parameters[2].Value = model.TK_EndDate;
            parameters[3].Value = model.TK_Type;
            parameters[4].Value = model.TK_TStartDate;
            parameters[5].Value = model.TK_Status;
            parameters[6].Value = model.TK_Priority;
            parameters[7].Value = model.TK_IsImportant;
            parameters[8].Value = model.TK_Maker;
            parameters[9].Value = model.TK_MakeDate;
            parameters[10].Value = model.TK_IsActivate;
            parameters[11].Value = model.TK_WorkTime;
            parameters[12].Value = model.TK_WorkTimeUnit;
            parameters[13].Value = model.TK_DeadLine;
            parameters[14].Value = model.TK_IsNeedAudit;
            parameters[15].Value = model.TK_IsAudit;
            parameters[16].Value = model.TK_Source;
            parameters[17].Value = model.TK_TaskType;
            parameters[18].Value = model.TK_Content;
            parameters[19].Value = model.TK_Target;
            parameters[20].Value = model.TK_TempOrder;
            parameters[21].Value = model.TK_IsPrivate;
            parameters[22].Value = model.TK_IsWork;
            parameters[23].Value = model.TK_ParentTask;
            parameters[24].Value = model.TK_SrcDesc;
            parameters[25].Value = model.TK_Sequense;
            parameters[26].Value = model.TK_IsRemind;
            parameters[27].Value = model.TK_IsSync;
            parameters[28].Value = model.TK_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TK_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Tasks ");
            strSql.Append(" where TK_Code=@TK_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TK_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TK_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Comma-separated codes are inserted into "in (...)" as written, and the list must not be
        /// empty. Only TB_Tasks rows are removed.
        /// </summary>
        public bool DeleteList(string TK_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Tasks ");
            strSql.Append(" where TK_Code in (" + TK_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code.
        /// </summary>
        public Ixtalix.Model.Tasks GetModel(int TK_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TK_Code,TK_Name,TK_StartDate,TK_EndDate,TK_Type,TK_TStartDate,TK_Status,TK_Priority,TK_IsImportant,TK_Maker,TK_MakeDate,TK_IsActivate,TK_WorkTime,TK_WorkTimeUnit,TK_DeadLine,TK_IsNeedAudit,TK_IsAudit,TK_Source,TK_TaskType,TK_Content,TK_Target,TK_TempOrder,TK_IsPrivate,TK_IsWork,TK_ParentTask,TK_SrcDesc,TK_Sequense,TK_IsRemind,TK_IsSync from TB_Tasks ");
            strSql.Append(" where TK_Code=@TK_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TK_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TK_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. NULL columns arrive as DBNull, which ToString turns
        /// into "", so numeric and date fields keep their defaults and string fields become "".
        /// Dates pass through ToString and DateTime.Parse, both under the current culture.
        /// </summary>
        public Ixtalix.Model.Tasks DataRowToModel(DataRow row) {
            Ixtalix.Model.Tasks model = new Ixtalix.Model.Tasks();
            if (row != null) {
                if (row["TK_Code"] != null && row["TK_Code"].ToString() != "") {
                    model.TK_Code = int.Parse(row["TK_Code"].ToString());
                }
                if (row["TK_Name"] != null) {
                    model.TK_Name = row["TK_Name"].ToString();
                }
                if (row["TK_StartDate"] != null && row["TK_StartDate"].ToString() != "") {
                    model.TK_StartDate = DateTime.Parse(row["TK_StartDate"].ToString());
                }
                if (row["TK_EndDate"] != null && row["TK_EndDate"].ToString() != "") {
                    model.TK_EndDate = DateTime.Parse(row["TK_EndDate"].ToString());
                }
                if (row["TK_Type"] != null && row["TK_Type"].ToString() != "") {
                    model.TK_Type = int.Parse(row["TK_Type"].ToString());
                }
                if (row["TK_TStartDate"] != null && row["TK_TStartDate"].ToString() != "") {
                    model.TK_TStartDate = DateTime.Parse(row["TK_TStartDate"].ToString());
                }
                if (row["TK_Status"] != null && row["TK_Status"].ToString() != "") {
                    model.TK_Status = int.Parse(row["TK_Status"].ToString());
                }
                if (row["TK_Priority"] != null && row["TK_Priority"].ToString() != "") {
                    model.TK_Priority = int.Parse(row["TK_Priority"].ToString());
                }
                if (row["TK_IsImportant"] != null && row["TK_IsImportant"].ToString() != "") {
                    model.TK_IsImportant = int.Parse(row["TK_IsImportant"].ToString());
                }
                if (row["TK_Maker"] != null && row["TK_Maker"].ToString() != "") {
                    model.TK_Maker = int.Parse(row["TK_Maker"].ToString());
                }
                if (row["TK_MakeDate"] != null && row["TK_MakeDate"].ToString() != "") {
                    model.TK_MakeDate = DateTime.Parse(row["TK_MakeDate"].ToString());
                }
                if (row["TK_IsActivate"] != null && row["TK_IsActivate"].ToString() != "") {
                    model.TK_IsActivate = int.Parse(row["TK_IsActivate"].ToString());
                }
                if (row["TK_WorkTime"] != null && row["TK_WorkTime"].ToString() != "") {
                    model.TK_WorkTime = decimal.Parse(row["TK_WorkTime"].ToString());
                }
                if (row["TK_WorkTimeUnit"] != null && row["TK_WorkTimeUnit"].ToString() != "") {
                    model.TK_WorkTimeUnit = int.Parse(row["TK_WorkTimeUnit"].ToString());
                }
                if (row["TK_DeadLine"] != null && row["TK_DeadLine"].ToString() != "") {
                    model.TK_DeadLine = DateTime.Parse(row["TK_DeadLine"].ToString());
                }
                if (row["TK_IsNeedAudit"] != null && row["TK_IsNeedAudit"].ToString() != "") {
                    model.TK_IsNeedAudit = int.Parse(row["TK_IsNeedAudit"].ToString());
                }
                if (row["TK_IsAudit"] != null && row["TK_IsAudit"].ToString() != "") {
                    model.TK_IsAudit = int.Parse(row["TK_IsAudit"].ToString());
                }
                if (row["TK_Source"] != null && row["TK_Source"].ToString() != "") {
                    model.TK_Source = int.Parse(row["TK_Source"].ToString());
                }
                if (row["TK_TaskType"] != null && row["TK_TaskType"].ToString() != "") {
                    model.TK_TaskType = int.Parse(row["TK_TaskType"].ToString());
                }
                if (row["TK_Content"] != null) {
                    model.TK_Content = row["TK_Content"].ToString();
                }
                if (row["TK_Target"] != null) {
                    model.TK_Target = row["TK_Target"].ToString();
                }
                if (row["TK_TempOrder"] != null && row["TK_TempOrder"].ToString() != "") {
                    model.TK_TempOrder = int.Parse(row["TK_TempOrder"].ToString());
                }
                if (row["TK_IsPrivate"] != null && row["TK_IsPrivate"].ToString() != "") {
                    model.TK_IsPrivate = int.Parse(row["TK_IsPrivate"].ToString());
                }
                if (row["TK_IsWork"] != null && row["TK_IsWork"].ToString() != "") {
                    model.TK_IsWork = int.Parse(row["TK_IsWork"].ToString());
                }
                if (row["TK_ParentTask"] != null && row["TK_ParentTask"].ToString() != "") {
                    model.TK_ParentTask = int.Parse(row["TK_ParentTask"].ToString());
                }
                if (row["TK_SrcDesc"] != null) {
                    model.TK_SrcDesc = row["TK_SrcDesc"].ToString();
                }
                if (row["TK_Sequense"] != null && row["TK_Sequense"].ToString() != "") {
                    model.TK_Sequense = int.Parse(row["TK_Sequense"].ToString());
                }
                if (row["TK_IsRemind"] != null && row["TK_IsRemind"].ToString() != "") {
                    model.TK_IsRemind = int.Parse(row["TK_IsRemind"].ToString());
                }
                if (row["TK_IsSync"] != null && row["TK_IsSync"].ToString() != "") {
                    model.TK_IsSync = int.Parse(row["TK_IsSync"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is inserted as written and must not be null. A blank value means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TK_Code,TK_Name,TK_StartDate,TK_EndDate,TK_Type,TK_TStartDate,TK_Status,TK_Priority,TK_IsImportant,TK_Maker,TK_MakeDate,TK_IsActivate,TK_WorkTime,TK_WorkTimeUnit,TK_DeadLine,TK_IsNeedAudit,TK_IsAudit,TK_Source,TK_TaskType,TK_Content,TK_Target,TK_TempOrder,TK_IsPrivate,TK_IsWork,TK_ParentTask,TK_SrcDesc,TK_Sequense,TK_IsRemind,TK_IsSync ");
            strSql.Append(" FROM TB_Tasks ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less returns all rows, and filedOrder must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TK_Code,TK_Name,TK_StartDate,TK_EndDate,TK_Type,TK_TStartDate,TK_Status,TK_Priority,TK_IsImportant,TK_Maker,TK_MakeDate,TK_IsActivate,TK_WorkTime,TK_WorkTimeUnit,TK_DeadLine,TK_IsNeedAudit,TK_IsAudit,TK_Source,TK_TaskType,TK_Content,TK_Target,TK_TempOrder,TK_IsPrivate,TK_IsWork,TK_ParentTask,TK_SrcDesc,TK_Sequense,TK_IsRemind,TK_IsSync ");
            strSql.Append(" FROM TB_Tasks ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Tasks ");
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
        /// Follows the same paging rules as GetTaskPage. Only the first column of orderby gets the
        /// "T." prefix, and the default order is newest TK_Code first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TK_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Tasks T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns tasks the user made, filtered by exact status (999 for all statuses).
        /// </summary>
        public DataSet GetListStatusTaskByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            return GetTaskPage("T.TK_Maker=@UserID" + StatusWhere(nStatus), startIndex, endIndex, strUserID, null, null);
        }
        /// <summary>
        /// Combines TB_Tasks (SrcType 1) and TB_Assign (SrcType 2) with union all, so T.* from both
        /// tables must have the same column count and compatible types in the same order. Only
        /// person or cooperator links count here; being the maker does not. Rows are ordered by
        /// start date newest first, then tasks before assignments, then highest code.
        /// </summary>
        public DataSet GetAllTaskDetailByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (order by U.TK_StartDate desc, U.SrcType, U.TK_Code desc)AS Row, U.* FROM ( ");
            strSql.Append(" select T.*, 1 AS SrcType from TB_Tasks T ");
            strSql.Append(" WHERE (exists (select 1 from TB_TaskPerson where TP_Task=T.TK_Code and TP_Person=@UserID)");
            strSql.Append(" or exists (select 1 from TB_TaskCooperator where TC_Task=T.TK_Code and TC_Person=@UserID))");
            // Here nStatus is a category rather than an exact status; see CategoryWhere.
            strSql.Append(CategoryWhere(nStatus));
            strSql.Append(" union all ");
            strSql.Append(" select T.*, 2 AS SrcType from TB_Assign T ");
            strSql.Append(" WHERE (exists (select 1 from TB_AssignPerson where TP_Task=T.TK_Code and TP_Person=@UserID)");
            strSql.Append(" or exists (select 1 from TB_AssignCooperator where TC_Task=T.TK_Code and TC_Person=@UserID))");
            strSql.Append(CategoryWhere(nStatus));
            strSql.Append(" ) U ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4)};
            parameters[0].Value = UserValue(strUserID);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Returns tasks the user is assigned to through TB_TaskPerson, filtered by exact status.
        /// </summary>
        public DataSet GetListEmployeeStatusTaskByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            return GetTaskPage("exists (select 1 from TB_TaskPerson where TP_Task=T.TK_Code and TP_Person=@UserID)" + StatusWhere(nStatus), startIndex, endIndex, strUserID, null, null);
        }
        public DataSet GetListWeekByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            // ((int)DayOfWeek + 6) % 7 counts the days back to Monday. Sunday (0) gives 6, Monday
            // (1) gives 0 and Wednesday (3) gives 2. The range runs from this Monday up to, but
            // not including, the next Monday.
            DateTime dtFrom = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            return GetTaskPage(InvolvedWhere() + PeriodWhere() + StatusWhere(nStatus), startIndex, endIndex, strUserID, dtFrom, dtFrom.AddDays(7));
        }
        public DataSet GetListMonthByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            DateTime dtFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            return GetTaskPage(InvolvedWhere() + PeriodWhere() + StatusWhere(nStatus), startIndex, endIndex, strUserID, dtFrom, dtFrom.AddMonths(1));
        }
        public DataSet GetListQuarterByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            // Rounds the month down to the first month of its quarter. May (5) gives (4 / 3) * 3 +
            // 1 = 4, which is April 1, and December (12) gives 10.
            DateTime dtFrom = new DateTime(DateTime.Today.Year, (DateTime.Today.Month - 1) / 3 * 3 + 1, 1);
            return GetTaskPage(InvolvedWhere() + PeriodWhere() + StatusWhere(nStatus), startIndex, endIndex, strUserID, dtFrom, dtFrom.AddMonths(3));
        }
        public DataSet GetListYearByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            DateTime dtFrom = new DateTime(DateTime.Today.Year, 1, 1);
            return GetTaskPage(InvolvedWhere() + PeriodWhere() + StatusWhere(nStatus), startIndex, endIndex, strUserID, dtFrom, dtFrom.AddYears(1));
        }
        /// <summary>
        /// Uses the same involvement rule as the period lists, but with no date bound.
        /// </summary>
        public DataSet GetListAllByPage(int startIndex, int endIndex, int nStatus, string strUserID) {
            return GetTaskPage(InvolvedWhere() + StatusWhere(nStatus), startIndex, endIndex, strUserID, null, null);
        }
        /// <summary>
        /// Dependent tables are emptied before TB_Tasks; keep that order if references to TB_Tasks
        /// are enforced. The result depends on the row count that ExecuteSql reports for the whole
        /// batch.
        /// </summary>
        public bool DeleteAll() {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TaskAttachment;");
            strSql.Append("delete from TB_TaskAccomplish;");
            strSql.Append("delete from TB_TaskPerson;");
            strSql.Append("delete from TB_TaskCooperator;");
            strSql.Append("delete from TB_Tasks");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Counts the user's assigned tasks per person name and status, for tasks that overlap the
        /// date range. Results are ordered by status only.
        /// </summary>
        public DataSet GetRptFinishInfo(string startDate, string endDate, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select P.PS_Name, ");
            // Statuses 0–6 map to fixed labels, and any other value gets the same label as 0.
            strSql.Append("case T.TK_Status when 0 then N'新建' when 1 then N'已接受' when 2 then N'审核' when 3 then N'完成' when 4 then N'评分' when 5 then N'逾期' when 6 then N'作废' else N'新建' end AS TStatus, ");
            strSql.Append("count(1) AS num ");
            strSql.Append(" from TB_Tasks T inner join TB_TaskPerson TP on TP.TP_Task=T.TK_Code ");
            strSql.Append(" inner join TB_Person P on P.PS_Code=TP.TP_Person ");
            strSql.Append(" where TP.TP_Person=@UserID");
            strSql.Append(" and (@DateFrom is null or T.TK_EndDate>=@DateFrom)");
            strSql.Append(" and (@DateTo is null or T.TK_StartDate<@DateTo)");
            strSql.Append(" group by P.PS_Name, T.TK_Status");
            strSql.Append(" order by T.TK_Status");
            return DbHelperSQL.Query(strSql.ToString(), DateParameters(startDate, endDate, strUserID));
        }
        /// <summary>
        /// Daily mode takes tasks that overlap the range; otherwise it takes only tasks that start
        /// within it. Status 6 is always excluded.
        /// </summary>
        public DataSet GetBulletinInfo(string startDate, string endDate, string strUserID, bool bDaily) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.TK_Code,T.TK_Name,T.TK_StartDate,T.TK_EndDate,T.TK_Status,T.TK_Priority,T.TK_Content ");
            strSql.Append(" from TB_Tasks T ");
            strSql.Append(" where exists (select 1 from TB_TaskPerson where TP_Task=T.TK_Code and TP_Person=@UserID)");
            if (bDaily) {
                strSql.Append(" and (@DateFrom is null or T.TK_EndDate>=@DateFrom)");
                strSql.Append(" and (@DateTo is null or T.TK_StartDate<@DateTo)");
            } else {
                strSql.Append(" and (@DateFrom is null or T.TK_StartDate>=@DateFrom)");
                strSql.Append(" and (@DateTo is null or T.TK_StartDate<@DateTo)");
            }
            strSql.Append(" and T.TK_Status<>6");
            strSql.Append(" order by T.TK_StartDate, T.TK_Code");
            return DbHelperSQL.Query(strSql.ToString(), DateParameters(startDate, endDate, strUserID));
        }

        private DataSet GetTaskPage(string strWhere, int startIndex, int endIndex, string strUserID, DateTime? dtFrom, DateTime? dtTo) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (order by T.TK_StartDate desc, T.TK_Code desc)AS Row, T.*, 1 AS SrcType, P.PS_Name AS TK_MakerName ");
            strSql.Append(" from TB_Tasks T left join TB_Person P on T.TK_Maker=P.PS_Code ");
            strSql.Append(" WHERE " + strWhere);
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            parameters[0].Value = UserValue(strUserID);
            parameters[1].Value = dtFrom.HasValue ? (object)dtFrom.Value : DBNull.Value;
            parameters[2].Value = dtTo.HasValue ? (object)dtTo.Value : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// A user counts as involved if they are the maker, an assigned person or a cooperator.
        /// </summary>
        private string InvolvedWhere() {
            return "(T.TK_Maker=@UserID or exists (select 1 from TB_TaskPerson where TP_Task=T.TK_Code and TP_Person=@UserID) or exists (select 1 from TB_TaskCooperator where TC_Task=T.TK_Code and TC_Person=@UserID))";
        }
        private string PeriodWhere() {
            return " AND T.TK_StartDate<@DateTo AND T.TK_EndDate>=@DateFrom";
        }
        /// <summary>
        /// 999 means no status filter, and any other value is matched exactly. nStatus is an int,
        /// so only digits and a sign reach the SQL.
        /// </summary>
        private string StatusWhere(int nStatus) {
            if (nStatus == 999) {
                return "";
            }
            return " AND T.TK_Status=" + nStatus.ToString();
        }
        /// <summary>
        /// Groups statuses for the combined listing. Category 0 is statuses 0–2 and category 1 is
        /// statuses 3–4. Category 3 is status 5 plus open (0–2) tasks whose end date is before the
        /// database server's current time. Category 4 is status 6. Any other value, including 999,
        /// falls back to StatusWhere.
        /// </summary>
        private string CategoryWhere(int nStatus) {
            switch (nStatus) {
                case 0:
                    return " AND T.TK_Status in (0,1,2)";
                case 1:
                    return " AND T.TK_Status in (3,4)";
                case 3:
                    return " AND (T.TK_Status=5 or (T.TK_Status in (0,1,2) and T.TK_EndDate<getdate()))";
                case 4:
                    return " AND T.TK_Status=6";
                default:
                    return StatusWhere(nStatus);
            }
        }
        private object UserValue(string strUserID) {
            int nUser;
            if (int.TryParse((strUserID ?? "").Trim(), out nUser)) {
                return nUser;
            }
            return DBNull.Value;
        }
        private SqlParameter[] DateParameters(string startDate, string endDate, string strUserID) {
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            DateTime dt;
            parameters[0].Value = UserValue(strUserID);
            parameters[1].Value = DateTime.TryParse((startDate ?? "").Trim(), out dt) ? (object)dt.Date : DBNull.Value;
            parameters[2].Value = DateTime.TryParse((endDate ?? "").Trim(), out dt) ? (object)dt.Date.AddDays(1) : DBNull.Value;
            return parameters;
        }
    }
}
