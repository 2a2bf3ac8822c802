using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MailCopyAddr. Each row holds one copy address, tied to a parent mail
    /// through MC_MainID.
    /// </summary>
    public class MailCopyAddr {
        public MailCopyAddr() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MC_Code", "TB_MailCopyAddr");
        }

        public bool Exists(int MC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MailCopyAddr");
            strSql.Append(" where MC_Code=@MC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MailCopyAddr model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MailCopyAddr(");
            strSql.Append("MC_MainID,MC_CopyAddr,MC_Type)");
            strSql.Append(" values (");
            strSql.Append("@MC_MainID,@MC_CopyAddr,@MC_Type)");
            strSql.Append(";select @@IDENTITY");
            // MC_CopyAddr is declared NVarChar(500), so a longer address is cut to 500 characters
            // before it is sent.
            SqlParameter[] parameters = {
					new SqlParameter("@MC_MainID", SqlDbType.Int,4),
					new SqlParameter("@MC_CopyAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@MC_Type", SqlDbType.Int,4)};
            parameters[0].Value = model.MC_MainID;
            parameters[1].Value = model.MC_CopyAddr;
            parameters[2].Value = model.MC_Type;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose MC_Code matches. Returns false when no row has
        /// that code.
        /// </summary>
        public bool Update(Ixtalix.Model.MailCopyAddr model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailCopyAddr set ");
            strSql.Append("MC_MainID=@MC_MainID,");
            strSql.Append("MC_CopyAddr=@MC_CopyAddr,");
            strSql.Append("MC_Type=@MC_Type");
            strSql.Append(" where MC_Code=@MC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MC_MainID", SqlDbType.Int,4),
					new SqlParameter("@MC_CopyAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@MC_Type", SqlDbType.Int,4),
					new SqlParameter("@MC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MC_MainID;
            parameters[1].Value = model.MC_CopyAddr;
            parameters[2].Value = model.MC_Type;
            parameters[3].Value = model.MC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailCopyAddr ");
            strSql.Append(" where MC_Code=@MC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// MC_Codelist is placed inside IN ( ) as written. It must be comma-separated integers such
        /// as "3,7,9"; an empty list makes invalid SQL.
        /// </summary>
        public bool DeleteList(string MC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailCopyAddr ");
            strSql.Append(" where MC_Code in (" + MC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MailCopyAddr GetModel(int MC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MC_Code,MC_MainID,MC_CopyAddr,MC_Type from TB_MailCopyAddr ");
            strSql.Append(" where MC_Code=@MC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MC_Code;

            Ixtalix.Model.MailCopyAddr model = new Ixtalix.Model.MailCopyAddr();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column reads as DBNull, whose ToString() is "", so MC_Code, MC_MainID and MC_Type
        /// then keep the model's defaults and MC_CopyAddr becomes "". A column missing from the row
        /// throws ArgumentException.
        /// </summary>
        public Ixtalix.Model.MailCopyAddr DataRowToModel(DataRow row) {
            Ixtalix.Model.MailCopyAddr model = new Ixtalix.Model.MailCopyAddr();
            if (row != null) {
                if (row["MC_Code"] != null && row["MC_Code"].ToString() != "") {
                    model.MC_Code = int.Parse(row["MC_Code"].ToString());
                }
                if (row["MC_MainID"] != null && row["MC_MainID"].ToString() != "") {
                    model.MC_MainID = int.Parse(row["MC_MainID"].ToString());
                }
                if (row["MC_CopyAddr"] != null) {
                    model.MC_CopyAddr = row["MC_CopyAddr"].ToString();
                }
                if (row["MC_Type"] != null && row["MC_Type"].ToString() != "") {
                    model.MC_Type = int.Parse(row["MC_Type"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MC_Code,MC_MainID,MC_CopyAddr,MC_Type ");
            strSql.Append(" FROM TB_MailCopyAddr ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less means no row limit. filedOrder always follows "order by", so it must
        /// not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MC_Code,MC_MainID,MC_CopyAddr,MC_Type ");
            strSql.Append(" FROM TB_MailCopyAddr ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MailCopyAddr ");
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
        /// Rows are numbered from 1 and both bounds are inclusive, so page 3 with 10 per page is
        /// startIndex 21 to endIndex 30. The first orderby column gets the "T." prefix. An empty
        /// orderby falls back to highest MC_Code first. A null orderby or strWhere throws at Trim.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MailCopyAddr T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Joins every MC_CopyAddr of one parent into a single string. FOR XML PATH('')
        /// concatenates the rows, so rows "A" and "B" give ";A;B", and STUFF removes the first
        /// character, giving "A;B". FOR XML also escapes characters such as &amp; to &amp;amp; in
        /// the result.
        /// </summary>
        public string GetAddressString(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select stuff((select ';'+MC_CopyAddr from TB_MailCopyAddr where MC_MainID=@MC_MainID for xml path('')),1,1,'')");
            SqlParameter[] parameters = {
					new SqlParameter("@MC_MainID", SqlDbType.NVarChar)			};
            // The id is sent as NVarChar and converted when compared with MC_MainID, so text that
            // is not a number fails on the server. A null id matches no row, and with no rows
            // STUFF yields NULL.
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
