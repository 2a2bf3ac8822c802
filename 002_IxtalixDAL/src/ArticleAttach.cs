using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ArticleAttach, the files attached to an article (AA_Article). AA_Code is
    /// the identity key.
    /// </summary>
    public class ArticleAttach {
        public ArticleAttach() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AA_Code", "TB_ArticleAttach");
        }

        public bool Exists(int AA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ArticleAttach");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ArticleAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ArticleAttach(");
            strSql.Append("AA_Article,AA_FileName,AA_FilePath,AA_FileType,AA_FileSize,AA_FileDesc)");
            strSql.Append(" values (");
            strSql.Append("@AA_Article,@AA_FileName,@AA_FilePath,@AA_FileType,@AA_FileSize,@AA_FileDesc)");
            // The trailing select returns the identity value created by this insert as the scalar
            // read below.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Article", SqlDbType.Int,4),
					new SqlParameter("@AA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@AA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@AA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@AA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@AA_FileDesc", SqlDbType.NVarChar,500)};
            parameters[0].Value = model.AA_Article;
            parameters[1].Value = model.AA_FileName;
            parameters[2].Value = model.AA_FilePath;
            parameters[3].Value = model.AA_FileType;
            // AA_FileSize is stored as text (NVarChar 50), so SQL ordering or comparison on it
            // works by characters. Ascending order puts "1000" before "900".
            parameters[4].Value = model.AA_FileSize;
            parameters[5].Value = model.AA_FileDesc;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0. Convert.ToInt32 accepts the decimal that @@IDENTITY yields,
            // where a direct (int) cast would throw.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ArticleAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ArticleAttach set ");
            strSql.Append("AA_Article=@AA_Article,");
            strSql.Append("AA_FileName=@AA_FileName,");
            strSql.Append("AA_FilePath=@AA_FilePath,");
            strSql.Append("AA_FileType=@AA_FileType,");
            strSql.Append("AA_FileSize=@AA_FileSize,");
            strSql.Append("AA_FileDesc=@AA_FileDesc");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Article", SqlDbType.Int,4),
					new SqlParameter("@AA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@AA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@AA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@AA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@AA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@AA_Code", SqlDbType.Int,4)};
            // Values are set by index. The key is the last parameter, so keep these assignments in
            // step with the array above.
            parameters[0].Value = model.AA_Article;
            parameters[1].Value = model.AA_FileName;
            parameters[2].Value = model.AA_FilePath;
            parameters[3].Value = model.AA_FileType;
            parameters[4].Value = model.AA_FileSize;
            parameters[5].Value = model.AA_FileDesc;
            parameters[6].Value = model.AA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when a row with the given AA_Code was changed. A missing key gives false.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleAttach ");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleAttach ");
            // The list is inserted into IN (...) as written, e.g. "12,15". An empty string
            // produces "in ()", which SQL Server rejects.
            strSql.Append(" where AA_Code in (" + AA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ArticleAttach GetModel(int AA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AA_Code,AA_Article,AA_FileName,AA_FilePath,AA_FileType,AA_FileSize,AA_FileDesc from TB_ArticleAttach ");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AA_Code;

            Ixtalix.Model.ArticleAttach model = new Ixtalix.Model.ArticleAttach();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row yields null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The int columns test for "" because a SQL NULL arrives as DBNull, whose ToString() is
        /// empty. The text columns only test for null, so a NULL becomes "".
        /// </summary>
        public Ixtalix.Model.ArticleAttach DataRowToModel(DataRow row) {
            Ixtalix.Model.ArticleAttach model = new Ixtalix.Model.ArticleAttach();
            if (row != null) {
                if (row["AA_Code"] != null && row["AA_Code"].ToString() != "") {
                    model.AA_Code = int.Parse(row["AA_Code"].ToString());
                }
                if (row["AA_Article"] != null && row["AA_Article"].ToString() != "") {
                    model.AA_Article = int.Parse(row["AA_Article"].ToString());
                }
                if (row["AA_FileName"] != null) {
                    model.AA_FileName = row["AA_FileName"].ToString();
                }
                if (row["AA_FilePath"] != null) {
                    model.AA_FilePath = row["AA_FilePath"].ToString();
                }
                if (row["AA_FileType"] != null) {
                    model.AA_FileType = row["AA_FileType"].ToString();
                }
                if (row["AA_FileSize"] != null) {
                    model.AA_FileSize = row["AA_FileSize"].ToString();
                }
                if (row["AA_FileDesc"] != null) {
                    model.AA_FileDesc = row["AA_FileDesc"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AA_Code,AA_Article,AA_FileName,AA_FilePath,AA_FileType,AA_FileSize,AA_FileDesc ");
            strSql.Append(" FROM TB_ArticleAttach ");
            // strWhere must be non-null. Use "" for no filter, and omit the WHERE keyword.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns every row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AA_Code,AA_Article,AA_FileName,AA_FilePath,AA_FileType,AA_FileSize,AA_FileDesc ");
            strSql.Append(" FROM TB_ArticleAttach ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder must name a column. An empty value leaves a bare "order by", and the
            // query fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ArticleAttach ");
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
        /// Rows are numbered from 1 and both bounds are inclusive. startIndex 1 and endIndex 20
        /// give the first 20 rows, newest key first by default.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ArticleAttach T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Removes every attachment row of one article. Only table rows are deleted; nothing here
        /// touches the files at AA_FilePath. Returns false when the article had no attachments.
        /// </summary>
        public bool DeleteByArticleID(int nArticle) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleAttach ");
            strSql.Append(" where AA_Article=@AA_Article");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Article", SqlDbType.Int,4)			};
            parameters[0].Value = nArticle;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The article key arrives as text and is compared with AA_Article, which Add writes as an
        /// int. SQL Server converts the text, so a value that is not a whole number makes the query
        /// fail. A null is sent as DBNull and matches no rows. Results are ordered by AA_Code
        /// ascending.
        /// </summary>
        public DataSet GetListByArticleID(string strArticle) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AA_Code,AA_Article,AA_FileName,AA_FilePath,AA_FileType,AA_FileSize,AA_FileDesc ");
            strSql.Append(" FROM TB_ArticleAttach ");
            strSql.Append(" where AA_Article=@AA_Article");
            strSql.Append(" order by AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Article", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strArticle ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
