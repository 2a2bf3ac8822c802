using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MailAttachment rows, keyed by the identity column MA_Code. MA_MainID
    /// together with MA_Type ties an attachment to its owner.
    /// </summary>
    public class MailAttachment {
        public MailAttachment() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MA_Code", "TB_MailAttachment");
        }

        public bool Exists(int MA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MailAttachment");
            strSql.Append(" where MA_Code=@MA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MailAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MailAttachment(");
            strSql.Append("MA_MainID,MA_Type,MA_Name,MA_Size,MA_Path,MA_FileType)");
            strSql.Append(" values (");
            strSql.Append("@MA_MainID,@MA_Type,@MA_Name,@MA_Size,@MA_Path,@MA_FileType)");
            // Returns the identity of the inserted row from the same batch as the insert.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MA_MainID", SqlDbType.Int,4),
					new SqlParameter("@MA_Type", SqlDbType.Int,4),
					new SqlParameter("@MA_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@MA_Size", SqlDbType.NVarChar,50),
					new SqlParameter("@MA_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@MA_FileType", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.MA_MainID;
            parameters[1].Value = model.MA_Type;
            parameters[2].Value = model.MA_Name;
            parameters[3].Value = model.MA_Size;
            parameters[4].Value = model.MA_Path;
            parameters[5].Value = model.MA_FileType;

            // A null scalar gives 0. Otherwise the decimal identity is converted to int.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Updates every column for the row with model.MA_Code. Returns false when no row matched.
        /// </summary>
        public bool Update(Ixtalix.Model.MailAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailAttachment set ");
            strSql.Append("MA_MainID=@MA_MainID,");
            strSql.Append("MA_Type=@MA_Type,");
            strSql.Append("MA_Name=@MA_Name,");
            strSql.Append("MA_Size=@MA_Size,");
            strSql.Append("MA_Path=@MA_Path,");
            strSql.Append("MA_FileType=@MA_FileType");
            strSql.Append(" where MA_Code=@MA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MA_MainID", SqlDbType.Int,4),
					new SqlParameter("@MA_Type", SqlDbType.Int,4),
					new SqlParameter("@MA_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@MA_Size", SqlDbType.NVarChar,50),
					new SqlParameter("@MA_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@MA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@MA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MA_MainID;
            parameters[1].Value = model.MA_Type;
            parameters[2].Value = model.MA_Name;
            parameters[3].Value = model.MA_Size;
            parameters[4].Value = model.MA_Path;
            parameters[5].Value = model.MA_FileType;
            parameters[6].Value = model.MA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailAttachment ");
            strSql.Append(" where MA_Code=@MA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// MA_Codelist is inserted verbatim into IN (...) and must hold integers separated by
        /// commas, such as "2,5". An empty list is a syntax error.
        /// </summary>
        public bool DeleteList(string MA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MailAttachment ");
            strSql.Append(" where MA_Code in (" + MA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MailAttachment GetModel(int MA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MA_Code,MA_MainID,MA_Type,MA_Name,MA_Size,MA_Path,MA_FileType from TB_MailAttachment ");
            strSql.Append(" where MA_Code=@MA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MA_Code;

            Ixtalix.Model.MailAttachment model = new Ixtalix.Model.MailAttachment();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // A missing MA_Code gives null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.MailAttachment DataRowToModel(DataRow row) {
            Ixtalix.Model.MailAttachment model = new Ixtalix.Model.MailAttachment();
            if (row != null) {
                // NULL numeric columns stringify to "" and are skipped, so the model keeps its
                // defaults. Non-numeric text makes int.Parse throw.
                if (row["MA_Code"] != null && row["MA_Code"].ToString() != "") {
                    model.MA_Code = int.Parse(row["MA_Code"].ToString());
                }
                if (row["MA_MainID"] != null && row["MA_MainID"].ToString() != "") {
                    model.MA_MainID = int.Parse(row["MA_MainID"].ToString());
                }
                if (row["MA_Type"] != null && row["MA_Type"].ToString() != "") {
                    model.MA_Type = int.Parse(row["MA_Type"].ToString());
                }
                if (row["MA_Name"] != null) {
                    model.MA_Name = row["MA_Name"].ToString();
                }
                // MA_Size is stored as NVarChar, so it is copied as a string with no numeric
                // parsing.
                if (row["MA_Size"] != null) {
                    model.MA_Size = row["MA_Size"].ToString();
                }
                if (row["MA_Path"] != null) {
                    model.MA_Path = row["MA_Path"].ToString();
                }
                if (row["MA_FileType"] != null) {
                    model.MA_FileType = row["MA_FileType"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MA_Code,MA_MainID,MA_Type,MA_Name,MA_Size,MA_Path,MA_FileType ");
            strSql.Append(" FROM TB_MailAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top 0 or below means no row limit. filedOrder must be non-empty, or the trailing "order
        /// by" breaks the query.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MA_Code,MA_MainID,MA_Type,MA_Name,MA_Size,MA_Path,MA_FileType ");
            strSql.Append(" FROM TB_MailAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MailAttachment ");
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
        /// Row numbers begin at 1, and BETWEEN is inclusive. Rows 11 to 20 give the second page of
        /// ten. With a blank orderby, the highest MA_Code comes first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // Only the first orderby column is qualified with "T.", and a null orderby throws from
            // Trim.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MailAttachment T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Here strWhere is not a predicate but the MA_MainID value to match. It is sent as
        /// NVarChar against a column that Add binds as Int, so SQL Server converts it, and
        /// non-numeric text fails the query. A null becomes DBNull, and MA_MainID = NULL matches no
        /// rows.
        /// </summary>
        public DataSet GetListByMailID(string strWhere, int nType) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MA_Code,MA_MainID,MA_Type,MA_Name,MA_Size,MA_Path,MA_FileType ");
            strSql.Append(" FROM TB_MailAttachment ");
            strSql.Append(" where MA_MainID=@MA_MainID and MA_Type=@MA_Type");
            // Sorting by MA_Code gives the attachments in a stable order.
            strSql.Append(" order by MA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MA_MainID", SqlDbType.NVarChar),
					new SqlParameter("@MA_Type", SqlDbType.Int,4)};
            parameters[0].Value = (object)strWhere ?? DBNull.Value;
            parameters[1].Value = nType;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// One statement moves every attachment of MailID to NewMailID and sets MA_Type to 3. Rows
        /// already of type 3 stay on MailID and are not moved again. Returns false when MailID has
        /// no attachment of another type.
        /// </summary>
        public bool UpdateByMailID(int MailID, int NewMailID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MailAttachment set ");
            strSql.Append("MA_MainID=@NewMailID,");
            strSql.Append("MA_Type=3");
            strSql.Append(" where MA_MainID=@MailID and MA_Type<>3");
            SqlParameter[] parameters = {
					new SqlParameter("@NewMailID", SqlDbType.Int,4),
					new SqlParameter("@MailID", SqlDbType.Int,4)};
            parameters[0].Value = NewMailID;
            parameters[1].Value = MailID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
