using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AssignCustomer, one row per TC_Code, mapped to and from
    /// Ixtalix.Model.AssignCustomer. Every statement runs through DbHelperSQL.
    /// </summary>
    public class AssignCustomer {
        public AssignCustomer() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TC_Code", "TB_AssignCustomer");
        }

        public bool Exists(int TC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AssignCustomer");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AssignCustomer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AssignCustomer(");
            strSql.Append("TC_Calendar,TC_Customer)");
            strSql.Append(" values (");
            strSql.Append("@TC_Calendar,@TC_Customer)");
            // The identity query runs in the same batch as the insert, so GetSingle returns the
            // new TC_Code. It arrives as a SQL numeric, which is why Convert.ToInt32 is used
            // instead of a cast.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Calendar", SqlDbType.Int,4),
					new SqlParameter("@TC_Customer", SqlDbType.Int,4)};
            parameters[0].Value = model.TC_Calendar;
            parameters[1].Value = model.TC_Customer;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // When no scalar comes back, the result is 0, so callers read 0 as "nothing inserted".
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.AssignCustomer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AssignCustomer set ");
            strSql.Append("TC_Calendar=@TC_Calendar,");
            strSql.Append("TC_Customer=@TC_Customer");
            // TC_Code only selects the row and is never changed. False means no row had that code.
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Calendar", SqlDbType.Int,4),
					new SqlParameter("@TC_Customer", SqlDbType.Int,4),
					new SqlParameter("@TC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TC_Calendar;
            parameters[1].Value = model.TC_Customer;
            parameters[2].Value = model.TC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignCustomer ");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string TC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AssignCustomer ");
            // TC_Codelist goes into the IN list verbatim and must be comma-separated integers,
            // e.g. "3,7,12". An empty string yields "in ()", which SQL Server rejects.
            strSql.Append(" where TC_Code in (" + TC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AssignCustomer GetModel(int TC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TC_Code,TC_Calendar,TC_Customer from TB_AssignCustomer ");
            strSql.Append(" where TC_Code=@TC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TC_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null, not an empty model, when no row has this code.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with default values rather than null. A non-null row must
        /// carry all three columns, because indexing a missing column throws.
        /// </summary>
        public Ixtalix.Model.AssignCustomer DataRowToModel(DataRow row) {
            Ixtalix.Model.AssignCustomer model = new Ixtalix.Model.AssignCustomer();
            if (row != null) {
                // A database NULL arrives as DBNull, whose ToString() is empty. The empty-string
                // test is therefore what skips it and leaves the property at its default. The null
                // test alone never does.
                if (row["TC_Code"] != null && row["TC_Code"].ToString() != "") {
                    model.TC_Code = int.Parse(row["TC_Code"].ToString());
                }
                if (row["TC_Calendar"] != null && row["TC_Calendar"].ToString() != "") {
                    model.TC_Calendar = int.Parse(row["TC_Calendar"].ToString());
                }
                if (row["TC_Customer"] != null && row["TC_Customer"].ToString() != "") {
                    model.TC_Customer = int.Parse(row["TC_Customer"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TC_Code,TC_Calendar,TC_Customer ");
            strSql.Append(" FROM TB_AssignCustomer ");
            // strWhere is appended verbatim as the condition, without the keyword. Pass "" for all
            // rows; null throws at Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less means no row limit. Top = 5 gives "select  top 5 ...".
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TC_Code,TC_Calendar,TC_Customer ");
            strSql.Append(" FROM TB_AssignCustomer ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // The order by clause is always emitted, so filedOrder must not be empty.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AssignCustomer ");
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
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must name one TB_AssignCustomer column,
            // optionally with asc or desc, e.g. "TC_Calendar asc". An empty value falls back to
            // highest TC_Code first. Null throws at Trim.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AssignCustomer T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers start at 1 and both bounds are inclusive, so page 3 of 10 rows is
            // startIndex 21, endIndex 30. The result carries the extra Row column ahead of T.*.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
