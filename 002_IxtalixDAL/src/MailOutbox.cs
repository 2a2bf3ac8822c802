/*
 * Reads and writes rows of the TB_MailOutbox table through the static DbHelperSQL helper, mapping
 * them to and from Ixtalix.Model.MailOutbox objects. Single-row operations (Exists, Add, Update,
 * Delete, GetModel) bind their values as SqlParameters, while the list, count and paging queries
 * paste caller-supplied filter and order text directly into the statement. GetModel passes its
 * result row to DataRowToModel, which turns column values into typed model fields. The detail
 * queries also fold each message's rows from TB_MailCopyAddr and TB_MailRecvAddr into
 * semicolon-joined strings. The class holds no fields, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    public class MailOutbox {
        public MailOutbox() { }

        /// <summary>
        /// Delegates to DbHelperSQL.GetMaxID with the key column and table name; the exact value
        /// returned is decided by that helper.
        /// </summary>
        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MO_Code", "TB_MailOutbox");
        }

        public bool Exists(int MO_Code) {
            StringBuilder strSql = new StringBuilder();
            // count(1) on the key column yields 0 or 1 for a unique key, and DbHelperSQL.Exists
            // turns that count into the boolean.
            strSql.Append("select count(1) from TB_MailOutbox");
            strSql.Append(" where MO_Code=@MO_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MO_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MO_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MailOutbox model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MailOutbox(");
            strSql.Append("MO_SendAddr,MO_Sender,MO_SendDate,MO_Title,MO_Content)");
            strSql.Append(" values (");
            strSql.Append("@MO_SendAddr,@MO_Sender,@MO_SendDate,@MO_Title,@MO_Content)");
            // Appending a second statement makes the same batch return the identity value
            // generated by this insert, which GetSingle reads as the first column of the first
            // row.
            strSql.Append(";select @@IDENTITY");
            // MO_Code is absent from the column list, so the database assigns it and Add reports
            // it back.
            SqlParameter[] parameters = {
					new SqlParameter("@MO_SendAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@MO_Sender", SqlDbType.Int,4),
					new SqlParameter("@MO_SendDate", SqlDbType.DateTime),
					new SqlParameter("@MO_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@MO_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.MO_SendAddr;
            parameters[1].Value = model.MO_Sender;
            parameters[2].Value = model.MO_SendDate;
            parameters[3].Value = model.MO_Title;
            parameters[4].Value = model.MO_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result gives 0 instead of an id; otherwise @@IDENTITY comes back as a
            // decimal, and Convert.ToInt32 turns 42 into the int 42.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.MailOutbox model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailOutbox set ");
            strSql.Append("MO_SendAddr=@MO_SendAddr,");
            strSql.Append("MO_Sender=@MO_Sender,");
            strSql.Append("MO_SendDate=@MO_SendDate,");
            strSql.Append("MO_Title=@MO_Title,");
            strSql.Append("MO_Content=@MO_Content");
            strSql.Append(" where MO_Code=@MO_Code");
            // The values below are assigned by array index, so this order must match them; MO_Code
            // is last and is used only in the where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@MO_SendAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@MO_Sender", SqlDbType.Int,4),
					new SqlParameter("@MO_SendDate", SqlDbType.DateTime),
					new SqlParameter("@MO_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@MO_Content", SqlDbType.NVarChar),
					new SqlParameter("@MO_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MO_SendAddr;
            parameters[1].Value = model.MO_Sender;
            parameters[2].Value = model.MO_SendDate;
            parameters[3].Value = model.MO_Title;
            parameters[4].Value = model.MO_Content;
            parameters[5].Value = model.MO_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row had the given MO_Code; false when no row matched and
            // nothing changed.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MO_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailOutbox ");
            strSql.Append(" where MO_Code=@MO_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MO_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MO_Code;

            // Returns false, not an exception, when no row has that MO_Code.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string MO_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailOutbox ");
            // MO_Codelist goes verbatim inside in(...) with no parameters, so it must be
            // comma-separated integers such as "3,7,12"; an empty string produces "in ()", which
            // SQL Server rejects as a syntax error.
            strSql.Append(" where MO_Code in (" + MO_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MailOutbox GetModel(int MO_Code) {

            StringBuilder strSql = new StringBuilder();
            // top 1 ensures at most one row is read even if several rows share the key.
            strSql.Append("select  top 1 MO_Code,MO_SendAddr,MO_Sender,MO_SendDate,MO_Title,MO_Content from TB_MailOutbox ");
            strSql.Append(" where MO_Code=@MO_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MO_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MO_Code;

            Ixtalix.Model.MailOutbox model = new Ixtalix.Model.MailOutbox();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row matches; otherwise only the first row is mapped.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with every field left at its default. SQL NULL arrives as
        /// DBNull.Value, not null, and its ToString() is "", so the empty-string checks skip NULL
        /// numeric and date columns, while NULL string columns become "".
        /// </summary>
        public Ixtalix.Model.MailOutbox DataRowToModel(DataRow row) {
            Ixtalix.Model.MailOutbox model = new Ixtalix.Model.MailOutbox();
            if (row != null) {
                if (row["MO_Code"] != null && row["MO_Code"].ToString() != "") {
                    // Numbers and dates are rebuilt by parsing their string form; for example an
                    // MO_Sender of 7 becomes "7", then int.Parse gives 7.
                    model.MO_Code = int.Parse(row["MO_Code"].ToString());
                }
                if (row["MO_SendAddr"] != null) {
                    model.MO_SendAddr = row["MO_SendAddr"].ToString();
                }
                if (row["MO_Sender"] != null && row["MO_Sender"].ToString() != "") {
                    model.MO_Sender = int.Parse(row["MO_Sender"].ToString());
                }
                if (row["MO_SendDate"] != null && row["MO_SendDate"].ToString() != "") {
                    model.MO_SendDate = DateTime.Parse(row["MO_SendDate"].ToString());
                }
                if (row["MO_Title"] != null) {
                    model.MO_Title = row["MO_Title"].ToString();
                }
                if (row["MO_Content"] != null) {
                    model.MO_Content = row["MO_Content"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MO_Code,MO_SendAddr,MO_Sender,MO_SendDate,MO_Title,MO_Content ");
            strSql.Append(" FROM TB_MailOutbox ");
            // strWhere is a raw SQL condition such as "MO_Sender=7"; blank or whitespace means no
            // filter, and null throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of 0 or less omits the top clause and returns every matching row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MO_Code,MO_SendAddr,MO_Sender,MO_SendDate,MO_Title,MO_Content ");
            strSql.Append(" FROM TB_MailOutbox ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended after "order by", so it must be a non-empty column
            // list such as "MO_SendDate desc".
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MailOutbox ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // A null result from GetSingle is reported as 0.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// ROW_NUMBER numbers the filtered rows from 1, and "between" is inclusive at both ends, so
        /// startIndex 11 and endIndex 20 return rows 11 to 20 of the ordering, plus an extra Row
        /// column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column is qualified by "T.", so "MO_SendDate desc" becomes
                // "T.MO_SendDate desc"; an empty orderby falls back to newest MO_Code first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MO_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MailOutbox T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Same paging as GetListDetailByPage's sibling above, but limited to rows whose MO_Sender
        /// equals strUser, with each row's copy and receive addresses added as two text columns.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MO_Code desc");
            }
            strSql.Append(")AS Row, T.*, ");
            // FOR XML PATH('') concatenates ";"+address for every matching row and STUFF removes
            // the first character, so addresses a and b become "a;b"; a message with no such rows
            // gets NULL.
            strSql.Append("(SELECT stuff((select ';'+MC_CopyAddr from TB_MailCopyAddr where MC_MainID=T.MO_Code for xml path('')),1,1,'')) AS MailCopyAddrs, ");
            strSql.Append("(SELECT stuff((select ';'+MR_RecvAddr from TB_MailRecvAddr where MR_MainID=T.MO_Code for xml path('')),1,1,'')) AS MailRecvAddrs ");
            strSql.Append(" from TB_MailOutbox T WHERE MO_Sender=");
            strSql.Append("@MO_Sender");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // Extra conditions are joined with AND, so the sender restriction always applies.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@MO_Sender", SqlDbType.NVarChar)			};
            // strUser is bound as NVarChar even though MO_Sender is bound as Int elsewhere; a null
            // strUser is sent as DBNull.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Returns the same columns as the detail paging query without row numbering; a blank strID
        /// returns every outbox row.
        /// </summary>
        public DataSet GetDetailByID(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT T.*, ");
            strSql.Append("(SELECT stuff((select ';'+MC_CopyAddr from TB_MailCopyAddr where MC_MainID=T.MO_Code for xml path('')),1,1,'')) AS MailCopyAddrs, ");
            strSql.Append("(SELECT stuff((select ';'+MR_RecvAddr from TB_MailRecvAddr where MR_MainID=T.MO_Code for xml path('')),1,1,'')) AS MailRecvAddrs ");
            strSql.Append(" from TB_MailOutbox T ");
            if (!string.IsNullOrEmpty(strID.Trim())) {
                strSql.Append(" WHERE MO_Code=@MO_Code");
                SqlParameter[] parameters = {
					new SqlParameter("@MO_Code", SqlDbType.NVarChar)			};
                // The ID is bound as NVarChar and compared with MO_Code, so SQL Server converts it
                // to the column's type, and a non-numeric strID makes that conversion fail.
                parameters[0].Value = strID;
                return DbHelperSQL.Query(strSql.ToString(), parameters);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
