using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocLink, mapped to and from Ixtalix.Model.DocLink.
    /// </summary>
    public class DocLink {
        public DocLink() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DL_Code", "TB_DocLink");
        }

        public bool Exists(int DL_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocLink");
            strSql.Append(" where DL_Code=@DL_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DL_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.DocLink model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocLink(");
            strSql.Append("DL_Doc,DL_Link,DL_Name,DL_Memo)");
            strSql.Append(" values (");
            strSql.Append("@DL_Doc,@DL_Link,@DL_Name,@DL_Memo)");
            // The identity is read back in the same batch, so Add returns the new DL_Code. It
            // returns 0 when no scalar comes back.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DL_Doc", SqlDbType.Int,4),
					new SqlParameter("@DL_Link", SqlDbType.NVarChar),
					new SqlParameter("@DL_Name", SqlDbType.NVarChar),
					new SqlParameter("@DL_Memo", SqlDbType.NVarChar)};
            parameters[0].Value = model.DL_Doc;
            // Null strings go out as DBNull.Value. A parameter left at plain null is not sent, and
            // the command fails.
            parameters[1].Value = (object)model.DL_Link ?? DBNull.Value;
            parameters[2].Value = (object)model.DL_Name ?? DBNull.Value;
            parameters[3].Value = (object)model.DL_Memo ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY arrives as a decimal; Convert.ToInt32 turns 42M into 42.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all four data columns, DL_Doc included, so a null field clears its column.
        /// Returns false when no row has this DL_Code; nothing is inserted.
        /// </summary>
        public bool Update(Ixtalix.Model.DocLink model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocLink set ");
            strSql.Append("DL_Doc=@DL_Doc,");
            strSql.Append("DL_Link=@DL_Link,");
            strSql.Append("DL_Name=@DL_Name,");
            strSql.Append("DL_Memo=@DL_Memo");
            strSql.Append(" where DL_Code=@DL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DL_Doc", SqlDbType.Int,4),
					new SqlParameter("@DL_Link", SqlDbType.NVarChar),
					new SqlParameter("@DL_Name", SqlDbType.NVarChar),
					new SqlParameter("@DL_Memo", SqlDbType.NVarChar),
					new SqlParameter("@DL_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DL_Doc;
            parameters[1].Value = (object)model.DL_Link ?? DBNull.Value;
            parameters[2].Value = (object)model.DL_Name ?? DBNull.Value;
            parameters[3].Value = (object)model.DL_Memo ?? DBNull.Value;
            parameters[4].Value = model.DL_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// False means no link had this code.
        /// </summary>
        public bool Delete(int DL_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocLink ");
            strSql.Append(" where DL_Code=@DL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DL_Code;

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
        public bool DeleteList(string DL_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocLink ");
            strSql.Append(" where DL_Code in (" + DL_Codelist + ")  ");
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
        public Ixtalix.Model.DocLink GetModel(int DL_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DL_Code,DL_Doc,DL_Link,DL_Name,DL_Memo from TB_DocLink ");
            strSql.Append(" where DL_Code=@DL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DL_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL columns arrive as DBNull, whose ToString() is empty. NULL ints keep the model
        /// default, and NULL text becomes "". All five columns must be present in the row.
        /// </summary>
        public Ixtalix.Model.DocLink DataRowToModel(DataRow row) {
            Ixtalix.Model.DocLink model = new Ixtalix.Model.DocLink();
            if (row != null) {
                if (row["DL_Code"] != null && row["DL_Code"].ToString() != "") {
                    model.DL_Code = int.Parse(row["DL_Code"].ToString());
                }
                if (row["DL_Doc"] != null && row["DL_Doc"].ToString() != "") {
                    model.DL_Doc = int.Parse(row["DL_Doc"].ToString());
                }
                if (row["DL_Link"] != null) {
                    model.DL_Link = row["DL_Link"].ToString();
                }
                if (row["DL_Name"] != null) {
                    model.DL_Name = row["DL_Name"].ToString();
                }
                if (row["DL_Memo"] != null) {
                    model.DL_Memo = row["DL_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null and must not include the where keyword. Whitespace-only means
        /// no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DL_Code,DL_Doc,DL_Link,DL_Name,DL_Memo ");
            strSql.Append(" FROM TB_DocLink ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less means no row limit. filedOrder is always appended and must name at
        /// least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DL_Code,DL_Doc,DL_Link,DL_Name,DL_Memo ");
            strSql.Append(" FROM TB_DocLink ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocLink ");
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
        /// Rows are numbered from 1 and both bounds are inclusive: startIndex 21 and endIndex 30
        /// return the third page of ten. A blank orderby falls back to DL_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DL_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocLink T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
