using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    public class CalendarPerson {
        public CalendarPerson() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CP_Code", "TB_CalendarPerson");
        }

        public bool Exists(int CP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CalendarPerson");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// CP_Code is not inserted, so the database supplies it. The method returns only whether a
        /// row was written, never the new code.
        /// </summary>
        public bool Add(Ixtalix.Model.CalendarPerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CalendarPerson(");
            strSql.Append("CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Type,CP_Mode,CP_IsCheck,CP_Company,CP_Dept,CP_Maker,CP_MakeDate,CP_IsSyncMobile,CP_IsSyncOk,CP_SourceData,CP_SrcMainID,CP_SrcDetailID,CP_Content,CP_RecStartDate,CP_RecEndDate,CP_RecTitle,CP_RecAddr,CP_RecType,CP_RecMode,CP_RecIsCheck,CP_RecCompany,CP_RecDept,CP_RecContent,CP_IsAudit,CP_Evaluation,CP_EvaluateMemo,CP_Evaluater,CP_EvaluateDate,CP_ColorID)");
            strSql.Append(" values (");
            strSql.Append("@CP_Title,@CP_Addr,@CP_StartDate,@CP_EndDate,@CP_Type,@CP_Mode,@CP_IsCheck,@CP_Company,@CP_Dept,@CP_Maker,@CP_MakeDate,@CP_IsSyncMobile,@CP_IsSyncOk,@CP_SourceData,@CP_SrcMainID,@CP_SrcDetailID,@CP_Content,@CP_RecStartDate,@CP_RecEndDate,@CP_RecTitle,@CP_RecAddr,@CP_RecType,@CP_RecMode,@CP_RecIsCheck,@CP_RecCompany,@CP_RecDept,@CP_RecContent,@CP_IsAudit,@CP_Evaluation,@CP_EvaluateMemo,@CP_Evaluater,@CP_EvaluateDate,@CP_ColorID)");
            // The sizes 100 and 500 cap what is sent: SqlClient cuts a longer string to that many
            // characters instead of raising an error. NVarChar parameters with no size take their
            // length from the value.
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_Addr", SqlDbType.NVarChar,500),
					new SqlParameter("@CP_StartDate", SqlDbType.DateTime),
					new SqlParameter("@CP_EndDate", SqlDbType.DateTime),
					new SqlParameter("@CP_Type", SqlDbType.Int,4),
					new SqlParameter("@CP_Mode", SqlDbType.Int,4),
					new SqlParameter("@CP_IsCheck", SqlDbType.Int,4),
					new SqlParameter("@CP_Company", SqlDbType.Int,4),
					new SqlParameter("@CP_Dept", SqlDbType.Int,4),
					new SqlParameter("@CP_Maker", SqlDbType.Int,4),
					new SqlParameter("@CP_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@CP_IsSyncMobile", SqlDbType.Int,4),
					new SqlParameter("@CP_IsSyncOk", SqlDbType.Int,4),
					new SqlParameter("@CP_SourceData", SqlDbType.Int,4),
					new SqlParameter("@CP_SrcMainID", SqlDbType.Int,4),
					new SqlParameter("@CP_SrcDetailID", SqlDbType.Int,4),
					new SqlParameter("@CP_Content", SqlDbType.NVarChar),
					new SqlParameter("@CP_RecStartDate", SqlDbType.DateTime),
					new SqlParameter("@CP_RecEndDate", SqlDbType.DateTime),
					new SqlParameter("@CP_RecTitle", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_RecAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@CP_RecType", SqlDbType.Int,4),
					new SqlParameter("@CP_RecMode", SqlDbType.Int,4),
					new SqlParameter("@CP_RecIsCheck", SqlDbType.Int,4),
					new SqlParameter("@CP_RecCompany", SqlDbType.Int,4),
					new SqlParameter("@CP_RecDept", SqlDbType.Int,4),
					new SqlParameter("@CP_RecContent", SqlDbType.NVarChar),
					new SqlParameter("@CP_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@CP_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@CP_EvaluateMemo", SqlDbType.NVarChar),
					new SqlParameter("@CP_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@CP_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@CP_ColorID", SqlDbType.Int,4)};
            // The 33 values are bound by position, so their order must match both the parameter
            // array and the column list in the insert.
            parameters[0].Value = model.CP_Title;
            parameters[1].Value = model.CP_Addr;
            parameters[2].Value = model.CP_StartDate;
            parameters[3].Value = model.CP_EndDate;
            parameters[4].Value = model.CP_Type;
            parameters[5].Value = model.CP_Mode;
            parameters[6].Value = model.CP_IsCheck;
            parameters[7].Value = model.CP_Company;
            parameters[8].Value = model.CP_Dept;
            parameters[9].Value = model.CP_Maker;
            parameters[10].Value = model.CP_MakeDate;
            parameters[11].Value = model.CP_IsSyncMobile;
            parameters[12].Value = model.CP_IsSyncOk;
            parameters[13].Value = model.CP_SourceData;
            parameters[14].Value = model.CP_SrcMainID;
            parameters[15].Value = model.CP_SrcDetailID;
            parameters[16].Value = model.CP_Content;
            parameters[17].Value = model.CP_RecStartDate;
            parameters[18].Value = model.CP_RecEndDate;
            parameters[19].Value = model.CP_RecTitle;
            parameters[20].Value = model.CP_RecAddr;
            parameters[21].Value = model.CP_RecType;
            parameters[22].Value = model.CP_RecMode;
            parameters[23].Value = model.CP_RecIsCheck;
            parameters[24].Value = model.CP_RecCompany;
            parameters[25].Value = model.CP_RecDept;
            parameters[26].Value = model.CP_RecContent;
            parameters[27].Value = model.CP_IsAudit;
            parameters[28].Value = model.CP_Evaluation;
            parameters[29].Value = model.CP_EvaluateMemo;
            parameters[30].Value = model.CP_Evaluater;
            parameters[31].Value = model.CP_EvaluateDate;
            parameters[32].Value = model.CP_ColorID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Every column is rewritten, including CP_Maker, CP_MakeDate and the evaluation fields.
        /// The model must therefore carry the stored values, for example from GetModel, or the
        /// fields it leaves unset replace them.
        /// </summary>
        public bool Update(Ixtalix.Model.CalendarPerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CalendarPerson set ");
            strSql.Append("CP_Title=@CP_Title,");
            strSql.Append("CP_Addr=@CP_Addr,");
            strSql.Append("CP_StartDate=@CP_StartDate,");
            strSql.Append("CP_EndDate=@CP_EndDate,");
            strSql.Append("CP_Type=@CP_Type,");
            strSql.Append("CP_Mode=@CP_Mode,");
            strSql.Append("CP_IsCheck=@CP_IsCheck,");
            strSql.Append("CP_Company=@CP_Company,");
            strSql.Append("CP_Dept=@CP_Dept,");
            strSql.Append("CP_Maker=@CP_Maker,");
            strSql.Append("CP_MakeDate=@CP_MakeDate,");
            strSql.Append("CP_IsSyncMobile=@CP_IsSyncMobile,");
            strSql.Append("CP_IsSyncOk=@CP_IsSyncOk,");
            strSql.Append("CP_SourceData=@CP_SourceData,");
            strSql.Append("CP_SrcMainID=@CP_SrcMainID,");
            strSql.Append("CP_SrcDetailID=@CP_SrcDetailID,");
            strSql.Append("CP_Content=@CP_Content,");
            strSql.Append("CP_RecStartDate=@CP_RecStartDate,");
            strSql.Append("CP_RecEndDate=@CP_RecEndDate,");
            strSql.Append("CP_RecTitle=@CP_RecTitle,");
            strSql.Append("CP_RecAddr=@CP_RecAddr,");
            strSql.Append("CP_RecType=@CP_RecType,");
            strSql.Append("CP_RecMode=@CP_RecMode,");
            strSql.Append("CP_RecIsCheck=@CP_RecIsCheck,");
            strSql.Append("CP_RecCompany=@CP_RecCompany,");
            strSql.Append("CP_RecDept=@CP_RecDept,");
            strSql.Append("CP_RecContent=@CP_RecContent,");
            strSql.Append("CP_IsAudit=@CP_IsAudit,");
            strSql.Append("CP_Evaluation=@CP_Evaluation,");
            strSql.Append("CP_EvaluateMemo=@CP_EvaluateMemo,");
            strSql.Append("CP_Evaluater=@CP_Evaluater,");
            strSql.Append("CP_EvaluateDate=@CP_EvaluateDate,");
            strSql.Append("CP_ColorID=@CP_ColorID");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_Addr", SqlDbType.NVarChar,500),
					new SqlParameter("@CP_StartDate", SqlDbType.DateTime),
					new SqlParameter("@CP_EndDate", SqlDbType.DateTime),
					new SqlParameter("@CP_Type", SqlDbType.Int,4),
					new SqlParameter("@CP_Mode", SqlDbType.Int,4),
					new SqlParameter("@CP_IsCheck", SqlDbType.Int,4),
					new SqlParameter("@CP_Company", SqlDbType.Int,4),
					new SqlParameter("@CP_Dept", SqlDbType.Int,4),
					new SqlParameter("@CP_Maker", SqlDbType.Int,4),
					new SqlParameter("@CP_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@CP_IsSyncMobile", SqlDbType.Int,4),
					new SqlParameter("@CP_IsSyncOk", SqlDbType.Int,4),
					new SqlParameter("@CP_SourceData", SqlDbType.Int,4),
					new SqlParameter("@CP_SrcMainID", SqlDbType.Int,4),
					new SqlParameter("@CP_SrcDetailID", SqlDbType.Int,4),
					new SqlParameter("@CP_Content", SqlDbType.NVarChar),
					new SqlParameter("@CP_RecStartDate", SqlDbType.DateTime),
					new SqlParameter("@CP_RecEndDate", SqlDbType.DateTime),
					new SqlParameter("@CP_RecTitle", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_RecAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@CP_RecType", SqlDbType.Int,4),
					new SqlParameter("@CP_RecMode", SqlDbType.Int,4),
					new SqlParameter("@CP_RecIsCheck", SqlDbType.Int,4),
					new SqlParameter("@CP_RecCompany", SqlDbType.Int,4),
					new SqlParameter("@CP_RecDept", SqlDbType.Int,4),
					new SqlParameter("@CP_RecContent", SqlDbType.NVarChar),
					new SqlParameter("@CP_IsAudit", SqlDbType.Int,4),
					new SqlParameter("@CP_Evaluation", SqlDbType.NVarChar),
					new SqlParameter("@CP_EvaluateMemo", SqlDbType.NVarChar),
					new SqlParameter("@CP_Evaluater", SqlDbType.Int,4),
					new SqlParameter("@CP_EvaluateDate", SqlDbType.DateTime),
					new SqlParameter("@CP_ColorID", SqlDbType.Int,4),
					new SqlParameter("@CP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.CP_Title;
            parameters[1].Value = model.CP_Addr;
            parameters[2].Value = model.CP_StartDate;
            parameters[3].Value = model.CP_EndDate;
            parameters[4].Value = model.CP_Type;
            parameters[5].Value = model.CP_Mode;
            parameters[6].Value = model.CP_IsCheck;
            parameters[7].Value = model.CP_Company;
            parameters[8].Value = model.CP_Dept;
            parameters[9].Value = model.CP_Maker;
            parameters[10].Value = model.CP_MakeDate;
            parameters[11].Value = model.CP_IsSyncMobile;
            parameters[12].Value = model.CP_IsSyncOk;
            parameters[13].Value = model.CP_SourceData;
            parameters[14].Value = model.CP_SrcMainID;
            parameters[15].Value = model.CP_SrcDetailID;
            parameters[16].Value = model.CP_Content;
            parameters[17].Value = model.CP_RecStartDate;
            parameters[18].Value = model.CP_RecEndDate;
            parameters[19].Value = model.CP_RecTitle;
            parameters[20].Value = model.CP_RecAddr;
            parameters[21].Value = model.CP_RecType;
            parameters[22].Value = model.CP_RecMode;
            parameters[23].Value = model.CP_RecIsCheck;
            parameters[24].Value = model.CP_RecCompany;
            parameters[25].Value = model.CP_RecDept;
            parameters[26].Value = model.CP_RecContent;
            parameters[27].Value = model.CP_IsAudit;
            parameters[28].Value = model.CP_Evaluation;
            parameters[29].Value = model.CP_EvaluateMemo;
            parameters[30].Value = model.CP_Evaluater;
            parameters[31].Value = model.CP_EvaluateDate;
            parameters[32].Value = model.CP_ColorID;
            // CP_Code is parameter 33, the last one, and only selects the row; it is never
            // written.
            parameters[33].Value = model.CP_Code;

            // Returns false when no row has model.CP_Code.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int CP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarPerson ");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string CP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarPerson ");
            // The list is spliced in as SQL text and must be comma-separated integer codes. An
            // empty string leaves "in ()", and the statement fails.
            strSql.Append(" where CP_Code in (" + CP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.CalendarPerson GetModel(int CP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CP_Code,CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Type,CP_Mode,CP_IsCheck,CP_Company,CP_Dept,CP_Maker,CP_MakeDate,CP_IsSyncMobile,CP_IsSyncOk,CP_SourceData,CP_SrcMainID,CP_SrcDetailID,CP_Content,CP_RecStartDate,CP_RecEndDate,CP_RecTitle,CP_RecAddr,CP_RecType,CP_RecMode,CP_RecIsCheck,CP_RecCompany,CP_RecDept,CP_RecContent,CP_IsAudit,CP_Evaluation,CP_EvaluateMemo,CP_Evaluater,CP_EvaluateDate,CP_ColorID from TB_CalendarPerson ");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                // Returns null when no row has this code.
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model with defaults only. Null numeric and date columns keep their
        /// defaults because DBNull's text is "", while null text columns such as CP_Title and
        /// CP_Content become "". The row needs all 34 columns, so rows from GetListByPerson also
        /// convert, since CP_ColorID keeps its name there.
        /// </summary>
        public Ixtalix.Model.CalendarPerson DataRowToModel(DataRow row) {
            Ixtalix.Model.CalendarPerson model = new Ixtalix.Model.CalendarPerson();
            if (row != null) {
                if (row["CP_Code"] != null && row["CP_Code"].ToString() != "") {
                    model.CP_Code = int.Parse(row["CP_Code"].ToString());
                }
                if (row["CP_Title"] != null) {
                    model.CP_Title = row["CP_Title"].ToString();
                }
                if (row["CP_Addr"] != null) {
                    model.CP_Addr = row["CP_Addr"].ToString();
                }
                if (row["CP_StartDate"] != null && row["CP_StartDate"].ToString() != "") {
                    // DateTime.Parse uses the current culture, which is the same culture that
                    // DBNull-free DateTime.ToString wrote the text in.
                    model.CP_StartDate = DateTime.Parse(row["CP_StartDate"].ToString());
                }
                if (row["CP_EndDate"] != null && row["CP_EndDate"].ToString() != "") {
                    model.CP_EndDate = DateTime.Parse(row["CP_EndDate"].ToString());
                }
                if (row["CP_Type"] != null && row["CP_Type"].ToString() != "") {
                    model.CP_Type = int.Parse(row["CP_Type"].ToString());
                }
                if (row["CP_Mode"] != null && row["CP_Mode"].ToString() != "") {
                    model.CP_Mode = int.Parse(row["CP_Mode"].ToString());
                }
                if (row["CP_IsCheck"] != null && row["CP_IsCheck"].ToString() != "") {
                    model.CP_IsCheck = int.Parse(row["CP_IsCheck"].ToString());
                }
                if (row["CP_Company"] != null && row["CP_Company"].ToString() != "") {
                    model.CP_Company = int.Parse(row["CP_Company"].ToString());
                }
                if (row["CP_Dept"] != null && row["CP_Dept"].ToString() != "") {
                    model.CP_Dept = int.Parse(row["CP_Dept"].ToString());
                }
                if (row["CP_Maker"] != null && row["CP_Maker"].ToString() != "") {
                    model.CP_Maker = int.Parse(row["CP_Maker"].ToString());
                }
                if (row["CP_MakeDate"] != null && row["CP_MakeDate"].ToString() != "") {
                    model.CP_MakeDate = DateTime.Parse(row["CP_MakeDate"].ToString());
                }
                if (row["CP_IsSyncMobile"] != null && row["CP_IsSyncMobile"].ToString() != "") {
                    model.CP_IsSyncMobile = int.Parse(row["CP_IsSyncMobile"].ToString());
                }
                if (row["CP_IsSyncOk"] != null && row["CP_IsSyncOk"].ToString() != "") {
                    model.CP_IsSyncOk = int.Parse(row["CP_IsSyncOk"].ToString());
                }
                if (row["CP_SourceData"] != null && row["CP_SourceData"].ToString() != "") {
                    model.CP_SourceData = int.Parse(row["CP_SourceData"].ToString());
                }
                if (row["CP_SrcMainID"] != null && row["CP_SrcMainID"].ToString() != "") {
                    model.CP_SrcMainID = int.Parse(row["CP_SrcMainID"].ToString());
                }
                if (row["CP_SrcDetailID"] != null && row["CP_SrcDetailID"].ToString() != "") {
                    model.CP_SrcDetailID = int.Parse(row["CP_SrcDetailID"].ToString());
                }
                if (row["CP_Content"] != null) {
                    model.CP_Content = row["CP_Content"].ToString();
                }
                if (row["CP_RecStartDate"] != null && row["CP_RecStartDate"].ToString() != "") {
                    model.CP_RecStartDate = DateTime.Parse(row["CP_RecStartDate"].ToString());
                }
                if (row["CP_RecEndDate"] != null && row["CP_RecEndDate"].ToString() != "") {
                    model.CP_RecEndDate = DateTime.Parse(row["CP_RecEndDate"].ToString());
                }
                if (row["CP_RecTitle"] != null) {
                    model.CP_RecTitle = row["CP_RecTitle"].ToString();
                }
                if (row["CP_RecAddr"] != null) {
                    model.CP_RecAddr = row["CP_RecAddr"].ToString();
                }
                if (row["CP_RecType"] != null && row["CP_RecType"].ToString() != "") {
                    model.CP_RecType = int.Parse(row["CP_RecType"].ToString());
                }
                if (row["CP_RecMode"] != null && row["CP_RecMode"].ToString() != "") {
                    model.CP_RecMode = int.Parse(row["CP_RecMode"].ToString());
                }
                if (row["CP_RecIsCheck"] != null && row["CP_RecIsCheck"].ToString() != "") {
                    model.CP_RecIsCheck = int.Parse(row["CP_RecIsCheck"].ToString());
                }
                if (row["CP_RecCompany"] != null && row["CP_RecCompany"].ToString() != "") {
                    model.CP_RecCompany = int.Parse(row["CP_RecCompany"].ToString());
                }
                if (row["CP_RecDept"] != null && row["CP_RecDept"].ToString() != "") {
                    model.CP_RecDept = int.Parse(row["CP_RecDept"].ToString());
                }
                if (row["CP_RecContent"] != null) {
                    model.CP_RecContent = row["CP_RecContent"].ToString();
                }
                if (row["CP_IsAudit"] != null && row["CP_IsAudit"].ToString() != "") {
                    model.CP_IsAudit = int.Parse(row["CP_IsAudit"].ToString());
                }
                if (row["CP_Evaluation"] != null) {
                    model.CP_Evaluation = row["CP_Evaluation"].ToString();
                }
                if (row["CP_EvaluateMemo"] != null) {
                    model.CP_EvaluateMemo = row["CP_EvaluateMemo"].ToString();
                }
                if (row["CP_Evaluater"] != null && row["CP_Evaluater"].ToString() != "") {
                    model.CP_Evaluater = int.Parse(row["CP_Evaluater"].ToString());
                }
                if (row["CP_EvaluateDate"] != null && row["CP_EvaluateDate"].ToString() != "") {
                    model.CP_EvaluateDate = DateTime.Parse(row["CP_EvaluateDate"].ToString());
                }
                // A null CP_ColorID leaves the model default here. GetListByPerson already turns
                // null into 0 in SQL.
                if (row["CP_ColorID"] != null && row["CP_ColorID"].ToString() != "") {
                    model.CP_ColorID = int.Parse(row["CP_ColorID"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CP_Code,CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Type,CP_Mode,CP_IsCheck,CP_Company,CP_Dept,CP_Maker,CP_MakeDate,CP_IsSyncMobile,CP_IsSyncOk,CP_SourceData,CP_SrcMainID,CP_SrcDetailID,CP_Content,CP_RecStartDate,CP_RecEndDate,CP_RecTitle,CP_RecAddr,CP_RecType,CP_RecMode,CP_RecIsCheck,CP_RecCompany,CP_RecDept,CP_RecContent,CP_IsAudit,CP_Evaluation,CP_EvaluateMemo,CP_Evaluater,CP_EvaluateDate,CP_ColorID ");
            strSql.Append(" FROM TB_CalendarPerson ");
            // strWhere is raw SQL without the "where" keyword. A blank value means no filter, and
            // a null value throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less selects all matching rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CP_Code,CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Type,CP_Mode,CP_IsCheck,CP_Company,CP_Dept,CP_Maker,CP_MakeDate,CP_IsSyncMobile,CP_IsSyncOk,CP_SourceData,CP_SrcMainID,CP_SrcDetailID,CP_Content,CP_RecStartDate,CP_RecEndDate,CP_RecTitle,CP_RecAddr,CP_RecType,CP_RecMode,CP_RecIsCheck,CP_RecCompany,CP_RecDept,CP_RecContent,CP_IsAudit,CP_Evaluation,CP_EvaluateMemo,CP_Evaluater,CP_EvaluateDate,CP_ColorID ");
            strSql.Append(" FROM TB_CalendarPerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required, because an empty value leaves a bare "order by" and the
            // query fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CalendarPerson ");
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
            // Row numbers start at 1 and the range is inclusive: page 2 with 15 rows per page is
            // startIndex 16 and endIndex 30. orderby gets a "T." prefix, so it must start with a
            // column name, such as "CP_StartDate desc".
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // With no orderby, numbering runs from the highest CP_Code down.
                strSql.Append("order by T.CP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CalendarPerson T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Only strWhere filters the rows, and the results are ordered by start date, earliest
        /// first. isnull turns a missing CP_ColorID into 0 under the same column name, so callers
        /// never see DBNull for it.
        /// </summary>
        public DataSet GetListByPerson(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CP_Code,CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Type,CP_Mode,CP_IsCheck,CP_Company,CP_Dept,CP_Maker,CP_MakeDate,CP_IsSyncMobile,CP_IsSyncOk,CP_SourceData,CP_SrcMainID,CP_SrcDetailID,CP_Content,CP_RecStartDate,CP_RecEndDate,CP_RecTitle,CP_RecAddr,CP_RecType,CP_RecMode,CP_RecIsCheck,CP_RecCompany,CP_RecDept,CP_RecContent,CP_IsAudit,CP_Evaluation,CP_EvaluateMemo,CP_Evaluater,CP_EvaluateDate,isnull(CP_ColorID,0) AS CP_ColorID ");
            strSql.Append(" FROM TB_CalendarPerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by CP_StartDate");
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // With no orderby, rows are numbered by start date, earliest first.
                strSql.Append("order by T.CP_StartDate");
            }
            strSql.Append(")AS Row, T.*  from TB_CalendarPerson T ");
            // This keeps only rows made by strUser whose end date is not earlier than now.
            // getdate() reads the database server's clock, not the application's.
            strSql.Append(" WHERE T.CP_Maker=@CP_Maker and T.CP_EndDate>=getdate()");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Maker", SqlDbType.NVarChar,50)			};
            // A null strUser binds DBNull. Under default settings "= NULL" matches nothing, so the
            // page comes back empty.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// This returns a DataSet, not a model. It holds every row linked to this source main ID,
        /// highest CP_Code first, and the table is empty when none match.
        /// </summary>
        public DataSet GetModelBySrcMainID(int SrcMainID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CP_Code,CP_Title,CP_Addr,CP_StartDate,CP_EndDate,CP_Type,CP_Mode,CP_IsCheck,CP_Company,CP_Dept,CP_Maker,CP_MakeDate,CP_IsSyncMobile,CP_IsSyncOk,CP_SourceData,CP_SrcMainID,CP_SrcDetailID,CP_Content,CP_RecStartDate,CP_RecEndDate,CP_RecTitle,CP_RecAddr,CP_RecType,CP_RecMode,CP_RecIsCheck,CP_RecCompany,CP_RecDept,CP_RecContent,CP_IsAudit,CP_Evaluation,CP_EvaluateMemo,CP_Evaluater,CP_EvaluateDate,CP_ColorID from TB_CalendarPerson ");
            strSql.Append(" where CP_SrcMainID=@CP_SrcMainID");
            strSql.Append(" order by CP_Code desc");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_SrcMainID", SqlDbType.Int,4)			};
            parameters[0].Value = SrcMainID;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes every row linked to SrcMainID in one statement. Returns false only when no row
        /// matched.
        /// </summary>
        public bool DeleteBySrcMainID(int SrcMainID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarPerson ");
            strSql.Append(" where CP_SrcMainID=@CP_SrcMainID");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_SrcMainID", SqlDbType.Int,4)			};
            parameters[0].Value = SrcMainID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// There is no filter, so this empties the whole table. Returns false when the table was
        /// already empty.
        /// </summary>
        public bool DeleteAll() {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarPerson ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
