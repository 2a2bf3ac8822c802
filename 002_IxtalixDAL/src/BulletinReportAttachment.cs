using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportAttachment. The key column is BRA_Code while the data
    /// columns use the BPA_ prefix; SQL and parameters must spell each as it stands.
    /// </summary>
    public class BulletinReportAttachment {
        public BulletinReportAttachment() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRA_Code", "TB_BulletinReportAttachment");
        }

        public bool Exists(int BRA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportAttachment");
            strSql.Append(" where BRA_Code=@BRA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.BulletinReportAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportAttachment(");
            strSql.Append("BPA_Bulletin,BPA_FileName,BPA_FilePath,BPA_FileType,BPA_FileSize,BPA_FileDesc)");
            strSql.Append(" values (");
            strSql.Append("@BPA_Bulletin,@BPA_FileName,@BPA_FilePath,@BPA_FileType,@BPA_FileSize,@BPA_FileDesc)");
            // Returns the new identity in the same batch. It is subject to the same trigger caveat
            // as any @@IDENTITY read.
            strSql.Append(";select @@IDENTITY");
            // Indexes below follow this order. BPA_FileSize is NVarChar(50), so the size is stored
            // as text. Strings longer than the declared sizes are cut to those sizes when sent.
            SqlParameter[] parameters = {
					new SqlParameter("@BPA_Bulletin", SqlDbType.Int,4),
					new SqlParameter("@BPA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@BPA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@BPA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@BPA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@BPA_FileDesc", SqlDbType.NVarChar,500)};
            parameters[0].Value = model.BPA_Bulletin;
            parameters[1].Value = model.BPA_FileName;
            parameters[2].Value = model.BPA_FilePath;
            parameters[3].Value = model.BPA_FileType;
            parameters[4].Value = model.BPA_FileSize;
            parameters[5].Value = model.BPA_FileDesc;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is reported as id 0.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.BulletinReportAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportAttachment set ");
            strSql.Append("BPA_Bulletin=@BPA_Bulletin,");
            strSql.Append("BPA_FileName=@BPA_FileName,");
            strSql.Append("BPA_FilePath=@BPA_FilePath,");
            strSql.Append("BPA_FileType=@BPA_FileType,");
            strSql.Append("BPA_FileSize=@BPA_FileSize,");
            strSql.Append("BPA_FileDesc=@BPA_FileDesc");
            strSql.Append(" where BRA_Code=@BRA_Code");
            // BRA_Code is last, at index 6, and only selects the row. All other columns are
            // overwritten.
            SqlParameter[] parameters = {
					new SqlParameter("@BPA_Bulletin", SqlDbType.Int,4),
					new SqlParameter("@BPA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@BPA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@BPA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@BPA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@BPA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@BRA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BPA_Bulletin;
            parameters[1].Value = model.BPA_FileName;
            parameters[2].Value = model.BPA_FilePath;
            parameters[3].Value = model.BPA_FileType;
            parameters[4].Value = model.BPA_FileSize;
            parameters[5].Value = model.BPA_FileDesc;
            parameters[6].Value = model.BRA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportAttachment ");
            strSql.Append(" where BRA_Code=@BRA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BRA_Codelist is placed inside IN (...) unchanged. It must be a comma-separated integer
        /// list, and an empty string makes the statement invalid.
        /// </summary>
        public bool DeleteList(string BRA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportAttachment ");
            strSql.Append(" where BRA_Code in (" + BRA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this BRA_Code.
        /// </summary>
        public Ixtalix.Model.BulletinReportAttachment GetModel(int BRA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRA_Code,BPA_Bulletin,BPA_FileName,BPA_FilePath,BPA_FileType,BPA_FileSize,BPA_FileDesc from TB_BulletinReportAttachment ");
            strSql.Append(" where BRA_Code=@BRA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRA_Code;

            Ixtalix.Model.BulletinReportAttachment model = new Ixtalix.Model.BulletinReportAttachment();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. NULL text columns come back as "", not null.
        /// </summary>
        public Ixtalix.Model.BulletinReportAttachment DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportAttachment model = new Ixtalix.Model.BulletinReportAttachment();
            if (row != null) {
                if (row["BRA_Code"] != null && row["BRA_Code"].ToString() != "") {
                    model.BRA_Code = int.Parse(row["BRA_Code"].ToString());
                }
                if (row["BPA_Bulletin"] != null && row["BPA_Bulletin"].ToString() != "") {
                    model.BPA_Bulletin = int.Parse(row["BPA_Bulletin"].ToString());
                }
                if (row["BPA_FileName"] != null) {
                    model.BPA_FileName = row["BPA_FileName"].ToString();
                }
                if (row["BPA_FilePath"] != null) {
                    model.BPA_FilePath = row["BPA_FilePath"].ToString();
                }
                if (row["BPA_FileType"] != null) {
                    model.BPA_FileType = row["BPA_FileType"].ToString();
                }
                if (row["BPA_FileSize"] != null) {
                    model.BPA_FileSize = row["BPA_FileSize"].ToString();
                }
                if (row["BPA_FileDesc"] != null) {
                    model.BPA_FileDesc = row["BPA_FileDesc"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null. Blank means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRA_Code,BPA_Bulletin,BPA_FileName,BPA_FilePath,BPA_FileType,BPA_FileSize,BPA_FileDesc ");
            strSql.Append(" FROM TB_BulletinReportAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less means no limit. filedOrder must be non-empty or the trailing
        /// "order by" fails.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRA_Code,BPA_Bulletin,BPA_FileName,BPA_FilePath,BPA_FileType,BPA_FileSize,BPA_FileDesc ");
            strSql.Append(" FROM TB_BulletinReportAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportAttachment ");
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
        /// Inclusive, 1-based row range: page 2 with 10 rows per page is 11 to 20. orderby is
        /// prefixed with "T.", and the default order is BRA_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportAttachment T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Removes every attachment row of one report. False only means the report had no
        /// attachments, so callers should not treat it as an error.
        /// </summary>
        public bool DeleteByBulletinID(int BulletinID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportAttachment ");
            strSql.Append(" where BPA_Bulletin=@BPA_Bulletin");
            SqlParameter[] parameters = {
					new SqlParameter("@BPA_Bulletin", SqlDbType.Int,4)			};
            parameters[0].Value = BulletinID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// strDoc is parsed as the report code. If it is null, blank or not numeric, the parameter
        /// is NULL, "=" matches nothing, and an empty table is returned. Rows come back in BRA_Code
        /// order.
        /// </summary>
        public DataSet GetListByBulletinID(string strDoc) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRA_Code,BPA_Bulletin,BPA_FileName,BPA_FilePath,BPA_FileType,BPA_FileSize,BPA_FileDesc ");
            strSql.Append(" FROM TB_BulletinReportAttachment ");
            strSql.Append(" where BPA_Bulletin=@BPA_Bulletin");
            strSql.Append(" order by BRA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BPA_Bulletin", SqlDbType.Int,4)			};
            int nID;
            parameters[0].Value = int.TryParse((strDoc ?? "").Trim(), out nID) ? (object)nID : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
