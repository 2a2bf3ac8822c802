using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_HandPaperReceiver rows, keyed by the identity column ID. Single-row
    /// methods bind their values as SqlParameters. The list, count and paging methods splice caller
    /// text straight into the SQL.
    /// </summary>
    public class HandPaperReceiver {
        public HandPaperReceiver() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ID", "TB_HandPaperReceiver");
        }

        public bool Exists(int ID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_HandPaperReceiver");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.HandPaperReceiver model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_HandPaperReceiver(");
            strSql.Append("MailID,Receiver,ReceiverName,ReceiverFlag,DeleteFlag,IsDeleted,ReadType,FolderID)");
            strSql.Append(" values (");
            strSql.Append("@MailID,@Receiver,@ReceiverName,@ReceiverFlag,@DeleteFlag,@IsDeleted,@ReadType,@FolderID)");
            // The trailing select returns the identity value created by this insert in the same
            // batch, so GetSingle yields the new ID.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MailID", SqlDbType.Int,4),
					new SqlParameter("@Receiver", SqlDbType.NVarChar,50),
					new SqlParameter("@ReceiverName", SqlDbType.NVarChar,50),
					new SqlParameter("@ReceiverFlag", SqlDbType.Int,4),
					new SqlParameter("@DeleteFlag", SqlDbType.Bit),
					new SqlParameter("@IsDeleted", SqlDbType.Bit),
					new SqlParameter("@ReadType", SqlDbType.NVarChar,50),
					new SqlParameter("@FolderID", SqlDbType.Int,4)};
            parameters[0].Value = model.MailID;
            parameters[1].Value = model.Receiver;
            parameters[2].Value = model.ReceiverName;
            parameters[3].Value = model.ReceiverFlag;
            parameters[4].Value = model.DeleteFlag;
            parameters[5].Value = model.IsDeleted;
            parameters[6].Value = model.ReadType;
            parameters[7].Value = model.FolderID;

            // A null result gives 0, so callers read 0 as "no ID returned". @@IDENTITY comes back
            // as a decimal, so Convert.ToInt32 is used rather than a cast.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose ID is model.ID. Returns false when no row has
        /// that ID.
        /// </summary>
        public bool Update(Ixtalix.Model.HandPaperReceiver model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_HandPaperReceiver set ");
            strSql.Append("MailID=@MailID,");
            strSql.Append("Receiver=@Receiver,");
            strSql.Append("ReceiverName=@ReceiverName,");
            strSql.Append("ReceiverFlag=@ReceiverFlag,");
            strSql.Append("DeleteFlag=@DeleteFlag,");
            strSql.Append("IsDeleted=@IsDeleted,");
            strSql.Append("ReadType=@ReadType,");
            strSql.Append("FolderID=@FolderID");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@MailID", SqlDbType.Int,4),
					new SqlParameter("@Receiver", SqlDbType.NVarChar,50),
					new SqlParameter("@ReceiverName", SqlDbType.NVarChar,50),
					new SqlParameter("@ReceiverFlag", SqlDbType.Int,4),
					new SqlParameter("@DeleteFlag", SqlDbType.Bit),
					new SqlParameter("@IsDeleted", SqlDbType.Bit),
					new SqlParameter("@ReadType", SqlDbType.NVarChar,50),
					new SqlParameter("@FolderID", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.MailID;
            parameters[1].Value = model.Receiver;
            parameters[2].Value = model.ReceiverName;
            parameters[3].Value = model.ReceiverFlag;
            parameters[4].Value = model.DeleteFlag;
            parameters[5].Value = model.IsDeleted;
            parameters[6].Value = model.ReadType;
            parameters[7].Value = model.FolderID;
            parameters[8].Value = model.ID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperReceiver ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// IDlist goes inside IN (...) exactly as written, so it must be a comma-separated list of
        /// integers such as "3,7,12". An empty string gives "in ()", which SQL Server rejects.
        /// Returns true when at least one row was deleted.
        /// </summary>
        public bool DeleteList(string IDlist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperReceiver ");
            strSql.Append(" where ID in (" + IDlist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.HandPaperReceiver GetModel(int ID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,MailID,Receiver,ReceiverName,ReceiverFlag,DeleteFlag,IsDeleted,ReadType,FolderID from TB_HandPaperReceiver ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            Ixtalix.Model.HandPaperReceiver model = new Ixtalix.Model.HandPaperReceiver();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, this returns null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row returns a model that keeps its default values, not null.
        /// </summary>
        public Ixtalix.Model.HandPaperReceiver DataRowToModel(DataRow row) {
            Ixtalix.Model.HandPaperReceiver model = new Ixtalix.Model.HandPaperReceiver();
            if (row != null) {
                // A DBNull column's ToString() is "", so this check keeps the model's default for
                // NULL columns. int.Parse throws on any other non-numeric text.
                if (row["ID"] != null && row["ID"].ToString() != "") {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                if (row["MailID"] != null && row["MailID"].ToString() != "") {
                    model.MailID = int.Parse(row["MailID"].ToString());
                }
                if (row["Receiver"] != null) {
                    model.Receiver = row["Receiver"].ToString();
                }
                if (row["ReceiverName"] != null) {
                    model.ReceiverName = row["ReceiverName"].ToString();
                }
                if (row["ReceiverFlag"] != null && row["ReceiverFlag"].ToString() != "") {
                    model.ReceiverFlag = int.Parse(row["ReceiverFlag"].ToString());
                }
                if (row["DeleteFlag"] != null && row["DeleteFlag"].ToString() != "") {
                    // A bit column reads back as bool, whose ToString() is "True" or "False".
                    // Lowering it catches "true", and "1" covers a numeric source.
                    if ((row["DeleteFlag"].ToString() == "1") || (row["DeleteFlag"].ToString().ToLower() == "true")) {
                        model.DeleteFlag = true;
                    } else {
                        model.DeleteFlag = false;
                    }
                }
                if (row["IsDeleted"] != null && row["IsDeleted"].ToString() != "") {
                    if ((row["IsDeleted"].ToString() == "1") || (row["IsDeleted"].ToString().ToLower() == "true")) {
                        model.IsDeleted = true;
                    } else {
                        model.IsDeleted = false;
                    }
                }
                if (row["ReadType"] != null) {
                    model.ReadType = row["ReadType"].ToString();
                }
                if (row["FolderID"] != null && row["FolderID"].ToString() != "") {
                    model.FolderID = int.Parse(row["FolderID"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" as raw SQL and must not include the keyword. A blank
        /// or whitespace value returns all rows. A null strWhere throws NullReferenceException from
        /// Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,MailID,Receiver,ReceiverName,ReceiverFlag,DeleteFlag,IsDeleted,ReadType,FolderID ");
            strSql.Append(" FROM TB_HandPaperReceiver ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less drops the TOP clause and returns every matching row. filedOrder must
        /// be a non-empty ORDER BY list, because "order by" is always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,MailID,Receiver,ReceiverName,ReceiverFlag,DeleteFlag,IsDeleted,ReadType,FolderID ");
            strSql.Append(" FROM TB_HandPaperReceiver ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_HandPaperReceiver ");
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
        /// Rows are numbered from 1, and BETWEEN includes both ends. For page 3 with 10 rows per
        /// page, pass startIndex 21 and endIndex 30. The result also carries the extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // Only the first column of orderby gets the "T." prefix, so "ReceiverFlag desc, ID"
            // becomes "T.ReceiverFlag desc, ID". A null orderby throws from Trim before
            // IsNullOrEmpty runs.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ID desc");
            }
            strSql.Append(")AS Row, T.*  from TB_HandPaperReceiver T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
