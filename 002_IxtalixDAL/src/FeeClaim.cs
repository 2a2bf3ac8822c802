using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_FeeClaim. FC_Code identifies a claim, and TB_FeeAudit rows refer to it
    /// through FA_BillCode.
    /// </summary>
    public class FeeClaim {
        public FeeClaim() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("FC_Code", "TB_FeeClaim");
        }

        public bool Exists(int FC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_FeeClaim");
            strSql.Append(" where FC_Code=@FC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@FC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// True only means the insert batch returned a value. The generated FC_Code is not passed
        /// back to the caller.
        /// </summary>
        public bool Add(Ixtalix.Model.FeeClaim model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_FeeClaim(");
            strSql.Append("FC_Date,FC_Person,FC_PayStartDate,FC_PayEndDate,FC_Amount,FC_Cause,FC_FeeType,FC_Status,FC_Filler,FC_FillDate)");
            strSql.Append(" values (");
            strSql.Append("@FC_Date,@FC_Person,@FC_PayStartDate,@FC_PayEndDate,@FC_Amount,@FC_Cause,@FC_FeeType,@FC_Status,@FC_Filler,@FC_FillDate)");
            strSql.Append(";select @@IDENTITY");
            // Filled by index below. The SQL text, this array and the assignments must list the
            // ten columns in the same order.
            SqlParameter[] parameters = {
					new SqlParameter("@FC_Date", SqlDbType.DateTime),
					new SqlParameter("@FC_Person", SqlDbType.Int,4),
					new SqlParameter("@FC_PayStartDate", SqlDbType.DateTime),
					new SqlParameter("@FC_PayEndDate", SqlDbType.DateTime),
					new SqlParameter("@FC_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@FC_Cause", SqlDbType.NVarChar),
					new SqlParameter("@FC_FeeType", SqlDbType.Int,4),
					new SqlParameter("@FC_Status", SqlDbType.Int,4),
					new SqlParameter("@FC_Filler", SqlDbType.Int,4),
					new SqlParameter("@FC_FillDate", SqlDbType.DateTime)};
            parameters[0].Value = model.FC_Date;
            parameters[1].Value = model.FC_Person;
            parameters[2].Value = model.FC_PayStartDate;
            parameters[3].Value = model.FC_PayEndDate;
            parameters[4].Value = model.FC_Amount;
            parameters[5].Value = model.FC_Cause;
            parameters[6].Value = model.FC_FeeType;
            parameters[7].Value = model.FC_Status;
            parameters[8].Value = model.FC_Filler;
            parameters[9].Value = model.FC_FillDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }
        /// <summary>
        /// Overwrites all ten columns from the model, so unset fields are written with their
        /// defaults. Returns true when a row matched FC_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.FeeClaim model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_FeeClaim set ");
            strSql.Append("FC_Date=@FC_Date,");
            strSql.Append("FC_Person=@FC_Person,");
            strSql.Append("FC_PayStartDate=@FC_PayStartDate,");
            strSql.Append("FC_PayEndDate=@FC_PayEndDate,");
            strSql.Append("FC_Amount=@FC_Amount,");
            strSql.Append("FC_Cause=@FC_Cause,");
            strSql.Append("FC_FeeType=@FC_FeeType,");
            strSql.Append("FC_Status=@FC_Status,");
            strSql.Append("FC_Filler=@FC_Filler,");
            strSql.Append("FC_FillDate=@FC_FillDate");
            strSql.Append(" where FC_Code=@FC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FC_Date", SqlDbType.DateTime),
					new SqlParameter("@FC_Person", SqlDbType.Int,4),
					new SqlParameter("@FC_PayStartDate", SqlDbType.DateTime),
					new SqlParameter("@FC_PayEndDate", SqlDbType.DateTime),
					new SqlParameter("@FC_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@FC_Cause", SqlDbType.NVarChar),
					new SqlParameter("@FC_FeeType", SqlDbType.Int,4),
					new SqlParameter("@FC_Status", SqlDbType.Int,4),
					new SqlParameter("@FC_Filler", SqlDbType.Int,4),
					new SqlParameter("@FC_FillDate", SqlDbType.DateTime),
					new SqlParameter("@FC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.FC_Date;
            parameters[1].Value = model.FC_Person;
            parameters[2].Value = model.FC_PayStartDate;
            parameters[3].Value = model.FC_PayEndDate;
            parameters[4].Value = model.FC_Amount;
            parameters[5].Value = model.FC_Cause;
            parameters[6].Value = model.FC_FeeType;
            parameters[7].Value = model.FC_Status;
            parameters[8].Value = model.FC_Filler;
            parameters[9].Value = model.FC_FillDate;
            // FC_Code is the last parameter and is used only by the where clause.
            parameters[10].Value = model.FC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int FC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_FeeClaim ");
            strSql.Append(" where FC_Code=@FC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// FC_Codelist goes verbatim into IN (...), so it must be a comma-separated list of
        /// integers. An empty string makes the statement invalid.
        /// </summary>
        public bool DeleteList(string FC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_FeeClaim ");
            strSql.Append(" where FC_Code in (" + FC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this FC_Code.
        /// </summary>
        public Ixtalix.Model.FeeClaim GetModel(int FC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 FC_Code,FC_Date,FC_Person,FC_PayStartDate,FC_PayEndDate,FC_Amount,FC_Cause,FC_FeeType,FC_Status,FC_Filler,FC_FillDate from TB_FeeClaim ");
            strSql.Append(" where FC_Code=@FC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FC_Code;

            Ixtalix.Model.FeeClaim model = new Ixtalix.Model.FeeClaim();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model holding only defaults. DBNull columns read as "" and leave the
        /// field at its default. FC_Cause is the exception and becomes "".
        /// </summary>
        public Ixtalix.Model.FeeClaim DataRowToModel(DataRow row) {
            Ixtalix.Model.FeeClaim model = new Ixtalix.Model.FeeClaim();
            if (row != null) {
                if (row["FC_Code"] != null && row["FC_Code"].ToString() != "") {
                    model.FC_Code = int.Parse(row["FC_Code"].ToString());
                }
                if (row["FC_Date"] != null && row["FC_Date"].ToString() != "") {
                    model.FC_Date = DateTime.Parse(row["FC_Date"].ToString());
                }
                if (row["FC_Person"] != null && row["FC_Person"].ToString() != "") {
                    model.FC_Person = int.Parse(row["FC_Person"].ToString());
                }
                if (row["FC_PayStartDate"] != null && row["FC_PayStartDate"].ToString() != "") {
                    model.FC_PayStartDate = DateTime.Parse(row["FC_PayStartDate"].ToString());
                }
                if (row["FC_PayEndDate"] != null && row["FC_PayEndDate"].ToString() != "") {
                    model.FC_PayEndDate = DateTime.Parse(row["FC_PayEndDate"].ToString());
                }
                if (row["FC_Amount"] != null && row["FC_Amount"].ToString() != "") {
                    model.FC_Amount = decimal.Parse(row["FC_Amount"].ToString());
                }
                if (row["FC_Cause"] != null) {
                    model.FC_Cause = row["FC_Cause"].ToString();
                }
                if (row["FC_FeeType"] != null && row["FC_FeeType"].ToString() != "") {
                    model.FC_FeeType = int.Parse(row["FC_FeeType"].ToString());
                }
                if (row["FC_Status"] != null && row["FC_Status"].ToString() != "") {
                    model.FC_Status = int.Parse(row["FC_Status"].ToString());
                }
                if (row["FC_Filler"] != null && row["FC_Filler"].ToString() != "") {
                    model.FC_Filler = int.Parse(row["FC_Filler"].ToString());
                }
                if (row["FC_FillDate"] != null && row["FC_FillDate"].ToString() != "") {
                    model.FC_FillDate = DateTime.Parse(row["FC_FillDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is raw SQL after "where". Blank returns every row, and null throws at Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select FC_Code,FC_Date,FC_Person,FC_PayStartDate,FC_PayEndDate,FC_Amount,FC_Cause,FC_FeeType,FC_Status,FC_Filler,FC_FillDate ");
            strSql.Append(" FROM TB_FeeClaim ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less means no limit. filedOrder is always appended, so it must name at
        /// least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" FC_Code,FC_Date,FC_Person,FC_PayStartDate,FC_PayEndDate,FC_Amount,FC_Cause,FC_FeeType,FC_Status,FC_Filler,FC_FillDate ");
            strSql.Append(" FROM TB_FeeClaim ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_FeeClaim ");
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
        /// Bounds are inclusive row numbers starting at 1. orderby gets "T." prepended, and the
        /// default is FC_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_FeeClaim T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Paging works as in GetListByPage but adds display columns. The inner join to TB_Person
        /// drops claims whose FC_Person has no person row. The left joins keep claims lacking a
        /// department or fee type, leaving those columns null. strWhere may use the aliases T, P, D
        /// and B.
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FC_Code desc");
            }
            // vStatus gives display text for FC_Status 0, 8 and 9, and an empty string for any
            // other value.
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS FeeType, case T.FC_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus ");
            strSql.Append(" from TB_FeeClaim T inner join TB_Person P on T.FC_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.FC_FeeType ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Claims filed by strUser. The NVarChar parameter is compared with FC_Person, so SQL
        /// Server converts it, and strUser must hold a numeric person code.
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FC_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS FeeType, case T.FC_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus ");
            strSql.Append(" from TB_FeeClaim T inner join TB_Person P on T.FC_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.FC_FeeType ");
            strSql.Append(" WHERE T.FC_Person=@UserID");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            // A null user becomes DBNull. Comparing FC_Person with NULL is never true, so the
            // result is an empty page.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Pending claims (status 0) that strUser may approve. MgrDept starts from the departments
        /// where the user's PS_Name is chief or minor manager; the match is by name, not by code.
        /// It then walks down DE_ParentDept to the child departments.
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("with MgrDept(DeptID,Lvl) as (");
            strSql.Append("select D.DE_DeptID,0 from TB_Dept D inner join TB_Person M on (D.DE_ChiefManager=M.PS_Name or D.DE_MinorManager=M.PS_Name) where M.PS_Code=@UserID ");
            strSql.Append("union all ");
            // S.Lvl<20 lets levels reach 20 below the starting department. It also ends recursion
            // on a cycle in the parent chain before SQL Server's default 100-level limit raises an
            // error.
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join MgrDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FC_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS FeeType, case T.FC_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus ");
            strSql.Append(" from TB_FeeClaim T inner join TB_Person P on T.FC_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.FC_FeeType ");
            // The user's own claims are excluded. A department reached by two paths appears twice
            // in MgrDept, but the IN test does not duplicate claims.
            strSql.Append(" WHERE T.FC_Status=0 and T.FC_Person<>@UserID and P.PS_Dept in (select DeptID from MgrDept)");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Claims strUser has audited that are no longer pending. The result holds one row per
        /// matching audit, so a claim audited twice by the same user appears twice.
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order uses the audit date. A supplied orderby still gets "T."
                // prepended, so it can only name TB_FeeClaim columns.
                strSql.Append("order by A.FA_AuditDate desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS FeeType, case T.FC_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vStatus, A.FA_Code, A.FA_Auditor, A.FA_AuditDate, A.FA_AuditView, A.FA_AuditStatus, A.FA_Amount ");
            strSql.Append(" from TB_FeeClaim T inner join TB_FeeAudit A on A.FA_BillCode=T.FC_Code inner join TB_Person P on T.FC_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.FC_FeeType ");
            strSql.Append(" WHERE A.FA_Auditor=@UserID and T.FC_Status<>0");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
