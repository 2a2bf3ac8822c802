using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocContent. Unlike the other tables here, the caller supplies the key.
    /// There is no GetMaxId, and Add reports success instead of returning a new code.
    /// </summary>
    public class DocContent {
        public DocContent() { }

        public bool Exists(int DC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocContent");
            strSql.Append(" where DC_Code=@DC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// DC_Code is written as given and no identity is read back. True means the row was
        /// inserted.
        /// </summary>
        public bool Add(Ixtalix.Model.DocContent model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocContent(");
            strSql.Append("DC_Code,DC_Content)");
            strSql.Append(" values (");
            strSql.Append("@DC_Code,@DC_Content)");
            SqlParameter[] parameters = {
					new SqlParameter("@DC_Code", SqlDbType.Int,4),
					new SqlParameter("@DC_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.DC_Code;
            parameters[1].Value = (object)model.DC_Content ?? DBNull.Value;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Only DC_Content changes. A DC_Code with no row yields false and does not create one, so
        /// a first save must go through Add.
        /// </summary>
        public bool Update(Ixtalix.Model.DocContent model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocContent set ");
            strSql.Append("DC_Content=@DC_Content");
            strSql.Append(" where DC_Code=@DC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DC_Content", SqlDbType.NVarChar),
					new SqlParameter("@DC_Code", SqlDbType.Int,4)};
            parameters[0].Value = (object)model.DC_Content ?? DBNull.Value;
            parameters[1].Value = model.DC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int DC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocContent ");
            strSql.Append(" where DC_Code=@DC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches.
        /// </summary>
        public Ixtalix.Model.DocContent GetModel(int DC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DC_Code,DC_Content from TB_DocContent ");
            strSql.Append(" where DC_Code=@DC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DC_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }

        /// <summary>
        /// NULL content becomes "" because DBNull's ToString() is empty. A NULL DC_Code leaves the
        /// model default in place.
        /// </summary>
        public Ixtalix.Model.DocContent DataRowToModel(DataRow row) {
            Ixtalix.Model.DocContent model = new Ixtalix.Model.DocContent();
            if (row != null) {
                if (row["DC_Code"] != null && row["DC_Code"].ToString() != "") {
                    model.DC_Code = int.Parse(row["DC_Code"].ToString());
                }
                if (row["DC_Content"] != null) {
                    model.DC_Content = row["DC_Content"].ToString();
                }
            }
            return model;
        }
    }
}
