using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AssignRemind rows keyed by TR_Code. The SQL text, parameter array and
    /// model properties name the same ten data columns and must change together.
    /// </summary>
    public class AssignRemind {
        public AssignRemind() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TR_Code", "TB_AssignRemind");
        }

        public bool Exists(int TR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AssignRemind");
            strSql.Append(" where TR_Code=@TR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AssignRemind model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AssignRemind(");
            strSql.Append("TR_Task,TR_Mode,TR_Time,TR_IsRepeat,TR_Frequency,TR_MailCode,TR_MobilCode,TR_MailContent,TR_SMSContent,TR_MsgContent)");
            strSql.Append(" values (");
            strSql.Append("@TR_Task,@TR_Mode,@TR_Time,@TR_IsRepeat,@TR_Frequency,@TR_MailCode,@TR_MobilCode,@TR_MailContent,@TR_SMSContent,@TR_MsgContent)");
            // Returns the new row's identity. @@IDENTITY is numeric, which is why Convert.ToInt32
            // is used rather than a cast.
            strSql.Append(";select @@IDENTITY");
            // Values are assigned by index below, so the array order and the assignments must move
            // together. The SQL itself binds by name.
            SqlParameter[] parameters = {
					new SqlParameter("@TR_Task", SqlDbType.Int,4),
					new SqlParameter("@TR_Mode", SqlDbType.Int,4),
					new SqlParameter("@TR_Time", SqlDbType.DateTime),
					new SqlParameter("@TR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@TR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@TR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@TR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@TR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@TR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@TR_MsgContent", SqlDbType.NVarChar)};
            parameters[0].Value = model.TR_Task;
            parameters[1].Value = model.TR_Mode;
            // TR_Time must fall inside the SQL datetime range. An unset DateTime (year 1) fails
            // when the command runs.
            parameters[2].Value = model.TR_Time;
            parameters[3].Value = model.TR_IsRepeat;
            parameters[4].Value = model.TR_Frequency;
            // SqlClient sends at most the declared size, so a mail code over 100 characters or a
            // mobile code over 50 is cut. Parameters without a size take the value's length.
            // String properties must be non-null, because a null Value counts as a missing
            // parameter, not SQL NULL.
            parameters[5].Value = model.TR_MailCode;
            parameters[6].Value = model.TR_MobilCode;
            parameters[7].Value = model.TR_MailContent;
            parameters[8].Value = model.TR_SMSContent;
            parameters[9].Value = model.TR_MsgContent;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result from GetSingle becomes 0, so 0 means no id was read back.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All ten columns are written from the model, including empty texts, so fill it completely
        /// or load it first. Returns false when TR_Code matches no row.
        /// </summary>
        public bool Update(Ixtalix.Model.AssignRemind model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AssignRemind set ");
            strSql.Append("TR_Task=@TR_Task,");
            strSql.Append("TR_Mode=@TR_Mode,");
            strSql.Append("TR_Time=@TR_Time,");
            strSql.Append("TR_IsRepeat=@TR_IsRepeat,");
            strSql.Append("TR_Frequency=@TR_Frequency,");
            strSql.Append("TR_MailCode=@TR_MailCode,");
            strSql.Append("TR_MobilCode=@TR_MobilCode,");
            strSql.Append("TR_MailContent=@TR_MailContent,");
            strSql.Append("TR_SMSContent=@TR_SMSContent,");
            strSql.Append("TR_MsgContent=@TR_MsgContent");
            strSql.Append(" where TR_Code=@TR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TR_Task", SqlDbType.Int,4),
					new SqlParameter("@TR_Mode", SqlDbType.Int,4),
					new SqlParameter("@TR_Time", SqlDbType.DateTime),
					new SqlParameter("@TR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@TR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@TR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@TR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@TR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@TR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@TR_MsgContent", SqlDbType.NVarChar),
					new SqlParameter("@TR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TR_Task;
            parameters[1].Value = model.TR_Mode;
            parameters[2].Value = model.TR_Time;
            parameters[3].Value = model.TR_IsRepeat;
            parameters[4].Value = model.TR_Frequency;
            parameters[5].Value = model.TR_MailCode;
            parameters[6].Value = model.TR_MobilCode;
            parameters[7].Value = model.TR_MailContent;
            parameters[8].Value = model.TR_SMSContent;
            parameters[9].Value = model.TR_MsgContent;
            parameters[10].Value = model.TR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignRemind ");
            strSql.Append(" where TR_Code=@TR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string TR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignRemind ");
            // TR_Codelist is inserted verbatim as comma-separated integers, for example "4,9". An
            // empty list gives "in ()", which is a syntax error.
            strSql.Append(" where TR_Code in (" + TR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns only the first matching row, or null when none exists.
        /// </summary>
        public Ixtalix.Model.AssignRemind GetModel(int TR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TR_Code,TR_Task,TR_Mode,TR_Time,TR_IsRepeat,TR_Frequency,TR_MailCode,TR_MobilCode,TR_MailContent,TR_SMSContent,TR_MsgContent from TB_AssignRemind ");
            strSql.Append(" where TR_Code=@TR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TR_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. Numeric columns holding NULL print as "" and are
        /// skipped, leaving defaults.
        /// </summary>
        public Ixtalix.Model.AssignRemind DataRowToModel(DataRow row) {
            Ixtalix.Model.AssignRemind model = new Ixtalix.Model.AssignRemind();
            if (row != null) {
                if (row["TR_Code"] != null && row["TR_Code"].ToString() != "") {
                    model.TR_Code = int.Parse(row["TR_Code"].ToString());
                }
                if (row["TR_Task"] != null && row["TR_Task"].ToString() != "") {
                    model.TR_Task = int.Parse(row["TR_Task"].ToString());
                }
                if (row["TR_Mode"] != null && row["TR_Mode"].ToString() != "") {
                    model.TR_Mode = int.Parse(row["TR_Mode"].ToString());
                }
                if (row["TR_Time"] != null && row["TR_Time"].ToString() != "") {
                    // ToString and DateTime.Parse both use the current culture, so the text
                    // round-trips. The default format drops fractional seconds, so the model can
                    // differ from the stored time by under a second.
                    model.TR_Time = DateTime.Parse(row["TR_Time"].ToString());
                }
                if (row["TR_IsRepeat"] != null && row["TR_IsRepeat"].ToString() != "") {
                    model.TR_IsRepeat = int.Parse(row["TR_IsRepeat"].ToString());
                }
                if (row["TR_Frequency"] != null && row["TR_Frequency"].ToString() != "") {
                    model.TR_Frequency = int.Parse(row["TR_Frequency"].ToString());
                }
                // DBNull is not null, so these checks always pass, and a NULL text column becomes
                // "" rather than null.
                if (row["TR_MailCode"] != null) {
                    model.TR_MailCode = row["TR_MailCode"].ToString();
                }
                if (row["TR_MobilCode"] != null) {
                    model.TR_MobilCode = row["TR_MobilCode"].ToString();
                }
                if (row["TR_MailContent"] != null) {
                    model.TR_MailContent = row["TR_MailContent"].ToString();
                }
                if (row["TR_SMSContent"] != null) {
                    model.TR_SMSContent = row["TR_SMSContent"].ToString();
                }
                if (row["TR_MsgContent"] != null) {
                    model.TR_MsgContent = row["TR_MsgContent"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TR_Code,TR_Task,TR_Mode,TR_Time,TR_IsRepeat,TR_Frequency,TR_MailCode,TR_MobilCode,TR_MailContent,TR_SMSContent,TR_MsgContent ");
            strSql.Append(" FROM TB_AssignRemind ");
            // strWhere must not be null because Trim would throw. Blank means every row.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less means no limit. filedOrder is required because "order by" is
            // always appended.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TR_Code,TR_Task,TR_Mode,TR_Time,TR_IsRepeat,TR_Frequency,TR_MailCode,TR_MobilCode,TR_MailContent,TR_SMSContent,TR_MsgContent ");
            strSql.Append(" FROM TB_AssignRemind ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AssignRemind ");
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
        /// Row numbers start at 1 and both bounds are inclusive, so 1 and 25 return the first 25
        /// rows. orderby gains a "T." prefix, and blank falls back to TR_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AssignRemind T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
