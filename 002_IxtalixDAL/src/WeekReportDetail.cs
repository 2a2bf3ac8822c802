using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_WeekReportDetail. Every method builds SQL text and passes it to
    /// DbHelperSQL; no state is kept between calls.
    /// </summary>
    public class WeekReportDetail {
        public WeekReportDetail() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("WPD_Code", "TB_WeekReportDetail");
        }

        public bool Exists(int WPD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_WeekReportDetail");
            strSql.Append(" where WPD_Code=@WPD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@WPD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WPD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public bool Add(Ixtalix.Model.WeekReportDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_WeekReportDetail(");
            strSql.Append("WPD_WeekReport,WPD_Order,WPD_Status,WPD_Memo,WPD_Content,WPD_IsAudit,WPD_Evaluation,WPD_EvaluateMemo,WPD_Evaluater,WPD_EvaluateDate)");
            strSql.Append(" values (");
            strSql.Append("@WPD_WeekReport,@WPD_Order,@WPD_Status,@WPD_Memo,@WPD_Content,@WPD_IsAudit,@WPD_Evaluation,@WPD_EvaluateMemo,@WPD_Evaluater,@WPD_EvaluateDate)");
            // Appending "select @@IDENTITY" sends the insert and the key read as one batch.
            // GetSingle then yields the new identity, but Add reports only whether a value came
            // back and discards the key. WPD_Code is left out of the column list so the database
            // assigns it.
            strSql.Append(";select @@IDENTITY");
            // Values are set below by array index, so this order must match the assignments at
            // indexes 0 to 9.
            SqlParameter[] parameters = {
					new SqlParameter("@WPD_WeekReport", SqlDbType.Int,4),
					new SqlParameter("@WPD_Order", SqlDbType.Int,4),
					new SqlParameter("@WPD_Status", SqlDbType.Int,4),
					new SqlParameter("@WPD_Memo", SqlDbType.NVarChar),
					new SqlParameter("@WPD_Content", SqlDbType.NVarChar),
					new SqlParameter("@WPD_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@WPD_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@WPD_EvaluateMemo", SqlDbType.NVarChar),
					new SqlParameter("@WPD_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@WPD_EvaluateDate", SqlDbType.DateTime)};
            parameters[0].Value = model.WPD_WeekReport;
            parameters[1].Value = model.WPD_Order;
            parameters[2].Value = model.WPD_Status;
            parameters[3].Value = model.WPD_Memo;
            parameters[4].Value = model.WPD_Content;
            parameters[5].Value = model.WPD_IsAudit;
            parameters[6].Value = model.WPD_Evaluation;
            parameters[7].Value = model.WPD_EvaluateMemo;
            parameters[8].Value = model.WPD_Evaluater;
            parameters[9].Value = model.WPD_EvaluateDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }
        public bool Update(Ixtalix.Model.WeekReportDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_WeekReportDetail set ");
            strSql.Append("WPD_WeekReport=@WPD_WeekReport,");
            strSql.Append("WPD_Order=@WPD_Order,");
            strSql.Append("WPD_Status=@WPD_Status,");
            strSql.Append("WPD_Memo=@WPD_Memo,");
            strSql.Append("WPD_Content=@WPD_Content,");
            strSql.Append("WPD_IsAudit=@WPD_IsAudit,");
            strSql.Append("WPD_Evaluation=@WPD_Evaluation,");
            strSql.Append("WPD_EvaluateMemo=@WPD_EvaluateMemo,");
            strSql.Append("WPD_Evaluater=@WPD_Evaluater,");
            strSql.Append("WPD_EvaluateDate=@WPD_EvaluateDate");
            strSql.Append(" where WPD_Code=@WPD_Code");
            // @WPD_Code is last, at index 10. Adding a parameter before it shifts that index.
            SqlParameter[] parameters = {
					new SqlParameter("@WPD_WeekReport", SqlDbType.Int,4),
					new SqlParameter("@WPD_Order", SqlDbType.Int,4),
					new SqlParameter("@WPD_Status", SqlDbType.Int,4),
					new SqlParameter("@WPD_Memo", SqlDbType.NVarChar),
					new SqlParameter("@WPD_Content", SqlDbType.NVarChar),
					new SqlParameter("@WPD_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@WPD_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@WPD_EvaluateMemo", SqlDbType.NVarChar),
					new SqlParameter("@WPD_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@WPD_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@WPD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.WPD_WeekReport;
            parameters[1].Value = model.WPD_Order;
            parameters[2].Value = model.WPD_Status;
            parameters[3].Value = model.WPD_Memo;
            parameters[4].Value = model.WPD_Content;
            parameters[5].Value = model.WPD_IsAudit;
            parameters[6].Value = model.WPD_Evaluation;
            parameters[7].Value = model.WPD_EvaluateMemo;
            parameters[8].Value = model.WPD_Evaluater;
            parameters[9].Value = model.WPD_EvaluateDate;
            parameters[10].Value = model.WPD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Returns false when no row has this WPD_Code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int WPD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReportDetail ");
            strSql.Append(" where WPD_Code=@WPD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WPD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WPD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// WPD_Codelist is pasted as-is into the IN list. For example, "3,7,12" deletes those three
        /// rows. An empty string produces "in ()", which SQL Server rejects as syntax.
        /// </summary>
        public bool DeleteList(string WPD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReportDetail ");
            strSql.Append(" where WPD_Code in (" + WPD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.WeekReportDetail GetModel(int WPD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 WPD_Code,WPD_WeekReport,WPD_Order,WPD_Status,WPD_Memo,WPD_Content,WPD_IsAudit,WPD_Evaluation,WPD_EvaluateMemo,WPD_Evaluater,WPD_EvaluateDate from TB_WeekReportDetail ");
            strSql.Append(" where WPD_Code=@WPD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WPD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WPD_Code;

            Ixtalix.Model.WeekReportDetail model = new Ixtalix.Model.WeekReportDetail();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, the method returns null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must contain all eleven columns, because indexing a missing column throws.
        /// DBNull.ToString() gives "", so NULL numeric and date columns are skipped and keep the
        /// model's defaults. String columns are only null-checked, so a NULL memo becomes "".
        /// </summary>
        public Ixtalix.Model.WeekReportDetail DataRowToModel(DataRow row) {
            Ixtalix.Model.WeekReportDetail model = new Ixtalix.Model.WeekReportDetail();
            if (row != null) {
                if (row["WPD_Code"] != null && row["WPD_Code"].ToString() != "") {
                    model.WPD_Code = int.Parse(row["WPD_Code"].ToString());
                }
                if (row["WPD_WeekReport"] != null && row["WPD_WeekReport"].ToString() != "") {
                    model.WPD_WeekReport = int.Parse(row["WPD_WeekReport"].ToString());
                }
                if (row["WPD_Order"] != null && row["WPD_Order"].ToString() != "") {
                    model.WPD_Order = int.Parse(row["WPD_Order"].ToString());
                }
                if (row["WPD_Status"] != null && row["WPD_Status"].ToString() != "") {
                    model.WPD_Status = int.Parse(row["WPD_Status"].ToString());
                }
                if (row["WPD_Memo"] != null) {
                    model.WPD_Memo = row["WPD_Memo"].ToString();
                }
                if (row["WPD_Content"] != null) {
                    model.WPD_Content = row["WPD_Content"].ToString();
                }
                if (row["WPD_IsAudit"] != null && row["WPD_IsAudit"].ToString() != "") {
                    model.WPD_IsAudit = int.Parse(row["WPD_IsAudit"].ToString());
                }
                if (row["WPD_Evaluation"] != null) {
                    model.WPD_Evaluation = row["WPD_Evaluation"].ToString();
                }
                if (row["WPD_EvaluateMemo"] != null) {
                    model.WPD_EvaluateMemo = row["WPD_EvaluateMemo"].ToString();
                }
                if (row["WPD_Evaluater"] != null && row["WPD_Evaluater"].ToString() != "") {
                    model.WPD_Evaluater = int.Parse(row["WPD_Evaluater"].ToString());
                }
                if (row["WPD_EvaluateDate"] != null && row["WPD_EvaluateDate"].ToString() != "") {
                    // Both the DataRow ToString and DateTime.Parse use the current culture, so
                    // they agree within one thread.
                    model.WPD_EvaluateDate = DateTime.Parse(row["WPD_EvaluateDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is raw SQL without the WHERE keyword. A blank or whitespace-only value means no
        /// filter, and null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select WPD_Code,WPD_WeekReport,WPD_Order,WPD_Status,WPD_Memo,WPD_Content,WPD_IsAudit,WPD_Evaluation,WPD_EvaluateMemo,WPD_Evaluater,WPD_EvaluateDate ");
            strSql.Append(" FROM TB_WeekReportDetail ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// When Top &lt;= 0, TOP is omitted and every matching row is returned. filedOrder must not
        /// be empty, because "order by" is always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" WPD_Code,WPD_WeekReport,WPD_Order,WPD_Status,WPD_Memo,WPD_Content,WPD_IsAudit,WPD_Evaluation,WPD_EvaluateMemo,WPD_Evaluater,WPD_EvaluateDate ");
            strSql.Append(" FROM TB_WeekReportDetail ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_WeekReportDetail ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // A null from GetSingle is reported as zero rows.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// startIndex and endIndex are inclusive 1-based ROW_NUMBER bounds. For example, 11 and 20
        /// return the second page of ten. orderby is prefixed with "T.", so it must begin with a
        /// column of this table. When it is blank, ordering is by highest WPD_Code first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.WPD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_WeekReportDetail T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            // Each returned row also carries the extra "Row" column from the numbering.
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
