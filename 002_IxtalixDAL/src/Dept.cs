using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Dept rows, keyed by DE_DeptID. It also builds combined
    /// department-and-person lists from TB_Dept and TB_Person.
    /// </summary>
    public class Dept {
        public Dept() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DE_DeptID", "TB_Dept");
        }

        public bool Exists(int DE_DeptID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Dept");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)			};
            parameters[0].Value = DE_DeptID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.Dept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Dept(");
            strSql.Append("DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path,DE_AreaCode,DE_ProductString,DE_Type,DE_IsTemplate)");
            strSql.Append(" values (");
            strSql.Append("@DE_DeptName,@DE_ChiefManager,@DE_MinorManager,@DE_CompanyID,@DE_ParentDept,@DE_DeptDesc,@DE_Layer,@DE_IsLeaf,@DE_Path,@DE_AreaCode,@DE_ProductString,@DE_Type,@DE_IsTemplate)");
            // DE_DeptID is assigned by the database. The trailing select @@IDENTITY returns it in
            // the same batch as the insert.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptName", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_ChiefManager", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_MinorManager", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_CompanyID", SqlDbType.Int,4),
					new SqlParameter("@DE_ParentDept", SqlDbType.Int,4),
					new SqlParameter("@DE_DeptDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_Layer", SqlDbType.Int,4),
					new SqlParameter("@DE_IsLeaf", SqlDbType.Int,4),
					new SqlParameter("@DE_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_AreaCode", SqlDbType.NVarChar,50),
					new SqlParameter("@DE_ProductString", SqlDbType.NVarChar),
					new SqlParameter("@DE_Type", SqlDbType.NVarChar,50),
					new SqlParameter("@DE_IsTemplate", SqlDbType.Int,4)};
            parameters[0].Value = model.DE_DeptName;
            parameters[1].Value = model.DE_ChiefManager;
            parameters[2].Value = model.DE_MinorManager;
            parameters[3].Value = model.DE_CompanyID;
            parameters[4].Value = model.DE_ParentDept;
            parameters[5].Value = model.DE_DeptDesc;
            parameters[6].Value = model.DE_Layer;
            parameters[7].Value = model.DE_IsLeaf;
            parameters[8].Value = model.DE_Path;
            parameters[9].Value = model.DE_AreaCode;
            // @DE_ProductString is declared without a size, so the provider sizes it from the
            // value. The other text parameters have fixed limits of 50, 100 or 500.
            parameters[10].Value = model.DE_ProductString;
            parameters[11].Value = model.DE_Type;
            // Values are bound by array index. The order here must match the parameter array
            // exactly.
            parameters[12].Value = model.DE_IsTemplate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result becomes 0. @@IDENTITY is numeric, hence Convert.ToInt32.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.Dept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Dept set ");
            strSql.Append("DE_DeptName=@DE_DeptName,");
            strSql.Append("DE_ChiefManager=@DE_ChiefManager,");
            strSql.Append("DE_MinorManager=@DE_MinorManager,");
            strSql.Append("DE_CompanyID=@DE_CompanyID,");
            strSql.Append("DE_ParentDept=@DE_ParentDept,");
            strSql.Append("DE_DeptDesc=@DE_DeptDesc,");
            strSql.Append("DE_Layer=@DE_Layer,");
            strSql.Append("DE_IsLeaf=@DE_IsLeaf,");
            strSql.Append("DE_Path=@DE_Path,");
            strSql.Append("DE_AreaCode=@DE_AreaCode,");
            strSql.Append("DE_ProductString=@DE_ProductString,");
            strSql.Append("DE_Type=@DE_Type,");
            strSql.Append("DE_IsTemplate=@DE_IsTemplate");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptName", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_ChiefManager", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_MinorManager", SqlDbType.NVarChar,100),
					new SqlParameter("@DE_CompanyID", SqlDbType.Int,4),
					new SqlParameter("@DE_ParentDept", SqlDbType.Int,4),
					new SqlParameter("@DE_DeptDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_Layer", SqlDbType.Int,4),
					new SqlParameter("@DE_IsLeaf", SqlDbType.Int,4),
					new SqlParameter("@DE_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@DE_AreaCode", SqlDbType.NVarChar,50),
					new SqlParameter("@DE_ProductString", SqlDbType.NVarChar),
					new SqlParameter("@DE_Type", SqlDbType.NVarChar,50),
					new SqlParameter("@DE_IsTemplate", SqlDbType.Int,4),
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)};
            parameters[0].Value = model.DE_DeptName;
            parameters[1].Value = model.DE_ChiefManager;
            parameters[2].Value = model.DE_MinorManager;
            parameters[3].Value = model.DE_CompanyID;
            parameters[4].Value = model.DE_ParentDept;
            parameters[5].Value = model.DE_DeptDesc;
            parameters[6].Value = model.DE_Layer;
            parameters[7].Value = model.DE_IsLeaf;
            parameters[8].Value = model.DE_Path;
            parameters[9].Value = model.DE_AreaCode;
            parameters[10].Value = model.DE_ProductString;
            parameters[11].Value = model.DE_Type;
            parameters[12].Value = model.DE_IsTemplate;
            // DE_DeptID is only used in the where clause. All thirteen other columns are
            // overwritten from the model, including DE_ParentDept, DE_Layer and DE_Path.
            parameters[13].Value = model.DE_DeptID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int DE_DeptID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Dept ");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)			};
            parameters[0].Value = DE_DeptID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string DE_DeptIDlist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Dept ");
            // DE_DeptIDlist is inserted verbatim and must be comma-separated integers, for example
            // "4,9". An empty list produces "in ()" and fails.
            strSql.Append(" where DE_DeptID in (" + DE_DeptIDlist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.Dept GetModel(int DE_DeptID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DE_DeptID,DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path,DE_AreaCode,DE_ProductString,DE_Type,DE_IsTemplate from TB_Dept ");
            strSql.Append(" where DE_DeptID=@DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@DE_DeptID", SqlDbType.Int,4)			};
            parameters[0].Value = DE_DeptID;

            Ixtalix.Model.Dept model = new Ixtalix.Model.Dept();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no department has this id.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull cells become "" through ToString. Int fields keep their default and text fields
        /// become "". A null row returns a default model. A missing column throws, and non-integer
        /// text in an int column makes int.Parse throw.
        /// </summary>
        public Ixtalix.Model.Dept DataRowToModel(DataRow row) {
            Ixtalix.Model.Dept model = new Ixtalix.Model.Dept();
            if (row != null) {
                if (row["DE_DeptID"] != null && row["DE_DeptID"].ToString() != "") {
                    model.DE_DeptID = int.Parse(row["DE_DeptID"].ToString());
                }
                if (row["DE_DeptName"] != null) {
                    model.DE_DeptName = row["DE_DeptName"].ToString();
                }
                if (row["DE_ChiefManager"] != null) {
                    model.DE_ChiefManager = row["DE_ChiefManager"].ToString();
                }
                if (row["DE_MinorManager"] != null) {
                    model.DE_MinorManager = row["DE_MinorManager"].ToString();
                }
                if (row["DE_CompanyID"] != null && row["DE_CompanyID"].ToString() != "") {
                    model.DE_CompanyID = int.Parse(row["DE_CompanyID"].ToString());
                }
                if (row["DE_ParentDept"] != null && row["DE_ParentDept"].ToString() != "") {
                    model.DE_ParentDept = int.Parse(row["DE_ParentDept"].ToString());
                }
                if (row["DE_DeptDesc"] != null) {
                    model.DE_DeptDesc = row["DE_DeptDesc"].ToString();
                }
                if (row["DE_Layer"] != null && row["DE_Layer"].ToString() != "") {
                    model.DE_Layer = int.Parse(row["DE_Layer"].ToString());
                }
                if (row["DE_IsLeaf"] != null && row["DE_IsLeaf"].ToString() != "") {
                    model.DE_IsLeaf = int.Parse(row["DE_IsLeaf"].ToString());
                }
                if (row["DE_Path"] != null) {
                    model.DE_Path = row["DE_Path"].ToString();
                }
                if (row["DE_AreaCode"] != null) {
                    model.DE_AreaCode = row["DE_AreaCode"].ToString();
                }
                if (row["DE_ProductString"] != null) {
                    model.DE_ProductString = row["DE_ProductString"].ToString();
                }
                if (row["DE_Type"] != null) {
                    model.DE_Type = row["DE_Type"].ToString();
                }
                if (row["DE_IsTemplate"] != null && row["DE_IsTemplate"].ToString() != "") {
                    model.DE_IsTemplate = int.Parse(row["DE_IsTemplate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is raw SQL placed after "where" and must not be null. Blank returns all
        /// departments.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DE_DeptID,DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path,DE_AreaCode,DE_ProductString,DE_Type,DE_IsTemplate ");
            strSql.Append(" FROM TB_Dept ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no limit. filedOrder must be non-empty, or the trailing "order
        /// by" is left without a column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DE_DeptID,DE_DeptName,DE_ChiefManager,DE_MinorManager,DE_CompanyID,DE_ParentDept,DE_DeptDesc,DE_Layer,DE_IsLeaf,DE_Path,DE_AreaCode,DE_ProductString,DE_Type,DE_IsTemplate ");
            strSql.Append(" FROM TB_Dept ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A null strWhere throws at Trim. Blank counts every row.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Dept ");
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
        /// Row numbers are 1-based and inclusive: 1 and 10 give the first ten. orderby gets "T."
        /// only at its start. Blank orderby falls back to highest DE_DeptID first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DE_DeptID desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Dept T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Departments and persons are merged into one id/name/catalog/parentval shape. union all
        /// needs both selects to keep the same column count and compatible types. catalog is '1'
        /// for TB_Dept and '2' for TB_Person, and it records which table each id came from. Sorting
        /// by catalog then id lists all departments before any person.
        /// </summary>
        public DataSet GetDeptAndPersonList() {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DE_DeptID AS id,DE_DeptName AS name,'1' AS catalog,DE_ParentDept AS parentval from TB_Dept ");
            strSql.Append(" union all ");
            strSql.Append("select PS_Code AS id,PS_Name AS name,'2' AS catalog,PS_Dept AS parentval from TB_Person ");
            strSql.Append(" order by catalog,id");
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetDeptAndPersonListByParent(string strParent) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DE_DeptID AS id,DE_DeptName AS name,'1' AS catalog,DE_ParentDept AS parentval from TB_Dept ");
            strSql.Append(" where DE_ParentDept=@Parent");
            strSql.Append(" union all ");
            strSql.Append("select PS_Code AS id,PS_Name AS name,'2' AS catalog,PS_Dept AS parentval from TB_Person ");
            strSql.Append(" where PS_Dept=@Parent");
            strSql.Append(" order by catalog,id");
            SqlParameter[] parameters = {
					new SqlParameter("@Parent", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strParent ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Departments only. catalog '1' and the same column aliases keep rows in the shape of the
        /// combined list, so callers can mix both results.
        /// </summary>
        public DataSet GetDeptListByParent(string strParent) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DE_DeptID AS id,DE_DeptName AS name,'1' AS catalog,DE_ParentDept AS parentval from TB_Dept ");
            strSql.Append(" where DE_ParentDept=@Parent");
            strSql.Append(" order by DE_DeptID");
            SqlParameter[] parameters = {
					new SqlParameter("@Parent", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strParent ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
