using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    public class BusinessTripAudit {
        public BusinessTripAudit() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BTA_Code", "TB_BusinessTripAudit");
        }

        public bool Exists(int BTA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BusinessTripAudit");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// BTA_Code is not in the column list, so the database supplies it and any value already
        /// set on the model is ignored.
        /// </summary>
        public int Add(Ixtalix.Model.BusinessTripAudit model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BusinessTripAudit(");
            strSql.Append("BTA_BillCode,BTA_BillView,BTA_AuditStatus,BTA_Auditor,BTA_AuditDate)");
            strSql.Append(" values (");
            strSql.Append("@BTA_BillCode,@BTA_BillView,@BTA_AuditStatus,@BTA_Auditor,@BTA_AuditDate)");
            // The trailing select returns the identity from this insert as the single scalar that
            // GetSingle reads. @@IDENTITY gives the last identity generated in the session, and
            // that includes one generated by a trigger fired by this insert.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_BillCode", SqlDbType.Int,4),
					new SqlParameter("@BTA_BillView", SqlDbType.NVarChar),
					new SqlParameter("@BTA_AuditStatus", SqlDbType.Int,4),
					new SqlParameter("@BTA_Auditor", SqlDbType.Int,4),
					new SqlParameter("@BTA_AuditDate", SqlDbType.DateTime)};
            // Values are bound by array position, so this order has to follow the parameter array
            // above.
            parameters[0].Value = model.BTA_BillCode;
            parameters[1].Value = model.BTA_BillView;
            parameters[2].Value = model.BTA_AuditStatus;
            parameters[3].Value = model.BTA_Auditor;
            parameters[4].Value = model.BTA_AuditDate;

            // Returns the new BTA_Code, or 0 when no scalar comes back. @@IDENTITY is typed
            // numeric, so Convert.ToInt32 narrows it to int.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns false when no row has model.BTA_Code, so updating a record that does not exist
        /// raises no error.
        /// </summary>
        public bool Update(Ixtalix.Model.BusinessTripAudit model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BusinessTripAudit set ");
            strSql.Append("BTA_BillCode=@BTA_BillCode,");
            strSql.Append("BTA_BillView=@BTA_BillView,");
            strSql.Append("BTA_AuditStatus=@BTA_AuditStatus,");
            strSql.Append("BTA_Auditor=@BTA_Auditor,");
            strSql.Append("BTA_AuditDate=@BTA_AuditDate");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_BillCode", SqlDbType.Int,4),
					new SqlParameter("@BTA_BillView", SqlDbType.NVarChar),
					new SqlParameter("@BTA_AuditStatus", SqlDbType.Int,4),
					new SqlParameter("@BTA_Auditor", SqlDbType.Int,4),
					new SqlParameter("@BTA_AuditDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BTA_BillCode;
            parameters[1].Value = model.BTA_BillView;
            parameters[2].Value = model.BTA_AuditStatus;
            parameters[3].Value = model.BTA_Auditor;
            parameters[4].Value = model.BTA_AuditDate;
            // BTA_Code is the last parameter and appears only in the where clause, so the key
            // itself is never rewritten.
            parameters[5].Value = model.BTA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BTA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BusinessTripAudit ");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string BTA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BusinessTripAudit ");
            // The list is spliced in as SQL text and must be comma-separated integer codes such as
            // "3,7,12". An empty string leaves "in ()", and the statement fails.
            strSql.Append(" where BTA_Code in (" + BTA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BusinessTripAudit GetModel(int BTA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BTA_Code,BTA_BillCode,BTA_BillView,BTA_AuditStatus,BTA_Auditor,BTA_AuditDate from TB_BusinessTripAudit ");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_Code;

            Ixtalix.Model.BusinessTripAudit model = new Ixtalix.Model.BusinessTripAudit();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row has this code.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model holding only its defaults. DBNull.ToString() is "", so a null
        /// numeric or date column keeps the model's default, while a null BTA_BillView becomes ""
        /// rather than null. The row must contain every column read here, or the indexer throws.
        /// </summary>
        public Ixtalix.Model.BusinessTripAudit DataRowToModel(DataRow row) {
            Ixtalix.Model.BusinessTripAudit model = new Ixtalix.Model.BusinessTripAudit();
            if (row != null) {
                if (row["BTA_Code"] != null && row["BTA_Code"].ToString() != "") {
                    model.BTA_Code = int.Parse(row["BTA_Code"].ToString());
                }
                if (row["BTA_BillCode"] != null && row["BTA_BillCode"].ToString() != "") {
                    model.BTA_BillCode = int.Parse(row["BTA_BillCode"].ToString());
                }
                if (row["BTA_BillView"] != null) {
                    model.BTA_BillView = row["BTA_BillView"].ToString();
                }
                if (row["BTA_AuditStatus"] != null && row["BTA_AuditStatus"].ToString() != "") {
                    model.BTA_AuditStatus = int.Parse(row["BTA_AuditStatus"].ToString());
                }
                if (row["BTA_Auditor"] != null && row["BTA_Auditor"].ToString() != "") {
                    model.BTA_Auditor = int.Parse(row["BTA_Auditor"].ToString());
                }
                if (row["BTA_AuditDate"] != null && row["BTA_AuditDate"].ToString() != "") {
                    // DateTime.Parse reads the text with the current culture, which is the same
                    // culture ToString used to write it.
                    model.BTA_AuditDate = DateTime.Parse(row["BTA_AuditDate"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BTA_Code,BTA_BillCode,BTA_BillView,BTA_AuditStatus,BTA_Auditor,BTA_AuditDate ");
            strSql.Append(" FROM TB_BusinessTripAudit ");
            // strWhere is appended as raw SQL without the "where" keyword. A blank value means no
            // filter, and a null value throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less adds no top clause, so every matching row is returned.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BTA_Code,BTA_BillCode,BTA_BillView,BTA_AuditStatus,BTA_Auditor,BTA_AuditDate ");
            strSql.Append(" FROM TB_BusinessTripAudit ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required, because an empty value leaves a bare "order by" and the
            // query fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BusinessTripAudit ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // Returns 0 when no scalar comes back.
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
            // ROW_NUMBER starts at 1 and between is inclusive, so page 3 with 10 rows per page is
            // startIndex 21 and endIndex 30. Because orderby gets a "T." prefix, it must start
            // with a column name, e.g. "BTA_AuditDate desc".
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BTA_Code desc");
            }
            // Each result row carries an extra Row column besides the table's own columns.
            strSql.Append(")AS Row, T.*  from TB_BusinessTripAudit T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A bill can have several audit rows. Ordering by BTA_Code desc picks the one with the
        /// highest code, and the method returns null when the bill has none.
        /// </summary>
        public Ixtalix.Model.BusinessTripAudit GetModelByBill(int BTA_BillCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BTA_Code,BTA_BillCode,BTA_BillView,BTA_AuditStatus,BTA_Auditor,BTA_AuditDate from TB_BusinessTripAudit ");
            strSql.Append(" where BTA_BillCode=@BTA_BillCode");
            strSql.Append(" order by BTA_Code desc");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_BillCode", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_BillCode;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }
    }
}
