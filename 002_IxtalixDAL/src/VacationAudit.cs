using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_VacationAudit rows, keyed by VA_Code. Each method sends one statement
    /// batch through DbHelperSQL.
    /// </summary>
    public class VacationAudit {
        public VacationAudit() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("VA_Code", "TB_VacationAudit");
        }

        public bool Exists(int VA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_VacationAudit");
            strSql.Append(" where VA_Code=@VA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@VA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = VA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.VacationAudit model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_VacationAudit(");
            strSql.Append("VA_BillCode,VA_BillView,VA_AuditStatus,VA_Auditor,VA_AuditDate)");
            strSql.Append(" values (");
            strSql.Append("@VA_BillCode,@VA_BillView,@VA_AuditStatus,@VA_Auditor,@VA_AuditDate)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@VA_BillCode", SqlDbType.Int,4),
					new SqlParameter("@VA_BillView", SqlDbType.NVarChar),
					new SqlParameter("@VA_AuditStatus", SqlDbType.Int,4),
					new SqlParameter("@VA_Auditor", SqlDbType.Int,4),
					new SqlParameter("@VA_AuditDate", SqlDbType.DateTime)};
            // Values are set by position, so these indexes must follow the order of the array
            // above. The SQL text binds them by name.
            parameters[0].Value = model.VA_BillCode;
            parameters[1].Value = model.VA_BillView;
            parameters[2].Value = model.VA_AuditStatus;
            parameters[3].Value = model.VA_Auditor;
            parameters[4].Value = model.VA_AuditDate;

            // @@IDENTITY arrives as a numeric value rather than an int, which is why it goes
            // through Convert.ToInt32.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all five data columns of the row whose VA_Code equals model.VA_Code, using
        /// whatever the model holds. Returns false when no row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.VacationAudit model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_VacationAudit set ");
            strSql.Append("VA_BillCode=@VA_BillCode,");
            strSql.Append("VA_BillView=@VA_BillView,");
            strSql.Append("VA_AuditStatus=@VA_AuditStatus,");
            strSql.Append("VA_Auditor=@VA_Auditor,");
            strSql.Append("VA_AuditDate=@VA_AuditDate");
            strSql.Append(" where VA_Code=@VA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@VA_BillCode", SqlDbType.Int,4),
					new SqlParameter("@VA_BillView", SqlDbType.NVarChar),
					new SqlParameter("@VA_AuditStatus", SqlDbType.Int,4),
					new SqlParameter("@VA_Auditor", SqlDbType.Int,4),
					new SqlParameter("@VA_AuditDate", SqlDbType.DateTime),
					new SqlParameter("@VA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.VA_BillCode;
            parameters[1].Value = model.VA_BillView;
            parameters[2].Value = model.VA_AuditStatus;
            parameters[3].Value = model.VA_Auditor;
            parameters[4].Value = model.VA_AuditDate;
            parameters[5].Value = model.VA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had that code.
        /// </summary>
        public bool Delete(int VA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_VacationAudit ");
            strSql.Append(" where VA_Code=@VA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@VA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = VA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// VA_Codelist goes between the parentheses of "in (...)" exactly as given, so it must be a
        /// comma-separated list of codes such as "3,7,12". An empty string gives "in ()", which SQL
        /// Server rejects. Returns true if at least one row was deleted.
        /// </summary>
        public bool DeleteList(string VA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_VacationAudit ");
            strSql.Append(" where VA_Code in (" + VA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise the single row is mapped through
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.VacationAudit GetModel(int VA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 VA_Code,VA_BillCode,VA_BillView,VA_AuditStatus,VA_Auditor,VA_AuditDate from TB_VacationAudit ");
            strSql.Append(" where VA_Code=@VA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@VA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = VA_Code;

            Ixtalix.Model.VacationAudit model = new Ixtalix.Model.VacationAudit();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must carry all six columns by name, or the indexer throws. A database NULL reads
        /// as DBNull, whose ToString() is "". Numeric and date fields therefore keep the model's
        /// values, and VA_BillView becomes "" rather than null. A null row yields an empty model.
        /// </summary>
        public Ixtalix.Model.VacationAudit DataRowToModel(DataRow row) {
            Ixtalix.Model.VacationAudit model = new Ixtalix.Model.VacationAudit();
            if (row != null) {
                if (row["VA_Code"] != null && row["VA_Code"].ToString() != "") {
                    model.VA_Code = int.Parse(row["VA_Code"].ToString());
                }
                if (row["VA_BillCode"] != null && row["VA_BillCode"].ToString() != "") {
                    model.VA_BillCode = int.Parse(row["VA_BillCode"].ToString());
                }
                if (row["VA_BillView"] != null) {
                    model.VA_BillView = row["VA_BillView"].ToString();
                }
                if (row["VA_AuditStatus"] != null && row["VA_AuditStatus"].ToString() != "") {
                    model.VA_AuditStatus = int.Parse(row["VA_AuditStatus"].ToString());
                }
                if (row["VA_Auditor"] != null && row["VA_Auditor"].ToString() != "") {
                    model.VA_Auditor = int.Parse(row["VA_Auditor"].ToString());
                }
                if (row["VA_AuditDate"] != null && row["VA_AuditDate"].ToString() != "") {
                    model.VA_AuditDate = DateTime.Parse(row["VA_AuditDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" as SQL text. It must not be null, because Trim() is
        /// called on it. A blank string returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select VA_Code,VA_BillCode,VA_BillView,VA_AuditStatus,VA_Auditor,VA_AuditDate ");
            strSql.Append(" FROM TB_VacationAudit ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 drops the top clause. filedOrder is always appended after "order by", so it
        /// must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" VA_Code,VA_BillCode,VA_BillView,VA_AuditStatus,VA_Auditor,VA_AuditDate ");
            strSql.Append(" FROM TB_VacationAudit ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Same strWhere rules as GetList. Returns 0 when no scalar comes back.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_VacationAudit ");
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
        /// Rows are numbered from 1 in the chosen order, and both bounds are inclusive. With 10 per
        /// page, page 3 is startIndex 21, endIndex 30. The result carries an extra Row column.
        /// orderby gets a "T." prefix, so it must start with a column name. A blank orderby falls
        /// back to VA_Code descending. Neither string may be null.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.VA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_VacationAudit T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns the newest audit for a bill: among rows with this VA_BillCode, the one with the
        /// highest VA_Code. Returns null if the bill has none.
        /// </summary>
        public Ixtalix.Model.VacationAudit GetModelByBill(int VA_BillCode) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 VA_Code,VA_BillCode,VA_BillView,VA_AuditStatus,VA_Auditor,VA_AuditDate from TB_VacationAudit ");
            strSql.Append(" where VA_BillCode=@VA_BillCode");
            strSql.Append(" order by VA_Code desc");
            SqlParameter[] parameters = {
					new SqlParameter("@VA_BillCode", SqlDbType.Int,4)			};
            parameters[0].Value = VA_BillCode;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }
    }
}
