using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportWeekRec. Rows hang off a parent through BRWR_Main, which
    /// GetPreListDetail matches against BRW_Code in TB_BulletinReportWeek.
    /// </summary>
    public class BulletinReportWeekRec {
        public BulletinReportWeekRec() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRWR_Code", "TB_BulletinReportWeekRec");
        }

        public bool Exists(int BRWR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportWeekRec");
            strSql.Append(" where BRWR_Code=@BRWR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRWR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRWR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReportWeekRec model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportWeekRec(");
            strSql.Append("BRWR_Main,BRWR_Date,BRWR_Weekday,BRWR_Order,BRWR_TaskInfo,BRWR_TaskID,BRWR_Principal,BRWR_IsFinished,BRWR_FinishedPercent,BRWR_Performance,BRWR_LeftProblem,BRWR_FollowInfo)");
            strSql.Append(" values (");
            strSql.Append("@BRWR_Main,@BRWR_Date,@BRWR_Weekday,@BRWR_Order,@BRWR_TaskInfo,@BRWR_TaskID,@BRWR_Principal,@BRWR_IsFinished,@BRWR_FinishedPercent,@BRWR_Performance,@BRWR_LeftProblem,@BRWR_FollowInfo)");
            // The insert and @@IDENTITY run as one batch, so the new code comes back in the same
            // call. @@IDENTITY is session-wide, so a trigger inserting elsewhere would change the
            // value returned.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWR_Main", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Date", SqlDbType.DateTime),
					new SqlParameter("@BRWR_Weekday", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Order", SqlDbType.Int,4),
					new SqlParameter("@BRWR_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRWR_IsFinished", SqlDbType.Int,4),
					new SqlParameter("@BRWR_FinishedPercent", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Performance", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_LeftProblem", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_FollowInfo", SqlDbType.NVarChar)};
            parameters[0].Value = model.BRWR_Main;
            parameters[1].Value = model.BRWR_Date;
            parameters[2].Value = model.BRWR_Weekday;
            parameters[3].Value = model.BRWR_Order;
            parameters[4].Value = model.BRWR_TaskInfo;
            parameters[5].Value = model.BRWR_TaskID;
            parameters[6].Value = model.BRWR_Principal;
            parameters[7].Value = model.BRWR_IsFinished;
            parameters[8].Value = model.BRWR_FinishedPercent;
            parameters[9].Value = model.BRWR_Performance;
            parameters[10].Value = model.BRWR_LeftProblem;
            parameters[11].Value = model.BRWR_FollowInfo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result maps to 0, so callers must treat 0 as "no code returned".
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All twelve data columns are overwritten from the model, so a partially filled model
        /// clears stored values. Returns false when no row has BRWR_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportWeekRec model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportWeekRec set ");
            strSql.Append("BRWR_Main=@BRWR_Main,");
            strSql.Append("BRWR_Date=@BRWR_Date,");
            strSql.Append("BRWR_Weekday=@BRWR_Weekday,");
            strSql.Append("BRWR_Order=@BRWR_Order,");
            strSql.Append("BRWR_TaskInfo=@BRWR_TaskInfo,");
            strSql.Append("BRWR_TaskID=@BRWR_TaskID,");
            strSql.Append("BRWR_Principal=@BRWR_Principal,");
            strSql.Append("BRWR_IsFinished=@BRWR_IsFinished,");
            strSql.Append("BRWR_FinishedPercent=@BRWR_FinishedPercent,");
            strSql.Append("BRWR_Performance=@BRWR_Performance,");
            strSql.Append("BRWR_LeftProblem=@BRWR_LeftProblem,");
            strSql.Append("BRWR_FollowInfo=@BRWR_FollowInfo");
            strSql.Append(" where BRWR_Code=@BRWR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWR_Main", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Date", SqlDbType.DateTime),
					new SqlParameter("@BRWR_Weekday", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Order", SqlDbType.Int,4),
					new SqlParameter("@BRWR_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRWR_IsFinished", SqlDbType.Int,4),
					new SqlParameter("@BRWR_FinishedPercent", SqlDbType.Int,4),
					new SqlParameter("@BRWR_Performance", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_LeftProblem", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_FollowInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRWR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRWR_Main;
            parameters[1].Value = model.BRWR_Date;
            parameters[2].Value = model.BRWR_Weekday;
            parameters[3].Value = model.BRWR_Order;
            parameters[4].Value = model.BRWR_TaskInfo;
            parameters[5].Value = model.BRWR_TaskID;
            parameters[6].Value = model.BRWR_Principal;
            parameters[7].Value = model.BRWR_IsFinished;
            parameters[8].Value = model.BRWR_FinishedPercent;
            parameters[9].Value = model.BRWR_Performance;
            parameters[10].Value = model.BRWR_LeftProblem;
            parameters[11].Value = model.BRWR_FollowInfo;
            parameters[12].Value = model.BRWR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRWR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeekRec ");
            strSql.Append(" where BRWR_Code=@BRWR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRWR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BRWR_Codelist goes inside IN (...) verbatim. It must be comma-separated integers such as
        /// "3,7,12". An empty string gives "in ()", which does not parse.
        /// </summary>
        public bool DeleteList(string BRWR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeekRec ");
            strSql.Append(" where BRWR_Code in (" + BRWR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BulletinReportWeekRec GetModel(int BRWR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRWR_Code,BRWR_Main,BRWR_Date,BRWR_Weekday,BRWR_Order,BRWR_TaskInfo,BRWR_TaskID,BRWR_Principal,BRWR_IsFinished,BRWR_FinishedPercent,BRWR_Performance,BRWR_LeftProblem,BRWR_FollowInfo from TB_BulletinReportWeekRec ");
            strSql.Append(" where BRWR_Code=@BRWR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRWR_Code;

            Ixtalix.Model.BulletinReportWeekRec model = new Ixtalix.Model.BulletinReportWeekRec();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row matches. The model built above is not what gets returned.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Expects the raw table columns. Rows from GetListDetail or GetPreListDetail carry
        /// BRWR_IsFinished as 'true'/'false', which int.Parse rejects, so those rows must not come
        /// here. A NULL column reads as DBNull, whose ToString() is "", so numeric and date fields
        /// keep their defaults.
        /// </summary>
        public Ixtalix.Model.BulletinReportWeekRec DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportWeekRec model = new Ixtalix.Model.BulletinReportWeekRec();
            if (row != null) {
                if (row["BRWR_Code"] != null && row["BRWR_Code"].ToString() != "") {
                    model.BRWR_Code = int.Parse(row["BRWR_Code"].ToString());
                }
                if (row["BRWR_Main"] != null && row["BRWR_Main"].ToString() != "") {
                    model.BRWR_Main = int.Parse(row["BRWR_Main"].ToString());
                }
                if (row["BRWR_Date"] != null && row["BRWR_Date"].ToString() != "") {
                    model.BRWR_Date = DateTime.Parse(row["BRWR_Date"].ToString());
                }
                if (row["BRWR_Weekday"] != null && row["BRWR_Weekday"].ToString() != "") {
                    model.BRWR_Weekday = int.Parse(row["BRWR_Weekday"].ToString());
                }
                if (row["BRWR_Order"] != null && row["BRWR_Order"].ToString() != "") {
                    model.BRWR_Order = int.Parse(row["BRWR_Order"].ToString());
                }
                if (row["BRWR_TaskInfo"] != null) {
                    model.BRWR_TaskInfo = row["BRWR_TaskInfo"].ToString();
                }
                if (row["BRWR_TaskID"] != null && row["BRWR_TaskID"].ToString() != "") {
                    model.BRWR_TaskID = int.Parse(row["BRWR_TaskID"].ToString());
                }
                if (row["BRWR_Principal"] != null && row["BRWR_Principal"].ToString() != "") {
                    model.BRWR_Principal = int.Parse(row["BRWR_Principal"].ToString());
                }
                if (row["BRWR_IsFinished"] != null && row["BRWR_IsFinished"].ToString() != "") {
                    model.BRWR_IsFinished = int.Parse(row["BRWR_IsFinished"].ToString());
                }
                if (row["BRWR_FinishedPercent"] != null && row["BRWR_FinishedPercent"].ToString() != "") {
                    model.BRWR_FinishedPercent = int.Parse(row["BRWR_FinishedPercent"].ToString());
                }
                // The three text fields have no empty check, so NULL becomes "" rather than the
                // model default.
                if (row["BRWR_Performance"] != null) {
                    model.BRWR_Performance = row["BRWR_Performance"].ToString();
                }
                if (row["BRWR_LeftProblem"] != null) {
                    model.BRWR_LeftProblem = row["BRWR_LeftProblem"].ToString();
                }
                if (row["BRWR_FollowInfo"] != null) {
                    model.BRWR_FollowInfo = row["BRWR_FollowInfo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null because Trim() is called on it. Blank returns all rows.
        /// Anything else is appended verbatim after "where".
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRWR_Code,BRWR_Main,BRWR_Date,BRWR_Weekday,BRWR_Order,BRWR_TaskInfo,BRWR_TaskID,BRWR_Principal,BRWR_IsFinished,BRWR_FinishedPercent,BRWR_Performance,BRWR_LeftProblem,BRWR_FollowInfo ");
            strSql.Append(" FROM TB_BulletinReportWeekRec ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no limit. filedOrder is appended after "order by" unchecked, so an
        /// empty value produces a statement that does not parse.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRWR_Code,BRWR_Main,BRWR_Date,BRWR_Weekday,BRWR_Order,BRWR_TaskInfo,BRWR_TaskID,BRWR_Principal,BRWR_IsFinished,BRWR_FinishedPercent,BRWR_Performance,BRWR_LeftProblem,BRWR_FollowInfo ");
            strSql.Append(" FROM TB_BulletinReportWeekRec ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportWeekRec ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN includes both ends, so startIndex 21, endIndex 30 is
        /// the third page of ten. Filtering happens before numbering. orderby and strWhere must not
        /// be null.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes are numbered first.
                strSql.Append("order by T.BRWR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportWeekRec T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetListDetail(string strID) {
            StringBuilder strSql = new StringBuilder();
            // Only a stored 1 becomes 'true'. NULL, 0 and any other value become 'false'. A NULL
            // percent reads as 0. The left join keeps rows with no matching TB_Person, leaving
            // BRWR_PrincipalVal NULL.
            strSql.Append("select T.BRWR_Code,T.BRWR_Main,T.BRWR_Date,T.BRWR_Weekday,T.BRWR_Order,T.BRWR_TaskInfo,T.BRWR_TaskID,T.BRWR_Principal,case when T.BRWR_IsFinished=1 then 'true' else 'false' end AS BRWR_IsFinished,isnull(T.BRWR_FinishedPercent,0) AS BRWR_FinishedPercent,T.BRWR_Performance,T.BRWR_LeftProblem,T.BRWR_FollowInfo,P.PS_Name AS BRWR_PrincipalVal ");
            strSql.Append(" FROM TB_BulletinReportWeekRec T left join TB_Person P on P.PS_Code=T.BRWR_Principal ");
            strSql.Append(" where T.BRWR_Main=@BRWR_Main");
            strSql.Append(" order by T.BRWR_Date, T.BRWR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWR_Main", SqlDbType.Int,4)			};
            int nID;
            // A non-numeric or null strID binds NULL, and "= NULL" matches no row, so the caller
            // gets an empty table instead of an exception.
            parameters[0].Value = int.TryParse((strID ?? "").Trim(), out nID) ? (object)nID : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes all record rows of one parent. Returns false when there were none.
        /// </summary>
        public bool DeleteByID(int nID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportWeekRec ");
            strSql.Append(" where BRWR_Main=@BRWR_Main");
            SqlParameter[] parameters = {
					new SqlParameter("@BRWR_Main", SqlDbType.Int,4)			};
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
            // The same 'true'/'false' and NULL-to-0 projection as GetListDetail, so both methods
            // feed the same consumers.
            strSql.Append("select T.BRWR_Code,T.BRWR_Main,T.BRWR_Date,T.BRWR_Weekday,T.BRWR_Order,T.BRWR_TaskInfo,T.BRWR_TaskID,T.BRWR_Principal,case when T.BRWR_IsFinished=1 then 'true' else 'false' end AS BRWR_IsFinished,isnull(T.BRWR_FinishedPercent,0) AS BRWR_FinishedPercent,T.BRWR_Performance,T.BRWR_LeftProblem,T.BRWR_FollowInfo,P.PS_Name AS BRWR_PrincipalVal ");
            strSql.Append(" FROM TB_BulletinReportWeekRec T left join TB_Person P on P.PS_Code=T.BRWR_Principal ");
            // Chooses the latest week starting before the given day, and the highest BRW_Code
            // among weeks sharing that start. No earlier week means max() is NULL and the result
            // is empty.
            strSql.Append(" where T.BRWR_Main=(select max(BRW_Code) from TB_BulletinReportWeek where BRW_Person=@UserID and BRW_StartDate=");
            strSql.Append("(select max(BRW_StartDate) from TB_BulletinReportWeek where BRW_Person=@UserID and BRW_StartDate>=@DateFrom and BRW_StartDate<@DateTo))");
            strSql.Append(" order by T.BRWR_Date, T.BRWR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            int nUser;
            DateTime dt;
            parameters[0].Value = int.TryParse((strUserID ?? "").Trim(), out nUser) ? (object)nUser : DBNull.Value;
            if (DateTime.TryParse((strStartDate ?? "").Trim(), out dt)) {
                // The window runs from 1900-01-01 up to, but not including, midnight of the given
                // day. dt.Date drops any time part, so the week starting on that day itself is
                // excluded.
                parameters[1].Value = new DateTime(1900, 1, 1);
                parameters[2].Value = dt.Date;
            } else {
                // An unparsable date binds NULL to both bounds, so nothing qualifies and an empty
                // table comes back. An unparsable user ID behaves the same way.
                parameters[1].Value = DBNull.Value;
                parameters[2].Value = DBNull.Value;
            }
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
