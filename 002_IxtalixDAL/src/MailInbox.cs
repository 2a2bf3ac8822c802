using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MailInbox, one row per mail. Copy and receive addresses live in
    /// TB_MailCopyAddr and TB_MailRecvAddr, keyed to MI_Code.
    /// </summary>
    public class MailInbox {
        public MailInbox() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MI_Code", "TB_MailInbox");
        }

        public bool Exists(int MI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MailInbox");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MailInbox model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MailInbox(");
            strSql.Append("MI_SendAddr,MI_Sender,MI_SendDate,MI_IsSend,MI_Title,MI_Content)");
            strSql.Append(" values (");
            strSql.Append("@MI_SendAddr,@MI_Sender,@MI_SendDate,@MI_IsSend,@MI_Title,@MI_Content)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_SendAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@MI_Sender", SqlDbType.Int,4),
					new SqlParameter("@MI_SendDate", SqlDbType.DateTime),
					new SqlParameter("@MI_IsSend", SqlDbType.Int,4),
					new SqlParameter("@MI_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@MI_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.MI_SendAddr;
            parameters[1].Value = model.MI_Sender;
            parameters[2].Value = model.MI_SendDate;
            parameters[3].Value = model.MI_IsSend;
            parameters[4].Value = model.MI_Title;
            parameters[5].Value = model.MI_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Writes all six columns from the model, so every property must be filled, not just the
        /// changed ones. Returns false when no row has the given MI_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.MailInbox model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailInbox set ");
            strSql.Append("MI_SendAddr=@MI_SendAddr,");
            strSql.Append("MI_Sender=@MI_Sender,");
            strSql.Append("MI_SendDate=@MI_SendDate,");
            strSql.Append("MI_IsSend=@MI_IsSend,");
            strSql.Append("MI_Title=@MI_Title,");
            strSql.Append("MI_Content=@MI_Content");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_SendAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@MI_Sender", SqlDbType.Int,4),
					new SqlParameter("@MI_SendDate", SqlDbType.DateTime),
					new SqlParameter("@MI_IsSend", SqlDbType.Int,4),
					new SqlParameter("@MI_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@MI_Content", SqlDbType.NVarChar),
					new SqlParameter("@MI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MI_SendAddr;
            parameters[1].Value = model.MI_Sender;
            parameters[2].Value = model.MI_SendDate;
            parameters[3].Value = model.MI_IsSend;
            parameters[4].Value = model.MI_Title;
            parameters[5].Value = model.MI_Content;
            parameters[6].Value = model.MI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailInbox ");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// MI_Codelist goes into IN ( ) unchanged and must be comma-separated integers. An empty
        /// list makes invalid SQL.
        /// </summary>
        public bool DeleteList(string MI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailInbox ");
            strSql.Append(" where MI_Code in (" + MI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MailInbox GetModel(int MI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MI_Code,MI_SendAddr,MI_Sender,MI_SendDate,MI_IsSend,MI_Title,MI_Content from TB_MailInbox ");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MI_Code;

            Ixtalix.Model.MailInbox model = new Ixtalix.Model.MailInbox();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column gives "" from DBNull.ToString(), so numeric and date fields keep the
        /// model's defaults and string fields become "". MI_SendDate is written out and parsed back
        /// with the current culture, which must read its own format.
        /// </summary>
        public Ixtalix.Model.MailInbox DataRowToModel(DataRow row) {
            Ixtalix.Model.MailInbox model = new Ixtalix.Model.MailInbox();
            if (row != null) {
                if (row["MI_Code"] != null && row["MI_Code"].ToString() != "") {
                    model.MI_Code = int.Parse(row["MI_Code"].ToString());
                }
                if (row["MI_SendAddr"] != null) {
                    model.MI_SendAddr = row["MI_SendAddr"].ToString();
                }
                if (row["MI_Sender"] != null && row["MI_Sender"].ToString() != "") {
                    model.MI_Sender = int.Parse(row["MI_Sender"].ToString());
                }
                if (row["MI_SendDate"] != null && row["MI_SendDate"].ToString() != "") {
                    model.MI_SendDate = DateTime.Parse(row["MI_SendDate"].ToString());
                }
                if (row["MI_IsSend"] != null && row["MI_IsSend"].ToString() != "") {
                    model.MI_IsSend = int.Parse(row["MI_IsSend"].ToString());
                }
                if (row["MI_Title"] != null) {
                    model.MI_Title = row["MI_Title"].ToString();
                }
                if (row["MI_Content"] != null) {
                    model.MI_Content = row["MI_Content"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MI_Code,MI_SendAddr,MI_Sender,MI_SendDate,MI_IsSend,MI_Title,MI_Content ");
            strSql.Append(" FROM TB_MailInbox ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns every matching row. filedOrder must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MI_Code,MI_SendAddr,MI_Sender,MI_SendDate,MI_IsSend,MI_Title,MI_Content ");
            strSql.Append(" FROM TB_MailInbox ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MailInbox ");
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
        /// Rows are numbered from 1 and both bounds are inclusive: startIndex 11, endIndex 20 is
        /// the second page of 10. An empty orderby falls back to highest MI_Code first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MailInbox T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages through one sender's mails. MI_Sender is matched before ROW_NUMBER runs, so Row
        /// counts only that sender's rows: rows 1 to 20 are that sender's first 20 mails. Each row
        /// also carries MailCopyAddrs and MailRecvAddrs, each joined as "A;B" by FOR XML PATH and
        /// STUFF. These are NULL when a mail has none.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MI_Code desc");
            }
            strSql.Append(")AS Row, T.*, ");
            strSql.Append("(SELECT stuff((select ';'+MC_CopyAddr from TB_MailCopyAddr where MC_MainID=T.MI_Code for xml path('')),1,1,'')) AS MailCopyAddrs, ");
            strSql.Append("(SELECT stuff((select ';'+MR_RecvAddr from TB_MailRecvAddr where MR_MainID=T.MI_Code for xml path('')),1,1,'')) AS MailRecvAddrs ");
            // strWhere is joined with AND and must not start with WHERE. Put conditions that use
            // OR in parentheses, since AND binds tighter.
            strSql.Append(" from TB_MailInbox T WHERE MI_Sender=");
            strSql.Append("@MI_Sender");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // strUser is sent as NVarChar and converted against MI_Sender. A null user compares
            // with NULL and returns no rows.
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Sender", SqlDbType.NVarChar)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Returns the same joined address columns as GetListDetailByPage. A blank or whitespace
        /// strID drops the filter and returns every mail. A null strID throws at Trim.
        /// </summary>
        public DataSet GetDetailByID(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT T.*, ");
            strSql.Append("(SELECT stuff((select ';'+MC_CopyAddr from TB_MailCopyAddr where MC_MainID=T.MI_Code for xml path('')),1,1,'')) AS MailCopyAddrs, ");
            strSql.Append("(SELECT stuff((select ';'+MR_RecvAddr from TB_MailRecvAddr where MR_MainID=T.MI_Code for xml path('')),1,1,'')) AS MailRecvAddrs ");
            strSql.Append(" from TB_MailInbox T ");
            if (!string.IsNullOrEmpty(strID.Trim())) {
                strSql.Append(" WHERE MI_Code=@MI_Code");
                SqlParameter[] parameters = {
					new SqlParameter("@MI_Code", SqlDbType.NVarChar)			};
                parameters[0].Value = strID;
                return DbHelperSQL.Query(strSql.ToString(), parameters);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Latest MI_SendDate for one sender, as "yyyy-MM-dd HH:mm:ss" in 24-hour form. When the
        /// helper returns null, the result is "1900-01-01", which has no time part, so callers
        /// parsing it must accept both shapes.
        /// </summary>
        public string GetMaxSendDate(string strUser) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(MI_SendDate) from TB_MailInbox ");
            strSql.Append(" where MI_Sender=@MI_Sender");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Sender", SqlDbType.NVarChar)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return "1900-01-01";
            } else {
                return Convert.ToDateTime(obj).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
