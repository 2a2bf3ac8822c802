using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportWeek, with paged detail lists and a submission summary that
    /// read TB_Person, TB_Dept and TB_BulletinReportReview.
    /// </summary>
    public class BulletinReportWeek {
        public BulletinReportWeek() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRW_Code", "TB_BulletinReportWeek");
        }

        public bool Exists(int BRW_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportWeek");
            strSql.Append(" where BRW_Code=@BRW_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRW_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRW_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one weekly report and returns its generated BRW_Code, or 0 when no value comes
        /// back.
        /// </summary>
        public int Add(Ixtalix.Model.BulletinReportWeek model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportWeek(");
            strSql.Append("BRW_Person,BRW_StartDate,BRW_EndDate,BRW_SubmitDate,BRW_BulletinStatus,BRW_FillDate,BRW_Filler,BRW_FinishedStatus,BRW_Problem,BRW_Suggest,BRW_Summary,BRW_Summarize)");
            strSql.Append(" values (");
            strSql.Append("@BRW_Person,@BRW_StartDate,@BRW_EndDate,@BRW_SubmitDate,@BRW_BulletinStatus,@BRW_FillDate,@BRW_Filler,@BRW_FinishedStatus,@BRW_Problem,@BRW_Suggest,@BRW_Summary,@BRW_Summarize)");
            // @@IDENTITY in the same batch returns the identity created by this insert. It is
            // numeric, hence the Convert.ToInt32 below.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BRW_Person", SqlDbType.Int,4),
					new SqlParameter("@BRW_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_SubmitDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_BulletinStatus", SqlDbType.Int,4),
					new SqlParameter("@BRW_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_Filler", SqlDbType.Int,4),
					new SqlParameter("@BRW_FinishedStatus", SqlDbType.Int,4),
					new SqlParameter("@BRW_Problem", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Suggest", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Summary", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Summarize", SqlDbType.NVarChar)};
            parameters[0].Value = model.BRW_Person;
            parameters[1].Value = model.BRW_StartDate;
            parameters[2].Value = model.BRW_EndDate;
            parameters[3].Value = model.BRW_SubmitDate;
            parameters[4].Value = model.BRW_BulletinStatus;
            parameters[5].Value = model.BRW_FillDate;
            parameters[6].Value = model.BRW_Filler;
            parameters[7].Value = model.BRW_FinishedStatus;
            parameters[8].Value = model.BRW_Problem;
            parameters[9].Value = model.BRW_Suggest;
            parameters[10].Value = model.BRW_Summary;
            parameters[11].Value = model.BRW_Summarize;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Replaces all twelve data columns of the row with model.BRW_Code. Returns false if that
        /// row does not exist.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportWeek model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportWeek set ");
            strSql.Append("BRW_Person=@BRW_Person,");
            strSql.Append("BRW_StartDate=@BRW_StartDate,");
            strSql.Append("BRW_EndDate=@BRW_EndDate,");
            strSql.Append("BRW_SubmitDate=@BRW_SubmitDate,");
            strSql.Append("BRW_BulletinStatus=@BRW_BulletinStatus,");
            strSql.Append("BRW_FillDate=@BRW_FillDate,");
            strSql.Append("BRW_Filler=@BRW_Filler,");
            strSql.Append("BRW_FinishedStatus=@BRW_FinishedStatus,");
            strSql.Append("BRW_Problem=@BRW_Problem,");
            strSql.Append("BRW_Suggest=@BRW_Suggest,");
            strSql.Append("BRW_Summary=@BRW_Summary,");
            strSql.Append("BRW_Summarize=@BRW_Summarize");
            strSql.Append(" where BRW_Code=@BRW_Code");
            // Parameters are matched to values by index. The key, @BRW_Code, is last at index 12.
            SqlParameter[] parameters = {
					new SqlParameter("@BRW_Person", SqlDbType.Int,4),
					new SqlParameter("@BRW_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_SubmitDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_BulletinStatus", SqlDbType.Int,4),
					new SqlParameter("@BRW_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BRW_Filler", SqlDbType.Int,4),
					new SqlParameter("@BRW_FinishedStatus", SqlDbType.Int,4),
					new SqlParameter("@BRW_Problem", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Suggest", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Summary", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BRW_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRW_Person;
            parameters[1].Value = model.BRW_StartDate;
            parameters[2].Value = model.BRW_EndDate;
            parameters[3].Value = model.BRW_SubmitDate;
            parameters[4].Value = model.BRW_BulletinStatus;
            parameters[5].Value = model.BRW_FillDate;
            parameters[6].Value = model.BRW_Filler;
            parameters[7].Value = model.BRW_FinishedStatus;
            parameters[8].Value = model.BRW_Problem;
            parameters[9].Value = model.BRW_Suggest;
            parameters[10].Value = model.BRW_Summary;
            parameters[11].Value = model.BRW_Summarize;
            parameters[12].Value = model.BRW_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had this code.
        /// </summary>
        public bool Delete(int BRW_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeek ");
            strSql.Append(" where BRW_Code=@BRW_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRW_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRW_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BRW_Codelist is inserted into IN (...) as given. It must be a non-empty list of integers
        /// separated by commas.
        /// </summary>
        public bool DeleteList(string BRW_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeek ");
            strSql.Append(" where BRW_Code in (" + BRW_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code is not found.
        /// </summary>
        public Ixtalix.Model.BulletinReportWeek GetModel(int BRW_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRW_Code,BRW_Person,BRW_StartDate,BRW_EndDate,BRW_SubmitDate,BRW_BulletinStatus,BRW_FillDate,BRW_Filler,BRW_FinishedStatus,BRW_Problem,BRW_Suggest,BRW_Summary,BRW_Summarize from TB_BulletinReportWeek ");
            strSql.Append(" where BRW_Code=@BRW_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRW_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRW_Code;

            Ixtalix.Model.BulletinReportWeek model = new Ixtalix.Model.BulletinReportWeek();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull numeric and date columns leave the model's defaults in place. DBNull text columns
        /// become "".
        /// </summary>
        public Ixtalix.Model.BulletinReportWeek DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportWeek model = new Ixtalix.Model.BulletinReportWeek();
            if (row != null) {
                if (row["BRW_Code"] != null && row["BRW_Code"].ToString() != "") {
                    model.BRW_Code = int.Parse(row["BRW_Code"].ToString());
                }
                if (row["BRW_Person"] != null && row["BRW_Person"].ToString() != "") {
                    model.BRW_Person = int.Parse(row["BRW_Person"].ToString());
                }
                if (row["BRW_StartDate"] != null && row["BRW_StartDate"].ToString() != "") {
                    model.BRW_StartDate = DateTime.Parse(row["BRW_StartDate"].ToString());
                }
                if (row["BRW_EndDate"] != null && row["BRW_EndDate"].ToString() != "") {
                    model.BRW_EndDate = DateTime.Parse(row["BRW_EndDate"].ToString());
                }
                if (row["BRW_SubmitDate"] != null && row["BRW_SubmitDate"].ToString() != "") {
                    model.BRW_SubmitDate = DateTime.Parse(row["BRW_SubmitDate"].ToString());
                }
                if (row["BRW_BulletinStatus"] != null && row["BRW_BulletinStatus"].ToString() != "") {
                    model.BRW_BulletinStatus = int.Parse(row["BRW_BulletinStatus"].ToString());
                }
                if (row["BRW_FillDate"] != null && row["BRW_FillDate"].ToString() != "") {
                    model.BRW_FillDate = DateTime.Parse(row["BRW_FillDate"].ToString());
                }
                if (row["BRW_Filler"] != null && row["BRW_Filler"].ToString() != "") {
                    model.BRW_Filler = int.Parse(row["BRW_Filler"].ToString());
                }
                if (row["BRW_FinishedStatus"] != null && row["BRW_FinishedStatus"].ToString() != "") {
                    model.BRW_FinishedStatus = int.Parse(row["BRW_FinishedStatus"].ToString());
                }
                if (row["BRW_Problem"] != null) {
                    model.BRW_Problem = row["BRW_Problem"].ToString();
                }
                if (row["BRW_Suggest"] != null) {
                    model.BRW_Suggest = row["BRW_Suggest"].ToString();
                }
                if (row["BRW_Summary"] != null) {
                    model.BRW_Summary = row["BRW_Summary"].ToString();
                }
                if (row["BRW_Summarize"] != null) {
                    model.BRW_Summarize = row["BRW_Summarize"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is the WHERE body as given. It must be non-null, and blank means all rows.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRW_Code,BRW_Person,BRW_StartDate,BRW_EndDate,BRW_SubmitDate,BRW_BulletinStatus,BRW_FillDate,BRW_Filler,BRW_FinishedStatus,BRW_Problem,BRW_Suggest,BRW_Summary,BRW_Summarize ");
            strSql.Append(" FROM TB_BulletinReportWeek ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no TOP clause. filedOrder must be non-empty because the ORDER BY
        /// is unconditional.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRW_Code,BRW_Person,BRW_StartDate,BRW_EndDate,BRW_SubmitDate,BRW_BulletinStatus,BRW_FillDate,BRW_Filler,BRW_FinishedStatus,BRW_Problem,BRW_Suggest,BRW_Summary,BRW_Summarize ");
            strSql.Append(" FROM TB_BulletinReportWeek ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportWeek ");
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
        /// The bounds are 1-based, inclusive ROW_NUMBER positions. For example, 1 to 15 is the
        /// first page of 15. The default order is newest code first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRW_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportWeek T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages through the requesting user's own weekly reports.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BRW_Person=@UserID", false, strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// Pages through reports by other people in the user's department and every department
        /// below it. The user's own reports are excluded. The filter refers to the SubDept CTE, so
        /// bEmployees must be true here.
        /// </summary>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BRW_Person<>@UserID AND P.PS_Dept in (select DeptID from SubDept)", true, strWhere, orderby, startIndex, endIndex, strUserID);
        }

        /// <summary>
        /// strFilter is always emitted as the first WHERE condition. strWhere, when present, is
        /// ANDed in parentheses, so an OR inside it cannot widen the filter.
        /// </summary>
        private DataSet GetDetailPage(string strFilter, bool bEmployees, string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            if (bEmployees) {
                // A CTE must begin the statement, so SubDeptSql has to be the very first text in
                // the batch, ahead of SELECT.
                strSql.Append(SubDeptSql());
            }
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order puts the newest start date first. BRW_Code breaks ties so that
                // row numbers, and therefore pages, stay stable between calls.
                strSql.Append("order by T.BRW_StartDate desc, T.BRW_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, ");
            strSql.Append("R.BRR_Code, R.BRR_ScoreInfo, R.BRR_Scorer, R.BRR_ScoreDate, R.BRR_Score, R.BRR_ScorePrecent, S.PS_Name AS BRR_ScorerName");
            if (bEmployees) {
                // These BR_* aliases give employee rows a generic column set. BR_EstPrecent and
                // BR_AuditPrecent are always NULL, and BR_Name and TypeName are fixed text.
                strSql.Append(", T.BRW_Code AS BR_Code, 0 AS BR_Type, T.BRW_Person AS BR_Maker, T.BRW_FillDate AS BR_MakeDate, T.BRW_BulletinStatus AS BR_IsAudit, ");
                strSql.Append("R.BRR_ScoreInfo AS BR_Evaluation, R.BRR_ScorePrecent AS BR_AssessPrecent, R.BRR_Score AS BR_Score, R.BRR_Scorer AS BR_Evaluater, R.BRR_ScoreDate AS BR_EvaluateDate, ");
                strSql.Append("T.BRW_FinishedStatus AS BR_Status, N'周报' AS BR_Name, N'周报' AS TypeName, T.BRW_StartDate AS BR_StartDate, T.BRW_EndDate AS BR_EndDate, ");
                strSql.Append("null AS BR_EstPrecent, null AS BR_AuditPrecent, T.BRW_Summarize AS BR_Summarize");
            }
            strSql.Append(" from TB_BulletinReportWeek T left join TB_Person P on P.PS_Code=T.BRW_Person ");
            strSql.Append(" left join TB_Dept D on D.DE_DeptID=P.PS_Dept ");
            // This joins at most one review per report: the highest-code review with
            // BRR_ScoreStatus 1. Reports with no such review keep their row, with NULL review and
            // scorer columns.
            strSql.Append(" left join TB_BulletinReportReview R on R.BRR_Code=(select max(BRR_Code) from TB_BulletinReportReview where BRR_Bulletin=T.BRW_Code and BRR_ScoreStatus=1) ");
            strSql.Append(" left join TB_Person S on S.PS_Code=R.BRR_Scorer ");
            strSql.Append(" WHERE " + strFilter);
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND (" + strWhere + ")");
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4)			};
            // A non-numeric user binds NULL. Both filters then match nothing, and the page is
            // empty.
            parameters[0].Value = UserValue(strUserID);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Checks whether the person has a report starting within 7 days from the given day. The
        /// time of day is dropped first, so a date at 14:30 on a Wednesday checks from that
        /// Wednesday 00:00 up to, but not including, the next Wednesday 00:00.
        /// </summary>
        public bool ExistByWeek(int BRW_Person, DateTime BRW_StartDate) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportWeek");
            strSql.Append(" where BRW_Person=@Person and BRW_StartDate>=@DateFrom and BRW_StartDate<@DateTo");
            SqlParameter[] parameters = {
					new SqlParameter("@Person", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            DateTime dtFrom = BRW_StartDate.Date;
            parameters[0].Value = BRW_Person;
            parameters[1].Value = dtFrom;
            parameters[2].Value = dtFrom.AddDays(7);

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// For the user and everyone in the user's department subtree, this returns how many weekly
        /// reports they started in the range and how many are still owed.
        /// </summary>
        public DataSet GetBulletinFinish(string startDate, string endDate, string strUserID) {
            DateTime dtFrom;
            DateTime dtTo;
            DateTime dt;
            // Text that is blank or unparseable, or that parses to DateTime.MinValue, falls back
            // to the 1st of the current month. The end date falls back to today.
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
            // The expected report count is the number of Mondays from dtFrom to dtTo inclusive.
            // For example, a 14-day range that starts on a Monday holds 2 Mondays. If dtFrom is
            // after dtTo, the count is 0.
            int nWeekNum = 0;
            for (DateTime d = dtFrom; d <= dtTo; d = d.AddDays(1)) {
                if (d.DayOfWeek == DayOfWeek.Monday) {
                    nWeekNum++;
                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SubDeptSql());
            // The owed count is WeekNum minus the submitted count, floored at 0. With 4 Mondays, 3
            // reports give 1 owed, and 5 reports give 0.
            strSql.Append("select TT.PS_Code,TT.PS_Name,TT.DE_DeptName,TT.WeekSubmitedNum,case when @WeekNum>TT.WeekSubmitedNum then @WeekNum-TT.WeekSubmitedNum else 0 end AS WeekSubmitNum ");
            strSql.Append(" from (select P.PS_Code,P.PS_Name,P.PS_Dept,D.DE_DeptName");
            strSql.Append(",(select count(1) from TB_BulletinReportWeek where BRW_Person=P.PS_Code and BRW_StartDate>=@DateFrom and BRW_StartDate<@DateTo) AS WeekSubmitedNum");
            strSql.Append(" from TB_Person P left join TB_Dept D on D.DE_DeptID=P.PS_Dept");
            // The user is always included, even when their own department is empty, through the
            // PS_Code match. Other people qualify through the department subtree.
            strSql.Append(" where P.PS_Code=@UserID or P.PS_Dept in (select DeptID from SubDept)) TT ");
            strSql.Append(" order by TT.PS_Dept,TT.PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime),
					new SqlParameter("@WeekNum", SqlDbType.Int,4)};
            parameters[0].Value = UserValue(strUserID);
            parameters[1].Value = dtFrom;
            // Adding a day makes the exclusive upper bound cover all of dtTo. A report starting at
            // 18:00 on the end day is still counted.
            parameters[2].Value = dtTo.AddDays(1);
            parameters[3].Value = nWeekNum;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        private string SubDeptSql() {
            return "with SubDept(DeptID,Lvl) as (select PS_Dept,0 from TB_Person where PS_Code=@UserID union all select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ";
        }
        private object UserValue(string strUserID) {
            int nUser;
            if (int.TryParse((strUserID ?? "").Trim(), out nUser)) {
                return nUser;
            }
            return DBNull.Value;
        }
    }
}
