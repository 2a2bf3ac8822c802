using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AssignTypeInfo rows keyed by TTI_Code. TTI_Parent, TTI_Path and TTI_Layer
    /// are stored exactly as supplied. Nothing here derives them from another row.
    /// </summary>
    public class AssignTypeInfo {
        public AssignTypeInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TTI_Code", "TB_AssignTypeInfo");
        }

        public bool Exists(int TTI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AssignTypeInfo");
            strSql.Append(" where TTI_Code=@TTI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TTI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TTI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AssignTypeInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AssignTypeInfo(");
            strSql.Append("TTI_Name,TTI_JName,TTI_Order,TTI_Parent,TTI_Path,TTI_No,TTI_Layer)");
            strSql.Append(" values (");
            strSql.Append("@TTI_Name,@TTI_JName,@TTI_Order,@TTI_Parent,@TTI_Path,@TTI_No,@TTI_Layer)");
            // The identity comes back as numeric and is converted with Convert.ToInt32, which a
            // plain cast would not accept.
            strSql.Append(";select @@IDENTITY");
            // Declared sizes cap what SqlClient sends: 100 for TTI_Name, 50 for TTI_JName and
            // TTI_No, and 500 for TTI_Path. A longer path is cut at 500 characters. String values
            // must be non-null to reach SQL.
            SqlParameter[] parameters = {
					new SqlParameter("@TTI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TTI_JName", SqlDbType.NVarChar,50),
					new SqlParameter("@TTI_Order", SqlDbType.Int,4),
					new SqlParameter("@TTI_Parent", SqlDbType.Int,4),
					new SqlParameter("@TTI_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@TTI_No", SqlDbType.NVarChar,50),
					new SqlParameter("@TTI_Layer", SqlDbType.Int,4)};
            parameters[0].Value = model.TTI_Name;
            parameters[1].Value = model.TTI_JName;
            parameters[2].Value = model.TTI_Order;
            parameters[3].Value = model.TTI_Parent;
            parameters[4].Value = model.TTI_Path;
            parameters[5].Value = model.TTI_No;
            parameters[6].Value = model.TTI_Layer;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // 0 signals that GetSingle gave back nothing.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All seven columns are overwritten. Moving a node by changing TTI_Parent does not touch
        /// TTI_Path or TTI_Layer here or in any child row. Returns false when TTI_Code matches
        /// nothing.
        /// </summary>
        public bool Update(Ixtalix.Model.AssignTypeInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AssignTypeInfo set ");
            strSql.Append("TTI_Name=@TTI_Name,");
            strSql.Append("TTI_JName=@TTI_JName,");
            strSql.Append("TTI_Order=@TTI_Order,");
            strSql.Append("TTI_Parent=@TTI_Parent,");
            strSql.Append("TTI_Path=@TTI_Path,");
            strSql.Append("TTI_No=@TTI_No,");
            strSql.Append("TTI_Layer=@TTI_Layer");
            strSql.Append(" where TTI_Code=@TTI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TTI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TTI_JName", SqlDbType.NVarChar,50),
					new SqlParameter("@TTI_Order", SqlDbType.Int,4),
					new SqlParameter("@TTI_Parent", SqlDbType.Int,4),
					new SqlParameter("@TTI_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@TTI_No", SqlDbType.NVarChar,50),
					new SqlParameter("@TTI_Layer", SqlDbType.Int,4),
					new SqlParameter("@TTI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TTI_Name;
            parameters[1].Value = model.TTI_JName;
            parameters[2].Value = model.TTI_Order;
            parameters[3].Value = model.TTI_Parent;
            parameters[4].Value = model.TTI_Path;
            parameters[5].Value = model.TTI_No;
            parameters[6].Value = model.TTI_Layer;
            parameters[7].Value = model.TTI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TTI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignTypeInfo ");
            strSql.Append(" where TTI_Code=@TTI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TTI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TTI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string TTI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignTypeInfo ");
            // TTI_Codelist must be comma-separated integers such as "2,5". An empty string yields
            // "in ()", which SQL Server rejects. Child rows that point to a deleted code through
            // TTI_Parent are left as they are.
            strSql.Append(" where TTI_Code in (" + TTI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the first matching row, or null when the code is absent.
        /// </summary>
        public Ixtalix.Model.AssignTypeInfo GetModel(int TTI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TTI_Code,TTI_Name,TTI_JName,TTI_Order,TTI_Parent,TTI_Path,TTI_No,TTI_Layer from TB_AssignTypeInfo ");
            strSql.Append(" where TTI_Code=@TTI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TTI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TTI_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. Numeric NULLs print as "" and are skipped. Text NULLs
        /// pass the null check and become "".
        /// </summary>
        public Ixtalix.Model.AssignTypeInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.AssignTypeInfo model = new Ixtalix.Model.AssignTypeInfo();
            if (row != null) {
                if (row["TTI_Code"] != null && row["TTI_Code"].ToString() != "") {
                    model.TTI_Code = int.Parse(row["TTI_Code"].ToString());
                }
                if (row["TTI_Name"] != null) {
                    model.TTI_Name = row["TTI_Name"].ToString();
                }
                if (row["TTI_JName"] != null) {
                    model.TTI_JName = row["TTI_JName"].ToString();
                }
                if (row["TTI_Order"] != null && row["TTI_Order"].ToString() != "") {
                    model.TTI_Order = int.Parse(row["TTI_Order"].ToString());
                }
                if (row["TTI_Parent"] != null && row["TTI_Parent"].ToString() != "") {
                    model.TTI_Parent = int.Parse(row["TTI_Parent"].ToString());
                }
                if (row["TTI_Path"] != null) {
                    model.TTI_Path = row["TTI_Path"].ToString();
                }
                if (row["TTI_No"] != null) {
                    model.TTI_No = row["TTI_No"].ToString();
                }
                if (row["TTI_Layer"] != null && row["TTI_Layer"].ToString() != "") {
                    model.TTI_Layer = int.Parse(row["TTI_Layer"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TTI_Code,TTI_Name,TTI_JName,TTI_Order,TTI_Parent,TTI_Path,TTI_No,TTI_Layer ");
            strSql.Append(" FROM TB_AssignTypeInfo ");
            // strWhere must not be null, since Trim would throw. Blank applies no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns every row. filedOrder must be non-empty because "order
            // by" is always written.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TTI_Code,TTI_Name,TTI_JName,TTI_Order,TTI_Parent,TTI_Path,TTI_No,TTI_Layer ");
            strSql.Append(" FROM TB_AssignTypeInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AssignTypeInfo ");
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
        /// Paging is 1-based and inclusive: startIndex 21 and endIndex 30 give rows 21 to 30.
        /// orderby is prefixed with "T.", and blank falls back to TTI_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TTI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AssignTypeInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
