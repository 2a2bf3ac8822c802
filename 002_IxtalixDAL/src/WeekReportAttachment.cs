using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_WeekReportAttachment. The key column is WRA_Code, while every data column
    /// uses the WPA_ prefix. The SQL must keep both spellings as they stand.
    /// </summary>
    public class WeekReportAttachment {
        public WeekReportAttachment() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("WRA_Code", "TB_WeekReportAttachment");
        }

        public bool Exists(int WRA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_WeekReportAttachment");
            strSql.Append(" where WRA_Code=@WRA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@WRA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WRA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts an attachment and reports only whether a scalar came back. The new WRA_Code is
        /// discarded.
        /// </summary>
        public bool Add(Ixtalix.Model.WeekReportAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_WeekReportAttachment(");
            strSql.Append("WPA_WeekReport,WPA_FileName,WPA_FilePath,WPA_FileDesc,WPA_FileType,WPA_FileSize)");
            strSql.Append(" values (");
            strSql.Append("@WPA_WeekReport,@WPA_FileName,@WPA_FilePath,@WPA_FileDesc,@WPA_FileType,@WPA_FileSize)");
            strSql.Append(";select @@IDENTITY");
            // For input strings, these sizes cap what is sent: a longer file name is cut to 100
            // characters, path and description to 500, and type and size to 50. WPA_FileSize is
            // text, so a byte count travels as a string such as "20480".
            SqlParameter[] parameters = {
					new SqlParameter("@WPA_WeekReport", SqlDbType.Int,4),
					new SqlParameter("@WPA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@WPA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@WPA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@WPA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@WPA_FileSize", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.WPA_WeekReport;
            parameters[1].Value = model.WPA_FileName;
            parameters[2].Value = model.WPA_FilePath;
            parameters[3].Value = model.WPA_FileDesc;
            parameters[4].Value = model.WPA_FileType;
            parameters[5].Value = model.WPA_FileSize;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }
        /// <summary>
        /// Updates the row whose WRA_Code equals model.WRA_Code, replacing all six data columns.
        /// Returns false when no row matches.
        /// </summary>
        public bool Update(Ixtalix.Model.WeekReportAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_WeekReportAttachment set ");
            strSql.Append("WPA_WeekReport=@WPA_WeekReport,");
            strSql.Append("WPA_FileName=@WPA_FileName,");
            strSql.Append("WPA_FilePath=@WPA_FilePath,");
            strSql.Append("WPA_FileDesc=@WPA_FileDesc,");
            strSql.Append("WPA_FileType=@WPA_FileType,");
            strSql.Append("WPA_FileSize=@WPA_FileSize");
            strSql.Append(" where WRA_Code=@WRA_Code");
            // WRA_Code is last, at index 6, because it appears only in the where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@WPA_WeekReport", SqlDbType.Int,4),
					new SqlParameter("@WPA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@WPA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@WPA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@WPA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@WPA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@WRA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.WPA_WeekReport;
            parameters[1].Value = model.WPA_FileName;
            parameters[2].Value = model.WPA_FilePath;
            parameters[3].Value = model.WPA_FileDesc;
            parameters[4].Value = model.WPA_FileType;
            parameters[5].Value = model.WPA_FileSize;
            parameters[6].Value = model.WRA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had that code.
        /// </summary>
        public bool Delete(int WRA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReportAttachment ");
            strSql.Append(" where WRA_Code=@WRA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WRA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WRA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// WRA_Codelist must be a comma-separated list of codes such as "2,5". An empty string
        /// yields "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string WRA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_WeekReportAttachment ");
            strSql.Append(" where WRA_Code in (" + WRA_Codelist + ")  ");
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
        public Ixtalix.Model.WeekReportAttachment GetModel(int WRA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 WRA_Code,WPA_WeekReport,WPA_FileName,WPA_FilePath,WPA_FileDesc,WPA_FileType,WPA_FileSize from TB_WeekReportAttachment ");
            strSql.Append(" where WRA_Code=@WRA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@WRA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = WRA_Code;

            Ixtalix.Model.WeekReportAttachment model = new Ixtalix.Model.WeekReportAttachment();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Reads all seven columns by name. A missing column throws. NULL text columns become "",
        /// and WPA_FileSize stays a string. A null row returns an empty model.
        /// </summary>
        public Ixtalix.Model.WeekReportAttachment DataRowToModel(DataRow row) {
            Ixtalix.Model.WeekReportAttachment model = new Ixtalix.Model.WeekReportAttachment();
            if (row != null) {
                if (row["WRA_Code"] != null && row["WRA_Code"].ToString() != "") {
                    model.WRA_Code = int.Parse(row["WRA_Code"].ToString());
                }
                if (row["WPA_WeekReport"] != null && row["WPA_WeekReport"].ToString() != "") {
                    model.WPA_WeekReport = int.Parse(row["WPA_WeekReport"].ToString());
                }
                if (row["WPA_FileName"] != null) {
                    model.WPA_FileName = row["WPA_FileName"].ToString();
                }
                if (row["WPA_FilePath"] != null) {
                    model.WPA_FilePath = row["WPA_FilePath"].ToString();
                }
                if (row["WPA_FileDesc"] != null) {
                    model.WPA_FileDesc = row["WPA_FileDesc"].ToString();
                }
                if (row["WPA_FileType"] != null) {
                    model.WPA_FileType = row["WPA_FileType"].ToString();
                }
                if (row["WPA_FileSize"] != null) {
                    model.WPA_FileSize = row["WPA_FileSize"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null. A blank string returns every attachment.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select WRA_Code,WPA_WeekReport,WPA_FileName,WPA_FilePath,WPA_FileDesc,WPA_FileType,WPA_FileSize ");
            strSql.Append(" FROM TB_WeekReportAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no limit. filedOrder must name a column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" WRA_Code,WPA_WeekReport,WPA_FileName,WPA_FilePath,WPA_FileDesc,WPA_FileType,WPA_FileSize ");
            strSql.Append(" FROM TB_WeekReportAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_WeekReportAttachment ");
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
        /// Inclusive bounds starting at 1, for example 1 to 10 for the first page of ten. A blank
        /// orderby falls back to WRA_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.WRA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_WeekReportAttachment T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
