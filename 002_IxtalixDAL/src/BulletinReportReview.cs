using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportReview. These are score records for a report, linked to it
    /// through BRR_Bulletin.
    /// </summary>
    public class BulletinReportReview {
        public BulletinReportReview() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRR_Code", "TB_BulletinReportReview");
        }

        public bool Exists(int BRR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportReview");
            strSql.Append(" where BRR_Code=@BRR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one review and returns its new BRR_Code, or 0 when the batch yields no value.
        /// BRR_Code is generated by the database.
        /// </summary>
        public int Add(Ixtalix.Model.BulletinReportReview model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportReview(");
            strSql.Append("BRR_Bulletin,BRR_IsScore,BRR_ScoreGrade,BRR_Score,BRR_ScoreStatus,BRR_Scorer,BRR_ScoreDate,BRR_ScorePrecent,BRR_ScoreInfo)");
            strSql.Append(" values (");
            strSql.Append("@BRR_Bulletin,@BRR_IsScore,@BRR_ScoreGrade,@BRR_Score,@BRR_ScoreStatus,@BRR_Scorer,@BRR_ScoreDate,@BRR_ScorePrecent,@BRR_ScoreInfo)");
            // This runs in the same batch as the insert, so @@IDENTITY returns the identity value
            // that insert generated. It arrives as a numeric value, which is why Convert.ToInt32
            // is applied below.
            strSql.Append(";select @@IDENTITY");
            // Each parameter's position must match the index assigned below. BRR_ScorePrecent is
            // the only decimal parameter.
            SqlParameter[] parameters = {
					new SqlParameter("@BRR_Bulletin", SqlDbType.Int,4),
					new SqlParameter("@BRR_IsScore", SqlDbType.Int,4),
					new SqlParameter("@BRR_ScoreGrade", SqlDbType.Int,4),
					new SqlParameter("@BRR_Score", SqlDbType.Int,4),
					new SqlParameter("@BRR_ScoreStatus", SqlDbType.Int,4),
					new SqlParameter("@BRR_Scorer", SqlDbType.Int,4),
					new SqlParameter("@BRR_ScoreDate", SqlDbType.DateTime),
					new SqlParameter("@BRR_ScorePrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BRR_ScoreInfo", SqlDbType.NVarChar)};
            parameters[0].Value = model.BRR_Bulletin;
            parameters[1].Value = model.BRR_IsScore;
            parameters[2].Value = model.BRR_ScoreGrade;
            parameters[3].Value = model.BRR_Score;
            parameters[4].Value = model.BRR_ScoreStatus;
            parameters[5].Value = model.BRR_Scorer;
            parameters[6].Value = model.BRR_ScoreDate;
            parameters[7].Value = model.BRR_ScorePrecent;
            parameters[8].Value = model.BRR_ScoreInfo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all columns of the review picked by model.BRR_Code. Returns false when no row
        /// has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportReview model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportReview set ");
            strSql.Append("BRR_Bulletin=@BRR_Bulletin,");
            strSql.Append("BRR_IsScore=@BRR_IsScore,");
            strSql.Append("BRR_ScoreGrade=@BRR_ScoreGrade,");
            strSql.Append("BRR_Score=@BRR_Score,");
            strSql.Append("BRR_ScoreStatus=@BRR_ScoreStatus,");
            strSql.Append("BRR_Scorer=@BRR_Scorer,");
            strSql.Append("BRR_ScoreDate=@BRR_ScoreDate,");
            strSql.Append("BRR_ScorePrecent=@BRR_ScorePrecent,");
            strSql.Append("BRR_ScoreInfo=@BRR_ScoreInfo");
            strSql.Append(" where BRR_Code=@BRR_Code");
            // The parameter order mirrors the SET list, with the key last at index 9. Keep the
            // array and the index assignments in step.
            SqlParameter[] parameters = {
					new SqlParameter("@BRR_Bulletin", SqlDbType.Int,4),
					new SqlParameter("@BRR_IsScore", SqlDbType.Int,4),
					new SqlParameter("@BRR_ScoreGrade", SqlDbType.Int,4),
					new SqlParameter("@BRR_Score", SqlDbType.Int,4),
					new SqlParameter("@BRR_ScoreStatus", SqlDbType.Int,4),
					new SqlParameter("@BRR_Scorer", SqlDbType.Int,4),
					new SqlParameter("@BRR_ScoreDate", SqlDbType.DateTime),
					new SqlParameter("@BRR_ScorePrecent", SqlDbType.Decimal,9),
					new SqlParameter("@BRR_ScoreInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRR_Bulletin;
            parameters[1].Value = model.BRR_IsScore;
            parameters[2].Value = model.BRR_ScoreGrade;
            parameters[3].Value = model.BRR_Score;
            parameters[4].Value = model.BRR_ScoreStatus;
            parameters[5].Value = model.BRR_Scorer;
            parameters[6].Value = model.BRR_ScoreDate;
            parameters[7].Value = model.BRR_ScorePrecent;
            parameters[8].Value = model.BRR_ScoreInfo;
            parameters[9].Value = model.BRR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no review had this code.
        /// </summary>
        public bool Delete(int BRR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportReview ");
            strSql.Append(" where BRR_Code=@BRR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BRR_Codelist goes verbatim into IN (...). It must be a non-empty, comma-separated list
        /// of integers, or the statement does not parse.
        /// </summary>
        public bool DeleteList(string BRR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportReview ");
            strSql.Append(" where BRR_Code in (" + BRR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code is not found.
        /// </summary>
        public Ixtalix.Model.BulletinReportReview GetModel(int BRR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRR_Code,BRR_Bulletin,BRR_IsScore,BRR_ScoreGrade,BRR_Score,BRR_ScoreStatus,BRR_Scorer,BRR_ScoreDate,BRR_ScorePrecent,BRR_ScoreInfo from TB_BulletinReportReview ");
            strSql.Append(" where BRR_Code=@BRR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRR_Code;

            Ixtalix.Model.BulletinReportReview model = new Ixtalix.Model.BulletinReportReview();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull columns produce "" and are skipped for numeric, date and decimal fields, so those
        /// keep the model's defaults. BRR_ScoreInfo becomes "" instead of null.
        /// </summary>
        public Ixtalix.Model.BulletinReportReview DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportReview model = new Ixtalix.Model.BulletinReportReview();
            if (row != null) {
                if (row["BRR_Code"] != null && row["BRR_Code"].ToString() != "") {
                    model.BRR_Code = int.Parse(row["BRR_Code"].ToString());
                }
                if (row["BRR_Bulletin"] != null && row["BRR_Bulletin"].ToString() != "") {
                    model.BRR_Bulletin = int.Parse(row["BRR_Bulletin"].ToString());
                }
                if (row["BRR_IsScore"] != null && row["BRR_IsScore"].ToString() != "") {
                    model.BRR_IsScore = int.Parse(row["BRR_IsScore"].ToString());
                }
                if (row["BRR_ScoreGrade"] != null && row["BRR_ScoreGrade"].ToString() != "") {
                    model.BRR_ScoreGrade = int.Parse(row["BRR_ScoreGrade"].ToString());
                }
                if (row["BRR_Score"] != null && row["BRR_Score"].ToString() != "") {
                    model.BRR_Score = int.Parse(row["BRR_Score"].ToString());
                }
                if (row["BRR_ScoreStatus"] != null && row["BRR_ScoreStatus"].ToString() != "") {
                    model.BRR_ScoreStatus = int.Parse(row["BRR_ScoreStatus"].ToString());
                }
                if (row["BRR_Scorer"] != null && row["BRR_Scorer"].ToString() != "") {
                    model.BRR_Scorer = int.Parse(row["BRR_Scorer"].ToString());
                }
                if (row["BRR_ScoreDate"] != null && row["BRR_ScoreDate"].ToString() != "") {
                    model.BRR_ScoreDate = DateTime.Parse(row["BRR_ScoreDate"].ToString());
                }
                if (row["BRR_ScorePrecent"] != null && row["BRR_ScorePrecent"].ToString() != "") {
                    // The decimal makes a round trip through current-culture text. Parsing uses
                    // the same culture that ToString used, so the decimal separator matches.
                    model.BRR_ScorePrecent = decimal.Parse(row["BRR_ScorePrecent"].ToString());
                }
                if (row["BRR_ScoreInfo"] != null) {
                    model.BRR_ScoreInfo = row["BRR_ScoreInfo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere becomes the WHERE body as given. It must not be null. Blank text returns all
        /// reviews.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRR_Code,BRR_Bulletin,BRR_IsScore,BRR_ScoreGrade,BRR_Score,BRR_ScoreStatus,BRR_Scorer,BRR_ScoreDate,BRR_ScorePrecent,BRR_ScoreInfo ");
            strSql.Append(" FROM TB_BulletinReportReview ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// If Top is 0 or negative, the row count is not limited. filedOrder is required because
        /// "order by" is always emitted.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRR_Code,BRR_Bulletin,BRR_IsScore,BRR_ScoreGrade,BRR_Score,BRR_ScoreStatus,BRR_Scorer,BRR_ScoreDate,BRR_ScorePrecent,BRR_ScoreInfo ");
            strSql.Append(" FROM TB_BulletinReportReview ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A null result from the helper maps to 0. Otherwise the count is converted to int.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportReview ");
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
        /// startIndex and endIndex are 1-based and inclusive. For example, 11 to 20 is the second
        /// page of 10 rows. With no orderby, the highest BRR_Code is numbered first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportReview T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
