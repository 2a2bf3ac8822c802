using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MenuInfo; every method builds its SQL text and runs it through
    /// DbHelperSQL.
    /// </summary>
    public class MenuInfo {
        public MenuInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MI_Code", "TB_MenuInfo");
        }

        public bool Exists(int MI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MenuInfo");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MenuInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MenuInfo(");
            strSql.Append("MI_Name,MI_Flag,MI_Parent,MI_Resource,MI_Position,MI_Content)");
            strSql.Append(" values (");
            strSql.Append("@MI_Name,@MI_Flag,@MI_Parent,@MI_Resource,@MI_Position,@MI_Content)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Name", SqlDbType.NVarChar,50),
					new SqlParameter("@MI_Flag", SqlDbType.NVarChar,50),
					new SqlParameter("@MI_Parent", SqlDbType.Int,4),
					new SqlParameter("@MI_Resource", SqlDbType.NVarChar,500),
					new SqlParameter("@MI_Position", SqlDbType.Int,4),
					new SqlParameter("@MI_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.MI_Name;
            parameters[1].Value = model.MI_Flag;
            parameters[2].Value = model.MI_Parent;
            parameters[3].Value = model.MI_Resource;
            parameters[4].Value = model.MI_Position;
            parameters[5].Value = model.MI_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is returned as a numeric value, not an int, so it goes through
                // Convert.ToInt32 rather than a cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all six data columns of the row matching model.MI_Code. Returns false when no
        /// row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.MenuInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MenuInfo set ");
            strSql.Append("MI_Name=@MI_Name,");
            strSql.Append("MI_Flag=@MI_Flag,");
            strSql.Append("MI_Parent=@MI_Parent,");
            strSql.Append("MI_Resource=@MI_Resource,");
            strSql.Append("MI_Position=@MI_Position,");
            strSql.Append("MI_Content=@MI_Content");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Name", SqlDbType.NVarChar,50),
					new SqlParameter("@MI_Flag", SqlDbType.NVarChar,50),
					new SqlParameter("@MI_Parent", SqlDbType.Int,4),
					new SqlParameter("@MI_Resource", SqlDbType.NVarChar,500),
					new SqlParameter("@MI_Position", SqlDbType.Int,4),
					new SqlParameter("@MI_Content", SqlDbType.NVarChar),
					new SqlParameter("@MI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MI_Name;
            parameters[1].Value = model.MI_Flag;
            parameters[2].Value = model.MI_Parent;
            parameters[3].Value = model.MI_Resource;
            parameters[4].Value = model.MI_Position;
            parameters[5].Value = model.MI_Content;
            parameters[6].Value = model.MI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MenuInfo ");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// MI_Codelist is placed inside IN ( ) exactly as given. For example, "3,5,8" deletes those
        /// three codes. It must be a non-empty comma-separated list or the statement is invalid.
        /// Returns true if at least one row was removed.
        /// </summary>
        public bool DeleteList(string MI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MenuInfo ");
            strSql.Append(" where MI_Code in (" + MI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null, not an empty model, when no row has the code.
        /// </summary>
        public Ixtalix.Model.MenuInfo GetModel(int MI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MI_Code,MI_Name,MI_Flag,MI_Parent,MI_Resource,MI_Position,MI_Content from TB_MenuInfo ");
            strSql.Append(" where MI_Code=@MI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MI_Code;

            Ixtalix.Model.MenuInfo model = new Ixtalix.Model.MenuInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Maps one row onto a new model; a null row yields a model with default values. A numeric
        /// column holding DBNull renders as "" and is skipped, so the field keeps its default. A
        /// text column holding DBNull becomes "" rather than null.
        /// </summary>
        public Ixtalix.Model.MenuInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.MenuInfo model = new Ixtalix.Model.MenuInfo();
            if (row != null) {
                if (row["MI_Code"] != null && row["MI_Code"].ToString() != "") {
                    model.MI_Code = int.Parse(row["MI_Code"].ToString());
                }
                if (row["MI_Name"] != null) {
                    model.MI_Name = row["MI_Name"].ToString();
                }
                if (row["MI_Flag"] != null) {
                    model.MI_Flag = row["MI_Flag"].ToString();
                }
                if (row["MI_Parent"] != null && row["MI_Parent"].ToString() != "") {
                    model.MI_Parent = int.Parse(row["MI_Parent"].ToString());
                }
                if (row["MI_Resource"] != null) {
                    model.MI_Resource = row["MI_Resource"].ToString();
                }
                if (row["MI_Position"] != null && row["MI_Position"].ToString() != "") {
                    model.MI_Position = int.Parse(row["MI_Position"].ToString());
                }
                if (row["MI_Content"] != null) {
                    model.MI_Content = row["MI_Content"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" as written and must not be null, because Trim would
        /// throw. A blank value returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MI_Code,MI_Name,MI_Flag,MI_Parent,MI_Resource,MI_Position,MI_Content ");
            strSql.Append(" FROM TB_MenuInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less leaves out the TOP clause. filedOrder is always appended after "order
        /// by", so it must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MI_Code,MI_Name,MI_Flag,MI_Parent,MI_Resource,MI_Position,MI_Content ");
            strSql.Append(" FROM TB_MenuInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A blank strWhere counts the whole table.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MenuInfo ");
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
        /// Rows are numbered from 1 and both bounds are inclusive, so page 3 at 10 rows per page is
        /// startIndex 21, endIndex 30. strWhere filters inside the numbered subquery, so the
        /// numbering counts only matching rows.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // "T." is prefixed to the first column of orderby only. For example, "MI_Position asc"
            // becomes "order by T.MI_Position asc".
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // When orderby is blank, the highest code is numbered first.
                strSql.Append("order by T.MI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MenuInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
