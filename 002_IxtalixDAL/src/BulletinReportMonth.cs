using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportMonth, keyed by the identity column BRM_Code. Also builds
    /// the paged views joined with person, department and review, and the per-person submission
    /// summary across day, week and month reports.
    /// </summary>
    public class BulletinReportMonth {
        public BulletinReportMonth() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRM_Code", "TB_BulletinReportMonth");
        }

        public bool Exists(int BRM_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportMonth");
            strSql.Append(" where BRM_Code=@BRM_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRM_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReportMonth model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportMonth(");
            strSql.Append("BRM_Problem,BRM_Suggest,BRM_Summary,BRM_Person,BRM_EndDate,BRM_FillDate,BRM_Filler,BRM_StartDate,BRM_Summarize,BRM_SubmitDate,BRM_FinishedStatus,BRM_BulletinStatus)");
            strSql.Append(" values (");
            strSql.Append("@BRM_Problem,@BRM_Suggest,@BRM_Summary,@BRM_Person,@BRM_EndDate,@BRM_FillDate,@BRM_Filler,@BRM_StartDate,@BRM_Summarize,@BRM_SubmitDate,@BRM_FinishedStatus,@BRM_BulletinStatus)");
            strSql.Append(";select @@IDENTITY");
            // Indexes in the assignments below depend on this order. Add and Update must keep the
            // same column sequence.
            SqlParameter[] parameters = {
					new SqlParameter("@BRM_Problem", SqlDbType.NVarChar),
					new SqlParameter("@BRM_Suggest", SqlDbType.NVarChar),
					new SqlParameter("@BRM_Summary", SqlDbType.NVarChar),
					new SqlParameter("@BRM_Person", SqlDbType.Int,4),
					new SqlParameter("@BRM_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_Filler", SqlDbType.Int,4),
					new SqlParameter("@BRM_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BRM_SubmitDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_FinishedStatus", SqlDbType.Int,4),
					new SqlParameter("@BRM_BulletinStatus", SqlDbType.Int,4)};
            parameters[0].Value = model.BRM_Problem;
            parameters[1].Value = model.BRM_Suggest;
            parameters[2].Value = model.BRM_Summary;
            parameters[3].Value = model.BRM_Person;
            parameters[4].Value = model.BRM_EndDate;
            parameters[5].Value = model.BRM_FillDate;
            parameters[6].Value = model.BRM_Filler;
            parameters[7].Value = model.BRM_StartDate;
            parameters[8].Value = model.BRM_Summarize;
            parameters[9].Value = model.BRM_SubmitDate;
            parameters[10].Value = model.BRM_FinishedStatus;
            parameters[11].Value = model.BRM_BulletinStatus;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all columns of the row with this BRM_Code. Returns false when no row matched.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportMonth model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportMonth set ");
            strSql.Append("BRM_Problem=@BRM_Problem,");
            strSql.Append("BRM_Suggest=@BRM_Suggest,");
            strSql.Append("BRM_Summary=@BRM_Summary,");
            strSql.Append("BRM_Person=@BRM_Person,");
            strSql.Append("BRM_EndDate=@BRM_EndDate,");
            strSql.Append("BRM_FillDate=@BRM_FillDate,");
            strSql.Append("BRM_Filler=@BRM_Filler,");
            strSql.Append("BRM_StartDate=@BRM_StartDate,");
            strSql.Append("BRM_Summarize=@BRM_Summarize,");
            strSql.Append("BRM_SubmitDate=@BRM_SubmitDate,");
            strSql.Append("BRM_FinishedStatus=@BRM_FinishedStatus,");
            strSql.Append("BRM_BulletinStatus=@BRM_BulletinStatus");
            strSql.Append(" where BRM_Code=@BRM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRM_Problem", SqlDbType.NVarChar),
					new SqlParameter("@BRM_Suggest", SqlDbType.NVarChar),
					new SqlParameter("@BRM_Summary", SqlDbType.NVarChar),
					new SqlParameter("@BRM_Person", SqlDbType.Int,4),
					new SqlParameter("@BRM_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_Filler", SqlDbType.Int,4),
					new SqlParameter("@BRM_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BRM_SubmitDate", SqlDbType.DateTime),
					new SqlParameter("@BRM_FinishedStatus", SqlDbType.Int,4),
					new SqlParameter("@BRM_BulletinStatus", SqlDbType.Int,4),
					new SqlParameter("@BRM_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRM_Problem;
            parameters[1].Value = model.BRM_Suggest;
            parameters[2].Value = model.BRM_Summary;
            parameters[3].Value = model.BRM_Person;
            parameters[4].Value = model.BRM_EndDate;
            parameters[5].Value = model.BRM_FillDate;
            parameters[6].Value = model.BRM_Filler;
            parameters[7].Value = model.BRM_StartDate;
            parameters[8].Value = model.BRM_Summarize;
            parameters[9].Value = model.BRM_SubmitDate;
            parameters[10].Value = model.BRM_FinishedStatus;
            parameters[11].Value = model.BRM_BulletinStatus;
            parameters[12].Value = model.BRM_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRM_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonth ");
            strSql.Append(" where BRM_Code=@BRM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRM_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The codes are pasted into the IN clause as text and must be comma-separated integers. An
        /// empty list makes "in ()" and the statement fails.
        /// </summary>
        public bool DeleteList(string BRM_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonth ");
            strSql.Append(" where BRM_Code in (" + BRM_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BulletinReportMonth GetModel(int BRM_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRM_Code,BRM_Problem,BRM_Suggest,BRM_Summary,BRM_Person,BRM_EndDate,BRM_FillDate,BRM_Filler,BRM_StartDate,BRM_Summarize,BRM_SubmitDate,BRM_FinishedStatus,BRM_BulletinStatus from TB_BulletinReportMonth ");
            strSql.Append(" where BRM_Code=@BRM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRM_Code;

            Ixtalix.Model.BulletinReportMonth model = new Ixtalix.Model.BulletinReportMonth();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL int or date column leaves the model default, because DBNull prints as "". A NULL
        /// text column becomes "". A null row gives an all-default model.
        /// </summary>
        public Ixtalix.Model.BulletinReportMonth DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportMonth model = new Ixtalix.Model.BulletinReportMonth();
            if (row != null) {
                if (row["BRM_Code"] != null && row["BRM_Code"].ToString() != "") {
                    model.BRM_Code = int.Parse(row["BRM_Code"].ToString());
                }
                if (row["BRM_Problem"] != null) {
                    model.BRM_Problem = row["BRM_Problem"].ToString();
                }
                if (row["BRM_Suggest"] != null) {
                    model.BRM_Suggest = row["BRM_Suggest"].ToString();
                }
                if (row["BRM_Summary"] != null) {
                    model.BRM_Summary = row["BRM_Summary"].ToString();
                }
                if (row["BRM_Person"] != null && row["BRM_Person"].ToString() != "") {
                    model.BRM_Person = int.Parse(row["BRM_Person"].ToString());
                }
                if (row["BRM_EndDate"] != null && row["BRM_EndDate"].ToString() != "") {
                    model.BRM_EndDate = DateTime.Parse(row["BRM_EndDate"].ToString());
                }
                if (row["BRM_FillDate"] != null && row["BRM_FillDate"].ToString() != "") {
                    model.BRM_FillDate = DateTime.Parse(row["BRM_FillDate"].ToString());
                }
                if (row["BRM_Filler"] != null && row["BRM_Filler"].ToString() != "") {
                    model.BRM_Filler = int.Parse(row["BRM_Filler"].ToString());
                }
                if (row["BRM_StartDate"] != null && row["BRM_StartDate"].ToString() != "") {
                    model.BRM_StartDate = DateTime.Parse(row["BRM_StartDate"].ToString());
                }
                if (row["BRM_Summarize"] != null) {
                    model.BRM_Summarize = row["BRM_Summarize"].ToString();
                }
                if (row["BRM_SubmitDate"] != null && row["BRM_SubmitDate"].ToString() != "") {
                    model.BRM_SubmitDate = DateTime.Parse(row["BRM_SubmitDate"].ToString());
                }
                if (row["BRM_FinishedStatus"] != null && row["BRM_FinishedStatus"].ToString() != "") {
                    model.BRM_FinishedStatus = int.Parse(row["BRM_FinishedStatus"].ToString());
                }
                if (row["BRM_BulletinStatus"] != null && row["BRM_BulletinStatus"].ToString() != "") {
                    model.BRM_BulletinStatus = int.Parse(row["BRM_BulletinStatus"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRM_Code,BRM_Problem,BRM_Suggest,BRM_Summary,BRM_Person,BRM_EndDate,BRM_FillDate,BRM_Filler,BRM_StartDate,BRM_Summarize,BRM_SubmitDate,BRM_FinishedStatus,BRM_BulletinStatus ");
            strSql.Append(" FROM TB_BulletinReportMonth ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRM_Code,BRM_Problem,BRM_Suggest,BRM_Summary,BRM_Person,BRM_EndDate,BRM_FillDate,BRM_Filler,BRM_StartDate,BRM_Summarize,BRM_SubmitDate,BRM_FinishedStatus,BRM_BulletinStatus ");
            strSql.Append(" FROM TB_BulletinReportMonth ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportMonth ");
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
        /// Pages are 1-based and inclusive, as in ROW_NUMBER. An empty orderby sorts newest code
        /// first. orderby gets the "T." prefix on its first term only.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRM_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportMonth T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns month reports whose owner is the given user.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BRM_Person=@UserID", false, strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// Returns reports of other people in the user's department tree. The user's own department
        /// is level 0 of SubDept, so colleagues in the same department are included.
        /// </summary>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BRM_Person<>@UserID AND P.PS_Dept in (select DeptID from SubDept)", true, strWhere, orderby, startIndex, endIndex, strUserID);
        }

        private DataSet GetDetailPage(string strFilter, bool bEmployees, string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            if (bEmployees) {
                // A WITH clause has to open the statement, so the CTE is written before the outer
                // SELECT.
                strSql.Append(SubDeptSql());
            }
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRM_StartDate desc, T.BRM_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, ");
            strSql.Append("R.BRR_Code, R.BRR_ScoreInfo, R.BRR_Scorer, R.BRR_ScoreDate, R.BRR_Score, R.BRR_ScorePrecent, S.PS_Name AS BRR_ScorerName");
            if (bEmployees) {
                strSql.Append(", T.BRM_Code AS BR_Code, 0 AS BR_Type, T.BRM_Person AS BR_Maker, T.BRM_FillDate AS BR_MakeDate, T.BRM_BulletinStatus AS BR_IsAudit, ");
                strSql.Append("R.BRR_ScoreInfo AS BR_Evaluation, R.BRR_ScorePrecent AS BR_AssessPrecent, R.BRR_Score AS BR_Score, R.BRR_Scorer AS BR_Evaluater, R.BRR_ScoreDate AS BR_EvaluateDate, ");
                strSql.Append("T.BRM_FinishedStatus AS BR_Status, N'月报' AS BR_Name, N'月报' AS TypeName, T.BRM_StartDate AS BR_StartDate, T.BRM_EndDate AS BR_EndDate, ");
                strSql.Append("null AS BR_EstPrecent, null AS BR_AuditPrecent, T.BRM_Summarize AS BR_Summarize");
            }
            strSql.Append(" from TB_BulletinReportMonth T left join TB_Person P on P.PS_Code=T.BRM_Person ");
            strSql.Append(" left join TB_Dept D on D.DE_DeptID=P.PS_Dept ");
            // Only the review with the highest BRR_Code and BRR_ScoreStatus 2 is joined. Each
            // report therefore yields at most one row, and several reviews cannot duplicate
            // reports and shift the page bounds.
            strSql.Append(" left join TB_BulletinReportReview R on R.BRR_Code=(select max(BRR_Code) from TB_BulletinReportReview where BRR_Bulletin=T.BRM_Code and BRR_ScoreStatus=2) ");
            strSql.Append(" left join TB_Person S on S.PS_Code=R.BRR_Scorer ");
            // strWhere is wrapped in parentheses after AND, so an OR inside it cannot widen the
            // mandatory filter.
            strSql.Append(" WHERE " + strFilter);
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND (" + strWhere + ")");
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4)			};
            // A non-numeric user id binds NULL. Comparisons with NULL match nothing and the
            // SubDept anchor finds no person, so both pages come back empty.
            parameters[0].Value = UserValue(strUserID);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Checks whether the person already has a month report starting in the same calendar month
        /// as BRM_StartDate. For example, March 17 checks from March 1 up to but not including
        /// April 1.
        /// </summary>
        public bool ExistByMonth(int BRM_Person, DateTime BRM_StartDate) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportMonth");
            strSql.Append(" where BRM_Person=@Person and BRM_StartDate>=@DateFrom and BRM_StartDate<@DateTo");
            SqlParameter[] parameters = {
					new SqlParameter("@Person", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            // The half-open range ending at the first of the next month also catches start dates
            // that carry a time on the last day.
            DateTime dtFrom = new DateTime(BRM_StartDate.Year, BRM_StartDate.Month, 1);
            parameters[0].Value = BRM_Person;
            parameters[1].Value = dtFrom;
            // AddMonths rolls a December start into January of the next year.
            parameters[2].Value = dtFrom.AddMonths(1);

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// For each person, counts the day, week and month reports submitted in the range and how
        /// many are still owed. A missing or unparsable start defaults to the first of the current
        /// month, and a missing or unparsable end defaults to today.
        /// </summary>
        public DataSet GetBulletinFinish(string startDate, string endDate, string strUserID) {
            DateTime dtFrom;
            DateTime dtTo;
            DateTime dt;
            if (DateTime.TryParse((startDate ?? "").Trim(), out dt) && dt > DateTime.MinValue) {
                dtFrom = dt.Date;
            } else {
                dtFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            }
            if (DateTime.TryParse((endDate ?? "").Trim(), out dt) && dt > DateTime.MinValue) {
                dtTo = dt.Date;
            } else {
                dtTo = DateTime.Today;
            }
            int nDayNum = 0;
            int nWeekNum = 0;
            int nMonthNum = 0;
            // The range is inclusive. Weekdays count expected day reports, Mondays expected week
            // reports, and first days of a month expected month reports. Monday the 1st through
            // Sunday the 7th gives 5, 1 and 1. A start after the end gives all zeros.
            for (DateTime d = dtFrom; d <= dtTo; d = d.AddDays(1)) {
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) {
                    nDayNum++;
                }
                if (d.DayOfWeek == DayOfWeek.Monday) {
                    nWeekNum++;
                }
                if (d.Day == 1) {
                    nMonthNum++;
                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SubDeptSql());
            // Owed counts are clamped at 0, so extra submissions never show as negative.
            strSql.Append("select TT.PS_Code,TT.PS_Name,TT.DE_DeptName,TT.DaySubmitedNum,case when @DayNum>TT.DaySubmitedNum then @DayNum-TT.DaySubmitedNum else 0 end AS DaySubmitNum,TT.WeekSubmitedNum,case when @WeekNum>TT.WeekSubmitedNum then @WeekNum-TT.WeekSubmitedNum else 0 end AS WeekSubmitNum,TT.MonthSubmitedNum,case when @MonthNum>TT.MonthSubmitedNum then @MonthNum-TT.MonthSubmitedNum else 0 end AS MonthSubmitNum ");
            strSql.Append(" from (select P.PS_Code,P.PS_Name,P.PS_Dept,D.DE_DeptName");
            strSql.Append(",(select count(1) from TB_BulletinReportDay where BRD_Person=P.PS_Code and BRD_BulletinDate>=@DateFrom and BRD_BulletinDate<@DateTo) AS DaySubmitedNum");
            strSql.Append(",(select count(1) from TB_BulletinReportWeek where BRW_Person=P.PS_Code and BRW_StartDate>=@DateFrom and BRW_StartDate<@DateTo) AS WeekSubmitedNum");
            strSql.Append(",(select count(1) from TB_BulletinReportMonth where BRM_Person=P.PS_Code and BRM_StartDate>=@DateFrom and BRM_StartDate<@DateTo) AS MonthSubmitedNum");
            strSql.Append(" from TB_Person P left join TB_Dept D on D.DE_DeptID=P.PS_Dept");
            // Covers the user plus everyone whose department is in the user's department subtree.
            strSql.Append(" where P.PS_Code=@UserID or P.PS_Dept in (select DeptID from SubDept)) TT ");
            strSql.Append(" order by TT.PS_Dept,TT.PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime),
					new SqlParameter("@DayNum", SqlDbType.Int,4),
					new SqlParameter("@WeekNum", SqlDbType.Int,4),
					new SqlParameter("@MonthNum", SqlDbType.Int,4)};
            parameters[0].Value = UserValue(strUserID);
            parameters[1].Value = dtFrom;
            // Adding one day makes the end date inclusive under the "<" comparison. Week and month
            // reports count by their start date only.
            parameters[2].Value = dtTo.AddDays(1);
            parameters[3].Value = nDayNum;
            parameters[4].Value = nWeekNum;
            parameters[5].Value = nMonthNum;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        private string SubDeptSql() {
            // This recursive CTE starts at the user's own department as level 0 and then walks
            // child departments. "S.Lvl<20" stops at level 20, which also ends recursion if
            // DE_ParentDept forms a cycle. It references @UserID, so callers must bind that
            // parameter.
            return "with SubDept(DeptID,Lvl) as (select PS_Dept,0 from TB_Person where PS_Code=@UserID union all select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ";
        }
        private object UserValue(string strUserID) {
            int nUser;
            // The trimmed text must parse as an int. Anything else, including null, becomes
            // DBNull.
            if (int.TryParse((strUserID ?? "").Trim(), out nUser)) {
                return nUser;
            }
            return DBNull.Value;
        }
    }
}
