using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportMonthPlan. Each row is one plan item, and BRMP_Main holds
    /// the code of the monthly report it belongs to.
    /// </summary>
    public class BulletinReportMonthPlan {
        public BulletinReportMonthPlan() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRMP_Code", "TB_BulletinReportMonthPlan");
        }

        public bool Exists(int BRMP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportMonthPlan");
            strSql.Append(" where BRMP_Code=@BRMP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRMP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRMP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReportMonthPlan model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportMonthPlan(");
            strSql.Append("BRMP_Main,BRMP_TaskInfo,BRMP_TaskID,BRMP_Order,BRMP_Principal,BRMP_FinishTime)");
            strSql.Append(" values (");
            strSql.Append("@BRMP_Main,@BRMP_TaskInfo,@BRMP_TaskID,@BRMP_Order,@BRMP_Principal,@BRMP_FinishTime)");
            // The insert and the identity select run as one batch, so the identity value comes
            // back through GetSingle. A null result is reported as 0.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMP_Main", SqlDbType.Int,4),
					new SqlParameter("@BRMP_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRMP_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRMP_Order", SqlDbType.Int,4),
					new SqlParameter("@BRMP_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRMP_FinishTime", SqlDbType.DateTime)};
            parameters[0].Value = model.BRMP_Main;
            parameters[1].Value = model.BRMP_TaskInfo;
            parameters[2].Value = model.BRMP_TaskID;
            parameters[3].Value = model.BRMP_Order;
            parameters[4].Value = model.BRMP_Principal;
            parameters[5].Value = model.BRMP_FinishTime;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.BulletinReportMonthPlan model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportMonthPlan set ");
            strSql.Append("BRMP_Main=@BRMP_Main,");
            strSql.Append("BRMP_TaskInfo=@BRMP_TaskInfo,");
            strSql.Append("BRMP_TaskID=@BRMP_TaskID,");
            strSql.Append("BRMP_Order=@BRMP_Order,");
            strSql.Append("BRMP_Principal=@BRMP_Principal,");
            strSql.Append("BRMP_FinishTime=@BRMP_FinishTime");
            strSql.Append(" where BRMP_Code=@BRMP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMP_Main", SqlDbType.Int,4),
					new SqlParameter("@BRMP_TaskInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRMP_TaskID", SqlDbType.Int,4),
					new SqlParameter("@BRMP_Order", SqlDbType.Int,4),
					new SqlParameter("@BRMP_Principal", SqlDbType.Int,4),
					new SqlParameter("@BRMP_FinishTime", SqlDbType.DateTime),
					new SqlParameter("@BRMP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRMP_Main;
            parameters[1].Value = model.BRMP_TaskInfo;
            parameters[2].Value = model.BRMP_TaskID;
            parameters[3].Value = model.BRMP_Order;
            parameters[4].Value = model.BRMP_Principal;
            parameters[5].Value = model.BRMP_FinishTime;
            // BRMP_Code only selects the row and is never written. The method returns false when
            // no row has that code.
            parameters[6].Value = model.BRMP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRMP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonthPlan ");
            strSql.Append(" where BRMP_Code=@BRMP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRMP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is spliced in verbatim and must be a comma-separated list of integer codes, for
        /// example "3,7,12". An empty list makes the statement invalid.
        /// </summary>
        public bool DeleteList(string BRMP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonthPlan ");
            strSql.Append(" where BRMP_Code in (" + BRMP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BulletinReportMonthPlan GetModel(int BRMP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRMP_Code,BRMP_Main,BRMP_TaskInfo,BRMP_TaskID,BRMP_Order,BRMP_Principal,BRMP_FinishTime from TB_BulletinReportMonthPlan ");
            strSql.Append(" where BRMP_Code=@BRMP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRMP_Code;

            Ixtalix.Model.BulletinReportMonthPlan model = new Ixtalix.Model.BulletinReportMonthPlan();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when the code is absent. Callers must check for null before using the
            // result.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A DBNull column stringifies to "", so the parse is skipped and the property keeps its
        /// default. BRMP_TaskInfo has only the null check, so DBNull becomes "". A null row yields
        /// an empty model.
        /// </summary>
        public Ixtalix.Model.BulletinReportMonthPlan DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportMonthPlan model = new Ixtalix.Model.BulletinReportMonthPlan();
            if (row != null) {
                if (row["BRMP_Code"] != null && row["BRMP_Code"].ToString() != "") {
                    model.BRMP_Code = int.Parse(row["BRMP_Code"].ToString());
                }
                if (row["BRMP_Main"] != null && row["BRMP_Main"].ToString() != "") {
                    model.BRMP_Main = int.Parse(row["BRMP_Main"].ToString());
                }
                if (row["BRMP_TaskInfo"] != null) {
                    model.BRMP_TaskInfo = row["BRMP_TaskInfo"].ToString();
                }
                if (row["BRMP_TaskID"] != null && row["BRMP_TaskID"].ToString() != "") {
                    model.BRMP_TaskID = int.Parse(row["BRMP_TaskID"].ToString());
                }
                if (row["BRMP_Order"] != null && row["BRMP_Order"].ToString() != "") {
                    model.BRMP_Order = int.Parse(row["BRMP_Order"].ToString());
                }
                if (row["BRMP_Principal"] != null && row["BRMP_Principal"].ToString() != "") {
                    model.BRMP_Principal = int.Parse(row["BRMP_Principal"].ToString());
                }
                if (row["BRMP_FinishTime"] != null && row["BRMP_FinishTime"].ToString() != "") {
                    model.BRMP_FinishTime = DateTime.Parse(row["BRMP_FinishTime"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRMP_Code,BRMP_Main,BRMP_TaskInfo,BRMP_TaskID,BRMP_Order,BRMP_Principal,BRMP_FinishTime ");
            strSql.Append(" FROM TB_BulletinReportMonthPlan ");
            // strWhere must not be null, because Trim would throw. Pass "" for no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns all rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRMP_Code,BRMP_Main,BRMP_TaskInfo,BRMP_TaskID,BRMP_Order,BRMP_Principal,BRMP_FinishTime ");
            strSql.Append(" FROM TB_BulletinReportMonthPlan ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must name at least one column.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportMonthPlan ");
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
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix, so it must start with a column of this table, for
            // example "BRMP_Order asc". When it is empty, the newest codes come first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRMP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportMonthPlan T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER is 1-based and BETWEEN is inclusive. For example, startIndex 11 and
            // endIndex 20 return ten rows, which is page 2 at a page size of 10.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// The column layout here matches GetPreListDetail. BRMP_ID repeats the code, BRMP_Type is
        /// always 0, and a null order or principal reads as 0. The left join keeps items with no
        /// matching person, in which case BRMP_PrincipalVal is null.
        /// </summary>
        public DataSet GetListDetail(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.BRMP_Code AS BRMP_ID,T.BRMP_Code,T.BRMP_Main,T.BRMP_TaskInfo,T.BRMP_TaskID,isnull(T.BRMP_Order,0) AS BRMP_Order,0 AS BRMP_Type,isnull(T.BRMP_Principal,0) AS BRMP_Principal,P.PS_Name AS BRMP_PrincipalVal,T.BRMP_FinishTime ");
            strSql.Append(" FROM TB_BulletinReportMonthPlan T left join TB_Person P on P.PS_Code=T.BRMP_Principal ");
            strSql.Append(" where T.BRMP_Main=@BRMP_Main");
            strSql.Append(" order by T.BRMP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMP_Main", SqlDbType.Int,4)			};
            int nID;
            // A non-numeric or null strID binds DBNull, so no rows match and an empty table comes
            // back.
            parameters[0].Value = int.TryParse((strID ?? "").Trim(), out nID) ? (object)nID : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes every plan item of one monthly report. It returns false when the report had
        /// none.
        /// </summary>
        public bool DeleteByID(int nID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportMonthPlan ");
            strSql.Append(" where BRMP_Main=@BRMP_Main");
            SqlParameter[] parameters = {
					new SqlParameter("@BRMP_Main", SqlDbType.Int,4)			};
            parameters[0].Value = nID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Loads the plan items of the user's latest monthly report that started strictly before
        /// the given day. The comparison uses midnight of that day, so a report starting on the day
        /// itself is excluded. When several reports share that latest start date, the one with the
        /// highest BRM_Code wins.
        /// </summary>
        public DataSet GetPreListDetail(string strUserID, string strStartDate) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.BRMP_Code AS BRMP_ID,T.BRMP_Code,T.BRMP_Main,T.BRMP_TaskInfo,T.BRMP_TaskID,isnull(T.BRMP_Order,0) AS BRMP_Order,0 AS BRMP_Type,isnull(T.BRMP_Principal,0) AS BRMP_Principal,P.PS_Name AS BRMP_PrincipalVal,T.BRMP_FinishTime ");
            strSql.Append(" FROM TB_BulletinReportMonthPlan T left join TB_Person P on P.PS_Code=T.BRMP_Principal ");
            strSql.Append(" where T.BRMP_Main=(select max(BRM_Code) from TB_BulletinReportMonth where BRM_Person=@UserID and BRM_StartDate=");
            strSql.Append("(select max(BRM_StartDate) from TB_BulletinReportMonth where BRM_Person=@UserID and BRM_StartDate>=@DateFrom and BRM_StartDate<@DateTo))");
            strSql.Append(" order by T.BRMP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            int nUser;
            DateTime dt;
            // An unparseable user id becomes DBNull. Comparing against NULL matches nothing, so
            // the result is an empty table rather than an exception.
            parameters[0].Value = int.TryParse((strUserID ?? "").Trim(), out nUser) ? (object)nUser : DBNull.Value;
            if (DateTime.TryParse((strStartDate ?? "").Trim(), out dt)) {
                // The lower bound is fixed so that every earlier report counts. Only the upper
                // bound comes from the caller.
                parameters[1].Value = new DateTime(1900, 1, 1);
                parameters[2].Value = dt.Date;
            } else {
                // An unparseable date also yields NULL bounds, which gives an empty result.
                parameters[1].Value = DBNull.Value;
                parameters[2].Value = DBNull.Value;
            }
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
