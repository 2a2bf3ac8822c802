using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportDay. BRD_Code is generated by the database, and BRD_Person
    /// and BRD_Filler hold TB_Person codes.
    /// </summary>
    public class BulletinReportDay {
        public BulletinReportDay() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRD_Code", "TB_BulletinReportDay");
        }

        public bool Exists(int BRD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportDay");
            strSql.Append(" where BRD_Code=@BRD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReportDay model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportDay(");
            strSql.Append("BRD_BulletinDate,BRD_Person,BRD_DealerBuy,BRD_TerminalSell,BRD_ChannelCondition,BRD_ChannelFaith,BRD_CompetitiveProduct,BRD_PromotionInfo,BRD_Shoppe,BRD_PublicityDoc,BRD_PromotionPsn,BRD_TerminalReview,BRD_LeftProblem,BRD_Experience,BRD_Lesson,BRD_Risk,BRD_Summarize,BRD_SubmitDate,BRD_FinishedStatus,BRD_BulletinStatus,BRD_FillDate,BRD_Filler,BRD_Memo)");
            strSql.Append(" values (");
            strSql.Append("@BRD_BulletinDate,@BRD_Person,@BRD_DealerBuy,@BRD_TerminalSell,@BRD_ChannelCondition,@BRD_ChannelFaith,@BRD_CompetitiveProduct,@BRD_PromotionInfo,@BRD_Shoppe,@BRD_PublicityDoc,@BRD_PromotionPsn,@BRD_TerminalReview,@BRD_LeftProblem,@BRD_Experience,@BRD_Lesson,@BRD_Risk,@BRD_Summarize,@BRD_SubmitDate,@BRD_FinishedStatus,@BRD_BulletinStatus,@BRD_FillDate,@BRD_Filler,@BRD_Memo)");
            strSql.Append(";select @@IDENTITY");
            // Every index below must match the position in this array. SqlClient binds by name,
            // but the values are assigned by index.
            SqlParameter[] parameters = {
					new SqlParameter("@BRD_BulletinDate", SqlDbType.DateTime),
					new SqlParameter("@BRD_Person", SqlDbType.Int,4),
					new SqlParameter("@BRD_DealerBuy", SqlDbType.NVarChar),
					new SqlParameter("@BRD_TerminalSell", SqlDbType.NVarChar),
					new SqlParameter("@BRD_ChannelCondition", SqlDbType.NVarChar),
					new SqlParameter("@BRD_ChannelFaith", SqlDbType.NVarChar),
					new SqlParameter("@BRD_CompetitiveProduct", SqlDbType.NVarChar),
					new SqlParameter("@BRD_PromotionInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Shoppe", SqlDbType.NVarChar),
					new SqlParameter("@BRD_PublicityDoc", SqlDbType.NVarChar),
					new SqlParameter("@BRD_PromotionPsn", SqlDbType.NVarChar),
					new SqlParameter("@BRD_TerminalReview", SqlDbType.NVarChar),
					new SqlParameter("@BRD_LeftProblem", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Experience", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Lesson", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Risk", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BRD_SubmitDate", SqlDbType.DateTime),
					new SqlParameter("@BRD_FinishedStatus", SqlDbType.Int,4),
					new SqlParameter("@BRD_BulletinStatus", SqlDbType.Int,4),
					new SqlParameter("@BRD_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BRD_Filler", SqlDbType.Int,4),
					new SqlParameter("@BRD_Memo", SqlDbType.NVarChar)};
            parameters[0].Value = model.BRD_BulletinDate;
            parameters[1].Value = model.BRD_Person;
            parameters[2].Value = model.BRD_DealerBuy;
            parameters[3].Value = model.BRD_TerminalSell;
            parameters[4].Value = model.BRD_ChannelCondition;
            parameters[5].Value = model.BRD_ChannelFaith;
            parameters[6].Value = model.BRD_CompetitiveProduct;
            parameters[7].Value = model.BRD_PromotionInfo;
            parameters[8].Value = model.BRD_Shoppe;
            parameters[9].Value = model.BRD_PublicityDoc;
            parameters[10].Value = model.BRD_PromotionPsn;
            parameters[11].Value = model.BRD_TerminalReview;
            parameters[12].Value = model.BRD_LeftProblem;
            parameters[13].Value = model.BRD_Experience;
            parameters[14].Value = model.BRD_Lesson;
            parameters[15].Value = model.BRD_Risk;
            parameters[16].Value = model.BRD_Summarize;
            parameters[17].Value = model.BRD_SubmitDate;
            parameters[18].Value = model.BRD_FinishedStatus;
            parameters[19].Value = model.BRD_BulletinStatus;
            parameters[20].Value = model.BRD_FillDate;
            parameters[21].Value = model.BRD_Filler;
            parameters[22].Value = model.BRD_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column except BRD_Code, so any field left unset on the model is written
        /// as its default. Returns false when no row matches.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportDay model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportDay set ");
            strSql.Append("BRD_BulletinDate=@BRD_BulletinDate,");
            strSql.Append("BRD_Person=@BRD_Person,");
            strSql.Append("BRD_DealerBuy=@BRD_DealerBuy,");
            strSql.Append("BRD_TerminalSell=@BRD_TerminalSell,");
            strSql.Append("BRD_ChannelCondition=@BRD_ChannelCondition,");
            strSql.Append("BRD_ChannelFaith=@BRD_ChannelFaith,");
            strSql.Append("BRD_CompetitiveProduct=@BRD_CompetitiveProduct,");
            strSql.Append("BRD_PromotionInfo=@BRD_PromotionInfo,");
            strSql.Append("BRD_Shoppe=@BRD_Shoppe,");
            strSql.Append("BRD_PublicityDoc=@BRD_PublicityDoc,");
            strSql.Append("BRD_PromotionPsn=@BRD_PromotionPsn,");
            strSql.Append("BRD_TerminalReview=@BRD_TerminalReview,");
            strSql.Append("BRD_LeftProblem=@BRD_LeftProblem,");
            strSql.Append("BRD_Experience=@BRD_Experience,");
            strSql.Append("BRD_Lesson=@BRD_Lesson,");
            strSql.Append("BRD_Risk=@BRD_Risk,");
            strSql.Append("BRD_Summarize=@BRD_Summarize,");
            strSql.Append("BRD_SubmitDate=@BRD_SubmitDate,");
            strSql.Append("BRD_FinishedStatus=@BRD_FinishedStatus,");
            strSql.Append("BRD_BulletinStatus=@BRD_BulletinStatus,");
            strSql.Append("BRD_FillDate=@BRD_FillDate,");
            strSql.Append("BRD_Filler=@BRD_Filler,");
            strSql.Append("BRD_Memo=@BRD_Memo");
            strSql.Append(" where BRD_Code=@BRD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRD_BulletinDate", SqlDbType.DateTime),
					new SqlParameter("@BRD_Person", SqlDbType.Int,4),
					new SqlParameter("@BRD_DealerBuy", SqlDbType.NVarChar),
					new SqlParameter("@BRD_TerminalSell", SqlDbType.NVarChar),
					new SqlParameter("@BRD_ChannelCondition", SqlDbType.NVarChar),
					new SqlParameter("@BRD_ChannelFaith", SqlDbType.NVarChar),
					new SqlParameter("@BRD_CompetitiveProduct", SqlDbType.NVarChar),
					new SqlParameter("@BRD_PromotionInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Shoppe", SqlDbType.NVarChar),
					new SqlParameter("@BRD_PublicityDoc", SqlDbType.NVarChar),
					new SqlParameter("@BRD_PromotionPsn", SqlDbType.NVarChar),
					new SqlParameter("@BRD_TerminalReview", SqlDbType.NVarChar),
					new SqlParameter("@BRD_LeftProblem", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Experience", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Lesson", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Risk", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Summarize", SqlDbType.NVarChar),
					new SqlParameter("@BRD_SubmitDate", SqlDbType.DateTime),
					new SqlParameter("@BRD_FinishedStatus", SqlDbType.Int,4),
					new SqlParameter("@BRD_BulletinStatus", SqlDbType.Int,4),
					new SqlParameter("@BRD_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BRD_Filler", SqlDbType.Int,4),
					new SqlParameter("@BRD_Memo", SqlDbType.NVarChar),
					new SqlParameter("@BRD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRD_BulletinDate;
            parameters[1].Value = model.BRD_Person;
            parameters[2].Value = model.BRD_DealerBuy;
            parameters[3].Value = model.BRD_TerminalSell;
            parameters[4].Value = model.BRD_ChannelCondition;
            parameters[5].Value = model.BRD_ChannelFaith;
            parameters[6].Value = model.BRD_CompetitiveProduct;
            parameters[7].Value = model.BRD_PromotionInfo;
            parameters[8].Value = model.BRD_Shoppe;
            parameters[9].Value = model.BRD_PublicityDoc;
            parameters[10].Value = model.BRD_PromotionPsn;
            parameters[11].Value = model.BRD_TerminalReview;
            parameters[12].Value = model.BRD_LeftProblem;
            parameters[13].Value = model.BRD_Experience;
            parameters[14].Value = model.BRD_Lesson;
            parameters[15].Value = model.BRD_Risk;
            parameters[16].Value = model.BRD_Summarize;
            parameters[17].Value = model.BRD_SubmitDate;
            parameters[18].Value = model.BRD_FinishedStatus;
            parameters[19].Value = model.BRD_BulletinStatus;
            parameters[20].Value = model.BRD_FillDate;
            parameters[21].Value = model.BRD_Filler;
            parameters[22].Value = model.BRD_Memo;
            parameters[23].Value = model.BRD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportDay ");
            strSql.Append(" where BRD_Code=@BRD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is pasted verbatim into "in (...)" as comma-separated codes. An empty list
        /// gives "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string BRD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportDay ");
            strSql.Append(" where BRD_Code in (" + BRD_Codelist + ")  ");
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
        public Ixtalix.Model.BulletinReportDay GetModel(int BRD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRD_Code,BRD_BulletinDate,BRD_Person,BRD_DealerBuy,BRD_TerminalSell,BRD_ChannelCondition,BRD_ChannelFaith,BRD_CompetitiveProduct,BRD_PromotionInfo,BRD_Shoppe,BRD_PublicityDoc,BRD_PromotionPsn,BRD_TerminalReview,BRD_LeftProblem,BRD_Experience,BRD_Lesson,BRD_Risk,BRD_Summarize,BRD_SubmitDate,BRD_FinishedStatus,BRD_BulletinStatus,BRD_FillDate,BRD_Filler,BRD_Memo from TB_BulletinReportDay ");
            strSql.Append(" where BRD_Code=@BRD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRD_Code;

            Ixtalix.Model.BulletinReportDay model = new Ixtalix.Model.BulletinReportDay();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Value-type columns are parsed only when their text is not "", which skips DBNull and
        /// keeps the model default. String columns turn DBNull into "". Dates round-trip through
        /// ToString/Parse in the current culture.
        /// </summary>
        public Ixtalix.Model.BulletinReportDay DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportDay model = new Ixtalix.Model.BulletinReportDay();
            if (row != null) {
                if (row["BRD_Code"] != null && row["BRD_Code"].ToString() != "") {
                    model.BRD_Code = int.Parse(row["BRD_Code"].ToString());
                }
                if (row["BRD_BulletinDate"] != null && row["BRD_BulletinDate"].ToString() != "") {
                    model.BRD_BulletinDate = DateTime.Parse(row["BRD_BulletinDate"].ToString());
                }
                if (row["BRD_Person"] != null && row["BRD_Person"].ToString() != "") {
                    model.BRD_Person = int.Parse(row["BRD_Person"].ToString());
                }
                if (row["BRD_DealerBuy"] != null) {
                    model.BRD_DealerBuy = row["BRD_DealerBuy"].ToString();
                }
                if (row["BRD_TerminalSell"] != null) {
                    model.BRD_TerminalSell = row["BRD_TerminalSell"].ToString();
                }
                if (row["BRD_ChannelCondition"] != null) {
                    model.BRD_ChannelCondition = row["BRD_ChannelCondition"].ToString();
                }
                if (row["BRD_ChannelFaith"] != null) {
                    model.BRD_ChannelFaith = row["BRD_ChannelFaith"].ToString();
                }
                if (row["BRD_CompetitiveProduct"] != null) {
                    model.BRD_CompetitiveProduct = row["BRD_CompetitiveProduct"].ToString();
                }
                if (row["BRD_PromotionInfo"] != null) {
                    model.BRD_PromotionInfo = row["BRD_PromotionInfo"].ToString();
                }
                if (row["BRD_Shoppe"] != null) {
                    model.BRD_Shoppe = row["BRD_Shoppe"].ToString();
                }
                if (row["BRD_PublicityDoc"] != null) {
                    model.BRD_PublicityDoc = row["BRD_PublicityDoc"].ToString();
                }
                if (row["BRD_PromotionPsn"] != null) {
                    model.BRD_PromotionPsn = row["BRD_PromotionPsn"].ToString();
                }
                if (row["BRD_TerminalReview"] != null) {
                    model.BRD_TerminalReview = row["BRD_TerminalReview"].ToString();
                }
                if (row["BRD_LeftProblem"] != null) {
                    model.BRD_LeftProblem = row["BRD_LeftProblem"].ToString();
                }
                if (row["BRD_Experience"] != null) {
                    model.BRD_Experience = row["BRD_Experience"].ToString();
                }
                if (row["BRD_Lesson"] != null) {
                    model.BRD_Lesson = row["BRD_Lesson"].ToString();
                }
                if (row["BRD_Risk"] != null) {
                    model.BRD_Risk = row["BRD_Risk"].ToString();
                }
                if (row["BRD_Summarize"] != null) {
                    model.BRD_Summarize = row["BRD_Summarize"].ToString();
                }
                if (row["BRD_SubmitDate"] != null && row["BRD_SubmitDate"].ToString() != "") {
                    model.BRD_SubmitDate = DateTime.Parse(row["BRD_SubmitDate"].ToString());
                }
                if (row["BRD_FinishedStatus"] != null && row["BRD_FinishedStatus"].ToString() != "") {
                    model.BRD_FinishedStatus = int.Parse(row["BRD_FinishedStatus"].ToString());
                }
                if (row["BRD_BulletinStatus"] != null && row["BRD_BulletinStatus"].ToString() != "") {
                    model.BRD_BulletinStatus = int.Parse(row["BRD_BulletinStatus"].ToString());
                }
                if (row["BRD_FillDate"] != null && row["BRD_FillDate"].ToString() != "") {
                    model.BRD_FillDate = DateTime.Parse(row["BRD_FillDate"].ToString());
                }
                if (row["BRD_Filler"] != null && row["BRD_Filler"].ToString() != "") {
                    model.BRD_Filler = int.Parse(row["BRD_Filler"].ToString());
                }
                if (row["BRD_Memo"] != null) {
                    model.BRD_Memo = row["BRD_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is raw SQL text and must not be null; blank means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRD_Code,BRD_BulletinDate,BRD_Person,BRD_DealerBuy,BRD_TerminalSell,BRD_ChannelCondition,BRD_ChannelFaith,BRD_CompetitiveProduct,BRD_PromotionInfo,BRD_Shoppe,BRD_PublicityDoc,BRD_PromotionPsn,BRD_TerminalReview,BRD_LeftProblem,BRD_Experience,BRD_Lesson,BRD_Risk,BRD_Summarize,BRD_SubmitDate,BRD_FinishedStatus,BRD_BulletinStatus,BRD_FillDate,BRD_Filler,BRD_Memo ");
            strSql.Append(" FROM TB_BulletinReportDay ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no limit. filedOrder must not be empty, or the trailing "order by"
        /// fails.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRD_Code,BRD_BulletinDate,BRD_Person,BRD_DealerBuy,BRD_TerminalSell,BRD_ChannelCondition,BRD_ChannelFaith,BRD_CompetitiveProduct,BRD_PromotionInfo,BRD_Shoppe,BRD_PublicityDoc,BRD_PromotionPsn,BRD_TerminalReview,BRD_LeftProblem,BRD_Experience,BRD_Lesson,BRD_Risk,BRD_Summarize,BRD_SubmitDate,BRD_FinishedStatus,BRD_BulletinStatus,BRD_FillDate,BRD_Filler,BRD_Memo ");
            strSql.Append(" FROM TB_BulletinReportDay ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportDay ");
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
        /// The filter is applied inside the subquery before numbering. Bounds are 1-based and
        /// inclusive.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportDay T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages the reports written by the user whose code is in strUserID.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BRD_Person=@UserID", false, strWhere, orderby, startIndex, endIndex, strUserID);
        }
        /// <summary>
        /// Pages the reports of other people in the user's department and in every department below
        /// it. The user's own reports are excluded.
        /// </summary>
        public DataSet GetListDetailEmployeesByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            return GetDetailPage("T.BRD_Person<>@UserID AND P.PS_Dept in (select DeptID from SubDept)", true, strWhere, orderby, startIndex, endIndex, strUserID);
        }

        /// <summary>
        /// strFilter is trusted SQL and always present, so strWhere is appended with AND. strWhere
        /// is wrapped in parentheses so an OR inside it cannot widen strFilter.
        /// </summary>
        private DataSet GetDetailPage(string strFilter, bool bEmployees, string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            // The SubDept CTE must be the first text of the batch, ahead of the SELECT that reads
            // it.
            if (bEmployees) {
                strSql.Append(SubDeptSql());
            }
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // BRD_Code breaks ties between reports dated the same day, which keeps page
                // boundaries stable.
                strSql.Append("order by T.BRD_BulletinDate desc, T.BRD_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, ");
            strSql.Append("R.BRR_Code, R.BRR_ScoreInfo, R.BRR_Scorer, R.BRR_ScoreDate, R.BRR_Score, R.BRR_ScorePrecent, S.PS_Name AS BRR_ScorerName");
            // These aliases reshape each row into the generic BR_* column set, with BR_Type fixed
            // at 0 and no estimate or audit percentages. This lets daily reports be listed
            // alongside other report kinds.
            if (bEmployees) {
                strSql.Append(", T.BRD_Code AS BR_Code, 0 AS BR_Type, T.BRD_Person AS BR_Maker, T.BRD_FillDate AS BR_MakeDate, T.BRD_BulletinStatus AS BR_IsAudit, ");
                strSql.Append("R.BRR_ScoreInfo AS BR_Evaluation, R.BRR_ScorePrecent AS BR_AssessPrecent, R.BRR_Score AS BR_Score, R.BRR_Scorer AS BR_Evaluater, R.BRR_ScoreDate AS BR_EvaluateDate, ");
                strSql.Append("T.BRD_FinishedStatus AS BR_Status, N'日报' AS BR_Name, N'日报' AS TypeName, T.BRD_BulletinDate AS BR_StartDate, T.BRD_BulletinDate AS BR_EndDate, ");
                strSql.Append("null AS BR_EstPrecent, null AS BR_AuditPrecent, T.BRD_Summarize AS BR_Summarize");
            }
            strSql.Append(" from TB_BulletinReportDay T left join TB_Person P on P.PS_Code=T.BRD_Person ");
            strSql.Append(" left join TB_Dept D on D.DE_DeptID=P.PS_Dept ");
            // Only the latest review (highest BRR_Code) with BRR_ScoreStatus 3 is joined. A report
            // therefore yields exactly one row, with null review columns when no such review
            // exists.
            strSql.Append(" left join TB_BulletinReportReview R on R.BRR_Code=(select max(BRR_Code) from TB_BulletinReportReview where BRR_Bulletin=T.BRD_Code and BRR_ScoreStatus=3) ");
            strSql.Append(" left join TB_Person S on S.PS_Code=R.BRR_Scorer ");
            strSql.Append(" WHERE " + strFilter);
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND (" + strWhere + ")");
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4)			};
            // A non-numeric user id becomes NULL. Every comparison with @UserID is then unknown,
            // so the page is empty.
            parameters[0].Value = UserValue(strUserID);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Matches any report by this person on the same calendar day, whatever its time. For
        /// example, 15:30 is searched from that day's midnight up to, but not including, the next
        /// midnight.
        /// </summary>
        public bool ExistByDay(int BRD_Person, DateTime BRD_BulletinDate) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportDay");
            strSql.Append(" where BRD_Person=@Person and BRD_BulletinDate>=@DateFrom and BRD_BulletinDate<@DateTo");
            SqlParameter[] parameters = {
					new SqlParameter("@Person", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime)};
            DateTime dtFrom = BRD_BulletinDate.Date;
            parameters[0].Value = BRD_Person;
            parameters[1].Value = dtFrom;
            parameters[2].Value = dtFrom.AddDays(1);

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Per person, counts reports submitted in the date range and how many weekday reports are
        /// still owed. Unparsable or blank dates fall back to the first of the current month and to
        /// today.
        /// </summary>
        public DataSet GetBulletinFinish(string startDate, string endDate, string strUserID) {
            DateTime dtFrom;
            DateTime dtTo;
            DateTime dt;
            // A parse yielding DateTime.MinValue is treated as no date.
            if (DateTime.TryParse((startDate ?? "").Trim(), out dt) && dt > DateTime.MinValue) {
                dtFrom = dt.Date;
            } else {
                dtFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            }
            if (DateTime.TryParse((endDate ?? "").Trim(), out dt) && dt > DateTime.MinValue) {
                dtTo = dt.Date;
            } else {
                dtTo = DateTime.Today;
            }
            // Counts Monday to Friday inclusive of both ends, with no holiday calendar. A Monday
            // to the following Sunday gives 5. If the start is after the end, the count is 0.
            int nDayNum = 0;
            for (DateTime d = dtFrom; d <= dtTo; d = d.AddDays(1)) {
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) {
                    nDayNum++;
                }
            }
            StringBuilder strSql = new StringBuilder();
            // The result covers the user plus everyone in the user's department subtree, including
            // the user's own department.
            strSql.Append(SubDeptSql());
            // The outstanding count is clamped at 0. With 5 weekdays and 3 reports it is 2. With 6
            // reports, for example one filed on a weekend, it is 0, not -1.
            strSql.Append("select TT.PS_Code,TT.PS_Name,TT.DE_DeptName,TT.DaySubmitedNum,case when @DayNum>TT.DaySubmitedNum then @DayNum-TT.DaySubmitedNum else 0 end AS DaySubmitNum ");
            strSql.Append(" from (select P.PS_Code,P.PS_Name,P.PS_Dept,D.DE_DeptName");
            strSql.Append(",(select count(1) from TB_BulletinReportDay where BRD_Person=P.PS_Code and BRD_BulletinDate>=@DateFrom and BRD_BulletinDate<@DateTo) AS DaySubmitedNum");
            strSql.Append(" from TB_Person P left join TB_Dept D on D.DE_DeptID=P.PS_Dept");
            strSql.Append(" where P.PS_Code=@UserID or P.PS_Dept in (select DeptID from SubDept)) TT ");
            strSql.Append(" order by TT.PS_Dept,TT.PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.DateTime),
					new SqlParameter("@DateTo", SqlDbType.DateTime),
					new SqlParameter("@DayNum", SqlDbType.Int,4)};
            parameters[0].Value = UserValue(strUserID);
            parameters[1].Value = dtFrom;
            // Adding one day makes endDate inclusive, because the query compares with "<".
            parameters[2].Value = dtTo.AddDays(1);
            parameters[3].Value = nDayNum;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        private string SubDeptSql() {
            return "with SubDept(DeptID,Lvl) as (select PS_Dept,0 from TB_Person where PS_Code=@UserID union all select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ";
        }
        /// <summary>
        /// Returns the parsed integer, or DBNull.Value for null, blank or non-numeric input.
        /// Surrounding spaces are ignored.
        /// </summary>
        private object UserValue(string strUserID) {
            int nUser;
            if (int.TryParse((strUserID ?? "").Trim(), out nUser)) {
                return nUser;
            }
            return DBNull.Value;
        }
    }
}
