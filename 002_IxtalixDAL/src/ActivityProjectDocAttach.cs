using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivityProjectDocAttach. Each row is a file attached to a
    /// TB_ActivityProjectDoc row through APDA_ProjectDoc. Every method runs its own statement
    /// through DbHelperSQL, so a sequence of calls is not one transaction.
    /// </summary>
    public class ActivityProjectDocAttach {
        public ActivityProjectDocAttach() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("APDA_Code", "TB_ActivityProjectDocAttach");
        }

        public bool Exists(int APDA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivityProjectDocAttach");
            strSql.Append(" where APDA_Code=@APDA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@APDA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = APDA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivityProjectDocAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivityProjectDocAttach(");
            strSql.Append("APDA_ProjectDoc,APDA_FileName,APDA_FilePath,APDA_FileType,APDA_FileSize,APDA_FileDesc)");
            strSql.Append(" values (");
            strSql.Append("@APDA_ProjectDoc,@APDA_FileName,@APDA_FilePath,@APDA_FileType,@APDA_FileSize,@APDA_FileDesc)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@APDA_ProjectDoc", SqlDbType.Int,4),
					new SqlParameter("@APDA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@APDA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@APDA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@APDA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@APDA_FileDesc", SqlDbType.NVarChar,500)};
            // These values go in without mapping null to DBNull.Value, unlike the project lookups
            // below. A string property left null is sent as a missing parameter and the insert
            // fails, so set every field first.
            parameters[0].Value = model.APDA_ProjectDoc;
            parameters[1].Value = model.APDA_FileName;
            parameters[2].Value = model.APDA_FilePath;
            parameters[3].Value = model.APDA_FileType;
            parameters[4].Value = model.APDA_FileSize;
            parameters[5].Value = model.APDA_FileDesc;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Writes every column, APDA_ProjectDoc included, so the model must be fully loaded,
        /// usually from GetModel. Returns false rather than throwing when no row has that
        /// APDA_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.ActivityProjectDocAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivityProjectDocAttach set ");
            strSql.Append("APDA_ProjectDoc=@APDA_ProjectDoc,");
            strSql.Append("APDA_FileName=@APDA_FileName,");
            strSql.Append("APDA_FilePath=@APDA_FilePath,");
            strSql.Append("APDA_FileType=@APDA_FileType,");
            strSql.Append("APDA_FileSize=@APDA_FileSize,");
            strSql.Append("APDA_FileDesc=@APDA_FileDesc");
            strSql.Append(" where APDA_Code=@APDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APDA_ProjectDoc", SqlDbType.Int,4),
					new SqlParameter("@APDA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@APDA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@APDA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@APDA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@APDA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@APDA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.APDA_ProjectDoc;
            parameters[1].Value = model.APDA_FileName;
            parameters[2].Value = model.APDA_FilePath;
            parameters[3].Value = model.APDA_FileType;
            parameters[4].Value = model.APDA_FileSize;
            parameters[5].Value = model.APDA_FileDesc;
            parameters[6].Value = model.APDA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false, not an error, when the code does not exist.
        /// </summary>
        public bool Delete(int APDA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityProjectDocAttach ");
            strSql.Append(" where APDA_Code=@APDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APDA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = APDA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// APDA_Codelist is placed verbatim inside in (...), so it must be integers separated by
        /// commas, such as "3,7,12". An empty string gives "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string APDA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityProjectDocAttach ");
            strSql.Append(" where APDA_Code in (" + APDA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code is not found.
        /// </summary>
        public Ixtalix.Model.ActivityProjectDocAttach GetModel(int APDA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 APDA_Code,APDA_ProjectDoc,APDA_FileName,APDA_FilePath,APDA_FileType,APDA_FileSize,APDA_FileDesc from TB_ActivityProjectDocAttach ");
            strSql.Append(" where APDA_Code=@APDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APDA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = APDA_Code;

            Ixtalix.Model.ActivityProjectDocAttach model = new Ixtalix.Model.ActivityProjectDocAttach();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column arrives as DBNull, whose ToString() is empty. NULL integer columns
        /// therefore keep the model's defaults, and NULL text columns become empty strings. The row
        /// must carry all seven columns, or the indexer throws.
        /// </summary>
        public Ixtalix.Model.ActivityProjectDocAttach DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivityProjectDocAttach model = new Ixtalix.Model.ActivityProjectDocAttach();
            if (row != null) {
                if (row["APDA_Code"] != null && row["APDA_Code"].ToString() != "") {
                    model.APDA_Code = int.Parse(row["APDA_Code"].ToString());
                }
                if (row["APDA_ProjectDoc"] != null && row["APDA_ProjectDoc"].ToString() != "") {
                    model.APDA_ProjectDoc = int.Parse(row["APDA_ProjectDoc"].ToString());
                }
                if (row["APDA_FileName"] != null) {
                    model.APDA_FileName = row["APDA_FileName"].ToString();
                }
                if (row["APDA_FilePath"] != null) {
                    model.APDA_FilePath = row["APDA_FilePath"].ToString();
                }
                if (row["APDA_FileType"] != null) {
                    model.APDA_FileType = row["APDA_FileType"].ToString();
                }
                if (row["APDA_FileSize"] != null) {
                    model.APDA_FileSize = row["APDA_FileSize"].ToString();
                }
                if (row["APDA_FileDesc"] != null) {
                    model.APDA_FileDesc = row["APDA_FileDesc"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is SQL predicate text added after "where". Empty or whitespace returns every
        /// row, and null throws at Trim().
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select APDA_Code,APDA_ProjectDoc,APDA_FileName,APDA_FilePath,APDA_FileType,APDA_FileSize,APDA_FileDesc ");
            strSql.Append(" FROM TB_ActivityProjectDocAttach ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less means no limit. filedOrder is always appended, so it must be a
        /// non-empty order expression.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" APDA_Code,APDA_ProjectDoc,APDA_FileName,APDA_FilePath,APDA_FileType,APDA_FileSize,APDA_FileDesc ");
            strSql.Append(" FROM TB_ActivityProjectDocAttach ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivityProjectDocAttach ");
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
        /// ROW_NUMBER starts at 1 and both bounds are inclusive, so page 3 with 10 rows per page is
        /// startIndex 21, endIndex 30. orderby gets "T." prefixed, so it must start with a column
        /// of this table; when blank, the highest APDA_Code comes first. The filter runs before
        /// numbering, and each row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.APDA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivityProjectDocAttach T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Matches APDA_ProjectDoc, the document code, not TB_ActivityProjectDoc.APD_Project.
        /// Returns false when nothing matched.
        /// </summary>
        public bool DeleteByProjectID(int nProject) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityProjectDocAttach ");
            strSql.Append(" where APDA_ProjectDoc=@APDA_ProjectDoc");
            SqlParameter[] parameters = {
					new SqlParameter("@APDA_ProjectDoc", SqlDbType.Int,4)			};
            parameters[0].Value = nProject;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The inner join drops attachments whose document row is missing. A null strProject
        /// becomes DBNull, and "= NULL" matches nothing, so the result is empty.
        /// </summary>
        public DataSet GetListByProjectID(string strProject) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.APDA_Code,T.APDA_ProjectDoc,T.APDA_FileName,T.APDA_FilePath,T.APDA_FileType,T.APDA_FileSize,T.APDA_FileDesc, ");
            strSql.Append("D.APD_Project,D.APD_Title,D.APD_PublicPsn,D.APD_PublicDate ");
            strSql.Append(" FROM TB_ActivityProjectDocAttach T inner join TB_ActivityProjectDoc D on T.APDA_ProjectDoc=D.APD_Code ");
            strSql.Append(" where D.APD_Project=@APD_Project");
            strSql.Append(" order by T.APDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APD_Project", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strProject ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// strWhere is joined with AND after the project filter and may use the T, D and P aliases.
        /// The left join keeps rows whose publisher has no TB_Person entry, with APD_PublicPsnName
        /// null. Because orderby is prefixed with "T.", sorting can only use attachment columns.
        /// Paging bounds work as in GetListByPage.
        /// </summary>
        public DataSet GetListPageByProjectID(string strWhere, string orderby, int startIndex, int endIndex, string strProject) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.APDA_Code desc");
            }
            strSql.Append(")AS Row, T.*, D.APD_Project, D.APD_Title, D.APD_PublicPsn, D.APD_PublicDate, P.PS_Name AS APD_PublicPsnName ");
            strSql.Append(" from TB_ActivityProjectDocAttach T inner join TB_ActivityProjectDoc D on T.APDA_ProjectDoc=D.APD_Code ");
            strSql.Append(" left join TB_Person P on D.APD_PublicPsn=P.PS_Code ");
            strSql.Append(" WHERE D.APD_Project=@APD_Project");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@APD_Project", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strProject ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
