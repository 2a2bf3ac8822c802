using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MailTrash, one row per discarded mail. It has no MT_IsSend column, unlike
    /// TB_MailInbox.
    /// </summary>
    public class MailTrash {
        public MailTrash() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MT_Code", "TB_MailTrash");
        }

        public bool Exists(int MT_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MailTrash");
            strSql.Append(" where MT_Code=@MT_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MT_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MailTrash model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MailTrash(");
            strSql.Append("MT_SendAddr,MT_Sender,MT_SendDate,MT_Title,MT_Content)");
            strSql.Append(" values (");
            strSql.Append("@MT_SendAddr,@MT_Sender,@MT_SendDate,@MT_Title,@MT_Content)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MT_SendAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_Sender", SqlDbType.Int,4),
					new SqlParameter("@MT_SendDate", SqlDbType.DateTime),
					new SqlParameter("@MT_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@MT_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.MT_SendAddr;
            parameters[1].Value = model.MT_Sender;
            parameters[2].Value = model.MT_SendDate;
            parameters[3].Value = model.MT_Title;
            parameters[4].Value = model.MT_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Sets all five columns from the model, so a partly filled model overwrites stored values
        /// with defaults. Returns false when MT_Code matches no row.
        /// </summary>
        public bool Update(Ixtalix.Model.MailTrash model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailTrash set ");
            strSql.Append("MT_SendAddr=@MT_SendAddr,");
            strSql.Append("MT_Sender=@MT_Sender,");
            strSql.Append("MT_SendDate=@MT_SendDate,");
            strSql.Append("MT_Title=@MT_Title,");
            strSql.Append("MT_Content=@MT_Content");
            strSql.Append(" where MT_Code=@MT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MT_SendAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@MT_Sender", SqlDbType.Int,4),
					new SqlParameter("@MT_SendDate", SqlDbType.DateTime),
					new SqlParameter("@MT_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@MT_Content", SqlDbType.NVarChar),
					new SqlParameter("@MT_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MT_SendAddr;
            parameters[1].Value = model.MT_Sender;
            parameters[2].Value = model.MT_SendDate;
            parameters[3].Value = model.MT_Title;
            parameters[4].Value = model.MT_Content;
            parameters[5].Value = model.MT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailTrash ");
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
        /// <summary>
        /// MT_Codelist is placed verbatim inside IN ( ). It must be comma-separated integers, and
        /// an empty list gives invalid SQL.
        /// </summary>
        public bool DeleteList(string MT_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailTrash ");
            strSql.Append(" where MT_Code in (" + MT_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has MT_Code; otherwise returns the first row, mapped by
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.MailTrash GetModel(int MT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MT_Code,MT_SendAddr,MT_Sender,MT_SendDate,MT_Title,MT_Content from TB_MailTrash ");
            strSql.Append(" where MT_Code=@MT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MT_Code;

            Ixtalix.Model.MailTrash model = new Ixtalix.Model.MailTrash();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL columns come through as "" from DBNull.ToString(), so MT_Code, MT_Sender and
        /// MT_SendDate keep the model's defaults. MT_SendDate is formatted and then parsed with the
        /// current culture. A missing column throws ArgumentException.
        /// </summary>
        public Ixtalix.Model.MailTrash DataRowToModel(DataRow row) {
            Ixtalix.Model.MailTrash model = new Ixtalix.Model.MailTrash();
            if (row != null) {
                if (row["MT_Code"] != null && row["MT_Code"].ToString() != "") {
                    model.MT_Code = int.Parse(row["MT_Code"].ToString());
                }
                if (row["MT_SendAddr"] != null) {
                    model.MT_SendAddr = row["MT_SendAddr"].ToString();
                }
                if (row["MT_Sender"] != null && row["MT_Sender"].ToString() != "") {
                    model.MT_Sender = int.Parse(row["MT_Sender"].ToString());
                }
                if (row["MT_SendDate"] != null && row["MT_SendDate"].ToString() != "") {
                    model.MT_SendDate = DateTime.Parse(row["MT_SendDate"].ToString());
                }
                if (row["MT_Title"] != null) {
                    model.MT_Title = row["MT_Title"].ToString();
                }
                if (row["MT_Content"] != null) {
                    model.MT_Content = row["MT_Content"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MT_Code,MT_SendAddr,MT_Sender,MT_SendDate,MT_Title,MT_Content ");
            strSql.Append(" FROM TB_MailTrash ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns all matching rows. filedOrder is required, since "order by"
        /// is always written.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MT_Code,MT_SendAddr,MT_Sender,MT_SendDate,MT_Title,MT_Content ");
            strSql.Append(" FROM TB_MailTrash ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MailTrash ");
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
        /// Bounds are inclusive and rows start at 1: startIndex 41, endIndex 60 is page 3 of 20. An
        /// empty orderby sorts by MT_Code, highest first. A null orderby or strWhere throws at
        /// Trim.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MT_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MailTrash T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages through one sender's trashed mails. MT_Sender is filtered before numbering, so Row
        /// 1 is that sender's first row under the chosen order, not the table's. Unlike the inbox
        /// version, no address columns are joined.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MT_Code desc");
            }
            strSql.Append(")AS Row, T.* ");
            // strWhere follows AND, so it must not begin with WHERE. An OR inside it needs
            // parentheses to stay within the sender filter.
            strSql.Append(" from TB_MailTrash T WHERE MT_Sender=");
            strSql.Append("@MT_Sender");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // strUser is sent as NVarChar and converted against MT_Sender, so text that is not a
            // number fails on the server. A null user matches no rows.
            SqlParameter[] parameters = {
					new SqlParameter("@MT_Sender", SqlDbType.NVarChar)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
