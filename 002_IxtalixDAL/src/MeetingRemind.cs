using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MeetingRemind rows keyed by MR_Code. Insert, update and both selects list
    /// the same ten data columns in the same order. A column change must touch the SQL text, the
    /// parameter array and the index assignments together.
    /// </summary>
    public class MeetingRemind {
        public MeetingRemind() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MR_Code", "TB_MeetingRemind");
        }

        public bool Exists(int MR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MeetingRemind");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Reports success only. The new MR_Code selected after the insert is discarded.
        /// </summary>
        public bool Add(Ixtalix.Model.MeetingRemind model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MeetingRemind(");
            strSql.Append("MR_Meeting,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent)");
            strSql.Append(" values (");
            strSql.Append("@MR_Meeting,@MR_Mode,@MR_Time,@MR_IsRepeat,@MR_Frequency,@MR_MailCode,@MR_MobilCode,@MR_MailContent,@MR_SMSContent,@MR_MsgContent)");
            strSql.Append(";select @@IDENTITY");
            // The index assignments below depend on this array's order. A shifted index hands a
            // value to a different named parameter.
            SqlParameter[] parameters = {
					new SqlParameter("@MR_Meeting", SqlDbType.Int,4),
					new SqlParameter("@MR_Mode", SqlDbType.Int,4),
					new SqlParameter("@MR_Time", SqlDbType.DateTime),
					new SqlParameter("@MR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@MR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@MR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@MR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@MR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_MsgContent", SqlDbType.NVarChar)};
            parameters[0].Value = model.MR_Meeting;
            parameters[1].Value = model.MR_Mode;
            parameters[2].Value = model.MR_Time;
            parameters[3].Value = model.MR_IsRepeat;
            parameters[4].Value = model.MR_Frequency;
            // A null string property leaves a parameter with no value, and SqlClient then reports
            // it as not supplied. Only DBNull.Value sends SQL NULL.
            parameters[5].Value = model.MR_MailCode;
            parameters[6].Value = model.MR_MobilCode;
            parameters[7].Value = model.MR_MailContent;
            parameters[8].Value = model.MR_SMSContent;
            parameters[9].Value = model.MR_MsgContent;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Returns false when no row has model.MR_Code. All ten data columns are replaced.
        /// </summary>
        public bool Update(Ixtalix.Model.MeetingRemind model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MeetingRemind set ");
            strSql.Append("MR_Meeting=@MR_Meeting,");
            strSql.Append("MR_Mode=@MR_Mode,");
            strSql.Append("MR_Time=@MR_Time,");
            strSql.Append("MR_IsRepeat=@MR_IsRepeat,");
            strSql.Append("MR_Frequency=@MR_Frequency,");
            strSql.Append("MR_MailCode=@MR_MailCode,");
            strSql.Append("MR_MobilCode=@MR_MobilCode,");
            strSql.Append("MR_MailContent=@MR_MailContent,");
            strSql.Append("MR_SMSContent=@MR_SMSContent,");
            strSql.Append("MR_MsgContent=@MR_MsgContent");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MR_Meeting", SqlDbType.Int,4),
					new SqlParameter("@MR_Mode", SqlDbType.Int,4),
					new SqlParameter("@MR_Time", SqlDbType.DateTime),
					new SqlParameter("@MR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@MR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@MR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@MR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@MR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_MsgContent", SqlDbType.NVarChar),
					new SqlParameter("@MR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MR_Meeting;
            parameters[1].Value = model.MR_Mode;
            parameters[2].Value = model.MR_Time;
            parameters[3].Value = model.MR_IsRepeat;
            parameters[4].Value = model.MR_Frequency;
            parameters[5].Value = model.MR_MailCode;
            parameters[6].Value = model.MR_MobilCode;
            parameters[7].Value = model.MR_MailContent;
            parameters[8].Value = model.MR_SMSContent;
            parameters[9].Value = model.MR_MsgContent;
            // MR_Code is the last parameter because it belongs to the where clause, not the set
            // list.
            parameters[10].Value = model.MR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingRemind ");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The value becomes raw text inside IN (...), so it must be comma-separated integers. An
        /// empty value breaks the statement.
        /// </summary>
        public bool DeleteList(string MR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingRemind ");
            strSql.Append(" where MR_Code in (" + MR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MeetingRemind GetModel(int MR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MR_Code,MR_Meeting,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent from TB_MeetingRemind ");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MR_Code;

            Ixtalix.Model.MeetingRemind model = new Ixtalix.Model.MeetingRemind();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL numeric and time columns print as "" and are skipped, so they keep the model's
        /// defaults. The string columns are always assigned, so a NULL there becomes "".
        /// </summary>
        public Ixtalix.Model.MeetingRemind DataRowToModel(DataRow row) {
            Ixtalix.Model.MeetingRemind model = new Ixtalix.Model.MeetingRemind();
            if (row != null) {
                if (row["MR_Code"] != null && row["MR_Code"].ToString() != "") {
                    model.MR_Code = int.Parse(row["MR_Code"].ToString());
                }
                if (row["MR_Meeting"] != null && row["MR_Meeting"].ToString() != "") {
                    model.MR_Meeting = int.Parse(row["MR_Meeting"].ToString());
                }
                if (row["MR_Mode"] != null && row["MR_Mode"].ToString() != "") {
                    model.MR_Mode = int.Parse(row["MR_Mode"].ToString());
                }
                if (row["MR_Time"] != null && row["MR_Time"].ToString() != "") {
                    // MR_Time is turned to text and parsed back in the current culture. The
                    // default format has no fraction of a second, so 10:15:30.500 reads back as
                    // 10:15:30.
                    model.MR_Time = DateTime.Parse(row["MR_Time"].ToString());
                }
                if (row["MR_IsRepeat"] != null && row["MR_IsRepeat"].ToString() != "") {
                    model.MR_IsRepeat = int.Parse(row["MR_IsRepeat"].ToString());
                }
                if (row["MR_Frequency"] != null && row["MR_Frequency"].ToString() != "") {
                    model.MR_Frequency = int.Parse(row["MR_Frequency"].ToString());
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
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MR_Code,MR_Meeting,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent ");
            strSql.Append(" FROM TB_MeetingRemind ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns every matching row. filedOrder must be non-empty,
            // because "order by" is always appended.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MR_Code,MR_Meeting,MR_Mode,MR_Time,MR_IsRepeat,MR_Frequency,MR_MailCode,MR_MobilCode,MR_MailContent,MR_SMSContent,MR_MsgContent ");
            strSql.Append(" FROM TB_MeetingRemind ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A blank strWhere counts all reminders; a null one throws on Trim.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MeetingRemind ");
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
            // "T." goes before orderby, so the text must start with a column of TB_MeetingRemind.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // A blank orderby sorts by highest MR_Code first.
                strSql.Append("order by T.MR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MeetingRemind T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row is 1-based and BETWEEN includes both ends. For example, startIndex 21 and
            // endIndex 30 return the third page of ten.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

    }
}
