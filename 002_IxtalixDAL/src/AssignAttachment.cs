using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AssignAttachment, where each row ties one file record to a task through
    /// TA_Task. Methods that take strWhere or an order string put that text into the SQL as given,
    /// so it must be valid SQL over this table's columns.
    /// </summary>
    public class AssignAttachment {
        public AssignAttachment() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TA_Code", "TB_AssignAttachment");
        }

        public bool Exists(int TA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AssignAttachment");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AssignAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AssignAttachment(");
            strSql.Append("TA_Task,TA_FileName,TA_FilePath,TA_FileDesc,TA_FileType,TA_FileSize)");
            strSql.Append(" values (");
            strSql.Append("@TA_Task,@TA_FileName,@TA_FilePath,@TA_FileDesc,@TA_FileType,@TA_FileSize)");
            strSql.Append(";select @@IDENTITY");
            // The sizes cap what is sent, because SqlParameter transmits at most Size characters
            // of a string value. A 120-character file name would arrive as its first 100.
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4),
					new SqlParameter("@TA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@TA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@TA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@TA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@TA_FileSize", SqlDbType.NVarChar,50)};
            // These indexes follow the array order above, so reordering the array means
            // renumbering them.
            parameters[0].Value = model.TA_Task;
            parameters[1].Value = model.TA_FileName;
            parameters[2].Value = model.TA_FilePath;
            parameters[3].Value = model.TA_FileDesc;
            parameters[4].Value = model.TA_FileType;
            parameters[5].Value = model.TA_FileSize;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all six data columns of the row named by model.TA_Code. Returns false when no
        /// row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.AssignAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AssignAttachment set ");
            strSql.Append("TA_Task=@TA_Task,");
            strSql.Append("TA_FileName=@TA_FileName,");
            strSql.Append("TA_FilePath=@TA_FilePath,");
            strSql.Append("TA_FileDesc=@TA_FileDesc,");
            strSql.Append("TA_FileType=@TA_FileType,");
            strSql.Append("TA_FileSize=@TA_FileSize");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4),
					new SqlParameter("@TA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@TA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@TA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@TA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@TA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@TA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TA_Task;
            parameters[1].Value = model.TA_FileName;
            parameters[2].Value = model.TA_FilePath;
            parameters[3].Value = model.TA_FileDesc;
            parameters[4].Value = model.TA_FileType;
            parameters[5].Value = model.TA_FileSize;
            parameters[6].Value = model.TA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignAttachment ");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TA_Codelist goes inside IN (...) exactly as passed, so it must be a comma-separated list
        /// such as "3,7,12". An empty string yields "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string TA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignAttachment ");
            strSql.Append(" where TA_Code in (" + TA_Codelist + ")  ");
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
        public Ixtalix.Model.AssignAttachment GetModel(int TA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TA_Code,TA_Task,TA_FileName,TA_FilePath,TA_FileDesc,TA_FileType,TA_FileSize from TB_AssignAttachment ");
            strSql.Append(" where TA_Code=@TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Tables[0] is read without a check, so Query must return at least one table.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must carry every column read below, because the DataRow indexer throws
        /// ArgumentException for an unknown column name. A null row yields a default model, not
        /// null.
        /// </summary>
        public Ixtalix.Model.AssignAttachment DataRowToModel(DataRow row) {
            Ixtalix.Model.AssignAttachment model = new Ixtalix.Model.AssignAttachment();
            if (row != null) {
                // The indexer returns DBNull.Value for NULL, never null, and DBNull converts to
                // "". This empty check is therefore what skips NULLs, and the int keeps its
                // default.
                if (row["TA_Code"] != null && row["TA_Code"].ToString() != "") {
                    model.TA_Code = int.Parse(row["TA_Code"].ToString());
                }
                if (row["TA_Task"] != null && row["TA_Task"].ToString() != "") {
                    model.TA_Task = int.Parse(row["TA_Task"].ToString());
                }
                // A NULL text column becomes "" here rather than null.
                if (row["TA_FileName"] != null) {
                    model.TA_FileName = row["TA_FileName"].ToString();
                }
                if (row["TA_FilePath"] != null) {
                    model.TA_FilePath = row["TA_FilePath"].ToString();
                }
                if (row["TA_FileDesc"] != null) {
                    model.TA_FileDesc = row["TA_FileDesc"].ToString();
                }
                if (row["TA_FileType"] != null) {
                    model.TA_FileType = row["TA_FileType"].ToString();
                }
                if (row["TA_FileSize"] != null) {
                    model.TA_FileSize = row["TA_FileSize"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null because Trim would throw. Empty or whitespace returns every
        /// row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TA_Code,TA_Task,TA_FileName,TA_FilePath,TA_FileDesc,TA_FileType,TA_FileSize ");
            strSql.Append(" FROM TB_AssignAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less adds no top clause. filedOrder is always appended, so it must be
        /// non-empty. For example, 5 and "TA_Code desc" give "select  top 5 ... order by TA_Code
        /// desc".
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TA_Code,TA_Task,TA_FileName,TA_FilePath,TA_FileDesc,TA_FileType,TA_FileSize ");
            strSql.Append(" FROM TB_AssignAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A null scalar maps to 0.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AssignAttachment ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN is inclusive, so startIndex 11 and endIndex 20 return
        /// ten rows. Each row also carries the extra Row column. orderby is prefixed with "T.", so
        /// it must name one column of this table, optionally with a direction. A blank value falls
        /// back to TA_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // Trim runs before IsNullOrEmpty, so a null orderby throws here instead of reaching
            // the default.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AssignAttachment T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns false as well when the task simply has no attachments.
        /// </summary>
        public bool DeleteByTask(int TA_Task) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignAttachment ");
            strSql.Append(" where TA_Task=@TA_Task");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.Int,4)			};
            parameters[0].Value = TA_Task;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// A null strTask is sent as DBNull. TA_Task = NULL matches no row under the default
        /// ANSI_NULLS setting, so the result is empty.
        /// </summary>
        public DataSet GetListByTaskID(string strTask) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TA_Code,TA_Task,TA_FileName,TA_FilePath,TA_FileDesc,TA_FileType,TA_FileSize ");
            strSql.Append(" FROM TB_AssignAttachment ");
            strSql.Append(" where TA_Task=@TA_Task");
            strSql.Append(" order by TA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TA_Task", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strTask ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
