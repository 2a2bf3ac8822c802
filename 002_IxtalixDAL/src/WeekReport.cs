using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_WeekReport, keyed by WR_Code. The WR_ and WP_ columns appear in the same
    /// order in every statement and parameter array. A new column has to be added to the insert,
    /// the update, the column lists in GetModel and both GetList overloads, and DataRowToModel.
    /// GetListByPage selects T.*, so it picks the column up without change.
    /// </summary>
    public class WeekReport {
        public WeekReport() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("WR_Code", "TB_WeekReport");
        }

        public bool Exists(int WR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_WeekReport");
            strSql.Append(" where WR_Code=@WR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@WR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts a report and leaves WR_Code to the database. The new identity is selected but
        /// discarded: the result is only whether a scalar came back. A caller that needs the new
        /// WR_Code has to look it up separately.
        /// </summary>
        public bool Add(Ixtalix.Model.WeekReport model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_WeekReport(");
            strSql.Append("WR_Type,WR_Maker,WR_MakeDate,WR_StartDate,WR_EndDate,WR_EvaPrecent,WR_AuditPrecent,WR_Summarize,WR_Plan,WR_Record,WR_SupplyDesc,WP_IsAudit,WP_Evaluation,WP_EvaluateMemo,WP_Evaluater,WP_EvaluateDate)");
            strSql.Append(" values (");
            strSql.Append("@WR_Type,@WR_Maker,@WR_MakeDate,@WR_StartDate,@WR_EndDate,@WR_EvaPrecent,@WR_AuditPrecent,@WR_Summarize,@WR_Plan,@WR_Record,@WR_SupplyDesc,@WP_IsAudit,@WP_Evaluation,@WP_EvaluateMemo,@WP_Evaluater,@WP_EvaluateDate)");
            strSql.Append(";select @@IDENTITY");
            // Positions 0 to 15 match both the column order in the insert text and the index
            // assignments below. WR_SupplyDesc is the only text parameter with a fixed size (500).
            SqlParameter[] parameters = {
					new SqlParameter("@WR_Type", SqlDbType.Int,4),
					new SqlParameter("@WR_Maker", SqlDbType.Int,4),
					new SqlParameter("@WR_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@WR_StartDate", SqlDbType.DateTime),
					new SqlParameter("@WR_EndDate", SqlDbType.DateTime),
					new SqlParameter("@WR_EvaPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@WR_AuditPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@WR_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@WR_Plan", SqlDbType.NVarChar),
					new SqlParameter("@WR_Record", SqlDbType.NVarChar),
					new SqlParameter("@WR_SupplyDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@WP_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@WP_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@WP_EvaluateMemo", SqlDbType.NVarChar),
					new SqlParameter("@WP_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@WP_EvaluateDate", SqlDbType.DateTime)};
            // Values are bound by position: swapping two assignments of the same type, such as the
            // three dates, would store them in the wrong columns without any error.
            parameters[0].Value = model.WR_Type;
            parameters[1].Value = model.WR_Maker;
            parameters[2].Value = model.WR_MakeDate;
            parameters[3].Value = model.WR_StartDate;
            parameters[4].Value = model.WR_EndDate;
            parameters[5].Value = model.WR_EvaPrecent;
            parameters[6].Value = model.WR_AuditPrecent;
            parameters[7].Value = model.WR_Summarize;
            parameters[8].Value = model.WR_Plan;
            parameters[9].Value = model.WR_Record;
            parameters[10].Value = model.WR_SupplyDesc;
            parameters[11].Value = model.WP_IsAudit;
            parameters[12].Value = model.WP_Evaluation;
            parameters[13].Value = model.WP_EvaluateMemo;
            parameters[14].Value = model.WP_Evaluater;
            parameters[15].Value = model.WP_EvaluateDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }
        /// <summary>
        /// Overwrites all sixteen data columns of the row with model.WR_Code, so the model should
        /// come from GetModel first. Otherwise unset fields replace stored values. Returns false
        /// when no row matches.
        /// </summary>
        public bool Update(Ixtalix.Model.WeekReport model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_WeekReport set ");
            strSql.Append("WR_Type=@WR_Type,");
            strSql.Append("WR_Maker=@WR_Maker,");
            strSql.Append("WR_MakeDate=@WR_MakeDate,");
            strSql.Append("WR_StartDate=@WR_StartDate,");
            strSql.Append("WR_EndDate=@WR_EndDate,");
            strSql.Append("WR_EvaPrecent=@WR_EvaPrecent,");
            strSql.Append("WR_AuditPrecent=@WR_AuditPrecent,");
            strSql.Append("WR_Summarize=@WR_Summarize,");
            strSql.Append("WR_Plan=@WR_Plan,");
            strSql.Append("WR_Record=@WR_Record,");
            strSql.Append("WR_SupplyDesc=@WR_SupplyDesc,");
            strSql.Append("WP_IsAudit=@WP_IsAudit,");
            strSql.Append("WP_Evaluation=@WP_Evaluation,");
            strSql.Append("WP_EvaluateMemo=@WP_EvaluateMemo,");
            strSql.Append("WP_Evaluater=@WP_Evaluater,");
            strSql.Append("WP_EvaluateDate=@WP_EvaluateDate");
            strSql.Append(" where WR_Code=@WR_Code");
            // WR_Code sits last, at index 16, because it appears only in the where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@WR_Type", SqlDbType.Int,4),
					new SqlParameter("@WR_Maker", SqlDbType.Int,4),
					new SqlParameter("@WR_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@WR_StartDate", SqlDbType.DateTime),
					new SqlParameter("@WR_EndDate", SqlDbType.DateTime),
					new SqlParameter("@WR_EvaPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@WR_AuditPrecent", SqlDbType.Decimal,9),
					new SqlParameter("@WR_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@WR_Plan", SqlDbType.NVarChar),
					new SqlParameter("@WR_Record", SqlDbType.NVarChar),
					new SqlParameter("@WR_SupplyDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@WP_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@WP_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@WP_EvaluateMemo", SqlDbType.NVarChar),
					new SqlParameter("@WP_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@WP_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@WR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.WR_Type;
            parameters[1].Value = model.WR_Maker;
            parameters[2].Value = model.WR_MakeDate;
            parameters[3].Value = model.WR_StartDate;
            parameters[4].Value = model.WR_EndDate;
            parameters[5].Value = model.WR_EvaPrecent;
            parameters[6].Value = model.WR_AuditPrecent;
            parameters[7].Value = model.WR_Summarize;
            parameters[8].Value = model.WR_Plan;
            parameters[9].Value = model.WR_Record;
            parameters[10].Value = model.WR_SupplyDesc;
            parameters[11].Value = model.WP_IsAudit;
            parameters[12].Value = model.WP_Evaluation;
            parameters[13].Value = model.WP_EvaluateMemo;
            parameters[14].Value = model.WP_Evaluater;
            parameters[15].Value = model.WP_EvaluateDate;
            parameters[16].Value = model.WR_Code;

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
        public bool Delete(int WR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReport ");
            strSql.Append(" where WR_Code=@WR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// WR_Codelist is placed inside "in (...)" unchanged, for example "4,9". An empty list
        /// gives "in ()", which SQL Server rejects. Returns true if at least one row was deleted.
        /// </summary>
        public bool DeleteList(string WR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReport ");
            strSql.Append(" where WR_Code in (" + WR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches.
        /// </summary>
        public Ixtalix.Model.WeekReport GetModel(int WR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 WR_Code,WR_Type,WR_Maker,WR_MakeDate,WR_StartDate,WR_EndDate,WR_EvaPrecent,WR_AuditPrecent,WR_Summarize,WR_Plan,WR_Record,WR_SupplyDesc,WP_IsAudit,WP_Evaluation,WP_EvaluateMemo,WP_Evaluater,WP_EvaluateDate from TB_WeekReport ");
            strSql.Append(" where WR_Code=@WR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WR_Code;

            Ixtalix.Model.WeekReport model = new Ixtalix.Model.WeekReport();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must carry all seventeen columns by name. A NULL int, decimal or date column
        /// prints as "" and is skipped, so the field keeps the model's value. A NULL text column
        /// becomes "". A null row returns an empty model.
        /// </summary>
        public Ixtalix.Model.WeekReport DataRowToModel(DataRow row) {
            Ixtalix.Model.WeekReport model = new Ixtalix.Model.WeekReport();
            if (row != null) {
                if (row["WR_Code"] != null && row["WR_Code"].ToString() != "") {
                    model.WR_Code = int.Parse(row["WR_Code"].ToString());
                }
                if (row["WR_Type"] != null && row["WR_Type"].ToString() != "") {
                    model.WR_Type = int.Parse(row["WR_Type"].ToString());
                }
                if (row["WR_Maker"] != null && row["WR_Maker"].ToString() != "") {
                    model.WR_Maker = int.Parse(row["WR_Maker"].ToString());
                }
                if (row["WR_MakeDate"] != null && row["WR_MakeDate"].ToString() != "") {
                    model.WR_MakeDate = DateTime.Parse(row["WR_MakeDate"].ToString());
                }
                if (row["WR_StartDate"] != null && row["WR_StartDate"].ToString() != "") {
                    model.WR_StartDate = DateTime.Parse(row["WR_StartDate"].ToString());
                }
                if (row["WR_EndDate"] != null && row["WR_EndDate"].ToString() != "") {
                    model.WR_EndDate = DateTime.Parse(row["WR_EndDate"].ToString());
                }
                if (row["WR_EvaPrecent"] != null && row["WR_EvaPrecent"].ToString() != "") {
                    // ToString() and decimal.Parse both use the current culture, so the value
                    // survives the round trip. Pinning only one of them to a fixed culture would
                    // break it wherever the decimal separator is a comma.
                    model.WR_EvaPrecent = decimal.Parse(row["WR_EvaPrecent"].ToString());
                }
                if (row["WR_AuditPrecent"] != null && row["WR_AuditPrecent"].ToString() != "") {
                    model.WR_AuditPrecent = decimal.Parse(row["WR_AuditPrecent"].ToString());
                }
                if (row["WR_Summarize"] != null) {
                    model.WR_Summarize = row["WR_Summarize"].ToString();
                }
                if (row["WR_Plan"] != null) {
                    model.WR_Plan = row["WR_Plan"].ToString();
                }
                if (row["WR_Record"] != null) {
                    model.WR_Record = row["WR_Record"].ToString();
                }
                if (row["WR_SupplyDesc"] != null) {
                    model.WR_SupplyDesc = row["WR_SupplyDesc"].ToString();
                }
                if (row["WP_IsAudit"] != null && row["WP_IsAudit"].ToString() != "") {
                    model.WP_IsAudit = int.Parse(row["WP_IsAudit"].ToString());
                }
                if (row["WP_Evaluation"] != null) {
                    model.WP_Evaluation = row["WP_Evaluation"].ToString();
                }
                if (row["WP_EvaluateMemo"] != null) {
                    model.WP_EvaluateMemo = row["WP_EvaluateMemo"].ToString();
                }
                if (row["WP_Evaluater"] != null && row["WP_Evaluater"].ToString() != "") {
                    model.WP_Evaluater = int.Parse(row["WP_Evaluater"].ToString());
                }
                if (row["WP_EvaluateDate"] != null && row["WP_EvaluateDate"].ToString() != "") {
                    model.WP_EvaluateDate = DateTime.Parse(row["WP_EvaluateDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" as SQL text and must not be null. A blank string
        /// returns every report.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select WR_Code,WR_Type,WR_Maker,WR_MakeDate,WR_StartDate,WR_EndDate,WR_EvaPrecent,WR_AuditPrecent,WR_Summarize,WR_Plan,WR_Record,WR_SupplyDesc,WP_IsAudit,WP_Evaluation,WP_EvaluateMemo,WP_Evaluater,WP_EvaluateDate ");
            strSql.Append(" FROM TB_WeekReport ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no limit. filedOrder is required, because "order by" is always
        /// emitted.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" WR_Code,WR_Type,WR_Maker,WR_MakeDate,WR_StartDate,WR_EndDate,WR_EvaPrecent,WR_AuditPrecent,WR_Summarize,WR_Plan,WR_Record,WR_SupplyDesc,WP_IsAudit,WP_Evaluation,WP_EvaluateMemo,WP_Evaluater,WP_EvaluateDate ");
            strSql.Append(" FROM TB_WeekReport ");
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
            strSql.Append("select count(1) FROM TB_WeekReport ");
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
        /// Row numbers start at 1 and both bounds are inclusive. With 20 per page, page 2 is 21 to
        /// 40. A blank orderby falls back to WR_Code descending. Otherwise orderby is prefixed with
        /// "T.". Neither string may be null.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.WR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_WeekReport T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
