using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReport. Every statement goes through DbHelperSQL. Methods that
    /// take strWhere or an order string splice it into the SQL text as written, so the caller
    /// supplies valid SQL.
    /// </summary>
    public class BulletinReport {
        public BulletinReport() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BR_Code", "TB_BulletinReport");
        }

        public bool Exists(int BR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReport");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReport model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReport(");
            strSql.Append("BR_Type,BR_StartDate,BR_EndDate,BR_Maker,BR_MakeDate,BR_Name,BR_EstPrecent,BR_AuditPrecent,BR_Summarize,BR_IsAudit,BR_Evaluation,BR_AssessPrecent,BR_Score,BR_Evaluater,BR_EvaluateDate,BR_Status)");
            strSql.Append(" values (");
            strSql.Append("@BR_Type,@BR_StartDate,@BR_EndDate,@BR_Maker,@BR_MakeDate,@BR_Name,@BR_EstPrecent,@BR_AuditPrecent,@BR_Summarize,@BR_IsAudit,@BR_Evaluation,@BR_AssessPrecent,@BR_Score,@BR_Evaluater,@BR_EvaluateDate,@BR_Status)");
            // Running this in the same batch lets GetSingle return the new row's identity.
            // @@IDENTITY is the last identity produced in the session, so a trigger that inserts
            // into another identity table would change it.
            strSql.Append(";select @@IDENTITY");
            // The indexes used below must follow this declaration order. Adding or removing a
            // column means renumbering every later assignment. NVarChar values longer than the
            // declared size, such as BR_Name over 100, are cut to that size when sent.
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Type", SqlDbType.Int,4),
					new SqlParameter("@BR_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BR_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BR_Maker", SqlDbType.Int,4),
					new SqlParameter("@BR_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@BR_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@BR_EstPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BR_AuditPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BR_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BR_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@BR_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@BR_AssessPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BR_Score", SqlDbType.Decimal,9),
					new SqlParameter("@BR_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@BR_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@BR_Status", SqlDbType.Int,4)};
            parameters[0].Value = model.BR_Type;
            parameters[1].Value = model.BR_StartDate;
            parameters[2].Value = model.BR_EndDate;
            parameters[3].Value = model.BR_Maker;
            parameters[4].Value = model.BR_MakeDate;
            parameters[5].Value = model.BR_Name;
            parameters[6].Value = model.BR_EstPrecent;
            parameters[7].Value = model.BR_AuditPrecent;
            parameters[8].Value = model.BR_Summarize;
            parameters[9].Value = model.BR_IsAudit;
            parameters[10].Value = model.BR_Evaluation;
            parameters[11].Value = model.BR_AssessPrecent;
            parameters[12].Value = model.BR_Score;
            parameters[13].Value = model.BR_Evaluater;
            parameters[14].Value = model.BR_EvaluateDate;
            parameters[15].Value = model.BR_Status;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0, so callers read 0 as "no id returned".
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.BulletinReport model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReport set ");
            strSql.Append("BR_Type=@BR_Type,");
            strSql.Append("BR_StartDate=@BR_StartDate,");
            strSql.Append("BR_EndDate=@BR_EndDate,");
            strSql.Append("BR_Maker=@BR_Maker,");
            strSql.Append("BR_MakeDate=@BR_MakeDate,");
            strSql.Append("BR_Name=@BR_Name,");
            strSql.Append("BR_EstPrecent=@BR_EstPrecent,");
            strSql.Append("BR_AuditPrecent=@BR_AuditPrecent,");
            strSql.Append("BR_Summarize=@BR_Summarize,");
            strSql.Append("BR_IsAudit=@BR_IsAudit,");
            strSql.Append("BR_Evaluation=@BR_Evaluation,");
            strSql.Append("BR_AssessPrecent=@BR_AssessPrecent,");
            strSql.Append("BR_Score=@BR_Score,");
            strSql.Append("BR_Evaluater=@BR_Evaluater,");
            strSql.Append("BR_EvaluateDate=@BR_EvaluateDate,");
            strSql.Append("BR_Status=@BR_Status");
            strSql.Append(" where BR_Code=@BR_Code");
            // Every column is overwritten, so the model must be fully populated. BR_Code is last,
            // at index 16, and only selects the row.
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Type", SqlDbType.Int,4),
					new SqlParameter("@BR_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BR_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BR_Maker", SqlDbType.Int,4),
					new SqlParameter("@BR_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@BR_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@BR_EstPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BR_AuditPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BR_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BR_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@BR_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@BR_AssessPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BR_Score", SqlDbType.Decimal,9),
					new SqlParameter("@BR_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@BR_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@BR_Status", SqlDbType.Int,4),
					new SqlParameter("@BR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BR_Type;
            parameters[1].Value = model.BR_StartDate;
            parameters[2].Value = model.BR_EndDate;
            parameters[3].Value = model.BR_Maker;
            parameters[4].Value = model.BR_MakeDate;
            parameters[5].Value = model.BR_Name;
            parameters[6].Value = model.BR_EstPrecent;
            parameters[7].Value = model.BR_AuditPrecent;
            parameters[8].Value = model.BR_Summarize;
            parameters[9].Value = model.BR_IsAudit;
            parameters[10].Value = model.BR_Evaluation;
            parameters[11].Value = model.BR_AssessPrecent;
            parameters[12].Value = model.BR_Score;
            parameters[13].Value = model.BR_Evaluater;
            parameters[14].Value = model.BR_EvaluateDate;
            parameters[15].Value = model.BR_Status;
            parameters[16].Value = model.BR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row had this BR_Code. It does not mean a database error.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReport ");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BR_Codelist goes into IN (...) verbatim, so it must be a comma-separated list of
        /// integers such as "3,7,12". An empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string BR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReport ");
            strSql.Append(" where BR_Code in (" + BR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this BR_Code.
        /// </summary>
        public Ixtalix.Model.BulletinReport GetModel(int BR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BR_Code,BR_Type,BR_StartDate,BR_EndDate,BR_Maker,BR_MakeDate,BR_Name,BR_EstPrecent,BR_AuditPrecent,BR_Summarize,BR_IsAudit,BR_Evaluation,BR_AssessPrecent,BR_Score,BR_Evaluater,BR_EvaluateDate,BR_Status from TB_BulletinReport ");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BR_Code;

            Ixtalix.Model.BulletinReport model = new Ixtalix.Model.BulletinReport();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with default values. A DBNull column gives "" from ToString,
        /// so numeric and date fields keep their defaults. String fields become "" rather than
        /// null.
        /// </summary>
        public Ixtalix.Model.BulletinReport DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReport model = new Ixtalix.Model.BulletinReport();
            if (row != null) {
                if (row["BR_Code"] != null && row["BR_Code"].ToString() != "") {
                    model.BR_Code = int.Parse(row["BR_Code"].ToString());
                }
                if (row["BR_Type"] != null && row["BR_Type"].ToString() != "") {
                    model.BR_Type = int.Parse(row["BR_Type"].ToString());
                }
                if (row["BR_StartDate"] != null && row["BR_StartDate"].ToString() != "") {
                    model.BR_StartDate = DateTime.Parse(row["BR_StartDate"].ToString());
                }
                if (row["BR_EndDate"] != null && row["BR_EndDate"].ToString() != "") {
                    model.BR_EndDate = DateTime.Parse(row["BR_EndDate"].ToString());
                }
                if (row["BR_Maker"] != null && row["BR_Maker"].ToString() != "") {
                    model.BR_Maker = int.Parse(row["BR_Maker"].ToString());
                }
                if (row["BR_MakeDate"] != null && row["BR_MakeDate"].ToString() != "") {
                    model.BR_MakeDate = DateTime.Parse(row["BR_MakeDate"].ToString());
                }
                if (row["BR_Name"] != null) {
                    model.BR_Name = row["BR_Name"].ToString();
                }
                if (row["BR_EstPrecent"] != null && row["BR_EstPrecent"].ToString() != "") {
                    model.BR_EstPrecent = decimal.Parse(row["BR_EstPrecent"].ToString());
                }
                if (row["BR_AuditPrecent"] != null && row["BR_AuditPrecent"].ToString() != "") {
                    model.BR_AuditPrecent = decimal.Parse(row["BR_AuditPrecent"].ToString());
                }
                if (row["BR_Summarize"] != null) {
                    model.BR_Summarize = row["BR_Summarize"].ToString();
                }
                if (row["BR_IsAudit"] != null && row["BR_IsAudit"].ToString() != "") {
                    model.BR_IsAudit = int.Parse(row["BR_IsAudit"].ToString());
                }
                if (row["BR_Evaluation"] != null) {
                    model.BR_Evaluation = row["BR_Evaluation"].ToString();
                }
                if (row["BR_AssessPrecent"] != null && row["BR_AssessPrecent"].ToString() != "") {
                    model.BR_AssessPrecent = decimal.Parse(row["BR_AssessPrecent"].ToString());
                }
                if (row["BR_Score"] != null && row["BR_Score"].ToString() != "") {
                    model.BR_Score = decimal.Parse(row["BR_Score"].ToString());
                }
                if (row["BR_Evaluater"] != null && row["BR_Evaluater"].ToString() != "") {
                    model.BR_Evaluater = int.Parse(row["BR_Evaluater"].ToString());
                }
                if (row["BR_EvaluateDate"] != null && row["BR_EvaluateDate"].ToString() != "") {
                    model.BR_EvaluateDate = DateTime.Parse(row["BR_EvaluateDate"].ToString());
                }
                if (row["BR_Status"] != null && row["BR_Status"].ToString() != "") {
                    model.BR_Status = int.Parse(row["BR_Status"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is a predicate without the WHERE keyword. It must not be null because Trim is
        /// called on it. Blank or whitespace means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BR_Code,BR_Type,BR_StartDate,BR_EndDate,BR_Maker,BR_MakeDate,BR_Name,BR_EstPrecent,BR_AuditPrecent,BR_Summarize,BR_IsAudit,BR_Evaluation,BR_AssessPrecent,BR_Score,BR_Evaluater,BR_EvaluateDate,BR_Status ");
            strSql.Append(" FROM TB_BulletinReport ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less returns every row. filedOrder is required: an empty value leaves a
        /// bare "order by", which is a syntax error.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BR_Code,BR_Type,BR_StartDate,BR_EndDate,BR_Maker,BR_MakeDate,BR_Name,BR_EstPrecent,BR_AuditPrecent,BR_Summarize,BR_IsAudit,BR_Evaluation,BR_AssessPrecent,BR_Score,BR_Evaluater,BR_EvaluateDate,BR_Status ");
            strSql.Append(" FROM TB_BulletinReport ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReport ");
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
        /// startIndex and endIndex are inclusive, 1-based ROW_NUMBER positions. For example, page 3
        /// with 20 rows per page is 41 to 60. orderby is prefixed with "T.", so only its first
        /// column gets the alias. Without it, rows are ordered by BR_Code descending. The result
        /// also carries the Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReport T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages through the reports whose maker is the given user.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BR_Maker=@UserID", strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// Pages through reports made by other people whose department is the user's own or any
        /// descendant of it. The "SubDept" name in the filter makes GetDetailPage prepend the
        /// recursive CTE.
        /// </summary>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BR_Maker<>@UserID AND P.PS_Dept in (select DeptID from SubDept)", strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// Counts the user's reports per type. The left join keeps types that have no base-detail
        /// entry, with a null TypeName. With blank or unparseable dates, the range is open on that
        /// side.
        /// </summary>
        public DataSet GetBulletinRptInfo(string startDate, string endDate, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.BR_Type, B.BD_Value AS TypeName, count(1) AS num ");
            strSql.Append(" from TB_BulletinReport T left join TB_BaseDetail B on B.BD_DetailCode=T.BR_Type and B.BD_BaseID=9 ");
            strSql.Append(" where T.BR_Maker=@UserID");
            strSql.Append(" and (@DateFrom is null or T.BR_StartDate>=@DateFrom)");
            strSql.Append(" and (@DateTo is null or T.BR_StartDate<@DateTo)");
            strSql.Append(" group by T.BR_Type, B.BD_Value");
            strSql.Append(" order by T.BR_Type");
            return DbHelperSQL.Query(strSql.ToString(), DateParameters(startDate, endDate, strUserID));
        }
        /// <summary>
        /// nType 1 and 2 select the other two type names. Any other value, including 0 and
        /// negatives, uses the default name. The name is matched against BD_Value, and the inner
        /// join drops reports whose type has no base-detail row.
        /// </summary>
        public DataSet GetBulletinInfo(string startDate, string endDate, string strUserID, int nType) {
            string strTypeName = "周报";
            if (nType == 1) {
                strTypeName = "月报";
            } else if (nType == 2) {
                strTypeName = "季报";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.BR_Code,T.BR_Type,T.BR_Name,T.BR_StartDate,T.BR_EndDate,T.BR_Summarize ");
            strSql.Append(" from TB_BulletinReport T inner join TB_BaseDetail B on B.BD_DetailCode=T.BR_Type and B.BD_BaseID=9 ");
            strSql.Append(" where T.BR_Maker=@UserID and B.BD_Value=@TypeName");
            strSql.Append(" and (@DateFrom is null or T.BR_StartDate>=@DateFrom)");
            strSql.Append(" and (@DateTo is null or T.BR_StartDate<@DateTo)");
            strSql.Append(" order by T.BR_StartDate, T.BR_Code");
            // The SqlParameter objects from DateParameters are reused here. A parameter can belong
            // to only one command's collection, so this array must not also be passed to another
            // query.
            SqlParameter[] dates = DateParameters(startDate, endDate, strUserID);
            // Order is UserID, DateFrom, DateTo, then TypeName at index 3.
            SqlParameter[] parameters = {
					dates[0],
					dates[1],
					dates[2],
					new SqlParameter("@TypeName", SqlDbType.NVarChar,100)};
            parameters[3].Value = strTypeName;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Shared paging query for the detail lists. strFilter is a fixed predicate chosen by the
        /// two callers. strWhere is wrapped in parentheses so an OR inside it cannot bypass that
        /// filter.
        /// </summary>
        private DataSet GetDetailPage(string strFilter, string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            // A WITH clause must begin the statement, so the CTE text is emitted before the outer
            // SELECT. It is added only when the filter references SubDept.
            if (strFilter.Contains("SubDept")) {
                strSql.Append(SubDeptSql());
            }
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BR_Code desc");
            }
            strSql.Append(")AS Row, T.*, C.BRC_Content, B.BD_Value AS TypeName, P.PS_Name ");
            // Each matching content row produces its own output row, so a report with several
            // content rows appears more than once.
            strSql.Append(" from TB_BulletinReport T left join TB_BulletinReportContent C on C.BRC_Code=T.BR_Code ");
            strSql.Append(" left join TB_BaseDetail B on B.BD_DetailCode=T.BR_Type and B.BD_BaseID=9 ");
            strSql.Append(" left join TB_Person P on P.PS_Code=T.BR_Maker ");
            strSql.Append(" WHERE " + strFilter);
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND (" + strWhere + ")");
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4)			};
            // When strUserID is not numeric, @UserID is NULL. Both BR_Maker=@UserID and <> @UserID
            // are then unknown and the CTE anchor finds no person, so the page comes back empty.
            parameters[0].Value = UserValue(strUserID);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Returns UserID, DateFrom, DateTo in that order. GetBulletinInfo depends on these
        /// positions.
        /// </summary>
        private SqlParameter[] DateParameters(string startDate, string endDate, string strUserID) {
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            DateTime dt;
            parameters[0].Value = UserValue(strUserID);
            // Taking .Date drops any time part, so the start bound is inclusive from midnight.
            parameters[1].Value = DateTime.TryParse((startDate ?? "").Trim(), out dt) ? (object)dt.Date : DBNull.Value;
            // Adding a day makes the whole end day inclusive under the "<" comparison. An end date
            // given as the 10th becomes an exclusive bound at midnight on the 11th. An end date on
            // DateTime.MaxValue's day throws, because the next day is out of range.
            parameters[2].Value = DateTime.TryParse((endDate ?? "").Trim(), out dt) ? (object)dt.Date.AddDays(1) : DBNull.Value;
            return parameters;
        }
        private string SubDeptSql() {
            // The anchor row is the user's own department at level 0, and each recursion adds
            // child departments through DE_ParentDept. Lvl < 20 caps the depth at 20, which also
            // ends recursion if the parent chain loops. Repeated DeptIDs are harmless because they
            // are used only inside IN.
            return "with SubDept(DeptID,Lvl) as (select PS_Dept,0 from TB_Person where PS_Code=@UserID union all select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ";
        }
        /// <summary>
        /// Null, blank or non-numeric input becomes DBNull. Anything else becomes the parsed int.
        /// </summary>
        private object UserValue(string strUserID) {
            int nUser;
            if (int.TryParse((strUserID ?? "").Trim(), out nUser)) {
                return nUser;
            }
            return DBNull.Value;
        }
    }
}
