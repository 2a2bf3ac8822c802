using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinRemind, keyed by BR_Code. BR_Bulletin holds a bulletin's code.
    /// </summary>
    public class BulletinRemind {
        public BulletinRemind() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BR_Code", "TB_BulletinRemind");
        }

        public bool Exists(int BR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinRemind");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// BR_Code is not inserted. The trailing select returns the generated key in the same call,
        /// and a null result is returned as 0.
        /// </summary>
        public int Add(Ixtalix.Model.BulletinRemind model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinRemind(");
            strSql.Append("BR_Bulletin,BR_Mode,BR_Time,BR_IsRepeat,BR_Frequency,BR_MailCode,BR_MobilCode,BR_MailContent,BR_SMSContent,BR_MsgContent)");
            strSql.Append(" values (");
            strSql.Append("@BR_Bulletin,@BR_Mode,@BR_Time,@BR_IsRepeat,@BR_Frequency,@BR_MailCode,@BR_MobilCode,@BR_MailContent,@BR_SMSContent,@BR_MsgContent)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Bulletin", SqlDbType.Int,4),
					new SqlParameter("@BR_Mode", SqlDbType.Int,4),
					new SqlParameter("@BR_Time", SqlDbType.DateTime),
					new SqlParameter("@BR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@BR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@BR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@BR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@BR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@BR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@BR_MsgContent", SqlDbType.NVarChar)};
            // Every model string must be non-null. A null Value leaves the parameter unsupplied
            // and the insert fails, while DBNull.Value stores NULL. The content parameters have no
            // declared size, so their length follows the value.
            parameters[0].Value = model.BR_Bulletin;
            parameters[1].Value = model.BR_Mode;
            parameters[2].Value = model.BR_Time;
            parameters[3].Value = model.BR_IsRepeat;
            parameters[4].Value = model.BR_Frequency;
            parameters[5].Value = model.BR_MailCode;
            parameters[6].Value = model.BR_MobilCode;
            parameters[7].Value = model.BR_MailContent;
            parameters[8].Value = model.BR_SMSContent;
            parameters[9].Value = model.BR_MsgContent;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All ten columns are written, so a partly filled model clears the others. Returns false
        /// when BR_Code matches no row.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinRemind model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinRemind set ");
            strSql.Append("BR_Bulletin=@BR_Bulletin,");
            strSql.Append("BR_Mode=@BR_Mode,");
            strSql.Append("BR_Time=@BR_Time,");
            strSql.Append("BR_IsRepeat=@BR_IsRepeat,");
            strSql.Append("BR_Frequency=@BR_Frequency,");
            strSql.Append("BR_MailCode=@BR_MailCode,");
            strSql.Append("BR_MobilCode=@BR_MobilCode,");
            strSql.Append("BR_MailContent=@BR_MailContent,");
            strSql.Append("BR_SMSContent=@BR_SMSContent,");
            strSql.Append("BR_MsgContent=@BR_MsgContent");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Bulletin", SqlDbType.Int,4),
					new SqlParameter("@BR_Mode", SqlDbType.Int,4),
					new SqlParameter("@BR_Time", SqlDbType.DateTime),
					new SqlParameter("@BR_IsRepeat", SqlDbType.Int,4),
					new SqlParameter("@BR_Frequency", SqlDbType.Int,4),
					new SqlParameter("@BR_MailCode", SqlDbType.NVarChar,100),
					new SqlParameter("@BR_MobilCode", SqlDbType.NVarChar,50),
					new SqlParameter("@BR_MailContent", SqlDbType.NVarChar),
					new SqlParameter("@BR_SMSContent", SqlDbType.NVarChar),
					new SqlParameter("@BR_MsgContent", SqlDbType.NVarChar),
					new SqlParameter("@BR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BR_Bulletin;
            parameters[1].Value = model.BR_Mode;
            parameters[2].Value = model.BR_Time;
            parameters[3].Value = model.BR_IsRepeat;
            parameters[4].Value = model.BR_Frequency;
            parameters[5].Value = model.BR_MailCode;
            parameters[6].Value = model.BR_MobilCode;
            parameters[7].Value = model.BR_MailContent;
            parameters[8].Value = model.BR_SMSContent;
            parameters[9].Value = model.BR_MsgContent;
            parameters[10].Value = model.BR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinRemind ");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string BR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinRemind ");
            // BR_Codelist goes inside in(...) as written, so it must be comma-separated codes.
            // Returns true if any row was deleted.
            strSql.Append(" where BR_Code in (" + BR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.BulletinRemind GetModel(int BR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BR_Code,BR_Bulletin,BR_Mode,BR_Time,BR_IsRepeat,BR_Frequency,BR_MailCode,BR_MobilCode,BR_MailContent,BR_SMSContent,BR_MsgContent from TB_BulletinRemind ");
            strSql.Append(" where BR_Code=@BR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BR_Code;

            Ixtalix.Model.BulletinRemind model = new Ixtalix.Model.BulletinRemind();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Absence is reported as null rather than as an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Indexing a DataRow gives DBNull.Value for SQL NULL, which converts to an empty string.
        /// NULL numbers and times are skipped and keep the model defaults, while NULL text becomes
        /// an empty string. Dates are parsed in the current culture, the same one ToString used.
        /// </summary>
        public Ixtalix.Model.BulletinRemind DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinRemind model = new Ixtalix.Model.BulletinRemind();
            if (row != null) {
                if (row["BR_Code"] != null && row["BR_Code"].ToString() != "") {
                    model.BR_Code = int.Parse(row["BR_Code"].ToString());
                }
                if (row["BR_Bulletin"] != null && row["BR_Bulletin"].ToString() != "") {
                    model.BR_Bulletin = int.Parse(row["BR_Bulletin"].ToString());
                }
                if (row["BR_Mode"] != null && row["BR_Mode"].ToString() != "") {
                    model.BR_Mode = int.Parse(row["BR_Mode"].ToString());
                }
                if (row["BR_Time"] != null && row["BR_Time"].ToString() != "") {
                    model.BR_Time = DateTime.Parse(row["BR_Time"].ToString());
                }
                if (row["BR_IsRepeat"] != null && row["BR_IsRepeat"].ToString() != "") {
                    model.BR_IsRepeat = int.Parse(row["BR_IsRepeat"].ToString());
                }
                if (row["BR_Frequency"] != null && row["BR_Frequency"].ToString() != "") {
                    model.BR_Frequency = int.Parse(row["BR_Frequency"].ToString());
                }
                if (row["BR_MailCode"] != null) {
                    model.BR_MailCode = row["BR_MailCode"].ToString();
                }
                if (row["BR_MobilCode"] != null) {
                    model.BR_MobilCode = row["BR_MobilCode"].ToString();
                }
                if (row["BR_MailContent"] != null) {
                    model.BR_MailContent = row["BR_MailContent"].ToString();
                }
                if (row["BR_SMSContent"] != null) {
                    model.BR_SMSContent = row["BR_SMSContent"].ToString();
                }
                if (row["BR_MsgContent"] != null) {
                    model.BR_MsgContent = row["BR_MsgContent"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null because it is trimmed. A blank value returns the whole table.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BR_Code,BR_Bulletin,BR_Mode,BR_Time,BR_IsRepeat,BR_Frequency,BR_MailCode,BR_MobilCode,BR_MailContent,BR_SMSContent,BR_MsgContent ");
            strSql.Append(" FROM TB_BulletinRemind ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns all rows. filedOrder is always appended after "order
            // by", so it must name at least one column.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BR_Code,BR_Bulletin,BR_Mode,BR_Time,BR_IsRepeat,BR_Frequency,BR_MailCode,BR_MobilCode,BR_MailContent,BR_SMSContent,BR_MsgContent ");
            strSql.Append(" FROM TB_BulletinRemind ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinRemind ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // count(1) always yields one row, so the 0 branch applies only when no value comes
            // back.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// ROW_NUMBER starts at 1 and BETWEEN is inclusive, so startIndex 1 and endIndex 20 return
        /// the first twenty rows. The filter runs before numbering, so the positions count matching
        /// rows only.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby is prefixed with "T.", so it must start with a TB_BulletinRemind column.
                // When it is blank, rows are numbered by the highest BR_Code first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinRemind T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
