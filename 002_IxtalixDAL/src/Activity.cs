using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Activity. SQL is built as text per call; keyed methods bind AT_Code as an
    /// Int parameter.
    /// </summary>
    public class Activity {
        public Activity() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AT_Code", "TB_Activity");
        }

        public bool Exists(int AT_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Activity");
            strSql.Append(" where AT_Code=@AT_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AT_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.Activity model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Activity(");
            strSql.Append("AT_Name,AT_Overover,AT_StartTime,AT_EndTime,AT_SpendTime,AT_SpendTimeUnit)");
            strSql.Append(" values (");
            strSql.Append("@AT_Name,@AT_Overover,@AT_StartTime,@AT_EndTime,@AT_SpendTime,@AT_SpendTimeUnit)");
            // The new row's identity is read back in the same batch; a null result becomes 0, so 0
            // means no key came back.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AT_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@AT_Overover", SqlDbType.NVarChar),
					new SqlParameter("@AT_StartTime", SqlDbType.DateTime),
					new SqlParameter("@AT_EndTime", SqlDbType.DateTime),
					new SqlParameter("@AT_SpendTime", SqlDbType.Int,4),
					new SqlParameter("@AT_SpendTimeUnit", SqlDbType.Int,4)};
            parameters[0].Value = model.AT_Name;
            parameters[1].Value = model.AT_Overover;
            parameters[2].Value = model.AT_StartTime;
            parameters[3].Value = model.AT_EndTime;
            parameters[4].Value = model.AT_SpendTime;
            parameters[5].Value = model.AT_SpendTimeUnit;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.Activity model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Activity set ");
            strSql.Append("AT_Name=@AT_Name,");
            strSql.Append("AT_Overover=@AT_Overover,");
            strSql.Append("AT_StartTime=@AT_StartTime,");
            strSql.Append("AT_EndTime=@AT_EndTime,");
            strSql.Append("AT_SpendTime=@AT_SpendTime,");
            strSql.Append("AT_SpendTimeUnit=@AT_SpendTimeUnit");
            strSql.Append(" where AT_Code=@AT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AT_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@AT_Overover", SqlDbType.NVarChar),
					new SqlParameter("@AT_StartTime", SqlDbType.DateTime),
					new SqlParameter("@AT_EndTime", SqlDbType.DateTime),
					new SqlParameter("@AT_SpendTime", SqlDbType.Int,4),
					new SqlParameter("@AT_SpendTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@AT_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AT_Name;
            parameters[1].Value = model.AT_Overover;
            parameters[2].Value = model.AT_StartTime;
            parameters[3].Value = model.AT_EndTime;
            parameters[4].Value = model.AT_SpendTime;
            parameters[5].Value = model.AT_SpendTimeUnit;
            parameters[6].Value = model.AT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row changed; a missing AT_Code gives false, not an
            // error.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Activity ");
            strSql.Append(" where AT_Code=@AT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AT_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Activity ");
            // AT_Codelist goes into IN (...) verbatim and must be a non-empty comma list of
            // integers, e.g. "3,7,9"; an empty string yields "in ()", which SQL Server rejects.
            strSql.Append(" where AT_Code in (" + AT_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.Activity GetModel(int AT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AT_Code,AT_Name,AT_Overover,AT_StartTime,AT_EndTime,AT_SpendTime,AT_SpendTimeUnit from TB_Activity ");
            strSql.Append(" where AT_Code=@AT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AT_Code;

            Ixtalix.Model.Activity model = new Ixtalix.Model.Activity();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No match returns null, so callers must check before use.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.Activity DataRowToModel(DataRow row) {
            Ixtalix.Model.Activity model = new Ixtalix.Model.Activity();
            // Every listed column must exist in row, since the indexer throws for a missing one.
            // DBNull reads as "" and is skipped, keeping the model default; AT_Name and
            // AT_Overover only test null, so a NULL there becomes "".
            if (row != null) {
                if (row["AT_Code"] != null && row["AT_Code"].ToString() != "") {
                    model.AT_Code = int.Parse(row["AT_Code"].ToString());
                }
                if (row["AT_Name"] != null) {
                    model.AT_Name = row["AT_Name"].ToString();
                }
                if (row["AT_Overover"] != null) {
                    model.AT_Overover = row["AT_Overover"].ToString();
                }
                if (row["AT_StartTime"] != null && row["AT_StartTime"].ToString() != "") {
                    model.AT_StartTime = DateTime.Parse(row["AT_StartTime"].ToString());
                }
                if (row["AT_EndTime"] != null && row["AT_EndTime"].ToString() != "") {
                    model.AT_EndTime = DateTime.Parse(row["AT_EndTime"].ToString());
                }
                if (row["AT_SpendTime"] != null && row["AT_SpendTime"].ToString() != "") {
                    model.AT_SpendTime = int.Parse(row["AT_SpendTime"].ToString());
                }
                if (row["AT_SpendTimeUnit"] != null && row["AT_SpendTimeUnit"].ToString() != "") {
                    model.AT_SpendTimeUnit = int.Parse(row["AT_SpendTimeUnit"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AT_Code,AT_Name,AT_Overover,AT_StartTime,AT_EndTime,AT_SpendTime,AT_SpendTimeUnit ");
            strSql.Append(" FROM TB_Activity ");
            // strWhere must not be null since Trim is called; blank means no filter, otherwise it
            // is appended after where as raw SQL.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of 0 or less means no row limit. filedOrder is required: it is appended after
            // order by unchecked.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AT_Code,AT_Name,AT_Overover,AT_StartTime,AT_EndTime,AT_SpendTime,AT_SpendTimeUnit ");
            strSql.Append(" FROM TB_Activity ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Activity ");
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
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby must not be null and is prefixed with T., so it must name a TB_Activity
            // column, e.g. "AT_StartTime desc".
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AT_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Activity T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers start at 1 and both bounds are inclusive: startIndex 11 and endIndex 20
            // return the second page of ten.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strStatus, string strPerson) {
            int nStatus = 0;
            // Unparsable or missing status leaves nStatus at 0, which the range check below treats
            // as no status filter.
            int.TryParse((strStatus ?? "").Trim(), out nStatus);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // T is the derived table, so orderby and strWhere may also use AT_Status and
            // AT_ProjectCount.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AT_Code desc");
            }
            strSql.Append(")AS Row, T.*, ");
            strSql.Append("case T.AT_Status when 1 then N'未开始' when 2 then N'进行中' else N'已结束' end AS AT_StatusName ");
            strSql.Append(" from ( SELECT S.*, ");
            // Status comes from the clock: 1 when there is no start time or it lies ahead, 3 when
            // an end time has passed, otherwise 2. Example: start yesterday, end null gives 2.
            strSql.Append("case when S.AT_StartTime is null or S.AT_StartTime>getdate() then 1 when S.AT_EndTime is not null and S.AT_EndTime<getdate() then 3 else 2 end AS AT_Status, ");
            // Counts TB_ActivityProject rows per activity; an activity with none gets 0.
            strSql.Append("(select count(1) from TB_ActivityProject J where J.AP_Activity=S.AT_Code) AS AT_ProjectCount ");
            strSql.Append(" from TB_Activity S ) T ");
            // Row numbers are assigned after this WHERE, so pages count only matching activities.
            strSql.Append(" WHERE 1=1");
            if (nStatus >= 1 && nStatus <= 3) {
                strSql.Append(" AND T.AT_Status=@AT_Status");
            }
            if (!string.IsNullOrEmpty(strPerson) && strPerson.Trim() != "") {
                // Keeps activities where strPerson takes part in at least one project; exists
                // stops an activity repeating across several projects.
                strSql.Append(" AND exists (select 1 from TB_ActivityProject J inner join TB_ActivityParticipant R on R.AP_Project=J.AP_Code where J.AP_Activity=T.AT_Code and R.AP_Participant=@AP_Participant)");
            }
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // Both parameters are always sent, even when the text above omits their placeholders;
            // a null strPerson goes as DBNull.
            SqlParameter[] parameters = {
					new SqlParameter("@AT_Status", SqlDbType.Int,4),
					new SqlParameter("@AP_Participant", SqlDbType.NVarChar,50)};
            parameters[0].Value = nStatus;
            parameters[1].Value = (object)strPerson ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
