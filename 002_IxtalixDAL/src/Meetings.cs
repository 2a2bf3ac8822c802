using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for the TB_Meetings table. Every method opens its own call through DbHelperSQL,
    /// so no two calls here share a transaction.
    /// </summary>
    public class Meetings {
        public Meetings() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MT_Code", "TB_Meetings");
        }

        /// <summary>
        /// True when a row with this MT_Code exists. The count is based only on the primary column,
        /// not on any other field.
        /// </summary>
        public bool Exists(int MT_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Meetings");
            strSql.Append(" where MT_Code=@MT_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MT_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts a meeting and returns the new identity value. MT_Code is not in the column list,
        /// so the table assigns it. Returns 0 when the batch yields no value.
        /// </summary>
        public int Add(Ixtalix.Model.Meetings model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Meetings(");
            strSql.Append("MT_Tite,MT_Addr,MT_StartDate,MT_EndDate,MT_Type,MT_TStartDate,MT_IsCancel,MT_Priority,MT_Maker,MT_MakeDate,MT_SponsorDept,MT_Compere,MT_ParticipantDept,MT_OtherPersons,MT_Content,MT_MRID,MT_MRName,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MT_TimeMode,MT_TimeModeOption,MT_TimeModeVal1,MT_TimeModeVal2,MT_TimeModeVal3,MT_CalendarType,MR_RepeatRange,MR_RepeatRangeOption,MR_RepeatRangeVal,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent,MT_NotesBefore,MT_Decide)");
            strSql.Append(" values (");
            strSql.Append("@MT_Tite,@MT_Addr,@MT_StartDate,@MT_EndDate,@MT_Type,@MT_TStartDate,@MT_IsCancel,@MT_Priority,@MT_Maker,@MT_MakeDate,@MT_SponsorDept,@MT_Compere,@MT_ParticipantDept,@MT_OtherPersons,@MT_Content,@MT_MRID,@MT_MRName,@MR_Mode,@MR_Time,@MR_IsRepeat,@MR_Frequency,@MT_TimeMode,@MT_TimeModeOption,@MT_TimeModeVal1,@MT_TimeModeVal2,@MT_TimeModeVal3,@MT_CalendarType,@MR_RepeatRange,@MR_RepeatRangeOption,@MR_RepeatRangeVal,@MR_MailCode,@MR_MobilCode,@MR_MailContent,@MR_SMSContent,@MR_MsgContent,@MT_NotesBefore,@MT_Decide)");
            // The select runs in the same batch as the insert, so its result is the single value
            // read by GetSingle.
            strSql.Append(";select @@IDENTITY");
            // Values are assigned by index below, so this array must keep the same order as those
            // assignments. Each name must match a placeholder in the values list. NVarChar entries
            // without a size take their length from the assigned value.
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Tite", SqlDbType.NVarChar,200),
					new SqlParameter("@MT_Addr", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_StartDate", SqlDbType.DateTime),
					new SqlParameter("@MT_EndDate", SqlDbType.DateTime),
					new SqlParameter("@MT_Type", SqlDbType.Int,4),
					new SqlParameter("@MT_TStartDate", SqlDbType.DateTime),
					new SqlParameter("@MT_IsCancel", SqlDbType.Int,4),
					new SqlParameter("@MT_Priority", SqlDbType.Int,4),
					new SqlParameter("@MT_Maker", SqlDbType.Int,4),
					new SqlParameter("@MT_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@MT_SponsorDept", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_Compere", SqlDbType.NVarChar,100),
					new SqlParameter("@MT_ParticipantDept", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_OtherPersons", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_Content", SqlDbType.NVarChar),
					new SqlParameter("@MT_MRID", SqlDbType.Int,4),
					new SqlParameter("@MT_MRName", SqlDbType.NVarChar,100),
					new SqlParameter("@MR_Mode", SqlDbType.Int,4),
					new SqlParameter("@MR_Time", SqlDbType.DateTime),
					new SqlParameter("@MR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@MR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@MT_TimeMode", SqlDbType.Int,4),
					new SqlParameter("@MT_TimeModeOption", SqlDbType.Int,4),
					new SqlParameter("@MT_TimeModeVal1", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_TimeModeVal2", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_TimeModeVal3", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_CalendarType", SqlDbType.Int,4),
					new SqlParameter("@MR_RepeatRange", SqlDbType.DateTime),
					new SqlParameter("@MR_RepeatRangeOption", SqlDbType.Int,4),
					new SqlParameter("@MR_RepeatRangeVal", SqlDbType.NVarChar,50),
					new SqlParameter("@MR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@MR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@MR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_MsgContent", SqlDbType.NVarChar),
					new SqlParameter("@MT_NotesBefore", SqlDbType.NVarChar),
					new SqlParameter("@MT_Decide", SqlDbType.NVarChar)};
            parameters[0].Value = model.MT_Tite;
            parameters[1].Value = model.MT_Addr;
            parameters[2].Value = model.MT_StartDate;
            parameters[3].Value = model.MT_EndDate;
            parameters[4].Value = model.MT_Type;
            parameters[5].Value = model.MT_TStartDate;
            parameters[6].Value = model.MT_IsCancel;
            parameters[7].Value = model.MT_Priority;
            parameters[8].Value = model.MT_Maker;
            parameters[9].Value = model.MT_MakeDate;
            parameters[10].Value = model.MT_SponsorDept;
            parameters[11].Value = model.MT_Compere;
            parameters[12].Value = model.MT_ParticipantDept;
            parameters[13].Value = model.MT_OtherPersons;
            parameters[14].Value = model.MT_Content;
            parameters[15].Value = model.MT_MRID;
            parameters[16].Value = model.MT_MRName;
            parameters[17].Value = model.MR_Mode;
            parameters[18].Value = model.MR_Time;
            parameters[19].Value = model.MR_IsRepeat;
            parameters[20].Value = model.MR_Frequency;
            parameters[21].Value = model.MT_TimeMode;
            parameters[22].Value = model.MT_TimeModeOption;
            parameters[23].Value = model.MT_TimeModeVal1;
            parameters[24].Value = model.MT_TimeModeVal2;
            parameters[25].Value = model.MT_TimeModeVal3;
            parameters[26].Value = model.MT_CalendarType;
            parameters[27].Value = model.MR_RepeatRange;
            parameters[28].Value = model.MR_RepeatRangeOption;
            parameters[29].Value = model.MR_RepeatRangeVal;
            parameters[30].Value = model.MR_MailCode;
            parameters[31].Value = model.MR_MobilCode;
            parameters[32].Value = model.MR_MailContent;
            parameters[33].Value = model.MR_SMSContent;
            parameters[34].Value = model.MR_MsgContent;
            parameters[35].Value = model.MT_NotesBefore;
            parameters[36].Value = model.MT_Decide;

            // A null result means no identity was produced. Any other result is converted with
            // Convert.ToInt32.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose MT_Code matches model.MT_Code. Returns true
        /// only when at least one row was affected. A code with no matching row gives false, not an
        /// exception.
        /// </summary>
        public bool Update(Ixtalix.Model.Meetings model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Meetings set ");
            strSql.Append("MT_Tite=@MT_Tite,");
            strSql.Append("MT_Addr=@MT_Addr,");
            strSql.Append("MT_StartDate=@MT_StartDate,");
            strSql.Append("MT_EndDate=@MT_EndDate,");
            strSql.Append("MT_Type=@MT_Type,");
            strSql.Append("MT_TStartDate=@MT_TStartDate,");
            strSql.Append("MT_IsCancel=@MT_IsCancel,");
            strSql.Append("MT_Priority=@MT_Priority,");
            strSql.Append("MT_Maker=@MT_Maker,");
            strSql.Append("MT_MakeDate=@MT_MakeDate,");
            strSql.Append("MT_SponsorDept=@MT_SponsorDept,");
            strSql.Append("MT_Compere=@MT_Compere,");
            strSql.Append("MT_ParticipantDept=@MT_ParticipantDept,");
            strSql.Append("MT_OtherPersons=@MT_OtherPersons,");
            strSql.Append("MT_Content=@MT_Content,");
            strSql.Append("MT_MRID=@MT_MRID,");
            strSql.Append("MT_MRName=@MT_MRName,");
            strSql.Append("MR_Mode=@MR_Mode,");
            strSql.Append("MR_Time=@MR_Time,");
            strSql.Append("MR_IsRepeat=@MR_IsRepeat,");
            strSql.Append("MR_Frequency=@MR_Frequency,");
            strSql.Append("MT_TimeMode=@MT_TimeMode,");
            strSql.Append("MT_TimeModeOption=@MT_TimeModeOption,");
            strSql.Append("MT_TimeModeVal1=@MT_TimeModeVal1,");
            strSql.Append("MT_TimeModeVal2=@MT_TimeModeVal2,");
            strSql.Append("MT_TimeModeVal3=@MT_TimeModeVal3,");
            strSql.Append("MT_CalendarType=@MT_CalendarType,");
            strSql.Append("MR_RepeatRange=@MR_RepeatRange,");
            strSql.Append("MR_RepeatRangeOption=@MR_RepeatRangeOption,");
            strSql.Append("MR_RepeatRangeVal=@MR_RepeatRangeVal,");
            strSql.Append("MR_MailCode=@MR_MailCode,");
            strSql.Append("MR_MobilCode=@MR_MobilCode,");
            strSql.Append("MR_MailContent=@MR_MailContent,");
            strSql.Append("MR_SMSContent=@MR_SMSContent,");
            strSql.Append("MR_MsgContent=@MR_MsgContent,");
            strSql.Append("MT_NotesBefore=@MT_NotesBefore,");
            strSql.Append("MT_Decide=@MT_Decide");
            strSql.Append(" where MT_Code=@MT_Code");
            // Same layout as in Add, plus @MT_Code as the last entry, index 37. An inserted
            // parameter shifts every index after it.
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Tite", SqlDbType.NVarChar,200),
					new SqlParameter("@MT_Addr", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_StartDate", SqlDbType.DateTime),
					new SqlParameter("@MT_EndDate", SqlDbType.DateTime),
					new SqlParameter("@MT_Type", SqlDbType.Int,4),
					new SqlParameter("@MT_TStartDate", SqlDbType.DateTime),
					new SqlParameter("@MT_IsCancel", SqlDbType.Int,4),
					new SqlParameter("@MT_Priority", SqlDbType.Int,4),
					new SqlParameter("@MT_Maker", SqlDbType.Int,4),
					new SqlParameter("@MT_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@MT_SponsorDept", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_Compere", SqlDbType.NVarChar,100),
					new SqlParameter("@MT_ParticipantDept", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_OtherPersons", SqlDbType.NVarChar,500),
					new SqlParameter("@MT_Content", SqlDbType.NVarChar),
					new SqlParameter("@MT_MRID", SqlDbType.Int,4),
					new SqlParameter("@MT_MRName", SqlDbType.NVarChar,100),
					new SqlParameter("@MR_Mode", SqlDbType.Int,4),
					new SqlParameter("@MR_Time", SqlDbType.DateTime),
					new SqlParameter("@MR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@MR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@MT_TimeMode", SqlDbType.Int,4),
					new SqlParameter("@MT_TimeModeOption", SqlDbType.Int,4),
					new SqlParameter("@MT_TimeModeVal1", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_TimeModeVal2", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_TimeModeVal3", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_CalendarType", SqlDbType.Int,4),
					new SqlParameter("@MR_RepeatRange", SqlDbType.DateTime),
					new SqlParameter("@MR_RepeatRangeOption", SqlDbType.Int,4),
					new SqlParameter("@MR_RepeatRangeVal", SqlDbType.NVarChar,50),
					new SqlParameter("@MR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@MR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@MR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_MsgContent", SqlDbType.NVarChar),
					new SqlParameter("@MT_NotesBefore", SqlDbType.NVarChar),
					new SqlParameter("@MT_Decide", SqlDbType.NVarChar),
					new SqlParameter("@MT_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MT_Tite;
            parameters[1].Value = model.MT_Addr;
            parameters[2].Value = model.MT_StartDate;
            parameters[3].Value = model.MT_EndDate;
            parameters[4].Value = model.MT_Type;
            parameters[5].Value = model.MT_TStartDate;
            parameters[6].Value = model.MT_IsCancel;
            parameters[7].Value = model.MT_Priority;
            parameters[8].Value = model.MT_Maker;
            parameters[9].Value = model.MT_MakeDate;
            parameters[10].Value = model.MT_SponsorDept;
            parameters[11].Value = model.MT_Compere;
            parameters[12].Value = model.MT_ParticipantDept;
            parameters[13].Value = model.MT_OtherPersons;
            parameters[14].Value = model.MT_Content;
            parameters[15].Value = model.MT_MRID;
            parameters[16].Value = model.MT_MRName;
            parameters[17].Value = model.MR_Mode;
            parameters[18].Value = model.MR_Time;
            parameters[19].Value = model.MR_IsRepeat;
            parameters[20].Value = model.MR_Frequency;
            parameters[21].Value = model.MT_TimeMode;
            parameters[22].Value = model.MT_TimeModeOption;
            parameters[23].Value = model.MT_TimeModeVal1;
            parameters[24].Value = model.MT_TimeModeVal2;
            parameters[25].Value = model.MT_TimeModeVal3;
            parameters[26].Value = model.MT_CalendarType;
            parameters[27].Value = model.MR_RepeatRange;
            parameters[28].Value = model.MR_RepeatRangeOption;
            parameters[29].Value = model.MR_RepeatRangeVal;
            parameters[30].Value = model.MR_MailCode;
            parameters[31].Value = model.MR_MobilCode;
            parameters[32].Value = model.MR_MailContent;
            parameters[33].Value = model.MR_SMSContent;
            parameters[34].Value = model.MR_MsgContent;
            parameters[35].Value = model.MT_NotesBefore;
            parameters[36].Value = model.MT_Decide;
            parameters[37].Value = model.MT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had the given code.
        /// </summary>
        public bool Delete(int MT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Meetings ");
            strSql.Append(" where MT_Code=@MT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string MT_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Meetings ");
            strSql.Append(" where MT_Code in (" + MT_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise returns the first row mapped by
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.Meetings GetModel(int MT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MT_Code,MT_Tite,MT_Addr,MT_StartDate,MT_EndDate,MT_Type,MT_TStartDate,MT_IsCancel,MT_Priority,MT_Maker,MT_MakeDate,MT_SponsorDept,MT_Compere,MT_ParticipantDept,MT_OtherPersons,MT_Content,MT_MRID,MT_MRName,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MT_TimeMode,MT_TimeModeOption,MT_TimeModeVal1,MT_TimeModeVal2,MT_TimeModeVal3,MT_CalendarType,MR_RepeatRange,MR_RepeatRangeOption,MR_RepeatRangeVal,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent,MT_NotesBefore,MT_Decide from TB_Meetings ");
            strSql.Append(" where MT_Code=@MT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MT_Code;

            Ixtalix.Model.Meetings model = new Ixtalix.Model.Meetings();
            // The query has one result set, so Tables[0] is the only table read.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must contain every column named below, because the DataRow indexer throws for an
        /// unknown column name. A null row returns a model with default field values. The indexer
        /// never returns null for an existing column, so the null checks do not catch database
        /// NULLs.
        /// </summary>
        public Ixtalix.Model.Meetings DataRowToModel(DataRow row) {
            Ixtalix.Model.Meetings model = new Ixtalix.Model.Meetings();
            if (row != null) {
                // A database NULL is DBNull.Value, and its ToString is "". The empty-string check
                // therefore leaves numeric and date fields at their defaults for NULL columns.
                if (row["MT_Code"] != null && row["MT_Code"].ToString() != "") {
                    model.MT_Code = int.Parse(row["MT_Code"].ToString());
                }
                // Text columns have no empty check, so a NULL text column becomes "" in the model,
                // not null.
                if (row["MT_Tite"] != null) {
                    model.MT_Tite = row["MT_Tite"].ToString();
                }
                if (row["MT_Addr"] != null) {
                    model.MT_Addr = row["MT_Addr"].ToString();
                }
                if (row["MT_StartDate"] != null && row["MT_StartDate"].ToString() != "") {
                    // The value goes through ToString and back through DateTime.Parse. Both use
                    // the current culture, so the round trip depends on that culture staying the
                    // same between the two calls.
                    model.MT_StartDate = DateTime.Parse(row["MT_StartDate"].ToString());
                }
                if (row["MT_EndDate"] != null && row["MT_EndDate"].ToString() != "") {
                    model.MT_EndDate = DateTime.Parse(row["MT_EndDate"].ToString());
                }
                if (row["MT_Type"] != null && row["MT_Type"].ToString() != "") {
                    model.MT_Type = int.Parse(row["MT_Type"].ToString());
                }
                if (row["MT_TStartDate"] != null && row["MT_TStartDate"].ToString() != "") {
                    model.MT_TStartDate = DateTime.Parse(row["MT_TStartDate"].ToString());
                }
                if (row["MT_IsCancel"] != null && row["MT_IsCancel"].ToString() != "") {
                    model.MT_IsCancel = int.Parse(row["MT_IsCancel"].ToString());
                }
                if (row["MT_Priority"] != null && row["MT_Priority"].ToString() != "") {
                    model.MT_Priority = int.Parse(row["MT_Priority"].ToString());
                }
                if (row["MT_Maker"] != null && row["MT_Maker"].ToString() != "") {
                    model.MT_Maker = int.Parse(row["MT_Maker"].ToString());
                }
                if (row["MT_MakeDate"] != null && row["MT_MakeDate"].ToString() != "") {
                    model.MT_MakeDate = DateTime.Parse(row["MT_MakeDate"].ToString());
                }
                if (row["MT_SponsorDept"] != null) {
                    model.MT_SponsorDept = row["MT_SponsorDept"].ToString();
                }
                if (row["MT_Compere"] != null) {
                    model.MT_Compere = row["MT_Compere"].ToString();
                }
                if (row["MT_ParticipantDept"] != null) {
                    model.MT_ParticipantDept = row["MT_ParticipantDept"].ToString();
                }
                if (row["MT_OtherPersons"] != null) {
                    model.MT_OtherPersons = row["MT_OtherPersons"].ToString();
                }
                if (row["MT_Content"] != null) {
                    model.MT_Content = row["MT_Content"].ToString();
                }
                if (row["MT_MRID"] != null && row["MT_MRID"].ToString() != "") {
                    model.MT_MRID = int.Parse(row["MT_MRID"].ToString());
                }
                if (row["MT_MRName"] != null) {
                    model.MT_MRName = row["MT_MRName"].ToString();
                }
                if (row["MR_Mode"] != null && row["MR_Mode"].ToString() != "") {
                    model.MR_Mode = int.Parse(row["MR_Mode"].ToString());
                }
                if (row["MR_Time"] != null && row["MR_Time"].ToString() != "") {
                    model.MR_Time = DateTime.Parse(row["MR_Time"].ToString());
                }
                if (row["MR_IsRepeat"] != null && row["MR_IsRepeat"].ToString() != "") {
                    model.MR_IsRepeat = int.Parse(row["MR_IsRepeat"].ToString());
                }
                if (row["MR_Frequency"] != null && row["MR_Frequency"].ToString() != "") {
                    model.MR_Frequency = int.Parse(row["MR_Frequency"].ToString());
                }
                if (row["MT_TimeMode"] != null && row["MT_TimeMode"].ToString() != "") {
                    model.MT_TimeMode = int.Parse(row["MT_TimeMode"].ToString());
                }
                if (row["MT_TimeModeOption"] != null && row["MT_TimeModeOption"].ToString() != "") {
                    model.MT_TimeModeOption = int.Parse(row["MT_TimeModeOption"].ToString());
                }
                if (row["MT_TimeModeVal1"] != null) {
                    model.MT_TimeModeVal1 = row["MT_TimeModeVal1"].ToString();
                }
                if (row["MT_TimeModeVal2"] != null) {
                    model.MT_TimeModeVal2 = row["MT_TimeModeVal2"].ToString();
                }
                if (row["MT_TimeModeVal3"] != null) {
                    model.MT_TimeModeVal3 = row["MT_TimeModeVal3"].ToString();
                }
                if (row["MT_CalendarType"] != null && row["MT_CalendarType"].ToString() != "") {
                    model.MT_CalendarType = int.Parse(row["MT_CalendarType"].ToString());
                }
                if (row["MR_RepeatRange"] != null && row["MR_RepeatRange"].ToString() != "") {
                    model.MR_RepeatRange = DateTime.Parse(row["MR_RepeatRange"].ToString());
                }
                if (row["MR_RepeatRangeOption"] != null && row["MR_RepeatRangeOption"].ToString() != "") {
                    model.MR_RepeatRangeOption = int.Parse(row["MR_RepeatRangeOption"].ToString());
                }
                if (row["MR_RepeatRangeVal"] != null) {
                    model.MR_RepeatRangeVal = row["MR_RepeatRangeVal"].ToString();
                }
                if (row["MR_MailCode"] != null) {
                    model.MR_MailCode = row["MR_MailCode"].ToString();
                }
                if (row["MR_MobilCode"] != null) {
                    model.MR_MobilCode = row["MR_MobilCode"].ToString();
                }
                if (row["MR_MailContent"] != null) {
                    model.MR_MailContent = row["MR_MailContent"].ToString();
                }
                if (row["MR_SMSContent"] != null) {
                    model.MR_SMSContent = row["MR_SMSContent"].ToString();
                }
                if (row["MR_MsgContent"] != null) {
                    model.MR_MsgContent = row["MR_MsgContent"].ToString();
                }
                if (row["MT_NotesBefore"] != null) {
                    model.MT_NotesBefore = row["MT_NotesBefore"].ToString();
                }
                if (row["MT_Decide"] != null) {
                    model.MT_Decide = row["MT_Decide"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// Returns every row when strWhere is blank. strWhere must not be null, because it is
        /// trimmed. It is inserted after WHERE without any change.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MT_Code,MT_Tite,MT_Addr,MT_StartDate,MT_EndDate,MT_Type,MT_TStartDate,MT_IsCancel,MT_Priority,MT_Maker,MT_MakeDate,MT_SponsorDept,MT_Compere,MT_ParticipantDept,MT_OtherPersons,MT_Content,MT_MRID,MT_MRName,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MT_TimeMode,MT_TimeModeOption,MT_TimeModeVal1,MT_TimeModeVal2,MT_TimeModeVal3,MT_CalendarType,MR_RepeatRange,MR_RepeatRangeOption,MR_RepeatRangeVal,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent,MT_NotesBefore,MT_Decide ");
            strSql.Append(" FROM TB_Meetings ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no row limit. filedOrder is always appended after "order by", so
        /// it must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MT_Code,MT_Tite,MT_Addr,MT_StartDate,MT_EndDate,MT_Type,MT_TStartDate,MT_IsCancel,MT_Priority,MT_Maker,MT_MakeDate,MT_SponsorDept,MT_Compere,MT_ParticipantDept,MT_OtherPersons,MT_Content,MT_MRID,MT_MRName,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MT_TimeMode,MT_TimeModeOption,MT_TimeModeVal1,MT_TimeModeVal2,MT_TimeModeVal3,MT_CalendarType,MR_RepeatRange,MR_RepeatRangeOption,MR_RepeatRangeVal,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent,MT_NotesBefore,MT_Decide ");
            strSql.Append(" FROM TB_Meetings ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Counts the rows that match strWhere, or all rows when strWhere is blank. Returns 0 only
        /// if GetSingle yields null.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Meetings ");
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
        /// Pages over TB_Meetings only, without the person columns. The Row numbering follows the
        /// same rules as the state queries. The default order here is MT_Code descending, not start
        /// date.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby and strWhere must not be null, because both are trimmed before the empty
            // check.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MT_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Meetings T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // startIndex and endIndex are 1-based and inclusive. When startIndex is greater than
            // endIndex, the result is empty.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Builds two computed columns that the paged state queries and GetMeetingPerson append
        /// after their own select list. They depend on the outer table having the alias T. Each
        /// column gathers the meeting's attendees from TB_MeetingPerson into one string, with ';'
        /// between the values.
        /// </summary>
        private string PersonColumns() {
            StringBuilder strSql = new StringBuilder();
            // The "for xml path('')" clause joins the rows into one string, and stuff(...,1,1,'')
            // drops the leading ';'. For example, names A and B give ";A;B", which becomes "A;B".
            // A meeting with no attendees gets NULL rather than an empty string.
            strSql.Append("(SELECT stuff((select ';'+P.PS_Name from TB_MeetingPerson M inner join TB_Person P on P.PS_Code=M.MP_Person where M.MP_Meeting=T.MT_Code for xml path('')),1,1,'')) AS MT_PersonNames, ");
            // The person codes are cast to nvarchar(20) so they can be joined with ';'. The order
            // of the IDs is not tied to the order of the names, because neither subquery has an
            // order by.
            strSql.Append("(SELECT stuff((select ';'+cast(M.MP_Person as nvarchar(20)) from TB_MeetingPerson M where M.MP_Meeting=T.MT_Code for xml path('')),1,1,'')) AS MT_PersonIDs ");
            return strSql.ToString();
        }
        /// <summary>
        /// Shared paging query for the three meeting states. strState must be a complete boolean
        /// condition on T. It always follows WHERE, and strWhere is appended with AND. The result
        /// has every TB_Meetings column, plus Row and the two person columns.
        /// </summary>
        private DataSet GetListStateByPage(string strState, string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby is prefixed with "T.", so its first column must belong to TB_Meetings.
                // When orderby is empty or whitespace, the newest start date comes first. orderby
                // must not be null, because Trim is called on it.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MT_StartDate desc");
            }
            strSql.Append(")AS Row, T.*, ");
            strSql.Append(PersonColumns());
            strSql.Append(" from TB_Meetings T WHERE " + strState);
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER starts at 1 and BETWEEN includes both ends. So startIndex 11 and endIndex
            // 20 return rows 11 to 20, which is up to 10 rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Meetings whose start is strictly after the database server's current time. Rows with a
        /// NULL MT_StartDate never match.
        /// </summary>
        public DataSet GetListOpeningByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            return GetListStateByPage("T.MT_StartDate>getdate()", strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// Meetings whose end is strictly before the server time. Rows with a NULL MT_EndDate never
        /// match.
        /// </summary>
        public DataSet GetListOpenedByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            return GetListStateByPage("T.MT_EndDate<getdate()", strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// Meetings in progress, with both bounds inclusive. A meeting that starts or ends exactly
        /// at getdate() is counted here, not as upcoming or finished.
        /// </summary>
        public DataSet GetListOpenByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            return GetListStateByPage("T.MT_StartDate<=getdate() AND T.MT_EndDate>=getdate()", strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// Returns at most one row: the meeting code with its joined person names and IDs. No row
        /// comes back when the code does not exist.
        /// </summary>
        public DataSet GetMeetingPerson(string MT_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT T.MT_Code, ");
            strSql.Append(PersonColumns());
            strSql.Append(" from TB_Meetings T WHERE T.MT_Code=@MT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Code", SqlDbType.Int,4)			};
            // The code arrives as a string. int.Parse throws FormatException on empty or
            // non-numeric text, and OverflowException outside the Int32 range.
            parameters[0].Value = int.Parse(MT_Code);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

    }
}
