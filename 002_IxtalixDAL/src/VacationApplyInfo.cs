using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_VacationApplyInfo, plus paged listings joined to person, department, base
    /// detail and audit data.
    /// </summary>
    public class VacationApplyInfo {
        public VacationApplyInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("VAI_Code", "TB_VacationApplyInfo");
        }

        public bool Exists(int VAI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_VacationApplyInfo");
            strSql.Append(" where VAI_Code=@VAI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@VAI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = VAI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts an application and returns the generated VAI_Code, or 0 when GetSingle returns
        /// null.
        /// </summary>
        public int Add(Ixtalix.Model.VacationApplyInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_VacationApplyInfo(");
            strSql.Append("VAI_Person,VAI_StartDate,VAI_EndDate,VAI_Days,VAI_Hours,VAI_VType,VAI_Cause,VAI_Level,VAI_Status)");
            strSql.Append(" values (");
            strSql.Append("@VAI_Person,@VAI_StartDate,@VAI_EndDate,@VAI_Days,@VAI_Hours,@VAI_VType,@VAI_Cause,@VAI_Level,@VAI_Status)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@VAI_Person", SqlDbType.Int,4),
					new SqlParameter("@VAI_StartDate", SqlDbType.DateTime),
					new SqlParameter("@VAI_EndDate", SqlDbType.DateTime),
					new SqlParameter("@VAI_Days", SqlDbType.Decimal,9),
					new SqlParameter("@VAI_Hours", SqlDbType.Decimal,9),
					new SqlParameter("@VAI_VType", SqlDbType.Int,4),
					new SqlParameter("@VAI_Cause", SqlDbType.NVarChar),
					new SqlParameter("@VAI_Level", SqlDbType.Int,4),
					new SqlParameter("@VAI_Status", SqlDbType.Int,4)};
            parameters[0].Value = model.VAI_Person;
            parameters[1].Value = model.VAI_StartDate;
            parameters[2].Value = model.VAI_EndDate;
            parameters[3].Value = model.VAI_Days;
            parameters[4].Value = model.VAI_Hours;
            parameters[5].Value = model.VAI_VType;
            parameters[6].Value = model.VAI_Cause;
            parameters[7].Value = model.VAI_Level;
            parameters[8].Value = model.VAI_Status;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rewrites every column of the row matching model.VAI_Code. Returns false when nothing
        /// matched.
        /// </summary>
        public bool Update(Ixtalix.Model.VacationApplyInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_VacationApplyInfo set ");
            strSql.Append("VAI_Person=@VAI_Person,");
            strSql.Append("VAI_StartDate=@VAI_StartDate,");
            strSql.Append("VAI_EndDate=@VAI_EndDate,");
            strSql.Append("VAI_Days=@VAI_Days,");
            strSql.Append("VAI_Hours=@VAI_Hours,");
            strSql.Append("VAI_VType=@VAI_VType,");
            strSql.Append("VAI_Cause=@VAI_Cause,");
            strSql.Append("VAI_Level=@VAI_Level,");
            strSql.Append("VAI_Status=@VAI_Status");
            strSql.Append(" where VAI_Code=@VAI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@VAI_Person", SqlDbType.Int,4),
					new SqlParameter("@VAI_StartDate", SqlDbType.DateTime),
					new SqlParameter("@VAI_EndDate", SqlDbType.DateTime),
					new SqlParameter("@VAI_Days", SqlDbType.Decimal,9),
					new SqlParameter("@VAI_Hours", SqlDbType.Decimal,9),
					new SqlParameter("@VAI_VType", SqlDbType.Int,4),
					new SqlParameter("@VAI_Cause", SqlDbType.NVarChar),
					new SqlParameter("@VAI_Level", SqlDbType.Int,4),
					new SqlParameter("@VAI_Status", SqlDbType.Int,4),
					new SqlParameter("@VAI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.VAI_Person;
            parameters[1].Value = model.VAI_StartDate;
            parameters[2].Value = model.VAI_EndDate;
            parameters[3].Value = model.VAI_Days;
            parameters[4].Value = model.VAI_Hours;
            parameters[5].Value = model.VAI_VType;
            parameters[6].Value = model.VAI_Cause;
            parameters[7].Value = model.VAI_Level;
            parameters[8].Value = model.VAI_Status;
            // @VAI_Code is the last array entry, index 9, although it appears only in the WHERE
            // clause.
            parameters[9].Value = model.VAI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int VAI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_VacationApplyInfo ");
            strSql.Append(" where VAI_Code=@VAI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@VAI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = VAI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// VAI_Codelist goes into IN (...) verbatim. It must be a non-empty comma-separated list of
        /// codes.
        /// </summary>
        public bool DeleteList(string VAI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_VacationApplyInfo ");
            strSql.Append(" where VAI_Code in (" + VAI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code does not exist.
        /// </summary>
        public Ixtalix.Model.VacationApplyInfo GetModel(int VAI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 VAI_Code,VAI_Person,VAI_StartDate,VAI_EndDate,VAI_Days,VAI_Hours,VAI_VType,VAI_Cause,VAI_Level,VAI_Status from TB_VacationApplyInfo ");
            strSql.Append(" where VAI_Code=@VAI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@VAI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = VAI_Code;

            Ixtalix.Model.VacationApplyInfo model = new Ixtalix.Model.VacationApplyInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. DBNull columns are skipped because their ToString is
        /// "".
        /// </summary>
        public Ixtalix.Model.VacationApplyInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.VacationApplyInfo model = new Ixtalix.Model.VacationApplyInfo();
            if (row != null) {
                if (row["VAI_Code"] != null && row["VAI_Code"].ToString() != "") {
                    model.VAI_Code = int.Parse(row["VAI_Code"].ToString());
                }
                if (row["VAI_Person"] != null && row["VAI_Person"].ToString() != "") {
                    model.VAI_Person = int.Parse(row["VAI_Person"].ToString());
                }
                // Dates and decimals round-trip through text. ToString and Parse both use the
                // current culture, so both sides use the same format.
                if (row["VAI_StartDate"] != null && row["VAI_StartDate"].ToString() != "") {
                    model.VAI_StartDate = DateTime.Parse(row["VAI_StartDate"].ToString());
                }
                if (row["VAI_EndDate"] != null && row["VAI_EndDate"].ToString() != "") {
                    model.VAI_EndDate = DateTime.Parse(row["VAI_EndDate"].ToString());
                }
                if (row["VAI_Days"] != null && row["VAI_Days"].ToString() != "") {
                    model.VAI_Days = decimal.Parse(row["VAI_Days"].ToString());
                }
                if (row["VAI_Hours"] != null && row["VAI_Hours"].ToString() != "") {
                    model.VAI_Hours = decimal.Parse(row["VAI_Hours"].ToString());
                }
                if (row["VAI_VType"] != null && row["VAI_VType"].ToString() != "") {
                    model.VAI_VType = int.Parse(row["VAI_VType"].ToString());
                }
                // A DBNull cause becomes "" rather than null.
                if (row["VAI_Cause"] != null) {
                    model.VAI_Cause = row["VAI_Cause"].ToString();
                }
                if (row["VAI_Level"] != null && row["VAI_Level"].ToString() != "") {
                    model.VAI_Level = int.Parse(row["VAI_Level"].ToString());
                }
                if (row["VAI_Status"] != null && row["VAI_Status"].ToString() != "") {
                    model.VAI_Status = int.Parse(row["VAI_Status"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// Empty or blank strWhere means no filter. Null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select VAI_Code,VAI_Person,VAI_StartDate,VAI_EndDate,VAI_Days,VAI_Hours,VAI_VType,VAI_Cause,VAI_Level,VAI_Status ");
            strSql.Append(" FROM TB_VacationApplyInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no row limit. filedOrder must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" VAI_Code,VAI_Person,VAI_StartDate,VAI_EndDate,VAI_Days,VAI_Hours,VAI_VType,VAI_Cause,VAI_Level,VAI_Status ");
            strSql.Append(" FROM TB_VacationApplyInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_VacationApplyInfo ");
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
        /// The page covers rows numbered startIndex..endIndex inclusive, counted from 1 after
        /// filtering.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.VAI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_VacationApplyInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Paged list with display columns. The inner join to TB_Person drops applications whose
        /// person row is missing. Department and type stay null when unmatched.
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.VAI_Code desc");
            }
            // Only status 0, 8 and 9 and level 1..3 get labels. Any other value yields an empty
            // string, not null.
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS vType, case T.VAI_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus, case T.VAI_Level when 1 then N'一般' when 2 then N'紧急' when 3 then N'非常紧急' else N'' end AS vLevel ");
            strSql.Append(" from TB_VacationApplyInfo T inner join TB_Person P on T.VAI_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.VAI_VType ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Lists pending applications (status 0) from departments the user manages, including all
        /// sub-departments, and excludes the user's own applications.
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("with MgrDept(DeptID,Lvl) as (");
            // Anchor rows: departments whose chief or minor manager name equals the name of the
            // person with PS_Code @UserID. The match is by name, so two people with the same name
            // share these departments.
            strSql.Append("select D.DE_DeptID,0 from TB_Dept D inner join TB_Person M on (D.DE_ChiefManager=M.PS_Name or D.DE_MinorManager=M.PS_Name) where M.PS_Code=@UserID ");
            strSql.Append("union all ");
            // Walks down DE_ParentDept at most 20 levels below the anchor. The cap also stops a
            // parent cycle from recursing until the server's recursion limit aborts the query.
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join MgrDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.VAI_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS vType, case T.VAI_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus, case T.VAI_Level when 1 then N'一般' when 2 then N'紧急' when 3 then N'非常紧急' else N'' end AS vLevel ");
            strSql.Append(" from TB_VacationApplyInfo T inner join TB_Person P on T.VAI_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.VAI_VType ");
            // A department reached more than once through the CTE causes no duplicates, because it
            // is only tested with IN.
            strSql.Append(" WHERE T.VAI_Status=0 and T.VAI_Person<>@UserID and P.PS_Dept in (select DeptID from MgrDept)");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            // A null user becomes DBNull. NULL comparisons are never true, so the result is then
            // empty.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Lists applications that are no longer pending and have an audit record by the user. The
        /// inner join gives one row per audit record, so an application audited twice by the user
        /// appears twice.
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // By default the newest audit comes first. A supplied orderby is prefixed with
                // "T.", so audit columns cannot be chosen through it.
                strSql.Append("order by A.VA_AuditDate desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS vType, case T.VAI_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus, case T.VAI_Level when 1 then N'一般' when 2 then N'紧急' when 3 then N'非常紧急' else N'' end AS vLevel, A.VA_Code, A.VA_BillView, A.VA_AuditStatus, A.VA_Auditor, A.VA_AuditDate ");
            strSql.Append(" from TB_VacationApplyInfo T inner join TB_VacationAudit A on A.VA_BillCode=T.VAI_Code inner join TB_Person P on T.VAI_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.VAI_VType ");
            strSql.Append(" WHERE A.VA_Auditor=@UserID and T.VAI_Status<>0");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Sums approved or pending vacation days per person of one department. Every person in the
        /// department is listed, with 0 days when nothing matches.
        /// </summary>
        public DataSet GetVacationDeptPersonCount(string startDate, string endDate, string strDeptID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select P.PS_Code AS VAI_Person, P.PS_Name, isnull(sum(T.VAI_Days),0) AS days ");
            // The status and date filters sit in the ON clause, not the WHERE clause. Moving them
            // to WHERE would drop people without vacations.
            strSql.Append(" from TB_Person P left join TB_VacationApplyInfo T on T.VAI_Person=P.PS_Code and T.VAI_Status<>9");
            // Only the start date is tested, so an application starting in the range counts all
            // its days even if it ends after endDate. Adding one day makes endDate inclusive for
            // any start time on that day.
            strSql.Append(" and T.VAI_StartDate>=@StartDate and T.VAI_StartDate<dateadd(day,1,@EndDate)");
            strSql.Append(" where P.PS_Dept=@DeptID");
            strSql.Append(" group by P.PS_Code,P.PS_Name order by P.PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@StartDate", SqlDbType.NVarChar,50),
					new SqlParameter("@EndDate", SqlDbType.NVarChar,50),
					new SqlParameter("@DeptID", SqlDbType.NVarChar,50)};
            parameters[0].Value = (object)startDate ?? DBNull.Value;
            parameters[1].Value = (object)endDate ?? DBNull.Value;
            // Null arguments become DBNull. A null date matches no application, so everyone gets
            // 0, and a null department matches no person.
            parameters[2].Value = (object)strDeptID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
