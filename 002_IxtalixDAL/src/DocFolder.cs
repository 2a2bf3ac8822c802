using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocFolder, mapped to and from Ixtalix.Model.DocFolder.
    /// </summary>
    public class DocFolder {
        public DocFolder() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DF_Code", "TB_DocFolder");
        }

        public bool Exists(int DF_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocFolder");
            strSql.Append(" where DF_Code=@DF_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DF_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DF_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.DocFolder model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocFolder(");
            strSql.Append("DF_Parent,DF_Name,DF_Order,DF_Type,DF_Memo,DF_Global,DF_Creator,DF_CreateDate)");
            strSql.Append(" values (");
            strSql.Append("@DF_Parent,@DF_Name,@DF_Order,@DF_Type,@DF_Memo,@DF_Global,@DF_Creator,@DF_CreateDate)");
            // The identity is read back in the same batch, so Add returns the new DF_Code. It
            // returns 0 when no scalar comes back.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DF_Parent", SqlDbType.Int,4),
					new SqlParameter("@DF_Name", SqlDbType.NVarChar),
					new SqlParameter("@DF_Order", SqlDbType.Int,4),
					new SqlParameter("@DF_Type", SqlDbType.Int,4),
					new SqlParameter("@DF_Memo", SqlDbType.NVarChar),
					new SqlParameter("@DF_Global", SqlDbType.Int,4),
					new SqlParameter("@DF_Creator", SqlDbType.Int,4),
					new SqlParameter("@DF_CreateDate", SqlDbType.DateTime)};
            // Reference-typed nulls must be sent as DBNull.Value. A parameter left at plain null
            // is not sent, and the command fails.
            parameters[0].Value = (object)model.DF_Parent ?? DBNull.Value;
            parameters[1].Value = (object)model.DF_Name ?? DBNull.Value;
            parameters[2].Value = model.DF_Order;
            parameters[3].Value = model.DF_Type;
            parameters[4].Value = (object)model.DF_Memo ?? DBNull.Value;
            parameters[5].Value = model.DF_Global;
            parameters[6].Value = model.DF_Creator;
            parameters[7].Value = model.DF_CreateDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All columns are overwritten, DF_Creator and DF_CreateDate included, so load the model
        /// first or those values are replaced by whatever the model holds. Returns false when no
        /// row has this DF_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.DocFolder model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocFolder set ");
            strSql.Append("DF_Parent=@DF_Parent,");
            strSql.Append("DF_Name=@DF_Name,");
            strSql.Append("DF_Order=@DF_Order,");
            strSql.Append("DF_Type=@DF_Type,");
            strSql.Append("DF_Memo=@DF_Memo,");
            strSql.Append("DF_Global=@DF_Global,");
            strSql.Append("DF_Creator=@DF_Creator,");
            strSql.Append("DF_CreateDate=@DF_CreateDate");
            strSql.Append(" where DF_Code=@DF_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DF_Parent", SqlDbType.Int,4),
					new SqlParameter("@DF_Name", SqlDbType.NVarChar),
					new SqlParameter("@DF_Order", SqlDbType.Int,4),
					new SqlParameter("@DF_Type", SqlDbType.Int,4),
					new SqlParameter("@DF_Memo", SqlDbType.NVarChar),
					new SqlParameter("@DF_Global", SqlDbType.Int,4),
					new SqlParameter("@DF_Creator", SqlDbType.Int,4),
					new SqlParameter("@DF_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@DF_Code", SqlDbType.Int,4)};
            parameters[0].Value = (object)model.DF_Parent ?? DBNull.Value;
            parameters[1].Value = (object)model.DF_Name ?? DBNull.Value;
            parameters[2].Value = model.DF_Order;
            parameters[3].Value = model.DF_Type;
            parameters[4].Value = (object)model.DF_Memo ?? DBNull.Value;
            parameters[5].Value = model.DF_Global;
            parameters[6].Value = model.DF_Creator;
            parameters[7].Value = model.DF_CreateDate;
            parameters[8].Value = model.DF_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// False means no folder had this code.
        /// </summary>
        public bool Delete(int DF_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocFolder ");
            strSql.Append(" where DF_Code=@DF_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DF_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DF_Code;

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
        public bool DeleteList(string DF_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocFolder ");
            strSql.Append(" where DF_Code in (" + DF_Codelist + ")  ");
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
        public Ixtalix.Model.DocFolder GetModel(int DF_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DF_Code,DF_Parent,DF_Name,DF_Order,DF_Type,DF_Memo,DF_Global,DF_Creator,DF_CreateDate from TB_DocFolder ");
            strSql.Append(" where DF_Code=@DF_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DF_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DF_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// NULL columns arrive as DBNull, whose ToString() is empty. The int and date checks
        /// therefore leave NULL fields at the model's defaults, while NULL text fields become "".
        /// The row must carry all nine columns or the indexer throws.
        /// </summary>
        public Ixtalix.Model.DocFolder DataRowToModel(DataRow row) {
            Ixtalix.Model.DocFolder model = new Ixtalix.Model.DocFolder();
            if (row != null) {
                if (row["DF_Code"] != null && row["DF_Code"].ToString() != "") {
                    model.DF_Code = int.Parse(row["DF_Code"].ToString());
                }
                if (row["DF_Parent"] != null && row["DF_Parent"].ToString() != "") {
                    model.DF_Parent = int.Parse(row["DF_Parent"].ToString());
                }
                if (row["DF_Name"] != null) {
                    model.DF_Name = row["DF_Name"].ToString();
                }
                if (row["DF_Order"] != null && row["DF_Order"].ToString() != "") {
                    model.DF_Order = int.Parse(row["DF_Order"].ToString());
                }
                if (row["DF_Type"] != null && row["DF_Type"].ToString() != "") {
                    model.DF_Type = int.Parse(row["DF_Type"].ToString());
                }
                if (row["DF_Memo"] != null) {
                    model.DF_Memo = row["DF_Memo"].ToString();
                }
                if (row["DF_Global"] != null && row["DF_Global"].ToString() != "") {
                    model.DF_Global = int.Parse(row["DF_Global"].ToString());
                }
                if (row["DF_Creator"] != null && row["DF_Creator"].ToString() != "") {
                    model.DF_Creator = int.Parse(row["DF_Creator"].ToString());
                }
                if (row["DF_CreateDate"] != null && row["DF_CreateDate"].ToString() != "") {
                    model.DF_CreateDate = DateTime.Parse(row["DF_CreateDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null and must not include the where keyword. Empty or whitespace
        /// means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DF_Code,DF_Parent,DF_Name,DF_Order,DF_Type,DF_Memo,DF_Global,DF_Creator,DF_CreateDate ");
            strSql.Append(" FROM TB_DocFolder ");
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
            strSql.Append(" DF_Code,DF_Parent,DF_Name,DF_Order,DF_Type,DF_Memo,DF_Global,DF_Creator,DF_CreateDate ");
            strSql.Append(" FROM TB_DocFolder ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocFolder ");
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
        /// Row numbers start at 1 and both bounds are inclusive: startIndex 1 and endIndex 10
        /// return the first ten rows. A blank orderby falls back to DF_Code descending. Results
        /// carry an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DF_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocFolder T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns only code and name for pick lists. Ordering by DF_Order, then DF_Code, keeps
        /// folders with an equal DF_Order in a fixed sequence.
        /// </summary>
        public DataSet GetNameList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DF_Code,DF_Name FROM TB_DocFolder ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by DF_Order,DF_Code");
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
