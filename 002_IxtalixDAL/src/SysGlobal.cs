using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_SysGlobal rows, keyed by the identity column SG_Code. Each row holds a
    /// set of text settings, all stored as nvarchar.
    /// </summary>
    public class SysGlobal {
        public SysGlobal() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("SG_Code", "TB_SysGlobal");
        }

        public bool Exists(int SG_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_SysGlobal");
            strSql.Append(" where SG_Code=@SG_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@SG_Code", SqlDbType.Int,4)			};
            parameters[0].Value = SG_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.SysGlobal model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_SysGlobal(");
            strSql.Append("SG_FileVersion,SG_FileDescription,SG_InternalName,SG_PrivateBuild,SG_CopyrightOrg,SG_LoginPic,SG_TopPanelPic,SG_SysTheme)");
            strSql.Append(" values (");
            strSql.Append("@SG_FileVersion,@SG_FileDescription,@SG_InternalName,@SG_PrivateBuild,@SG_CopyrightOrg,@SG_LoginPic,@SG_TopPanelPic,@SG_SysTheme)");
            // SG_Code is not inserted. This trailing select returns the identity value the insert
            // produced in this session, and Add returns that as the new key.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@SG_FileVersion", SqlDbType.NVarChar,50),
					new SqlParameter("@SG_FileDescription", SqlDbType.NVarChar,200),
					new SqlParameter("@SG_InternalName", SqlDbType.NVarChar,100),
					new SqlParameter("@SG_PrivateBuild", SqlDbType.NVarChar,200),
					new SqlParameter("@SG_CopyrightOrg", SqlDbType.NVarChar,200),
					new SqlParameter("@SG_LoginPic", SqlDbType.NVarChar,500),
					new SqlParameter("@SG_TopPanelPic", SqlDbType.NVarChar,500),
					new SqlParameter("@SG_SysTheme", SqlDbType.NVarChar,50)};
            // Each index must match the parameter declared at the same position above. Reordering
            // one list without the other sends values to the wrong columns.
            parameters[0].Value = model.SG_FileVersion;
            parameters[1].Value = model.SG_FileDescription;
            parameters[2].Value = model.SG_InternalName;
            parameters[3].Value = model.SG_PrivateBuild;
            parameters[4].Value = model.SG_CopyrightOrg;
            parameters[5].Value = model.SG_LoginPic;
            parameters[6].Value = model.SG_TopPanelPic;
            parameters[7].Value = model.SG_SysTheme;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0, so 0 means no key came back. @@IDENTITY arrives as a
            // decimal, which Convert.ToInt32 narrows.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Writes all eight text columns at once, so a field left null in the model replaces the
        /// stored value too. Returns true only when model.SG_Code matched a row.
        /// </summary>
        public bool Update(Ixtalix.Model.SysGlobal model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_SysGlobal set ");
            strSql.Append("SG_FileVersion=@SG_FileVersion,");
            strSql.Append("SG_FileDescription=@SG_FileDescription,");
            strSql.Append("SG_InternalName=@SG_InternalName,");
            strSql.Append("SG_PrivateBuild=@SG_PrivateBuild,");
            strSql.Append("SG_CopyrightOrg=@SG_CopyrightOrg,");
            strSql.Append("SG_LoginPic=@SG_LoginPic,");
            strSql.Append("SG_TopPanelPic=@SG_TopPanelPic,");
            strSql.Append("SG_SysTheme=@SG_SysTheme");
            strSql.Append(" where SG_Code=@SG_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@SG_FileVersion", SqlDbType.NVarChar,50),
					new SqlParameter("@SG_FileDescription", SqlDbType.NVarChar,200),
					new SqlParameter("@SG_InternalName", SqlDbType.NVarChar,100),
					new SqlParameter("@SG_PrivateBuild", SqlDbType.NVarChar,200),
					new SqlParameter("@SG_CopyrightOrg", SqlDbType.NVarChar,200),
					new SqlParameter("@SG_LoginPic", SqlDbType.NVarChar,500),
					new SqlParameter("@SG_TopPanelPic", SqlDbType.NVarChar,500),
					new SqlParameter("@SG_SysTheme", SqlDbType.NVarChar,50),
					new SqlParameter("@SG_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.SG_FileVersion;
            parameters[1].Value = model.SG_FileDescription;
            parameters[2].Value = model.SG_InternalName;
            parameters[3].Value = model.SG_PrivateBuild;
            parameters[4].Value = model.SG_CopyrightOrg;
            parameters[5].Value = model.SG_LoginPic;
            parameters[6].Value = model.SG_TopPanelPic;
            parameters[7].Value = model.SG_SysTheme;
            // The key goes last, matching its position as the ninth declared parameter.
            parameters[8].Value = model.SG_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int SG_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_SysGlobal ");
            strSql.Append(" where SG_Code=@SG_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@SG_Code", SqlDbType.Int,4)			};
            parameters[0].Value = SG_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string SG_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_SysGlobal ");
            // The list is pasted into the parentheses as SQL text and must look like "1,3". An
            // empty string gives "in ()", which SQL Server rejects.
            strSql.Append(" where SG_Code in (" + SG_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.SysGlobal GetModel(int SG_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 SG_Code,SG_FileVersion,SG_FileDescription,SG_InternalName,SG_PrivateBuild,SG_CopyrightOrg,SG_LoginPic,SG_TopPanelPic,SG_SysTheme from TB_SysGlobal ");
            strSql.Append(" where SG_Code=@SG_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@SG_Code", SqlDbType.Int,4)			};
            parameters[0].Value = SG_Code;

            Ixtalix.Model.SysGlobal model = new Ixtalix.Model.SysGlobal();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when the code is not found.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Converts one result row. A null row yields a model holding only default values.
        /// </summary>
        public Ixtalix.Model.SysGlobal DataRowToModel(DataRow row) {
            Ixtalix.Model.SysGlobal model = new Ixtalix.Model.SysGlobal();
            if (row != null) {
                // A NULL SG_Code reads as DBNull.Value with an empty ToString, so the key keeps
                // its default instead of failing in int.Parse.
                if (row["SG_Code"] != null && row["SG_Code"].ToString() != "") {
                    model.SG_Code = int.Parse(row["SG_Code"].ToString());
                }
                // For every text column, a database NULL becomes an empty string here, never null,
                // so callers cannot tell NULL from an empty value.
                if (row["SG_FileVersion"] != null) {
                    model.SG_FileVersion = row["SG_FileVersion"].ToString();
                }
                if (row["SG_FileDescription"] != null) {
                    model.SG_FileDescription = row["SG_FileDescription"].ToString();
                }
                if (row["SG_InternalName"] != null) {
                    model.SG_InternalName = row["SG_InternalName"].ToString();
                }
                if (row["SG_PrivateBuild"] != null) {
                    model.SG_PrivateBuild = row["SG_PrivateBuild"].ToString();
                }
                if (row["SG_CopyrightOrg"] != null) {
                    model.SG_CopyrightOrg = row["SG_CopyrightOrg"].ToString();
                }
                if (row["SG_LoginPic"] != null) {
                    model.SG_LoginPic = row["SG_LoginPic"].ToString();
                }
                if (row["SG_TopPanelPic"] != null) {
                    model.SG_TopPanelPic = row["SG_TopPanelPic"].ToString();
                }
                if (row["SG_SysTheme"] != null) {
                    model.SG_SysTheme = row["SG_SysTheme"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended as raw SQL after "where". It must not be null, because Trim would
        /// throw; a blank value means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SG_Code,SG_FileVersion,SG_FileDescription,SG_InternalName,SG_PrivateBuild,SG_CopyrightOrg,SG_LoginPic,SG_TopPanelPic,SG_SysTheme ");
            strSql.Append(" FROM TB_SysGlobal ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns all rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" SG_Code,SG_FileVersion,SG_FileDescription,SG_InternalName,SG_PrivateBuild,SG_CopyrightOrg,SG_LoginPic,SG_TopPanelPic,SG_SysTheme ");
            strSql.Append(" FROM TB_SysGlobal ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required. An empty value leaves a bare "order by" and the statement
            // fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_SysGlobal ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar maps to 0. Otherwise count(1) gives the number of matching rows.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns rows whose 1-based ROW_NUMBER lies between startIndex and endIndex inclusive.
        /// For page 2 of size 5, pass 6 and 10. Each result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column gets the "T." prefix, so orderby should be one column with
                // an optional direction, e.g. "SG_FileVersion desc".
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes come first.
                strSql.Append("order by T.SG_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_SysGlobal T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
