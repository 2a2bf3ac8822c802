using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_FeeApply, plus paged list queries that join in the applicant, department
    /// and guarantor names.
    /// </summary>
    public class FeeApply {
        public FeeApply() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("FA_Code", "TB_FeeApply");
        }

        public bool Exists(int FA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_FeeApply");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@FA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts all columns except FA_Code and returns the new identity, or 0 when no value
        /// comes back.
        /// </summary>
        public int Add(Ixtalix.Model.FeeApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_FeeApply(");
            strSql.Append("FA_Date,FA_Person,FA_Amount,FA_UseTime,FA_Status,FA_Filler,FA_FillDate,FA_Cause,FA_Guarantor,FA_RepayDate)");
            strSql.Append(" values (");
            strSql.Append("@FA_Date,@FA_Person,@FA_Amount,@FA_UseTime,@FA_Status,@FA_Filler,@FA_FillDate,@FA_Cause,@FA_Guarantor,@FA_RepayDate)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_Date", SqlDbType.DateTime),
					new SqlParameter("@FA_Person", SqlDbType.Int,4),
					new SqlParameter("@FA_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@FA_UseTime", SqlDbType.Int,4),
					new SqlParameter("@FA_Status", SqlDbType.Int,4),
					new SqlParameter("@FA_Filler", SqlDbType.Int,4),
					new SqlParameter("@FA_FillDate", SqlDbType.DateTime),
					new SqlParameter("@FA_Cause", SqlDbType.NVarChar),
					new SqlParameter("@FA_Guarantor", SqlDbType.Int,4),
					new SqlParameter("@FA_RepayDate", SqlDbType.DateTime)};
            parameters[0].Value = model.FA_Date;
            parameters[1].Value = model.FA_Person;
            parameters[2].Value = model.FA_Amount;
            parameters[3].Value = model.FA_UseTime;
            parameters[4].Value = model.FA_Status;
            parameters[5].Value = model.FA_Filler;
            parameters[6].Value = model.FA_FillDate;
            // FA_Cause is passed without the DBNull mapping used in Documents. A null cause leaves
            // @FA_Cause unsupplied and the command fails, so callers must set it.
            parameters[7].Value = model.FA_Cause;
            parameters[8].Value = model.FA_Guarantor;
            parameters[9].Value = model.FA_RepayDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column. Returns false when no row has FA_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.FeeApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_FeeApply set ");
            strSql.Append("FA_Date=@FA_Date,");
            strSql.Append("FA_Person=@FA_Person,");
            strSql.Append("FA_Amount=@FA_Amount,");
            strSql.Append("FA_UseTime=@FA_UseTime,");
            strSql.Append("FA_Status=@FA_Status,");
            strSql.Append("FA_Filler=@FA_Filler,");
            strSql.Append("FA_FillDate=@FA_FillDate,");
            strSql.Append("FA_Cause=@FA_Cause,");
            strSql.Append("FA_Guarantor=@FA_Guarantor,");
            strSql.Append("FA_RepayDate=@FA_RepayDate");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_Date", SqlDbType.DateTime),
					new SqlParameter("@FA_Person", SqlDbType.Int,4),
					new SqlParameter("@FA_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@FA_UseTime", SqlDbType.Int,4),
					new SqlParameter("@FA_Status", SqlDbType.Int,4),
					new SqlParameter("@FA_Filler", SqlDbType.Int,4),
					new SqlParameter("@FA_FillDate", SqlDbType.DateTime),
					new SqlParameter("@FA_Cause", SqlDbType.NVarChar),
					new SqlParameter("@FA_Guarantor", SqlDbType.Int,4),
					new SqlParameter("@FA_RepayDate", SqlDbType.DateTime),
					new SqlParameter("@FA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.FA_Date;
            parameters[1].Value = model.FA_Person;
            parameters[2].Value = model.FA_Amount;
            parameters[3].Value = model.FA_UseTime;
            parameters[4].Value = model.FA_Status;
            parameters[5].Value = model.FA_Filler;
            parameters[6].Value = model.FA_FillDate;
            parameters[7].Value = model.FA_Cause;
            parameters[8].Value = model.FA_Guarantor;
            parameters[9].Value = model.FA_RepayDate;
            parameters[10].Value = model.FA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int FA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_FeeApply ");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Spliced as SQL text inside IN (...), so pass integers such as "3,5,8". An empty string
        /// is a syntax error.
        /// </summary>
        public bool DeleteList(string FA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_FeeApply ");
            strSql.Append(" where FA_Code in (" + FA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.FeeApply GetModel(int FA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 FA_Code,FA_Date,FA_Person,FA_Amount,FA_UseTime,FA_Status,FA_Filler,FA_FillDate,FA_Cause,FA_Guarantor,FA_RepayDate from TB_FeeApply ");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FA_Code;

            Ixtalix.Model.FeeApply model = new Ixtalix.Model.FeeApply();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull fields read as "" and are skipped, which leaves their defaults, while FA_Cause
        /// becomes "" instead of null. A null row gives an empty model.
        /// </summary>
        public Ixtalix.Model.FeeApply DataRowToModel(DataRow row) {
            Ixtalix.Model.FeeApply model = new Ixtalix.Model.FeeApply();
            if (row != null) {
                if (row["FA_Code"] != null && row["FA_Code"].ToString() != "") {
                    model.FA_Code = int.Parse(row["FA_Code"].ToString());
                }
                if (row["FA_Date"] != null && row["FA_Date"].ToString() != "") {
                    model.FA_Date = DateTime.Parse(row["FA_Date"].ToString());
                }
                if (row["FA_Person"] != null && row["FA_Person"].ToString() != "") {
                    model.FA_Person = int.Parse(row["FA_Person"].ToString());
                }
                if (row["FA_Amount"] != null && row["FA_Amount"].ToString() != "") {
                    // decimal.Parse uses the current culture, which must match the one ToString
                    // used to produce the text.
                    model.FA_Amount = decimal.Parse(row["FA_Amount"].ToString());
                }
                if (row["FA_UseTime"] != null && row["FA_UseTime"].ToString() != "") {
                    model.FA_UseTime = int.Parse(row["FA_UseTime"].ToString());
                }
                if (row["FA_Status"] != null && row["FA_Status"].ToString() != "") {
                    model.FA_Status = int.Parse(row["FA_Status"].ToString());
                }
                if (row["FA_Filler"] != null && row["FA_Filler"].ToString() != "") {
                    model.FA_Filler = int.Parse(row["FA_Filler"].ToString());
                }
                if (row["FA_FillDate"] != null && row["FA_FillDate"].ToString() != "") {
                    model.FA_FillDate = DateTime.Parse(row["FA_FillDate"].ToString());
                }
                if (row["FA_Cause"] != null) {
                    model.FA_Cause = row["FA_Cause"].ToString();
                }
                if (row["FA_Guarantor"] != null && row["FA_Guarantor"].ToString() != "") {
                    model.FA_Guarantor = int.Parse(row["FA_Guarantor"].ToString());
                }
                if (row["FA_RepayDate"] != null && row["FA_RepayDate"].ToString() != "") {
                    model.FA_RepayDate = DateTime.Parse(row["FA_RepayDate"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select FA_Code,FA_Date,FA_Person,FA_Amount,FA_UseTime,FA_Status,FA_Filler,FA_FillDate,FA_Cause,FA_Guarantor,FA_RepayDate ");
            strSql.Append(" FROM TB_FeeApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns every row. filedOrder is always appended and must not be
        /// empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" FA_Code,FA_Date,FA_Person,FA_Amount,FA_UseTime,FA_Status,FA_Filler,FA_FillDate,FA_Cause,FA_Guarantor,FA_RepayDate ");
            strSql.Append(" FROM TB_FeeApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_FeeApply ");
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
        /// Paging is 1-based and inclusive: startIndex 21 and endIndex 40 give the second page of
        /// 20.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_FeeApply T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// strWhere may reference T, P, D and G because it is applied inside the numbered query.
        /// The inner join drops applications whose FA_Person has no TB_Person row.
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FA_Code desc");
            }
            // Status codes 0, 8 and 9 map to display labels in vSTATUS, and any other code shows
            // an empty label. G.PS_Name is aliased to Guarantor because TT cannot hold two PS_Name
            // columns.
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, G.PS_Name AS Guarantor, case T.FA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS ");
            strSql.Append(" from TB_FeeApply T inner join TB_Person P on T.FA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_Person G on G.PS_Code=T.FA_Guarantor ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Lists only the user's own applications. Because of the T. prefix, orderby must name a
        /// TB_FeeApply column.
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FA_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, G.PS_Name AS Guarantor, case T.FA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS ");
            strSql.Append(" from TB_FeeApply T inner join TB_Person P on T.FA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_Person G on G.PS_Code=T.FA_Guarantor ");
            // @UserID is NVarChar but is compared with the int FA_Person column. SQL Server
            // converts it, so a non-numeric id fails at run time.
            strSql.Append(" WHERE T.FA_Person=@UserID");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Lists pending applications (FA_Status 0) from people in departments the user manages,
        /// leaving out the user's own.
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("with MgrDept(DeptID,Lvl) as (");
            // The anchor is the set of departments naming the user as chief or minor manager. The
            // match is on PS_Name, so every person with that same name matches too.
            strSql.Append("select D.DE_DeptID,0 from TB_Dept D inner join TB_Person M on (D.DE_ChiefManager=M.PS_Name or D.DE_MinorManager=M.PS_Name) where M.PS_Code=@UserID ");
            strSql.Append("union all ");
            // Walks down through child departments. The Lvl<20 stop covers depths 0 to 20, and it
            // keeps a parent loop from recursing up to SQL Server's default limit of 100. A
            // department reached twice is harmless under IN.
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join MgrDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.FA_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, G.PS_Name AS Guarantor, case T.FA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS ");
            strSql.Append(" from TB_FeeApply T inner join TB_Person P on T.FA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_Person G on G.PS_Code=T.FA_Guarantor ");
            // FA_Person<>@UserID keeps managers from seeing their own applications.
            strSql.Append(" WHERE T.FA_Status=0 and T.FA_Person<>@UserID and P.PS_Dept in (select DeptID from MgrDept)");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Lists applications the user has audited that are no longer at status 0. There is one row
        /// per TB_FeeAudit record, so a bill audited twice by the same user appears twice.
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order uses A.FA_AuditDate. A supplied orderby is still prefixed with
                // T., so it can only name TB_FeeApply columns.
                strSql.Append("order by A.FA_AuditDate desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, G.PS_Name AS Guarantor, case T.FA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS, A.FA_Auditor, A.FA_AuditDate, A.FA_AuditView, A.FA_AuditStatus ");
            strSql.Append(" from TB_FeeApply T inner join TB_FeeAudit A on A.FA_BillCode=T.FA_Code inner join TB_Person P on T.FA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_Person G on G.PS_Code=T.FA_Guarantor ");
            strSql.Append(" WHERE A.FA_Auditor=@UserID and T.FA_Status<>0");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
