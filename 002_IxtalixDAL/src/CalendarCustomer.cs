using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    public class CalendarCustomer {
        public CalendarCustomer() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CC_Code", "TB_CalendarCustomer");
        }

        public bool Exists(int CC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CalendarCustomer");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// CC_Code is not in the column list, so the database supplies it. This Add reports only
        /// whether a row was written and does not return the new code.
        /// </summary>
        public bool Add(Ixtalix.Model.CalendarCustomer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CalendarCustomer(");
            strSql.Append("CC_Calendar,CC_Customer)");
            strSql.Append(" values (");
            strSql.Append("@CC_Calendar,@CC_Customer)");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Calendar", SqlDbType.Int,4),
					new SqlParameter("@CC_Customer", SqlDbType.Int,4)};
            // Values are bound by position and must stay in the same order as the parameter array.
            parameters[0].Value = model.CC_Calendar;
            parameters[1].Value = model.CC_Customer;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row has model.CC_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.CalendarCustomer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CalendarCustomer set ");
            strSql.Append("CC_Calendar=@CC_Calendar,");
            strSql.Append("CC_Customer=@CC_Customer");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Calendar", SqlDbType.Int,4),
					new SqlParameter("@CC_Customer", SqlDbType.Int,4),
					new SqlParameter("@CC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.CC_Calendar;
            parameters[1].Value = model.CC_Customer;
            // CC_Code is the last parameter and is used only to find the row to change.
            parameters[2].Value = model.CC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int CC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarCustomer ");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string CC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CalendarCustomer ");
            // The list is spliced in as SQL text and must be comma-separated integer codes such as
            // "4,9". An empty string produces "in ()", and the statement fails.
            strSql.Append(" where CC_Code in (" + CC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.CalendarCustomer GetModel(int CC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CC_Code,CC_Calendar,CC_Customer from TB_CalendarCustomer ");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CC_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row has this code.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model with default values. Null columns arrive as DBNull, whose text
        /// is "", so those fields also keep their defaults. The row must contain all three columns.
        /// </summary>
        public Ixtalix.Model.CalendarCustomer DataRowToModel(DataRow row) {
            Ixtalix.Model.CalendarCustomer model = new Ixtalix.Model.CalendarCustomer();
            if (row != null) {
                if (row["CC_Code"] != null && row["CC_Code"].ToString() != "") {
                    model.CC_Code = int.Parse(row["CC_Code"].ToString());
                }
                if (row["CC_Calendar"] != null && row["CC_Calendar"].ToString() != "") {
                    model.CC_Calendar = int.Parse(row["CC_Calendar"].ToString());
                }
                if (row["CC_Customer"] != null && row["CC_Customer"].ToString() != "") {
                    model.CC_Customer = int.Parse(row["CC_Customer"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CC_Code,CC_Calendar,CC_Customer ");
            strSql.Append(" FROM TB_CalendarCustomer ");
            // strWhere is raw SQL without the "where" keyword. A blank value means no filter, and
            // a null value throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CC_Code,CC_Calendar,CC_Customer ");
            strSql.Append(" FROM TB_CalendarCustomer ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder cannot be empty, or the statement ends in a bare "order by".
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CalendarCustomer ");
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
            // Rows are numbered from 1 and the range is inclusive, so startIndex 1 and endIndex 20
            // return the first twenty. orderby is prefixed with "T." and must begin with a column
            // name.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // With no orderby, rows are numbered from the highest CC_Code down.
                strSql.Append("order by T.CC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CalendarCustomer T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
