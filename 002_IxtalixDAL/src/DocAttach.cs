using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocAttach, mapped to and from Ixtalix.Model.DocAttach. Most queries name
    /// their columns, but GetListByPage and GetListDetailByDocID select T.*.
    /// </summary>
    public class DocAttach {
        public DocAttach() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DA_Code", "TB_DocAttach");
        }

        public bool Exists(int DA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocAttach");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.DocAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocAttach(");
            strSql.Append("DA_Doc,DA_FileName,DA_FilePath,DA_FileType,DA_FileSize,DA_FileDesc)");
            strSql.Append(" values (");
            strSql.Append("@DA_Doc,@DA_FileName,@DA_FilePath,@DA_FileType,@DA_FileSize,@DA_FileDesc)");
            // The identity is read back in the same batch as the insert, so Add returns the new
            // DA_Code. It returns 0 only when no scalar comes back.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Doc", SqlDbType.Int,4),
					new SqlParameter("@DA_FileName", SqlDbType.NVarChar),
					new SqlParameter("@DA_FilePath", SqlDbType.NVarChar),
					new SqlParameter("@DA_FileType", SqlDbType.NVarChar),
					new SqlParameter("@DA_FileSize", SqlDbType.NVarChar),
					new SqlParameter("@DA_FileDesc", SqlDbType.NVarChar)};
            parameters[0].Value = model.DA_Doc;
            // Null strings must be sent as DBNull.Value. A SqlParameter whose Value is plain null
            // is not sent at all, and the command then fails for a missing parameter.
            parameters[1].Value = (object)model.DA_FileName ?? DBNull.Value;
            parameters[2].Value = (object)model.DA_FilePath ?? DBNull.Value;
            parameters[3].Value = (object)model.DA_FileType ?? DBNull.Value;
            parameters[4].Value = (object)model.DA_FileSize ?? DBNull.Value;
            parameters[5].Value = (object)model.DA_FileDesc ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is numeric and arrives as a decimal; Convert.ToInt32 turns 42M into
                // 42.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column is overwritten, DA_Doc included, so load the model in full first: a field
        /// left null clears its column. Returns false when no row has this DA_Code; nothing is
        /// inserted then.
        /// </summary>
        public bool Update(Ixtalix.Model.DocAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocAttach set ");
            strSql.Append("DA_Doc=@DA_Doc,");
            strSql.Append("DA_FileName=@DA_FileName,");
            strSql.Append("DA_FilePath=@DA_FilePath,");
            strSql.Append("DA_FileType=@DA_FileType,");
            strSql.Append("DA_FileSize=@DA_FileSize,");
            strSql.Append("DA_FileDesc=@DA_FileDesc");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Doc", SqlDbType.Int,4),
					new SqlParameter("@DA_FileName", SqlDbType.NVarChar),
					new SqlParameter("@DA_FilePath", SqlDbType.NVarChar),
					new SqlParameter("@DA_FileType", SqlDbType.NVarChar),
					new SqlParameter("@DA_FileSize", SqlDbType.NVarChar),
					new SqlParameter("@DA_FileDesc", SqlDbType.NVarChar),
					new SqlParameter("@DA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DA_Doc;
            parameters[1].Value = (object)model.DA_FileName ?? DBNull.Value;
            parameters[2].Value = (object)model.DA_FilePath ?? DBNull.Value;
            parameters[3].Value = (object)model.DA_FileType ?? DBNull.Value;
            parameters[4].Value = (object)model.DA_FileSize ?? DBNull.Value;
            parameters[5].Value = (object)model.DA_FileDesc ?? DBNull.Value;
            parameters[6].Value = model.DA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// False means no row had this code, not that the delete failed.
        /// </summary>
        public bool Delete(int DA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocAttach ");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Expects a comma-separated list of codes such as "3,7,12". An empty list produces "in
        /// ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string DA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocAttach ");
            strSql.Append(" where DA_Code in (" + DA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches.
        /// </summary>
        public Ixtalix.Model.DocAttach GetModel(int DA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DA_Code,DA_Doc,DA_FileName,DA_FilePath,DA_FileType,DA_FileSize,DA_FileDesc from TB_DocAttach ");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column arrives as DBNull rather than null, and DBNull's ToString() is empty. So
        /// the int checks leave NULL fields at the model's default, while NULL text fields become
        /// "" rather than null. A column missing from the row makes the indexer throw, so the row
        /// must carry all seven columns.
        /// </summary>
        public Ixtalix.Model.DocAttach DataRowToModel(DataRow row) {
            Ixtalix.Model.DocAttach model = new Ixtalix.Model.DocAttach();
            if (row != null) {
                if (row["DA_Code"] != null && row["DA_Code"].ToString() != "") {
                    model.DA_Code = int.Parse(row["DA_Code"].ToString());
                }
                if (row["DA_Doc"] != null && row["DA_Doc"].ToString() != "") {
                    model.DA_Doc = int.Parse(row["DA_Doc"].ToString());
                }
                if (row["DA_FileName"] != null) {
                    model.DA_FileName = row["DA_FileName"].ToString();
                }
                if (row["DA_FilePath"] != null) {
                    model.DA_FilePath = row["DA_FilePath"].ToString();
                }
                if (row["DA_FileType"] != null) {
                    model.DA_FileType = row["DA_FileType"].ToString();
                }
                if (row["DA_FileSize"] != null) {
                    model.DA_FileSize = row["DA_FileSize"].ToString();
                }
                if (row["DA_FileDesc"] != null) {
                    model.DA_FileDesc = row["DA_FileDesc"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere goes after " where " and must not include that keyword. It must not be null
        /// because Trim() is called on it. Empty or whitespace-only means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DA_Code,DA_Doc,DA_FileName,DA_FilePath,DA_FileType,DA_FileSize,DA_FileDesc ");
            strSql.Append(" FROM TB_DocAttach ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less means no row limit. filedOrder is appended unconditionally, so it
        /// must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DA_Code,DA_Doc,DA_FileName,DA_FilePath,DA_FileType,DA_FileSize,DA_FileDesc ");
            strSql.Append(" FROM TB_DocAttach ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocAttach ");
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
        /// Row numbers start at 1 and both bounds are inclusive: startIndex 11 and endIndex 20
        /// return the second page of ten. A blank orderby falls back to DA_Code descending. Each
        /// result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocAttach T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Removes every attachment of one document; false only means it had none.
        /// </summary>
        public bool DeleteByDocID(int DA_Doc) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocAttach ");
            strSql.Append(" where DA_Doc=@DA_Doc");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Doc", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Doc;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The document id arrives as text and is bound as NVarChar, while DeleteByDocID and
        /// GetListDetailByDocID bind an int. Rows come back ordered by DA_Code.
        /// </summary>
        public DataSet GetListByDocID(string strDoc) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DA_Code,DA_Doc,DA_FileName,DA_FilePath,DA_FileType,DA_FileSize,DA_FileDesc ");
            strSql.Append(" FROM TB_DocAttach where DA_Doc=@DA_Doc order by DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Doc", SqlDbType.NVarChar)			};
            parameters[0].Value = (object)strDoc ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// The left join keeps attachments that have no matching TB_Documents row; DOC_Title is
        /// NULL for those.
        /// </summary>
        public DataSet GetListDetailByDocID(int DA_Doc) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.*, D.DOC_Title ");
            strSql.Append(" FROM TB_DocAttach T left join TB_Documents D on D.DOC_Code=T.DA_Doc where T.DA_Doc=@DA_Doc order by T.DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Doc", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Doc;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
