using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_RoleInfo, which also keeps TB_RoleMenu in step. Each role is given one
    /// TB_RoleMenu row per menu when created, and its rows are removed when it is deleted.
    /// </summary>
    public class RoleInfo {
        public RoleInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("RI_Code", "TB_RoleInfo");
        }

        public bool Exists(int RI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_RoleInfo");
            strSql.Append(" where RI_Code=@RI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@RI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = RI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Returns the new RI_Code, or 0 if the insert yields no identity value. In that case no
        /// menu rows are seeded.
        /// </summary>
        public int Add(Ixtalix.Model.RoleInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_RoleInfo(");
            strSql.Append("RI_Name,RI_Memo,RI_Parent)");
            strSql.Append(" values (");
            strSql.Append("@RI_Name,@RI_Memo,@RI_Parent)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@RI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@RI_Memo", SqlDbType.NVarChar),
					new SqlParameter("@RI_Parent", SqlDbType.Int,4)};
            parameters[0].Value = model.RI_Name;
            parameters[1].Value = model.RI_Memo;
            parameters[2].Value = model.RI_Parent;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // Seeds one TB_RoleMenu row for every TB_MenuInfo row, each with all seven
                // permission flags off. GetMenuListByPage joins on these rows, so a role without
                // them lists no menus. The insert runs as a separate statement after the role
                // exists, and its row count is not checked.
                StringBuilder strMenuSql = new StringBuilder();
                strMenuSql.Append("insert into TB_RoleMenu(RM_Role,RM_Menu,RM_Permission)");
                // The seven characters map in order to View, New, Edit, Delete, Import, Export and
                // Print, as read in GetMenuListByPage.
                strMenuSql.Append(" select @RM_Role,MI_Code,'0000000' from TB_MenuInfo");
                SqlParameter[] menuParameters = {
					new SqlParameter("@RM_Role", SqlDbType.Int,4)			};
                menuParameters[0].Value = Convert.ToInt32(obj);
                DbHelperSQL.ExecuteSql(strMenuSql.ToString(), menuParameters);
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Changes only the role's own columns. Its TB_RoleMenu rows are left untouched.
        /// </summary>
        public bool Update(Ixtalix.Model.RoleInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_RoleInfo set ");
            strSql.Append("RI_Name=@RI_Name,");
            strSql.Append("RI_Memo=@RI_Memo,");
            strSql.Append("RI_Parent=@RI_Parent");
            strSql.Append(" where RI_Code=@RI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@RI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@RI_Memo", SqlDbType.NVarChar),
					new SqlParameter("@RI_Parent", SqlDbType.Int,4),
					new SqlParameter("@RI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.RI_Name;
            parameters[1].Value = model.RI_Memo;
            parameters[2].Value = model.RI_Parent;
            parameters[3].Value = model.RI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Menu rows go first, so no TB_RoleMenu row is left pointing at a deleted role. The result
        /// reflects only the TB_RoleInfo delete, and a role with no menu rows still returns true
        /// when found.
        /// </summary>
        public bool Delete(int RI_Code) {

            StringBuilder strMenuSql = new StringBuilder();
            strMenuSql.Append("delete from TB_RoleMenu ");
            strMenuSql.Append(" where RM_Role=@RM_Role");
            SqlParameter[] menuParameters = {
					new SqlParameter("@RM_Role", SqlDbType.Int,4)			};
            menuParameters[0].Value = RI_Code;
            DbHelperSQL.ExecuteSql(strMenuSql.ToString(), menuParameters);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_RoleInfo ");
            strSql.Append(" where RI_Code=@RI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@RI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = RI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The same id list feeds both deletes, menu rows first. It must be a non-empty,
        /// comma-separated list such as "2,8". The return value counts only deleted roles.
        /// </summary>
        public bool DeleteList(string RI_Codelist) {
            DbHelperSQL.ExecuteSql("delete from TB_RoleMenu  where RM_Role in (" + RI_Codelist + ")  ");
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_RoleInfo ");
            strSql.Append(" where RI_Code in (" + RI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no role has this code.
        /// </summary>
        public Ixtalix.Model.RoleInfo GetModel(int RI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 RI_Code,RI_Name,RI_Memo,RI_Parent from TB_RoleInfo ");
            strSql.Append(" where RI_Code=@RI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@RI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = RI_Code;

            Ixtalix.Model.RoleInfo model = new Ixtalix.Model.RoleInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull columns give "" from ToString(). RI_Parent and RI_Code then keep the model
        /// defaults, while RI_Name and RI_Memo become "".
        /// </summary>
        public Ixtalix.Model.RoleInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.RoleInfo model = new Ixtalix.Model.RoleInfo();
            if (row != null) {
                if (row["RI_Code"] != null && row["RI_Code"].ToString() != "") {
                    model.RI_Code = int.Parse(row["RI_Code"].ToString());
                }
                if (row["RI_Name"] != null) {
                    model.RI_Name = row["RI_Name"].ToString();
                }
                if (row["RI_Memo"] != null) {
                    model.RI_Memo = row["RI_Memo"].ToString();
                }
                if (row["RI_Parent"] != null && row["RI_Parent"].ToString() != "") {
                    model.RI_Parent = int.Parse(row["RI_Parent"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended verbatim after WHERE. Blank returns all roles, and null throws on
        /// Trim().
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select RI_Code,RI_Name,RI_Memo,RI_Parent ");
            strSql.Append(" FROM TB_RoleInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no limit. filedOrder is always appended and must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" RI_Code,RI_Name,RI_Memo,RI_Parent ");
            strSql.Append(" FROM TB_RoleInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A null scalar from the count query is reported as 0.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_RoleInfo ");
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
        /// Inclusive, 1-based window over the filtered rows; for example, 11..20 is page 2 of 10.
        /// Without an order, roles are numbered by RI_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.RI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_RoleInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages the menus of role nRole with each permission flag split into its own column. The
        /// inner join lists only menus that have a TB_RoleMenu row for the role.
        /// </summary>
        public DataSet GetMenuListByPage(string strWhere, string orderby, int startIndex, int endIndex, int nRole) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must start with a TB_MenuInfo column. Without
            // an order, menus follow MI_Position.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.MI_Position");
            }
            strSql.Append(")AS Row, R.RM_Code,R.RM_Role,R.RM_Menu,R.RM_Permission, T.*, ");
            // Each flag is one character of RM_Permission at positions 1 to 7. For example,
            // '1100000' gives P_View '1' and P_New '1', with the rest '0'. A NULL permission reads
            // as all '0'.
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),1,1) AS P_View,");
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),2,1) AS P_New,");
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),3,1) AS P_Edit,");
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),4,1) AS P_Del,");
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),5,1) AS P_Imp,");
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),6,1) AS P_Exp,");
            strSql.Append("substring(isnull(R.RM_Permission,'0000000'),7,1) AS P_Prt ");
            strSql.Append(" from TB_MenuInfo T inner join TB_RoleMenu R on R.RM_Menu=T.MI_Code ");
            strSql.Append(" WHERE R.RM_Role=@RM_Role");
            // strWhere is joined with AND after the role filter, so it narrows that role's menus
            // and may reference columns of T or R.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@RM_Role", SqlDbType.Int,4)			};
            parameters[0].Value = nRole;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
