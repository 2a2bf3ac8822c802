using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainInfo rows, one per training, keyed by TI_Code.
    /// </summary>
    public class TrainInfo {
        public TrainInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TI_Code", "TB_TrainInfo");
        }

        public bool Exists(int TI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainInfo");
            strSql.Append(" where TI_Code=@TI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Returns the new TI_Code, or 0 when the batch yields no value. Title is limited to 100
        /// characters, while goal, overview and memo are sent without a size.
        /// </summary>
        public int Add(Ixtalix.Model.TrainInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainInfo(");
            strSql.Append("TI_Title,TI_Goal,TI_Overview,TI_StartDate,TI_EndDate,TI_SponsorDept,TI_Sponsor,TI_SponsorDate,TI_Memo)");
            strSql.Append(" values (");
            strSql.Append("@TI_Title,@TI_Goal,@TI_Overview,@TI_StartDate,@TI_EndDate,@TI_SponsorDept,@TI_Sponsor,@TI_SponsorDate,@TI_Memo)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TI_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@TI_Goal", SqlDbType.NVarChar),
					new SqlParameter("@TI_Overview", SqlDbType.NVarChar),
					new SqlParameter("@TI_StartDate", SqlDbType.DateTime),
					new SqlParameter("@TI_EndDate", SqlDbType.DateTime),
					new SqlParameter("@TI_SponsorDept", SqlDbType.Int,4),
					new SqlParameter("@TI_Sponsor", SqlDbType.Int,4),
					new SqlParameter("@TI_SponsorDate", SqlDbType.DateTime),
					new SqlParameter("@TI_Memo", SqlDbType.NVarChar)};
            parameters[0].Value = model.TI_Title;
            parameters[1].Value = model.TI_Goal;
            parameters[2].Value = model.TI_Overview;
            parameters[3].Value = model.TI_StartDate;
            parameters[4].Value = model.TI_EndDate;
            parameters[5].Value = model.TI_SponsorDept;
            parameters[6].Value = model.TI_Sponsor;
            parameters[7].Value = model.TI_SponsorDate;
            parameters[8].Value = model.TI_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Writes all nine fields of model to the row with TI_Code. Returns false when no such row
        /// exists.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainInfo set ");
            strSql.Append("TI_Title=@TI_Title,");
            strSql.Append("TI_Goal=@TI_Goal,");
            strSql.Append("TI_Overview=@TI_Overview,");
            strSql.Append("TI_StartDate=@TI_StartDate,");
            strSql.Append("TI_EndDate=@TI_EndDate,");
            strSql.Append("TI_SponsorDept=@TI_SponsorDept,");
            strSql.Append("TI_Sponsor=@TI_Sponsor,");
            strSql.Append("TI_SponsorDate=@TI_SponsorDate,");
            strSql.Append("TI_Memo=@TI_Memo");
            strSql.Append(" where TI_Code=@TI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TI_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@TI_Goal", SqlDbType.NVarChar),
					new SqlParameter("@TI_Overview", SqlDbType.NVarChar),
					new SqlParameter("@TI_StartDate", SqlDbType.DateTime),
					new SqlParameter("@TI_EndDate", SqlDbType.DateTime),
					new SqlParameter("@TI_SponsorDept", SqlDbType.Int,4),
					new SqlParameter("@TI_Sponsor", SqlDbType.Int,4),
					new SqlParameter("@TI_SponsorDate", SqlDbType.DateTime),
					new SqlParameter("@TI_Memo", SqlDbType.NVarChar),
					new SqlParameter("@TI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TI_Title;
            parameters[1].Value = model.TI_Goal;
            parameters[2].Value = model.TI_Overview;
            parameters[3].Value = model.TI_StartDate;
            parameters[4].Value = model.TI_EndDate;
            parameters[5].Value = model.TI_SponsorDept;
            parameters[6].Value = model.TI_Sponsor;
            parameters[7].Value = model.TI_SponsorDate;
            parameters[8].Value = model.TI_Memo;
            parameters[9].Value = model.TI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainInfo ");
            strSql.Append(" where TI_Code=@TI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string TI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainInfo ");
            strSql.Append(" where TI_Code in (" + TI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code.
        /// </summary>
        public Ixtalix.Model.TrainInfo GetModel(int TI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TI_Code,TI_Title,TI_Goal,TI_Overview,TI_StartDate,TI_EndDate,TI_SponsorDept,TI_Sponsor,TI_SponsorDate,TI_Memo from TB_TrainInfo ");
            strSql.Append(" where TI_Code=@TI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TI_Code;

            Ixtalix.Model.TrainInfo model = new Ixtalix.Model.TrainInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// String columns are copied as is, so NULL becomes "" rather than null. Numeric and date
        /// columns that are NULL keep the model's default.
        /// </summary>
        public Ixtalix.Model.TrainInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainInfo model = new Ixtalix.Model.TrainInfo();
            if (row != null) {
                if (row["TI_Code"] != null && row["TI_Code"].ToString() != "") {
                    model.TI_Code = int.Parse(row["TI_Code"].ToString());
                }
                if (row["TI_Title"] != null) {
                    model.TI_Title = row["TI_Title"].ToString();
                }
                if (row["TI_Goal"] != null) {
                    model.TI_Goal = row["TI_Goal"].ToString();
                }
                if (row["TI_Overview"] != null) {
                    model.TI_Overview = row["TI_Overview"].ToString();
                }
                if (row["TI_StartDate"] != null && row["TI_StartDate"].ToString() != "") {
                    model.TI_StartDate = DateTime.Parse(row["TI_StartDate"].ToString());
                }
                if (row["TI_EndDate"] != null && row["TI_EndDate"].ToString() != "") {
                    model.TI_EndDate = DateTime.Parse(row["TI_EndDate"].ToString());
                }
                if (row["TI_SponsorDept"] != null && row["TI_SponsorDept"].ToString() != "") {
                    model.TI_SponsorDept = int.Parse(row["TI_SponsorDept"].ToString());
                }
                if (row["TI_Sponsor"] != null && row["TI_Sponsor"].ToString() != "") {
                    model.TI_Sponsor = int.Parse(row["TI_Sponsor"].ToString());
                }
                if (row["TI_SponsorDate"] != null && row["TI_SponsorDate"].ToString() != "") {
                    model.TI_SponsorDate = DateTime.Parse(row["TI_SponsorDate"].ToString());
                }
                if (row["TI_Memo"] != null) {
                    model.TI_Memo = row["TI_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null, because Trim throws. Blank means every training.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TI_Code,TI_Title,TI_Goal,TI_Overview,TI_StartDate,TI_EndDate,TI_SponsorDept,TI_Sponsor,TI_SponsorDate,TI_Memo ");
            strSql.Append(" FROM TB_TrainInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no limit. filedOrder must be non-empty, because ORDER BY is
        /// always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TI_Code,TI_Title,TI_Goal,TI_Overview,TI_StartDate,TI_EndDate,TI_SponsorDept,TI_Sponsor,TI_SponsorDate,TI_Memo ");
            strSql.Append(" FROM TB_TrainInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainInfo ");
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
        /// Paging is 1-based and inclusive on Row. For example, 21 to 30 is the third page of ten.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Pages trainings with their sponsor names, lesson count, effective begin and end times,
        /// and a computed status. The results can be filtered by status and by an enrolled student.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strStatus, string strPerson) {
            int nStatus = 0;
            // A status that is missing, not a number, or outside 1–3 leaves nStatus at 0 or out of
            // range, and then no status filter is added.
            int.TryParse((strStatus ?? "").Trim(), out nStatus);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // "T." here is the derived table, so orderby may name the computed columns
                // TI_Status, TI_BeginTime, TI_FinishTime, TI_LessonCount and the name columns.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TI_Code desc");
            }
            strSql.Append(")AS Row, T.*, ");
            // 1 is not started, 2 in progress, and anything else is ended. Only 3 is produced for
            // ended.
            strSql.Append("case T.TI_Status when 1 then N'未开始' when 2 then N'进行中' else N'已结束' end AS TI_StatusName ");
            strSql.Append(" from ( SELECT X.*, ");
            // With no begin time the status is always 1. With no finish time it never reaches 3.
            // Example: begin yesterday and finish tomorrow gives 2, and finish an hour ago gives
            // 3.
            strSql.Append("case when X.TI_BeginTime is null or X.TI_BeginTime>getdate() then 1 when X.TI_FinishTime is not null and X.TI_FinishTime<getdate() then 3 else 2 end AS TI_Status ");
            strSql.Append(" from ( SELECT S.*, P.PS_Name AS TI_SponsorName, D.DE_DeptName AS TI_SponsorDeptName, ");
            strSql.Append("(select count(1) from TB_TrainLesson L where L.TL_Train=S.TI_Code) AS TI_LessonCount, ");
            // The training's own start date wins. The earliest lesson start is used only when
            // TI_StartDate is NULL, and a training with neither has a NULL begin time.
            strSql.Append("isnull(S.TI_StartDate,(select min(L.TL_StartTime) from TB_TrainLesson L where L.TL_Train=S.TI_Code)) AS TI_BeginTime, ");
            // Likewise, the latest lesson end is used only when TI_EndDate is NULL.
            strSql.Append("isnull(S.TI_EndDate,(select max(L.TL_EndTime) from TB_TrainLesson L where L.TL_Train=S.TI_Code)) AS TI_FinishTime ");
            strSql.Append(" from TB_TrainInfo S left join TB_Person P on S.TI_Sponsor=P.PS_Code ");
            strSql.Append(" left join TB_Dept D on S.TI_SponsorDept=D.DE_DeptID ) X ) T ");
            // "1=1" lets every optional filter below start with AND, whichever of them are
            // present.
            strSql.Append(" WHERE 1=1");
            if (nStatus >= 1 && nStatus <= 3) {
                // The status is compared after it is computed in the inner queries, so it filters
                // on the derived value rather than a stored column.
                strSql.Append(" AND T.TI_Status=@TI_Status");
            }
            if (!string.IsNullOrEmpty(strPerson) && strPerson.Trim() != "") {
                // This keeps a training when the student is enrolled in at least one of its
                // lessons. Each training appears once, however many lessons match.
                strSql.Append(" AND exists (select 1 from TB_TrainLesson L inner join TB_TrainStudent U on U.TS_Lesson=L.TL_Code where L.TL_Train=T.TI_Code and U.TS_Student=@TS_Student)");
            }
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is applied to the derived table T, so it may use the computed columns
                // too.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // Both parameters are always sent, even when the SQL text does not reference them. A
            // parameter that is not referenced does not affect the result.
            SqlParameter[] parameters = {
					new SqlParameter("@TI_Status", SqlDbType.Int,4),
					new SqlParameter("@TS_Student", SqlDbType.NVarChar,50)};
            parameters[0].Value = nStatus;
            // Null strPerson becomes DBNull here. The student filter is only added when strPerson
            // is non-blank, so this value is then not referenced.
            parameters[1].Value = (object)strPerson ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
