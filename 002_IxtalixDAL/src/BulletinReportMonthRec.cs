using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportMonthRec. These are the item rows of a monthly report,
    /// linked to their parent through BRMR_Main.
    /// </summary>
    public class BulletinReportMonthRec {
        public BulletinReportMonthRec() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRMR_Code", "TB_BulletinReportMonthRec");
        }

        public bool Exists(int BRMR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportMonthRec");
            strSql.Append(" where BRMR_Code=@BRMR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRMR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRMR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one row and returns its new BRMR_Code. The BRMR_Code column is filled by the
        /// database, so it is not in the column list.
        /// </summary>
        public int Add(Ixtalix.Model.BulletinReportMonthRec model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportMonthRec(");
            strSql.Append("BRMR_Main,BRMR_Order,BRMR_Date,BRMR_TaskInfo,BRMR_TaskID,BRMR_Principal,BRMR_IsFinished,BRMR_FinishedPercent,BRMR_Performance,BRMR_LeftProblem,BRMR_FollowInfo)");
            strSql.Append(" values (");
            strSql.Append("@BRMR_Main,@BRMR_Order,@BRMR_Date,@BRMR_TaskInfo,@BRMR_TaskID,@BRMR_Principal,@BRMR_IsFinished,@BRMR_FinishedPercent,@BRMR_Performance,@BRMR_LeftProblem,@BRMR_FollowInfo)");
            // This runs in the same batch as the insert, so @@IDENTITY returns the identity value
            // that insert generated.
            strSql.Append(";select @@IDENTITY");
            // Each parameter's position must match the index used in the assignments below.
            // Reordering one list without the other puts values into the wrong columns.
            SqlParameter[] parameters = {
					new SqlParameter("@BRMR_Main", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Order", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Date", SqlDbType.DateTime),
					new SqlParameter("@BRMR_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRMR_IsFinished", SqlDbType.Int,4),
					new SqlParameter("@BRMR_FinishedPercent", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Performance", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_LeftProblem", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_FollowInfo", SqlDbType.NVarChar)};
            parameters[0].Value = model.BRMR_Main;
            parameters[1].Value = model.BRMR_Order;
            parameters[2].Value = model.BRMR_Date;
            parameters[3].Value = model.BRMR_TaskInfo;
            parameters[4].Value = model.BRMR_TaskID;
            parameters[5].Value = model.BRMR_Principal;
            parameters[6].Value = model.BRMR_IsFinished;
            parameters[7].Value = model.BRMR_FinishedPercent;
            parameters[8].Value = model.BRMR_Performance;
            parameters[9].Value = model.BRMR_LeftProblem;
            parameters[10].Value = model.BRMR_FollowInfo;

            // @@IDENTITY comes back as a numeric value, not an int, so it goes through
            // Convert.ToInt32. A null result maps to 0.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row picked by model.BRMR_Code. Returns false when no row
        /// has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportMonthRec model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportMonthRec set ");
            strSql.Append("BRMR_Main=@BRMR_Main,");
            strSql.Append("BRMR_Order=@BRMR_Order,");
            strSql.Append("BRMR_Date=@BRMR_Date,");
            strSql.Append("BRMR_TaskInfo=@BRMR_TaskInfo,");
            strSql.Append("BRMR_TaskID=@BRMR_TaskID,");
            strSql.Append("BRMR_Principal=@BRMR_Principal,");
            strSql.Append("BRMR_IsFinished=@BRMR_IsFinished,");
            strSql.Append("BRMR_FinishedPercent=@BRMR_FinishedPercent,");
            strSql.Append("BRMR_Performance=@BRMR_Performance,");
            strSql.Append("BRMR_LeftProblem=@BRMR_LeftProblem,");
            strSql.Append("BRMR_FollowInfo=@BRMR_FollowInfo");
            strSql.Append(" where BRMR_Code=@BRMR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMR_Main", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Order", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Date", SqlDbType.DateTime),
					new SqlParameter("@BRMR_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRMR_IsFinished", SqlDbType.Int,4),
					new SqlParameter("@BRMR_FinishedPercent", SqlDbType.Int,4),
					new SqlParameter("@BRMR_Performance", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_LeftProblem", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_FollowInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRMR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRMR_Main;
            parameters[1].Value = model.BRMR_Order;
            parameters[2].Value = model.BRMR_Date;
            parameters[3].Value = model.BRMR_TaskInfo;
            parameters[4].Value = model.BRMR_TaskID;
            parameters[5].Value = model.BRMR_Principal;
            parameters[6].Value = model.BRMR_IsFinished;
            parameters[7].Value = model.BRMR_FinishedPercent;
            parameters[8].Value = model.BRMR_Performance;
            parameters[9].Value = model.BRMR_LeftProblem;
            parameters[10].Value = model.BRMR_FollowInfo;
            parameters[11].Value = model.BRMR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row matched, including when the code never existed.
        /// </summary>
        public bool Delete(int BRMR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonthRec ");
            strSql.Append(" where BRMR_Code=@BRMR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRMR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BRMR_Codelist is placed verbatim inside IN (...). It must be a non-empty,
        /// comma-separated list of integers such as "3,7,12", or the statement fails to parse.
        /// </summary>
        public bool DeleteList(string BRMR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonthRec ");
            strSql.Append(" where BRMR_Code in (" + BRMR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code. Otherwise it returns the row mapped by
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.BulletinReportMonthRec GetModel(int BRMR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRMR_Code,BRMR_Main,BRMR_Order,BRMR_Date,BRMR_TaskInfo,BRMR_TaskID,BRMR_Principal,BRMR_IsFinished,BRMR_FinishedPercent,BRMR_Performance,BRMR_LeftProblem,BRMR_FollowInfo from TB_BulletinReportMonthRec ");
            strSql.Append(" where BRMR_Code=@BRMR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRMR_Code;

            Ixtalix.Model.BulletinReportMonthRec model = new Ixtalix.Model.BulletinReportMonthRec();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A column holding DBNull gives "" from ToString. Numeric and date fields then keep the
        /// model's defaults, while text fields become "" rather than null. Naming a column the row
        /// lacks throws.
        /// </summary>
        public Ixtalix.Model.BulletinReportMonthRec DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportMonthRec model = new Ixtalix.Model.BulletinReportMonthRec();
            if (row != null) {
                if (row["BRMR_Code"] != null && row["BRMR_Code"].ToString() != "") {
                    model.BRMR_Code = int.Parse(row["BRMR_Code"].ToString());
                }
                if (row["BRMR_Main"] != null && row["BRMR_Main"].ToString() != "") {
                    model.BRMR_Main = int.Parse(row["BRMR_Main"].ToString());
                }
                if (row["BRMR_Order"] != null && row["BRMR_Order"].ToString() != "") {
                    model.BRMR_Order = int.Parse(row["BRMR_Order"].ToString());
                }
                if (row["BRMR_Date"] != null && row["BRMR_Date"].ToString() != "") {
                    // The value makes a round trip through the current culture's date text.
                    // Fractions of a second beyond what that text format keeps are lost.
                    model.BRMR_Date = DateTime.Parse(row["BRMR_Date"].ToString());
                }
                if (row["BRMR_TaskInfo"] != null) {
                    model.BRMR_TaskInfo = row["BRMR_TaskInfo"].ToString();
                }
                if (row["BRMR_TaskID"] != null && row["BRMR_TaskID"].ToString() != "") {
                    model.BRMR_TaskID = int.Parse(row["BRMR_TaskID"].ToString());
                }
                if (row["BRMR_Principal"] != null && row["BRMR_Principal"].ToString() != "") {
                    model.BRMR_Principal = int.Parse(row["BRMR_Principal"].ToString());
                }
                if (row["BRMR_IsFinished"] != null && row["BRMR_IsFinished"].ToString() != "") {
                    model.BRMR_IsFinished = int.Parse(row["BRMR_IsFinished"].ToString());
                }
                if (row["BRMR_FinishedPercent"] != null && row["BRMR_FinishedPercent"].ToString() != "") {
                    model.BRMR_FinishedPercent = int.Parse(row["BRMR_FinishedPercent"].ToString());
                }
                if (row["BRMR_Performance"] != null) {
                    model.BRMR_Performance = row["BRMR_Performance"].ToString();
                }
                if (row["BRMR_LeftProblem"] != null) {
                    model.BRMR_LeftProblem = row["BRMR_LeftProblem"].ToString();
                }
                if (row["BRMR_FollowInfo"] != null) {
                    model.BRMR_FollowInfo = row["BRMR_FollowInfo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is inserted as the body of a WHERE clause. It must not be null because Trim is
        /// called on it. Blank text returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRMR_Code,BRMR_Main,BRMR_Order,BRMR_Date,BRMR_TaskInfo,BRMR_TaskID,BRMR_Principal,BRMR_IsFinished,BRMR_FinishedPercent,BRMR_Performance,BRMR_LeftProblem,BRMR_FollowInfo ");
            strSql.Append(" FROM TB_BulletinReportMonthRec ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// If Top is 0 or negative, no TOP clause is added and all matching rows come back. "order
        /// by" is always appended, so filedOrder must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRMR_Code,BRMR_Main,BRMR_Order,BRMR_Date,BRMR_TaskInfo,BRMR_TaskID,BRMR_Principal,BRMR_IsFinished,BRMR_FinishedPercent,BRMR_Performance,BRMR_LeftProblem,BRMR_FollowInfo ");
            strSql.Append(" FROM TB_BulletinReportMonthRec ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportMonthRec ");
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
        /// startIndex and endIndex are 1-based, inclusive ROW_NUMBER bounds. For example, page 3
        /// with 10 rows per page is 21 to 30. The extra Row column is returned with T.*.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby gets the T. prefix only on its first column. It must not be null because
                // Trim is called on it. Blank text falls back to newest code first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRMR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportMonthRec T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns the items of one monthly report, oldest date first and then by code, in the
        /// column set the detail view binds to.
        /// </summary>
        public DataSet GetListDetail(string strID) {
            StringBuilder strSql = new StringBuilder();
            // BRMR_ID repeats BRMR_Code, and BRMR_Type is always 0. NULL principal, finished flag
            // and percent come back as 0. The label column shows one text when IsFinished is 1 and
            // the other for every other value, including NULL.
            strSql.Append("select T.BRMR_Code AS BRMR_ID,T.BRMR_Code,T.BRMR_Main,T.BRMR_Order,T.BRMR_Date,T.BRMR_TaskInfo,T.BRMR_TaskID,0 AS BRMR_Type,isnull(T.BRMR_Principal,0) AS BRMR_Principal,P.PS_Name AS BRMR_PrincipalVal,isnull(T.BRMR_IsFinished,0) AS BRMR_IsFinished,case when T.BRMR_IsFinished=1 then N'已完成' else N'未完成' end AS BRMR_IsFinishedVal,isnull(T.BRMR_FinishedPercent,0) AS BRMR_FinishedPercent,T.BRMR_Performance,T.BRMR_LeftProblem,T.BRMR_FollowInfo ");
            // The left join keeps items whose principal has no TB_Person row. For those items,
            // BRMR_PrincipalVal is NULL.
            strSql.Append(" FROM TB_BulletinReportMonthRec T left join TB_Person P on P.PS_Code=T.BRMR_Principal ");
            strSql.Append(" where T.BRMR_Main=@BRMR_Main");
            strSql.Append(" order by T.BRMR_Date, T.BRMR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMR_Main", SqlDbType.Int,4)			};
            int nID;
            // A null, blank or non-numeric strID binds NULL. BRMR_Main = NULL matches nothing, so
            // the result is an empty table, not an error.
            parameters[0].Value = int.TryParse((strID ?? "").Trim(), out nID) ? (object)nID : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Deletes every item belonging to parent nID, not a single row. Returns false when that
        /// parent had no items.
        /// </summary>
        public bool DeleteByID(int nID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonthRec ");
            strSql.Append(" where BRMR_Main=@BRMR_Main");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMR_Main", SqlDbType.Int,4)			};
            parameters[0].Value = nID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns the items of the user's latest monthly report that starts inside the calendar
        /// month of strStartDate. If several reports share that latest start date, the one with the
        /// highest BRM_Code is used.
        /// </summary>
        public DataSet GetPreListDetail(string strUserID, string strStartDate) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.BRMR_Code AS BRMR_ID,T.BRMR_Code,T.BRMR_Main,T.BRMR_Order,T.BRMR_Date,T.BRMR_TaskInfo,T.BRMR_TaskID,0 AS BRMR_Type,isnull(T.BRMR_Principal,0) AS BRMR_Principal,P.PS_Name AS BRMR_PrincipalVal,isnull(T.BRMR_IsFinished,0) AS BRMR_IsFinished,case when T.BRMR_IsFinished=1 then N'已完成' else N'未完成' end AS BRMR_IsFinishedVal,isnull(T.BRMR_FinishedPercent,0) AS BRMR_FinishedPercent,T.BRMR_Performance,T.BRMR_LeftProblem,T.BRMR_FollowInfo ");
            strSql.Append(" FROM TB_BulletinReportMonthRec T left join TB_Person P on P.PS_Code=T.BRMR_Principal ");
            strSql.Append(" where T.BRMR_Main=(select max(BRM_Code) from TB_BulletinReportMonth where BRM_Person=@UserID and BRM_StartDate=");
            // The upper bound is exclusive, so a report starting at midnight on the 1st of the
            // next month is not counted.
            strSql.Append("(select max(BRM_StartDate) from TB_BulletinReportMonth where BRM_Person=@UserID and BRM_StartDate>=@DateFrom and BRM_StartDate<@DateTo))");
            strSql.Append(" order by T.BRMR_Date, T.BRMR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            int nUser;
            DateTime dt;
            parameters[0].Value = int.TryParse((strUserID ?? "").Trim(), out nUser) ? (object)nUser : DBNull.Value;
            if (DateTime.TryParse((strStartDate ?? "").Trim(), out dt)) {
                // Any day in a month becomes the half-open range from the 1st of that month to the
                // 1st of the next. For example, the 17th gives the 1st up to, but not including,
                // the next month's 1st, and a December date rolls over into January.
                parameters[1].Value = new DateTime(dt.Year, dt.Month, 1);
                parameters[2].Value = new DateTime(dt.Year, dt.Month, 1).AddMonths(1);
            } else {
                // An unparseable date binds NULL bounds. Every range comparison is then unknown,
                // and the result is empty.
                parameters[1].Value = DBNull.Value;
                parameters[2].Value = DBNull.Value;
            }
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
