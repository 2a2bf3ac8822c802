using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    public class HandPaperMain {
        public HandPaperMain() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ID", "TB_HandPaperMain");
        }

        public bool Exists(int ID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_HandPaperMain");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.HandPaperMain model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_HandPaperMain(");
            strSql.Append("Sender,SenderName,Receivers,CsReceivers,MsReceivers,Subject,Content,IsAttach,Edittime,Importance,ReadType,FolderID,NeedBack,Auto,IsSend,DeleteFlag,IsDeleted)");
            strSql.Append(" values (");
            strSql.Append("@Sender,@SenderName,@Receivers,@CsReceivers,@MsReceivers,@Subject,@Content,@IsAttach,@Edittime,@Importance,@ReadType,@FolderID,@NeedBack,@Auto,@IsSend,@DeleteFlag,@IsDeleted)");
            // Returns the identity of the inserted row; Add returns 0 only when no scalar comes
            // back.
            strSql.Append(";select @@IDENTITY");
            // Receivers, CsReceivers, MsReceivers and Content declare no size, so each parameter
            // is sized from the value assigned to it.
            SqlParameter[] parameters = {
					new SqlParameter("@Sender", SqlDbType.NVarChar,50),
					new SqlParameter("@SenderName", SqlDbType.NVarChar,50),
					new SqlParameter("@Receivers", SqlDbType.NVarChar),
					new SqlParameter("@CsReceivers", SqlDbType.NVarChar),
					new SqlParameter("@MsReceivers", SqlDbType.NVarChar),
					new SqlParameter("@Subject", SqlDbType.NVarChar,200),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@IsAttach", SqlDbType.Int,4),
					new SqlParameter("@Edittime", SqlDbType.DateTime),
					new SqlParameter("@Importance", SqlDbType.NVarChar,50),
					new SqlParameter("@ReadType", SqlDbType.NVarChar,50),
					new SqlParameter("@FolderID", SqlDbType.Int,4),
					new SqlParameter("@NeedBack", SqlDbType.Int,4),
					new SqlParameter("@Auto", SqlDbType.Int,4),
					new SqlParameter("@IsSend", SqlDbType.Int,4),
					new SqlParameter("@DeleteFlag", SqlDbType.Int,4),
					new SqlParameter("@IsDeleted", SqlDbType.Int,4)};
            parameters[0].Value = model.Sender;
            parameters[1].Value = model.SenderName;
            parameters[2].Value = model.Receivers;
            parameters[3].Value = model.CsReceivers;
            parameters[4].Value = model.MsReceivers;
            parameters[5].Value = model.Subject;
            parameters[6].Value = model.Content;
            parameters[7].Value = model.IsAttach;
            parameters[8].Value = model.Edittime;
            parameters[9].Value = model.Importance;
            parameters[10].Value = model.ReadType;
            parameters[11].Value = model.FolderID;
            parameters[12].Value = model.NeedBack;
            parameters[13].Value = model.Auto;
            parameters[14].Value = model.IsSend;
            parameters[15].Value = model.DeleteFlag;
            parameters[16].Value = model.IsDeleted;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.HandPaperMain model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_HandPaperMain set ");
            strSql.Append("Sender=@Sender,");
            strSql.Append("SenderName=@SenderName,");
            strSql.Append("Receivers=@Receivers,");
            strSql.Append("CsReceivers=@CsReceivers,");
            strSql.Append("MsReceivers=@MsReceivers,");
            strSql.Append("Subject=@Subject,");
            strSql.Append("Content=@Content,");
            strSql.Append("IsAttach=@IsAttach,");
            strSql.Append("Edittime=@Edittime,");
            strSql.Append("Importance=@Importance,");
            strSql.Append("ReadType=@ReadType,");
            strSql.Append("FolderID=@FolderID,");
            strSql.Append("NeedBack=@NeedBack,");
            strSql.Append("Auto=@Auto,");
            strSql.Append("IsSend=@IsSend,");
            strSql.Append("DeleteFlag=@DeleteFlag,");
            strSql.Append("IsDeleted=@IsDeleted");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@Sender", SqlDbType.NVarChar,50),
					new SqlParameter("@SenderName", SqlDbType.NVarChar,50),
					new SqlParameter("@Receivers", SqlDbType.NVarChar),
					new SqlParameter("@CsReceivers", SqlDbType.NVarChar),
					new SqlParameter("@MsReceivers", SqlDbType.NVarChar),
					new SqlParameter("@Subject", SqlDbType.NVarChar,200),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@IsAttach", SqlDbType.Int,4),
					new SqlParameter("@Edittime", SqlDbType.DateTime),
					new SqlParameter("@Importance", SqlDbType.NVarChar,50),
					new SqlParameter("@ReadType", SqlDbType.NVarChar,50),
					new SqlParameter("@FolderID", SqlDbType.Int,4),
					new SqlParameter("@NeedBack", SqlDbType.Int,4),
					new SqlParameter("@Auto", SqlDbType.Int,4),
					new SqlParameter("@IsSend", SqlDbType.Int,4),
					new SqlParameter("@DeleteFlag", SqlDbType.Int,4),
					new SqlParameter("@IsDeleted", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.Sender;
            parameters[1].Value = model.SenderName;
            parameters[2].Value = model.Receivers;
            parameters[3].Value = model.CsReceivers;
            parameters[4].Value = model.MsReceivers;
            parameters[5].Value = model.Subject;
            parameters[6].Value = model.Content;
            parameters[7].Value = model.IsAttach;
            parameters[8].Value = model.Edittime;
            parameters[9].Value = model.Importance;
            parameters[10].Value = model.ReadType;
            parameters[11].Value = model.FolderID;
            parameters[12].Value = model.NeedBack;
            parameters[13].Value = model.Auto;
            parameters[14].Value = model.IsSend;
            parameters[15].Value = model.DeleteFlag;
            parameters[16].Value = model.IsDeleted;
            parameters[17].Value = model.ID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when a row with this ID was changed.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperMain ");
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
        /// IDlist goes inside IN (...) as is and must be a non-empty comma-separated list such as
        /// "4,9"; an empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string IDlist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperMain ");
            strSql.Append(" where ID in (" + IDlist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no record has this ID.
        /// </summary>
        public Ixtalix.Model.HandPaperMain GetModel(int ID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,Sender,SenderName,Receivers,CsReceivers,MsReceivers,Subject,Content,IsAttach,Edittime,Importance,ReadType,FolderID,NeedBack,Auto,IsSend,DeleteFlag,IsDeleted from TB_HandPaperMain ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            Ixtalix.Model.HandPaperMain model = new Ixtalix.Model.HandPaperMain();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull passes the null checks. Its empty ToString() makes the integer and Edittime
        /// columns skip parsing and keep their defaults, while the string columns receive "".
        /// Edittime is parsed back from the value's string form, and a null row returns a model
        /// with every field at its default.
        /// </summary>
        public Ixtalix.Model.HandPaperMain DataRowToModel(DataRow row) {
            Ixtalix.Model.HandPaperMain model = new Ixtalix.Model.HandPaperMain();
            if (row != null) {
                if (row["ID"] != null && row["ID"].ToString() != "") {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                if (row["Sender"] != null) {
                    model.Sender = row["Sender"].ToString();
                }
                if (row["SenderName"] != null) {
                    model.SenderName = row["SenderName"].ToString();
                }
                if (row["Receivers"] != null) {
                    model.Receivers = row["Receivers"].ToString();
                }
                if (row["CsReceivers"] != null) {
                    model.CsReceivers = row["CsReceivers"].ToString();
                }
                if (row["MsReceivers"] != null) {
                    model.MsReceivers = row["MsReceivers"].ToString();
                }
                if (row["Subject"] != null) {
                    model.Subject = row["Subject"].ToString();
                }
                if (row["Content"] != null) {
                    model.Content = row["Content"].ToString();
                }
                if (row["IsAttach"] != null && row["IsAttach"].ToString() != "") {
                    model.IsAttach = int.Parse(row["IsAttach"].ToString());
                }
                if (row["Edittime"] != null && row["Edittime"].ToString() != "") {
                    model.Edittime = DateTime.Parse(row["Edittime"].ToString());
                }
                if (row["Importance"] != null) {
                    model.Importance = row["Importance"].ToString();
                }
                if (row["ReadType"] != null) {
                    model.ReadType = row["ReadType"].ToString();
                }
                if (row["FolderID"] != null && row["FolderID"].ToString() != "") {
                    model.FolderID = int.Parse(row["FolderID"].ToString());
                }
                if (row["NeedBack"] != null && row["NeedBack"].ToString() != "") {
                    model.NeedBack = int.Parse(row["NeedBack"].ToString());
                }
                if (row["Auto"] != null && row["Auto"].ToString() != "") {
                    model.Auto = int.Parse(row["Auto"].ToString());
                }
                if (row["IsSend"] != null && row["IsSend"].ToString() != "") {
                    model.IsSend = int.Parse(row["IsSend"].ToString());
                }
                if (row["DeleteFlag"] != null && row["DeleteFlag"].ToString() != "") {
                    model.DeleteFlag = int.Parse(row["DeleteFlag"].ToString());
                }
                if (row["IsDeleted"] != null && row["IsDeleted"].ToString() != "") {
                    model.IsDeleted = int.Parse(row["IsDeleted"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is predicate text without "where"; a blank value returns the whole table, and
        /// null throws at Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Sender,SenderName,Receivers,CsReceivers,MsReceivers,Subject,Content,IsAttach,Edittime,Importance,ReadType,FolderID,NeedBack,Auto,IsSend,DeleteFlag,IsDeleted ");
            strSql.Append(" FROM TB_HandPaperMain ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less returns every matching row. filedOrder must not be empty, because
        /// "order by " is always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,Sender,SenderName,Receivers,CsReceivers,MsReceivers,Subject,Content,IsAttach,Edittime,Importance,ReadType,FolderID,NeedBack,Auto,IsSend,DeleteFlag,IsDeleted ");
            strSql.Append(" FROM TB_HandPaperMain ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_HandPaperMain ");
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
        /// Rows startIndex through endIndex are returned inclusive and numbered from 1, so 1 and 20
        /// give the first twenty. orderby is prefixed with "T."; a blank value falls back to ID
        /// descending. A null strWhere or orderby throws at Trim.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ID desc");
            }
            strSql.Append(")AS Row, T.*  from TB_HandPaperMain T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// strType picks both the source and the folder filter. "1" reads receiver rows with
        /// R.FolderID fixed at -1, while "2", "3" and "4" read the sender's own records with
        /// FolderID -3, -2 and -4; any other value uses 0. Paging works as in GetListByPage,
        /// returning rows startIndex through endIndex inclusive and numbered from 1.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser, string strType, string strName) {
            int nFolder = 0;
            if (strType == "2") {
                nFolder = -3;
            } else if (strType == "3") {
                nFolder = -2;
            } else if (strType == "4") {
                nFolder = -4;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.Edittime desc");
            }
            // Both inner selects return the same fifteen columns in the same order, so orderby and
            // strWhere must refer to the derived table T (ID, MailID, Sender and so on), not to
            // the base tables. The default order is Edittime descending.
            strSql.Append(")AS Row, T.*  from (");
            // In this branch ID is the receiver row's ID and MailID the main record's. The other
            // branch copies M.ID into MailID, so callers can read MailID either way.
            if (strType == "1") {
                strSql.Append("select R.ID,R.MailID,M.Sender,M.SenderName,M.Receivers,M.CsReceivers,M.Subject,M.Content,M.IsAttach,M.Edittime,M.Importance,R.ReadType,R.FolderID,M.NeedBack,M.IsSend ");
                strSql.Append(" from TB_HandPaperReceiver R inner join TB_HandPaperMain M on R.MailID=M.ID ");
                // Both lists are wrapped in ';' so that @Name is matched at the start of any
                // semicolon-separated entry: with Receiver "ann;bob", ";ann;bob;" matches @Name
                // "bob". No ';' follows @Name in the pattern, so "bo" matches too. A NULL
                // CsReceivers makes its concatenation NULL, which leaves only the Receiver side
                // able to match.
                strSql.Append(" where R.FolderID=-1 and (';'+R.Receiver+';' like '%;'+@Name+'%' or ';'+M.CsReceivers+';' like '%;'+@Name+'%')");
            } else {
                strSql.Append("select M.ID,M.ID as MailID,M.Sender,M.SenderName,M.Receivers,M.CsReceivers,M.Subject,M.Content,M.IsAttach,M.Edittime,M.Importance,M.ReadType,M.FolderID,M.NeedBack,M.IsSend ");
                strSql.Append(" from TB_HandPaperMain M ");
                // A NULL IsDeleted counts as not deleted. @Name is bound but unused in this
                // branch, just as @Sender and @FolderID are unused in the receiver branch; SQL
                // Server accepts parameters that the text never references.
                strSql.Append(" where M.Sender=@Sender and M.FolderID=@FolderID and isnull(M.IsDeleted,0)=0");
            }
            strSql.Append(") T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@Sender", SqlDbType.NVarChar,50),
					new SqlParameter("@FolderID", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,50)};
            // A null user or name binds as NULL. Both "= NULL" and LIKE against a NULL pattern are
            // never true, so the branch that uses it returns no rows.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            parameters[1].Value = nFolder;
            parameters[2].Value = (object)strName ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
