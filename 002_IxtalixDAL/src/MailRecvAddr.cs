using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MailRecvAddr. Each row holds one receive address, tied to a parent mail
    /// through MR_MainID.
    /// </summary>
    public class MailRecvAddr {
        public MailRecvAddr() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MR_Code", "TB_MailRecvAddr");
        }

        public bool Exists(int MR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MailRecvAddr");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MailRecvAddr model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MailRecvAddr(");
            strSql.Append("MR_MainID,MR_RecvAddr,MR_Type)");
            strSql.Append(" values (");
            strSql.Append("@MR_MainID,@MR_RecvAddr,@MR_Type)");
            strSql.Append(";select @@IDENTITY");
            // MR_RecvAddr is sized NVarChar(500), so characters past 500 are dropped before the
            // value reaches the server.
            SqlParameter[] parameters = {
					new SqlParameter("@MR_MainID", SqlDbType.Int,4),
					new SqlParameter("@MR_RecvAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@MR_Type", SqlDbType.Int,4)};
            parameters[0].Value = model.MR_MainID;
            parameters[1].Value = model.MR_RecvAddr;
            parameters[2].Value = model.MR_Type;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Replaces all three columns of the row with the model's MR_Code. Returns false when no
        /// row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.MailRecvAddr model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailRecvAddr set ");
            strSql.Append("MR_MainID=@MR_MainID,");
            strSql.Append("MR_RecvAddr=@MR_RecvAddr,");
            strSql.Append("MR_Type=@MR_Type");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MR_MainID", SqlDbType.Int,4),
					new SqlParameter("@MR_RecvAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@MR_Type", SqlDbType.Int,4),
					new SqlParameter("@MR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MR_MainID;
            parameters[1].Value = model.MR_RecvAddr;
            parameters[2].Value = model.MR_Type;
            parameters[3].Value = model.MR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailRecvAddr ");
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
        /// MR_Codelist is inserted as the IN list unchanged, such as "4,8". An empty string yields
        /// "in ()", which does not parse.
        /// </summary>
        public bool DeleteList(string MR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailRecvAddr ");
            strSql.Append(" where MR_Code in (" + MR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MailRecvAddr GetModel(int MR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MR_Code,MR_MainID,MR_RecvAddr,MR_Type from TB_MailRecvAddr ");
            strSql.Append(" where MR_Code=@MR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MR_Code;

            Ixtalix.Model.MailRecvAddr model = new Ixtalix.Model.MailRecvAddr();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull turns into "" through ToString(), so a NULL number leaves the model's default and
        /// a NULL MR_RecvAddr becomes "". Naming a column absent from the row throws
        /// ArgumentException.
        /// </summary>
        public Ixtalix.Model.MailRecvAddr DataRowToModel(DataRow row) {
            Ixtalix.Model.MailRecvAddr model = new Ixtalix.Model.MailRecvAddr();
            if (row != null) {
                if (row["MR_Code"] != null && row["MR_Code"].ToString() != "") {
                    model.MR_Code = int.Parse(row["MR_Code"].ToString());
                }
                if (row["MR_MainID"] != null && row["MR_MainID"].ToString() != "") {
                    model.MR_MainID = int.Parse(row["MR_MainID"].ToString());
                }
                if (row["MR_RecvAddr"] != null) {
                    model.MR_RecvAddr = row["MR_RecvAddr"].ToString();
                }
                if (row["MR_Type"] != null && row["MR_Type"].ToString() != "") {
                    model.MR_Type = int.Parse(row["MR_Type"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MR_Code,MR_MainID,MR_RecvAddr,MR_Type ");
            strSql.Append(" FROM TB_MailRecvAddr ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top must be above 0 to add a limit. filedOrder is always appended, so an empty value
        /// breaks the query.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MR_Code,MR_MainID,MR_RecvAddr,MR_Type ");
            strSql.Append(" FROM TB_MailRecvAddr ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MailRecvAddr ");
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
        /// ROW_NUMBER starts at 1 and the between bounds are inclusive: startIndex 1, endIndex 15
        /// is the first page of 15. The "T." prefix applies only to the first orderby column. An
        /// empty orderby sorts by MR_Code, highest first. Null orderby or strWhere throws at Trim.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MailRecvAddr T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Builds one "A;B" string from all MR_RecvAddr rows of a parent. FOR XML PATH('') gives
        /// ";A;B" and STUFF removes the leading ";". XML-special characters such as &amp; come back
        /// escaped, as &amp;amp;.
        /// </summary>
        public string GetAddressString(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select stuff((select ';'+MR_RecvAddr from TB_MailRecvAddr where MR_MainID=@MR_MainID for xml path('')),1,1,'')");
            SqlParameter[] parameters = {
					new SqlParameter("@MR_MainID", SqlDbType.NVarChar)			};
            // The id goes as NVarChar and is converted against MR_MainID, so text that is not a
            // number fails on the server. A null id matches nothing, and no rows make STUFF yield
            // NULL.
            parameters[0].Value = (object)strID ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return "";
            } else {
                return obj.ToString();
            }
        }
    }
}
