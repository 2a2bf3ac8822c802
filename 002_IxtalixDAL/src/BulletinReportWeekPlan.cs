using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportWeekPlan. Rows hang off a parent through BRWP_Main, which
    /// GetPreListDetail matches against BRW_Code in TB_BulletinReportWeek.
    /// </summary>
    public class BulletinReportWeekPlan {
        public BulletinReportWeekPlan() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRWP_Code", "TB_BulletinReportWeekPlan");
        }

        public bool Exists(int BRWP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportWeekPlan");
            strSql.Append(" where BRWP_Code=@BRWP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRWP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRWP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReportWeekPlan model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportWeekPlan(");
            strSql.Append("BRWP_Main,BRWP_Date,BRWP_Weekday,BRWP_Order,BRWP_TaskInfo,BRWP_TaskID,BRWP_Principal,BRWP_FinishTime)");
            strSql.Append(" values (");
            strSql.Append("@BRWP_Main,@BRWP_Date,@BRWP_Weekday,@BRWP_Order,@BRWP_TaskInfo,@BRWP_TaskID,@BRWP_Principal,@BRWP_FinishTime)");
            // The insert and @@IDENTITY run as one batch, so the new code comes back in the same
            // call. @@IDENTITY is the last identity made in the session, so a trigger that inserts
            // elsewhere would change what is returned.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWP_Main", SqlDbType.Int,4),
					new SqlParameter("@BRWP_Date", SqlDbType.DateTime),
					new SqlParameter("@BRWP_Weekday", SqlDbType.Int,4),
					new SqlParameter("@BRWP_Order", SqlDbType.Int,4),
					new SqlParameter("@BRWP_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRWP_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRWP_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRWP_FinishTime", SqlDbType.DateTime)};
            parameters[0].Value = model.BRWP_Main;
            parameters[1].Value = model.BRWP_Date;
            parameters[2].Value = model.BRWP_Weekday;
            parameters[3].Value = model.BRWP_Order;
            parameters[4].Value = model.BRWP_TaskInfo;
            parameters[5].Value = model.BRWP_TaskID;
            parameters[6].Value = model.BRWP_Principal;
            parameters[7].Value = model.BRWP_FinishTime;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result maps to 0, so callers must treat 0 as "no code returned".
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column is overwritten from the model, so pass a fully loaded model. Returns false
        /// when no row has BRWP_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportWeekPlan model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportWeekPlan set ");
            strSql.Append("BRWP_Main=@BRWP_Main,");
            strSql.Append("BRWP_Date=@BRWP_Date,");
            strSql.Append("BRWP_Weekday=@BRWP_Weekday,");
            strSql.Append("BRWP_Order=@BRWP_Order,");
            strSql.Append("BRWP_TaskInfo=@BRWP_TaskInfo,");
            strSql.Append("BRWP_TaskID=@BRWP_TaskID,");
            strSql.Append("BRWP_Principal=@BRWP_Principal,");
            strSql.Append("BRWP_FinishTime=@BRWP_FinishTime");
            strSql.Append(" where BRWP_Code=@BRWP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWP_Main", SqlDbType.Int,4),
					new SqlParameter("@BRWP_Date", SqlDbType.DateTime),
					new SqlParameter("@BRWP_Weekday", SqlDbType.Int,4),
					new SqlParameter("@BRWP_Order", SqlDbType.Int,4),
					new SqlParameter("@BRWP_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRWP_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRWP_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRWP_FinishTime", SqlDbType.DateTime),
					new SqlParameter("@BRWP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRWP_Main;
            parameters[1].Value = model.BRWP_Date;
            parameters[2].Value = model.BRWP_Weekday;
            parameters[3].Value = model.BRWP_Order;
            parameters[4].Value = model.BRWP_TaskInfo;
            parameters[5].Value = model.BRWP_TaskID;
            parameters[6].Value = model.BRWP_Principal;
            parameters[7].Value = model.BRWP_FinishTime;
            parameters[8].Value = model.BRWP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRWP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeekPlan ");
            strSql.Append(" where BRWP_Code=@BRWP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRWP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BRWP_Codelist goes inside IN (...) as is. It must be a comma-separated list of integers
        /// such as "3,7,12". An empty string gives "in ()", which does not parse.
        /// </summary>
        public bool DeleteList(string BRWP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeekPlan ");
            strSql.Append(" where BRWP_Code in (" + BRWP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BulletinReportWeekPlan GetModel(int BRWP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRWP_Code,BRWP_Main,BRWP_Date,BRWP_Weekday,BRWP_Order,BRWP_TaskInfo,BRWP_TaskID,BRWP_Principal,BRWP_FinishTime from TB_BulletinReportWeekPlan ");
            strSql.Append(" where BRWP_Code=@BRWP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRWP_Code;

            Ixtalix.Model.BulletinReportWeekPlan model = new Ixtalix.Model.BulletinReportWeekPlan();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row matches. The model built above is not what gets returned.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must contain every listed column, because the DataRow indexer throws on an
        /// unknown column name. A NULL column reads as DBNull, whose ToString() is "", so the empty
        /// check leaves that field at its default.
        /// </summary>
        public Ixtalix.Model.BulletinReportWeekPlan DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportWeekPlan model = new Ixtalix.Model.BulletinReportWeekPlan();
            if (row != null) {
                if (row["BRWP_Code"] != null && row["BRWP_Code"].ToString() != "") {
                    model.BRWP_Code = int.Parse(row["BRWP_Code"].ToString());
                }
                if (row["BRWP_Main"] != null && row["BRWP_Main"].ToString() != "") {
                    model.BRWP_Main = int.Parse(row["BRWP_Main"].ToString());
                }
                if (row["BRWP_Date"] != null && row["BRWP_Date"].ToString() != "") {
                    model.BRWP_Date = DateTime.Parse(row["BRWP_Date"].ToString());
                }
                if (row["BRWP_Weekday"] != null && row["BRWP_Weekday"].ToString() != "") {
                    model.BRWP_Weekday = int.Parse(row["BRWP_Weekday"].ToString());
                }
                if (row["BRWP_Order"] != null && row["BRWP_Order"].ToString() != "") {
                    model.BRWP_Order = int.Parse(row["BRWP_Order"].ToString());
                }
                // Text has no empty check, so a NULL TaskInfo becomes "" rather than staying at
                // the model default.
                if (row["BRWP_TaskInfo"] != null) {
                    model.BRWP_TaskInfo = row["BRWP_TaskInfo"].ToString();
                }
                if (row["BRWP_TaskID"] != null && row["BRWP_TaskID"].ToString() != "") {
                    model.BRWP_TaskID = int.Parse(row["BRWP_TaskID"].ToString());
                }
                if (row["BRWP_Principal"] != null && row["BRWP_Principal"].ToString() != "") {
                    model.BRWP_Principal = int.Parse(row["BRWP_Principal"].ToString());
                }
                if (row["BRWP_FinishTime"] != null && row["BRWP_FinishTime"].ToString() != "") {
                    model.BRWP_FinishTime = DateTime.Parse(row["BRWP_FinishTime"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null because Trim() is called on it. Blank means all rows. Any
        /// other value is appended verbatim after "where".
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRWP_Code,BRWP_Main,BRWP_Date,BRWP_Weekday,BRWP_Order,BRWP_TaskInfo,BRWP_TaskID,BRWP_Principal,BRWP_FinishTime ");
            strSql.Append(" FROM TB_BulletinReportWeekPlan ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no row limit. filedOrder is appended after "order by" unchecked, so it
        /// must be a non-empty column list.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRWP_Code,BRWP_Main,BRWP_Date,BRWP_Weekday,BRWP_Order,BRWP_TaskInfo,BRWP_TaskID,BRWP_Principal,BRWP_FinishTime ");
            strSql.Append(" FROM TB_BulletinReportWeekPlan ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportWeekPlan ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN includes both ends, so page 3 of size 10 is
        /// startIndex 21, endIndex 30. strWhere filters inside the subquery, so numbering counts
        /// only the filtered rows.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column in orderby gets the "T." prefix. A null orderby throws on
                // Trim().
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes are numbered first.
                strSql.Append("order by T.BRWP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportWeekPlan T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// The left join keeps plan rows whose principal has no TB_Person row, with
        /// BRWP_PrincipalVal NULL.
        /// </summary>
        public DataSet GetListDetail(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.*, P.PS_Name AS BRWP_PrincipalVal ");
            strSql.Append(" FROM TB_BulletinReportWeekPlan T left join TB_Person P on P.PS_Code=T.BRWP_Principal ");
            strSql.Append(" where T.BRWP_Main=@BRWP_Main");
            strSql.Append(" order by T.BRWP_Date, T.BRWP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWP_Main", SqlDbType.Int,4)			};
            int nID;
            // A non-numeric or null strID binds NULL, and "= NULL" matches nothing, so the result
            // is an empty table rather than an exception.
            parameters[0].Value = int.TryParse((strID ?? "").Trim(), out nID) ? (object)nID : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes every plan row of one parent. Returns false when the parent had none, which is
        /// not an error.
        /// </summary>
        public bool DeleteByID(int nID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeekPlan ");
            strSql.Append(" where BRWP_Main=@BRWP_Main");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWP_Main", SqlDbType.Int,4)			};
            parameters[0].Value = nID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public DataSet GetPreListDetail(string strUserID, string strStartDate) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.*, P.PS_Name AS BRWP_PrincipalVal ");
            strSql.Append(" FROM TB_BulletinReportWeekPlan T left join TB_Person P on P.PS_Code=T.BRWP_Principal ");
            // Picks the person's latest week starting before the given day. When several weeks
            // share that start, the highest BRW_Code wins. If no such week exists, max() yields
            // NULL and no rows come back.
            strSql.Append(" where T.BRWP_Main=(select max(BRW_Code) from TB_BulletinReportWeek where BRW_Person=@UserID and BRW_StartDate=");
            strSql.Append("(select max(BRW_StartDate) from TB_BulletinReportWeek where BRW_Person=@UserID and BRW_StartDate>=@DateFrom and BRW_StartDate<@DateTo))");
            strSql.Append(" order by T.BRWP_Date, T.BRWP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            int nUser;
            DateTime dt;
            parameters[0].Value = int.TryParse((strUserID ?? "").Trim(), out nUser) ? (object)nUser : DBNull.Value;
            if (DateTime.TryParse((strStartDate ?? "").Trim(), out dt)) {
                // The window runs from 1900-01-01 up to, but not including, midnight of the given
                // day. dt.Date drops the time, so a week starting on that same day is never
                // chosen, while one starting a day earlier is.
                parameters[1].Value = new DateTime(1900, 1, 1);
                parameters[2].Value = dt.Date;
            } else {
                // An unparsable date binds NULL to both bounds, so no week qualifies and the
                // result is empty. An unparsable user ID has the same effect.
                parameters[1].Value = DBNull.Value;
                parameters[2].Value = DBNull.Value;
            }
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
