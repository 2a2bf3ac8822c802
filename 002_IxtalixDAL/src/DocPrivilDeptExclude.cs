using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocPrivilDeptExclude. Each row pairs a DPDE_Doc with a DPDE_Dept and is
    /// keyed by DPDE_Code. Every method sends one batch through DbHelperSQL, and no transaction
    /// spans several calls.
    /// </summary>
    public class DocPrivilDeptExclude {
        public DocPrivilDeptExclude() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DPDE_Code", "TB_DocPrivilDeptExclude");
        }

        public bool Exists(int DPDE_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocPrivilDeptExclude");
            strSql.Append(" where DPDE_Code=@DPDE_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DPDE_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPDE_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// DPDE_Code is not sent, so the table generates it. The trailing select returns that new
        /// code, and 0 comes back if the batch yields null.
        /// </summary>
        public int Add(Ixtalix.Model.DocPrivilDeptExclude model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocPrivilDeptExclude(");
            strSql.Append("DPDE_Doc,DPDE_Dept)");
            strSql.Append(" values (");
            strSql.Append("@DPDE_Doc,@DPDE_Dept)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDE_Doc", SqlDbType.Int,4),
					new SqlParameter("@DPDE_Dept", SqlDbType.Int,4)};
            parameters[0].Value = model.DPDE_Doc;
            parameters[1].Value = model.DPDE_Dept;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Matches on model.DPDE_Code. False means no row had that code, not that the values were
        /// already equal.
        /// </summary>
        public bool Update(Ixtalix.Model.DocPrivilDeptExclude model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocPrivilDeptExclude set ");
            strSql.Append("DPDE_Doc=@DPDE_Doc,");
            strSql.Append("DPDE_Dept=@DPDE_Dept");
            strSql.Append(" where DPDE_Code=@DPDE_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDE_Doc", SqlDbType.Int,4),
					new SqlParameter("@DPDE_Dept", SqlDbType.Int,4),
					new SqlParameter("@DPDE_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DPDE_Doc;
            parameters[1].Value = model.DPDE_Dept;
            parameters[2].Value = model.DPDE_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns true only if a row with this code was removed.
        /// </summary>
        public bool Delete(int DPDE_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocPrivilDeptExclude ");
            strSql.Append(" where DPDE_Code=@DPDE_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDE_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPDE_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// DPDE_Codelist is placed inside "in (...)" as SQL text. It must be a non-empty
        /// comma-separated list of codes, such as "3,7,12", because an empty list leaves "in ()",
        /// which the server rejects.
        /// </summary>
        public bool DeleteList(string DPDE_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocPrivilDeptExclude ");
            strSql.Append(" where DPDE_Code in (" + DPDE_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has the code, never an empty model.
        /// </summary>
        public Ixtalix.Model.DocPrivilDeptExclude GetModel(int DPDE_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DPDE_Code,DPDE_Doc,DPDE_Dept from TB_DocPrivilDeptExclude ");
            strSql.Append(" where DPDE_Code=@DPDE_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDE_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPDE_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull.ToString() is empty, so a NULL column leaves that property at the model's initial
        /// value. A column missing from row throws instead of being skipped.
        /// </summary>
        public Ixtalix.Model.DocPrivilDeptExclude DataRowToModel(DataRow row) {
            Ixtalix.Model.DocPrivilDeptExclude model = new Ixtalix.Model.DocPrivilDeptExclude();
            if (row != null) {
                if (row["DPDE_Code"] != null && row["DPDE_Code"].ToString() != "") {
                    model.DPDE_Code = int.Parse(row["DPDE_Code"].ToString());
                }
                if (row["DPDE_Doc"] != null && row["DPDE_Doc"].ToString() != "") {
                    model.DPDE_Doc = int.Parse(row["DPDE_Doc"].ToString());
                }
                if (row["DPDE_Dept"] != null && row["DPDE_Dept"].ToString() != "") {
                    model.DPDE_Dept = int.Parse(row["DPDE_Dept"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is a SQL condition without the leading "where". Blank text returns every row,
        /// and null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DPDE_Code,DPDE_Doc,DPDE_Dept ");
            strSql.Append(" FROM TB_DocPrivilDeptExclude ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less omits TOP. filedOrder always follows "order by", so it must name
        /// at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DPDE_Code,DPDE_Doc,DPDE_Dept ");
            strSql.Append(" FROM TB_DocPrivilDeptExclude ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocPrivilDeptExclude ");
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
        /// ROW_NUMBER starts at 1 and between is inclusive, so with pages of 10 the second page is
        /// rows 11 to 20. The first column in orderby gets a "T." prefix. A blank orderby sorts by
        /// DPDE_Code descending, and null throws. Each result row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DPDE_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocPrivilDeptExclude T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
