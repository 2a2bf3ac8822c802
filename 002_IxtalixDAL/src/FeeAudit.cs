using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_FeeAudit. FA_Code identifies a row, and every statement runs through
    /// DbHelperSQL.
    /// </summary>
    public class FeeAudit {
        public FeeAudit() { }

        /// <summary>
        /// Delegates to DbHelperSQL.GetMaxID on FA_Code. What an empty table yields depends on that
        /// helper.
        /// </summary>
        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("FA_Code", "TB_FeeAudit");
        }

        public bool Exists(int FA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_FeeAudit");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@FA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Returns the new FA_Code, or 0 when the batch returns no value.
        /// </summary>
        public int Add(Ixtalix.Model.FeeAudit model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_FeeAudit(");
            strSql.Append("FA_BillCode,FA_Auditor,FA_AuditDate,FA_AuditView,FA_AuditStatus,FA_Amount)");
            strSql.Append(" values (");
            strSql.Append("@FA_BillCode,@FA_Auditor,@FA_AuditDate,@FA_AuditView,@FA_AuditStatus,@FA_Amount)");
            // FA_Code is left out of the column list, and the second statement reads back the
            // generated identity. @@IDENTITY is session-wide rather than scope-limited, so a
            // trigger inserting into another identity table would change what comes back.
            strSql.Append(";select @@IDENTITY");
            // The array is filled by index below, so adding a column means keeping the SQL text,
            // this array and the index assignments in step.
            SqlParameter[] parameters = {
					new SqlParameter("@FA_BillCode", SqlDbType.Int,4),
					new SqlParameter("@FA_Auditor", SqlDbType.Int,4),
					new SqlParameter("@FA_AuditDate", SqlDbType.DateTime),
					new SqlParameter("@FA_AuditView", SqlDbType.NVarChar),
					new SqlParameter("@FA_AuditStatus", SqlDbType.Int,4),
					new SqlParameter("@FA_Amount", SqlDbType.Decimal,9)};
            parameters[0].Value = model.FA_BillCode;
            parameters[1].Value = model.FA_Auditor;
            parameters[2].Value = model.FA_AuditDate;
            parameters[3].Value = model.FA_AuditView;
            parameters[4].Value = model.FA_AuditStatus;
            parameters[5].Value = model.FA_Amount;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // SQL Server returns @@IDENTITY as a numeric value, hence Convert rather than a
                // cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All six columns are overwritten from the model, so fields the caller left unset are
        /// written with their defaults. Returns true when at least one row matched FA_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.FeeAudit model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_FeeAudit set ");
            strSql.Append("FA_BillCode=@FA_BillCode,");
            strSql.Append("FA_Auditor=@FA_Auditor,");
            strSql.Append("FA_AuditDate=@FA_AuditDate,");
            strSql.Append("FA_AuditView=@FA_AuditView,");
            strSql.Append("FA_AuditStatus=@FA_AuditStatus,");
            strSql.Append("FA_Amount=@FA_Amount");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_BillCode", SqlDbType.Int,4),
					new SqlParameter("@FA_Auditor", SqlDbType.Int,4),
					new SqlParameter("@FA_AuditDate", SqlDbType.DateTime),
					new SqlParameter("@FA_AuditView", SqlDbType.NVarChar),
					new SqlParameter("@FA_AuditStatus", SqlDbType.Int,4),
					new SqlParameter("@FA_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@FA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.FA_BillCode;
            parameters[1].Value = model.FA_Auditor;
            parameters[2].Value = model.FA_AuditDate;
            parameters[3].Value = model.FA_AuditView;
            parameters[4].Value = model.FA_AuditStatus;
            parameters[5].Value = model.FA_Amount;
            // FA_Code is the last parameter and is used only by the where clause.
            parameters[6].Value = model.FA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int FA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_FeeAudit ");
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
        /// FA_Codelist is placed verbatim inside IN (...), so it must be a comma-separated list of
        /// integers such as "3,7,12". An empty string makes the statement invalid. Returns true if
        /// any row was removed.
        /// </summary>
        public bool DeleteList(string FA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_FeeAudit ");
            strSql.Append(" where FA_Code in (" + FA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this FA_Code.
        /// </summary>
        public Ixtalix.Model.FeeAudit GetModel(int FA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 FA_Code,FA_BillCode,FA_Auditor,FA_AuditDate,FA_AuditView,FA_AuditStatus,FA_Amount from TB_FeeAudit ");
            strSql.Append(" where FA_Code=@FA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = FA_Code;

            Ixtalix.Model.FeeAudit model = new Ixtalix.Model.FeeAudit();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model holding only defaults. A DBNull column turns into "" through
        /// ToString, so the field keeps its default. Dates and amounts round-trip through ToString
        /// and Parse under the current culture.
        /// </summary>
        public Ixtalix.Model.FeeAudit DataRowToModel(DataRow row) {
            Ixtalix.Model.FeeAudit model = new Ixtalix.Model.FeeAudit();
            if (row != null) {
                if (row["FA_Code"] != null && row["FA_Code"].ToString() != "") {
                    model.FA_Code = int.Parse(row["FA_Code"].ToString());
                }
                if (row["FA_BillCode"] != null && row["FA_BillCode"].ToString() != "") {
                    model.FA_BillCode = int.Parse(row["FA_BillCode"].ToString());
                }
                if (row["FA_Auditor"] != null && row["FA_Auditor"].ToString() != "") {
                    model.FA_Auditor = int.Parse(row["FA_Auditor"].ToString());
                }
                if (row["FA_AuditDate"] != null && row["FA_AuditDate"].ToString() != "") {
                    model.FA_AuditDate = DateTime.Parse(row["FA_AuditDate"].ToString());
                }
                // This has no empty-string check, so a DBNull audit view becomes "" instead of
                // staying unset.
                if (row["FA_AuditView"] != null) {
                    model.FA_AuditView = row["FA_AuditView"].ToString();
                }
                if (row["FA_AuditStatus"] != null && row["FA_AuditStatus"].ToString() != "") {
                    model.FA_AuditStatus = int.Parse(row["FA_AuditStatus"].ToString());
                }
                if (row["FA_Amount"] != null && row["FA_Amount"].ToString() != "") {
                    model.FA_Amount = decimal.Parse(row["FA_Amount"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended as raw SQL after "where". A blank string returns every row, and
        /// null throws at Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select FA_Code,FA_BillCode,FA_Auditor,FA_AuditDate,FA_AuditView,FA_AuditStatus,FA_Amount ");
            strSql.Append(" FROM TB_FeeAudit ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less means no row limit. filedOrder is always appended after "order by",
        /// so it must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" FA_Code,FA_BillCode,FA_Auditor,FA_AuditDate,FA_AuditView,FA_AuditStatus,FA_Amount ");
            strSql.Append(" FROM TB_FeeAudit ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Uses the same filter rules as GetList. Returns 0 if the scalar comes back null.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_FeeAudit ");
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
        /// Rows are numbered from 1, and the bounds are inclusive: startIndex 11 and endIndex 20
        /// give the second page of ten. orderby gets "T." prepended, so it must begin with a
        /// TB_FeeAudit column. The default is FA_Code descending. The result carries an extra Row
        /// column.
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
            strSql.Append(")AS Row, T.*  from TB_FeeAudit T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Latest audit for a bill, meaning the highest FA_Code among its rows. Returns null when
        /// the bill has none.
        /// </summary>
        public Ixtalix.Model.FeeAudit GetModelByBill(int FA_BillCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 FA_Code,FA_BillCode,FA_Auditor,FA_AuditDate,FA_AuditView,FA_AuditStatus,FA_Amount from TB_FeeAudit ");
            strSql.Append(" where FA_BillCode=@FA_BillCode");
            strSql.Append(" order by FA_Code desc");
            SqlParameter[] parameters = {
					new SqlParameter("@FA_BillCode", SqlDbType.Int,4)			};
            parameters[0].Value = FA_BillCode;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }
    }
}
