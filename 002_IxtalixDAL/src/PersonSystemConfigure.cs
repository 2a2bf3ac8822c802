using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_PersonSystemConfigure. Every row is keyed by the integer PSC_Code, and
    /// each method opens its own call through DbHelperSQL.
    /// </summary>
    public class PersonSystemConfigure {
        public PersonSystemConfigure() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("PSC_Code", "TB_PersonSystemConfigure");
        }

        public bool Exists(int PSC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_PersonSystemConfigure");
            strSql.Append(" where PSC_Code=@PSC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@PSC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PSC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// PSC_Code is written from the model and not generated here, so the caller must supply a
        /// code that is not already in use. The method returns true only when the insert affected
        /// at least one row.
        /// </summary>
        public bool Add(Ixtalix.Model.PersonSystemConfigure model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_PersonSystemConfigure(");
            strSql.Append("PSC_Code,PSC_EMail,PSC_Smtp,PSC_SmtpPort,PSC_Pop3,PSC_Pop3Port,PSC_MailUserName,PSC_MailPassword,PSC_IsSSL,PSC_GoogleAccount,PSC_GooglePassword,PSC_SysTheme,PSC_Language,PSC_System)");
            strSql.Append(" values (");
            strSql.Append("@PSC_Code,@PSC_EMail,@PSC_Smtp,@PSC_SmtpPort,@PSC_Pop3,@PSC_Pop3Port,@PSC_MailUserName,@PSC_MailPassword,@PSC_IsSSL,@PSC_GoogleAccount,@PSC_GooglePassword,@PSC_SysTheme,@PSC_Language,@PSC_System)");
            SqlParameter[] parameters = {
					new SqlParameter("@PSC_Code", SqlDbType.Int,4),
					new SqlParameter("@PSC_EMail", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_Smtp", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_SmtpPort", SqlDbType.Int,4),
					new SqlParameter("@PSC_Pop3", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_Pop3Port", SqlDbType.Int,4),
					new SqlParameter("@PSC_MailUserName", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_MailPassword", SqlDbType.NVarChar,200),
					new SqlParameter("@PSC_IsSSL", SqlDbType.Int,4),
					new SqlParameter("@PSC_GoogleAccount", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_GooglePassword", SqlDbType.NVarChar,200),
					new SqlParameter("@PSC_SysTheme", SqlDbType.NVarChar,50),
					new SqlParameter("@PSC_Language", SqlDbType.NVarChar,50),
					new SqlParameter("@PSC_System", SqlDbType.NVarChar,50)};
            // Each index must match the position of its parameter in the array above. SqlClient
            // binds parameters by name, but these assignments go by position.
            parameters[0].Value = model.PSC_Code;
            parameters[1].Value = model.PSC_EMail;
            parameters[2].Value = model.PSC_Smtp;
            parameters[3].Value = model.PSC_SmtpPort;
            parameters[4].Value = model.PSC_Pop3;
            parameters[5].Value = model.PSC_Pop3Port;
            parameters[6].Value = model.PSC_MailUserName;
            parameters[7].Value = model.PSC_MailPassword;
            parameters[8].Value = model.PSC_IsSSL;
            parameters[9].Value = model.PSC_GoogleAccount;
            parameters[10].Value = model.PSC_GooglePassword;
            parameters[11].Value = model.PSC_SysTheme;
            parameters[12].Value = model.PSC_Language;
            parameters[13].Value = model.PSC_System;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Every column except PSC_Code is overwritten, including the two password columns, so the
        /// model must carry all current values. The method returns false when no row has the given
        /// PSC_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.PersonSystemConfigure model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_PersonSystemConfigure set ");
            strSql.Append("PSC_EMail=@PSC_EMail,");
            strSql.Append("PSC_Smtp=@PSC_Smtp,");
            strSql.Append("PSC_SmtpPort=@PSC_SmtpPort,");
            strSql.Append("PSC_Pop3=@PSC_Pop3,");
            strSql.Append("PSC_Pop3Port=@PSC_Pop3Port,");
            strSql.Append("PSC_MailUserName=@PSC_MailUserName,");
            strSql.Append("PSC_MailPassword=@PSC_MailPassword,");
            strSql.Append("PSC_IsSSL=@PSC_IsSSL,");
            strSql.Append("PSC_GoogleAccount=@PSC_GoogleAccount,");
            strSql.Append("PSC_GooglePassword=@PSC_GooglePassword,");
            strSql.Append("PSC_SysTheme=@PSC_SysTheme,");
            strSql.Append("PSC_Language=@PSC_Language,");
            strSql.Append("PSC_System=@PSC_System");
            strSql.Append(" where PSC_Code=@PSC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PSC_EMail", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_Smtp", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_SmtpPort", SqlDbType.Int,4),
					new SqlParameter("@PSC_Pop3", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_Pop3Port", SqlDbType.Int,4),
					new SqlParameter("@PSC_MailUserName", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_MailPassword", SqlDbType.NVarChar,200),
					new SqlParameter("@PSC_IsSSL", SqlDbType.Int,4),
					new SqlParameter("@PSC_GoogleAccount", SqlDbType.NVarChar,100),
					new SqlParameter("@PSC_GooglePassword", SqlDbType.NVarChar,200),
					new SqlParameter("@PSC_SysTheme", SqlDbType.NVarChar,50),
					new SqlParameter("@PSC_Language", SqlDbType.NVarChar,50),
					new SqlParameter("@PSC_System", SqlDbType.NVarChar,50),
					new SqlParameter("@PSC_Code", SqlDbType.Int,4)};
            // PSC_Code sits last in this array, so these indexes are shifted by one compared with
            // Add.
            parameters[0].Value = model.PSC_EMail;
            parameters[1].Value = model.PSC_Smtp;
            parameters[2].Value = model.PSC_SmtpPort;
            parameters[3].Value = model.PSC_Pop3;
            parameters[4].Value = model.PSC_Pop3Port;
            parameters[5].Value = model.PSC_MailUserName;
            parameters[6].Value = model.PSC_MailPassword;
            parameters[7].Value = model.PSC_IsSSL;
            parameters[8].Value = model.PSC_GoogleAccount;
            parameters[9].Value = model.PSC_GooglePassword;
            parameters[10].Value = model.PSC_SysTheme;
            parameters[11].Value = model.PSC_Language;
            parameters[12].Value = model.PSC_System;
            parameters[13].Value = model.PSC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The method returns false when no row had that code, so deleting a missing code is not an
        /// error.
        /// </summary>
        public bool Delete(int PSC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_PersonSystemConfigure ");
            strSql.Append(" where PSC_Code=@PSC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PSC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PSC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// PSC_Codelist is placed inside the IN (...) list as written, so it must be a
        /// comma-separated list of integer codes such as "3,7,12". An empty string produces "in
        /// ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string PSC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_PersonSystemConfigure ");
            strSql.Append(" where PSC_Code in (" + PSC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// TOP 1 limits the result to a single row. The method returns null when the code is not
        /// found, rather than an empty model.
        /// </summary>
        public Ixtalix.Model.PersonSystemConfigure GetModel(int PSC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 PSC_Code,PSC_EMail,PSC_Smtp,PSC_SmtpPort,PSC_Pop3,PSC_Pop3Port,PSC_MailUserName,PSC_MailPassword,PSC_IsSSL,PSC_GoogleAccount,PSC_GooglePassword,PSC_SysTheme,PSC_Language,PSC_System from TB_PersonSystemConfigure ");
            strSql.Append(" where PSC_Code=@PSC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PSC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PSC_Code;

            Ixtalix.Model.PersonSystemConfigure model = new Ixtalix.Model.PersonSystemConfigure();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DataRow's indexer returns DBNull.Value rather than null for a NULL column, so the null
        /// checks below always pass. A NULL text column therefore becomes an empty string. A null
        /// row returns a model holding only default values.
        /// </summary>
        public Ixtalix.Model.PersonSystemConfigure DataRowToModel(DataRow row) {
            Ixtalix.Model.PersonSystemConfigure model = new Ixtalix.Model.PersonSystemConfigure();
            if (row != null) {
                // DBNull.ToString() is empty, so a NULL integer column leaves the model's default
                // value in place. Any non-empty text that is not an integer makes int.Parse throw
                // a FormatException.
                if (row["PSC_Code"] != null && row["PSC_Code"].ToString() != "") {
                    model.PSC_Code = int.Parse(row["PSC_Code"].ToString());
                }
                if (row["PSC_EMail"] != null) {
                    model.PSC_EMail = row["PSC_EMail"].ToString();
                }
                if (row["PSC_Smtp"] != null) {
                    model.PSC_Smtp = row["PSC_Smtp"].ToString();
                }
                if (row["PSC_SmtpPort"] != null && row["PSC_SmtpPort"].ToString() != "") {
                    model.PSC_SmtpPort = int.Parse(row["PSC_SmtpPort"].ToString());
                }
                if (row["PSC_Pop3"] != null) {
                    model.PSC_Pop3 = row["PSC_Pop3"].ToString();
                }
                if (row["PSC_Pop3Port"] != null && row["PSC_Pop3Port"].ToString() != "") {
                    model.PSC_Pop3Port = int.Parse(row["PSC_Pop3Port"].ToString());
                }
                if (row["PSC_MailUserName"] != null) {
                    model.PSC_MailUserName = row["PSC_MailUserName"].ToString();
                }
                if (row["PSC_MailPassword"] != null) {
                    model.PSC_MailPassword = row["PSC_MailPassword"].ToString();
                }
                if (row["PSC_IsSSL"] != null && row["PSC_IsSSL"].ToString() != "") {
                    model.PSC_IsSSL = int.Parse(row["PSC_IsSSL"].ToString());
                }
                if (row["PSC_GoogleAccount"] != null) {
                    model.PSC_GoogleAccount = row["PSC_GoogleAccount"].ToString();
                }
                if (row["PSC_GooglePassword"] != null) {
                    model.PSC_GooglePassword = row["PSC_GooglePassword"].ToString();
                }
                if (row["PSC_SysTheme"] != null) {
                    model.PSC_SysTheme = row["PSC_SysTheme"].ToString();
                }
                if (row["PSC_Language"] != null) {
                    model.PSC_Language = row["PSC_Language"].ToString();
                }
                if (row["PSC_System"] != null) {
                    model.PSC_System = row["PSC_System"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after WHERE exactly as written, so it must be a complete SQL
        /// condition. A blank or whitespace-only string returns every row. A null string throws on
        /// Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select PSC_Code,PSC_EMail,PSC_Smtp,PSC_SmtpPort,PSC_Pop3,PSC_Pop3Port,PSC_MailUserName,PSC_MailPassword,PSC_IsSSL,PSC_GoogleAccount,PSC_GooglePassword,PSC_SysTheme,PSC_Language,PSC_System ");
            strSql.Append(" FROM TB_PersonSystemConfigure ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top values of zero or less drop the TOP clause, so every matching row is returned.
        /// filedOrder is always appended after "order by", so it must name at least one column. An
        /// empty value leaves a dangling ORDER BY and the query fails.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" PSC_Code,PSC_EMail,PSC_Smtp,PSC_SmtpPort,PSC_Pop3,PSC_Pop3Port,PSC_MailUserName,PSC_MailPassword,PSC_IsSSL,PSC_GoogleAccount,PSC_GooglePassword,PSC_SysTheme,PSC_Language,PSC_System ");
            strSql.Append(" FROM TB_PersonSystemConfigure ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_PersonSystemConfigure ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null result is treated as a count of zero.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rows are numbered from 1 in the chosen order, and BETWEEN is inclusive on both ends. For
        /// example, startIndex 11 and endIndex 20 return the second page of ten rows. A blank
        /// orderby falls back to PSC_Code descending. Both orderby and strWhere must be non-null,
        /// because Trim is called on them.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby is prefixed with the alias "T.", so only the first column named gets the
                // alias. It must be a column of TB_PersonSystemConfigure, optionally followed by
                // asc or desc.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.PSC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_PersonSystemConfigure T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
