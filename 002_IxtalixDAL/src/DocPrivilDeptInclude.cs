using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocPrivilDeptInclude, whose rows link a DPDI_Doc to a DPDI_Dept under the
    /// key DPDI_Code. Each method issues a single batch through DbHelperSQL, and calls share no
    /// transaction.
    /// </summary>
    public class DocPrivilDeptInclude {
        public DocPrivilDeptInclude() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DPDI_Code", "TB_DocPrivilDeptInclude");
        }

        public bool Exists(int DPDI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocPrivilDeptInclude");
            strSql.Append(" where DPDI_Code=@DPDI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DPDI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPDI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// DPDI_Code is left to the table. The appended select returns the generated code, and 0 is
        /// returned when the batch gives back null.
        /// </summary>
        public int Add(Ixtalix.Model.DocPrivilDeptInclude model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocPrivilDeptInclude(");
            strSql.Append("DPDI_Doc,DPDI_Dept)");
            strSql.Append(" values (");
            strSql.Append("@DPDI_Doc,@DPDI_Dept)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDI_Doc", SqlDbType.Int,4),
					new SqlParameter("@DPDI_Dept", SqlDbType.Int,4)};
            parameters[0].Value = model.DPDI_Doc;
            parameters[1].Value = model.DPDI_Dept;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// The row is found by model.DPDI_Code. False means that code matched nothing.
        /// </summary>
        public bool Update(Ixtalix.Model.DocPrivilDeptInclude model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocPrivilDeptInclude set ");
            strSql.Append("DPDI_Doc=@DPDI_Doc,");
            strSql.Append("DPDI_Dept=@DPDI_Dept");
            strSql.Append(" where DPDI_Code=@DPDI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDI_Doc", SqlDbType.Int,4),
					new SqlParameter("@DPDI_Dept", SqlDbType.Int,4),
					new SqlParameter("@DPDI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DPDI_Doc;
            parameters[1].Value = model.DPDI_Dept;
            parameters[2].Value = model.DPDI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// True only when a row with this code existed and was deleted.
        /// </summary>
        public bool Delete(int DPDI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocPrivilDeptInclude ");
            strSql.Append(" where DPDI_Code=@DPDI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPDI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// DPDI_Codelist is written between the parentheses of "in" as SQL text. It must hold at
        /// least one code, comma-separated like "4,9", since "in ()" is invalid.
        /// </summary>
        public bool DeleteList(string DPDI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocPrivilDeptInclude ");
            strSql.Append(" where DPDI_Code in (" + DPDI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// A missing code gives null rather than a blank model.
        /// </summary>
        public Ixtalix.Model.DocPrivilDeptInclude GetModel(int DPDI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DPDI_Code,DPDI_Doc,DPDI_Dept from TB_DocPrivilDeptInclude ");
            strSql.Append(" where DPDI_Code=@DPDI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPDI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPDI_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column turns into an empty string and is skipped, so the property keeps the
        /// model's initial value. A column absent from row throws.
        /// </summary>
        public Ixtalix.Model.DocPrivilDeptInclude DataRowToModel(DataRow row) {
            Ixtalix.Model.DocPrivilDeptInclude model = new Ixtalix.Model.DocPrivilDeptInclude();
            if (row != null) {
                if (row["DPDI_Code"] != null && row["DPDI_Code"].ToString() != "") {
                    model.DPDI_Code = int.Parse(row["DPDI_Code"].ToString());
                }
                if (row["DPDI_Doc"] != null && row["DPDI_Doc"].ToString() != "") {
                    model.DPDI_Doc = int.Parse(row["DPDI_Doc"].ToString());
                }
                if (row["DPDI_Dept"] != null && row["DPDI_Dept"].ToString() != "") {
                    model.DPDI_Dept = int.Parse(row["DPDI_Dept"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is the condition after "where", without that word. Blank selects all rows, and
        /// null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DPDI_Code,DPDI_Doc,DPDI_Dept ");
            strSql.Append(" FROM TB_DocPrivilDeptInclude ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of zero or less means no TOP clause. "order by" is always appended, so filedOrder
        /// cannot be blank.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DPDI_Code,DPDI_Doc,DPDI_Dept ");
            strSql.Append(" FROM TB_DocPrivilDeptInclude ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocPrivilDeptInclude ");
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
        /// Rows are numbered from 1 and between includes both ends, so startIndex 21 and endIndex
        /// 30 give the third page of 10. orderby is prefixed with "T.". Blank falls back to
        /// DPDI_Code descending, and null throws. Results include the Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DPDI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocPrivilDeptInclude T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
