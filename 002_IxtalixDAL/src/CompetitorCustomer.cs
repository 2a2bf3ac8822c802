using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CompetitorCustomer rows. The class holds no fields, so one instance can
    /// serve any number of calls.
    /// </summary>
    public class CompetitorCustomer {
        public CompetitorCustomer() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CC_Code", "TB_CompetitorCustomer");
        }

        public bool Exists(int CC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CompetitorCustomer");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.CompetitorCustomer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CompetitorCustomer(");
            strSql.Append("CC_Competitor,CC_Customer,CC_CustomerArea,CC_CustomerDesc,CC_Order)");
            strSql.Append(" values (");
            strSql.Append("@CC_Competitor,@CC_Customer,@CC_CustomerArea,@CC_CustomerDesc,@CC_Order)");
            // The trailing select returns the identity value generated by this insert in the same
            // batch, so Add yields the new CC_Code. A null result is returned as 0.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Competitor", SqlDbType.Int,4),
					new SqlParameter("@CC_Customer", SqlDbType.NVarChar,200),
					new SqlParameter("@CC_CustomerArea", SqlDbType.NVarChar,200),
					new SqlParameter("@CC_CustomerDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CC_Order", SqlDbType.Int,4)};
            // Values are set by position, so these indexes must follow the order of the parameter
            // array. Null text fields are sent as DBNull so the column stores NULL.
            parameters[0].Value = model.CC_Competitor;
            parameters[1].Value = (object)model.CC_Customer ?? DBNull.Value;
            parameters[2].Value = (object)model.CC_CustomerArea ?? DBNull.Value;
            parameters[3].Value = (object)model.CC_CustomerDesc ?? DBNull.Value;
            parameters[4].Value = (object)model.CC_Order ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.CompetitorCustomer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CompetitorCustomer set ");
            strSql.Append("CC_Competitor=@CC_Competitor,");
            strSql.Append("CC_Customer=@CC_Customer,");
            strSql.Append("CC_CustomerArea=@CC_CustomerArea,");
            strSql.Append("CC_CustomerDesc=@CC_CustomerDesc,");
            strSql.Append("CC_Order=@CC_Order");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Competitor", SqlDbType.Int,4),
					new SqlParameter("@CC_Customer", SqlDbType.NVarChar,200),
					new SqlParameter("@CC_CustomerArea", SqlDbType.NVarChar,200),
					new SqlParameter("@CC_CustomerDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CC_Order", SqlDbType.Int,4),
					new SqlParameter("@CC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.CC_Competitor;
            parameters[1].Value = (object)model.CC_Customer ?? DBNull.Value;
            parameters[2].Value = (object)model.CC_CustomerArea ?? DBNull.Value;
            parameters[3].Value = (object)model.CC_CustomerDesc ?? DBNull.Value;
            parameters[4].Value = (object)model.CC_Order ?? DBNull.Value;
            // CC_Code sits last, at index 5, and only feeds the where clause; the key itself is
            // never rewritten.
            parameters[5].Value = model.CC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when a row with this CC_Code was changed. A missing code gives false, not
            // an exception.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int CC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CompetitorCustomer ");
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
            strSql.Append("delete from TB_CompetitorCustomer ");
            // The list goes into the IN clause as written. It must be a non-empty, comma-separated
            // list of codes, e.g. "3,7,12"; an empty one gives "in ()" and the statement fails.
            strSql.Append(" where CC_Code in (" + CC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.CompetitorCustomer GetModel(int CC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CC_Code,CC_Competitor,CC_Customer,CC_CustomerArea,CC_CustomerDesc,CC_Order from TB_CompetitorCustomer ");
            strSql.Append(" where CC_Code=@CC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CC_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Key lookup limited to one row; returns null when no row matches.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.CompetitorCustomer DataRowToModel(DataRow row) {
            Ixtalix.Model.CompetitorCustomer model = new Ixtalix.Model.CompetitorCustomer();
            if (row != null) {
                // A NULL column holds DBNull, whose text is empty. Int columns are therefore
                // skipped when NULL and keep the model's default instead of reaching int.Parse.
                if (row["CC_Code"] != null && row["CC_Code"].ToString() != "") {
                    model.CC_Code = int.Parse(row["CC_Code"].ToString());
                }
                if (row["CC_Competitor"] != null && row["CC_Competitor"].ToString() != "") {
                    model.CC_Competitor = int.Parse(row["CC_Competitor"].ToString());
                }
                // The indexer never returns null for an existing column, so this test always
                // passes. A NULL text column becomes an empty string, not null.
                if (row["CC_Customer"] != null) {
                    model.CC_Customer = row["CC_Customer"].ToString();
                }
                if (row["CC_CustomerArea"] != null) {
                    model.CC_CustomerArea = row["CC_CustomerArea"].ToString();
                }
                if (row["CC_CustomerDesc"] != null) {
                    model.CC_CustomerDesc = row["CC_CustomerDesc"].ToString();
                }
                if (row["CC_Order"] != null && row["CC_Order"].ToString() != "") {
                    model.CC_Order = int.Parse(row["CC_Order"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CC_Code,CC_Competitor,CC_Customer,CC_CustomerArea,CC_CustomerDesc,CC_Order ");
            strSql.Append(" FROM TB_CompetitorCustomer ");
            // strWhere is appended exactly as given. It must not be null, and an empty or blank
            // value means no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns every matching row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CC_Code,CC_Competitor,CC_Customer,CC_CustomerArea,CC_CustomerDesc,CC_Order ");
            strSql.Append(" FROM TB_CompetitorCustomer ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so an empty value leaves a bare "order by" and the
            // query fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CompetitorCustomer ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar is read as a count of 0.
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
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // The T. prefix is glued to orderby, so orderby must begin with a column of this
                // table, optionally followed by asc or desc.
                strSql.Append("order by T." + orderby);
            } else {
                // With no explicit order the highest codes come first here, while the
                // per-competitor listing defaults to ascending.
                strSql.Append("order by T.CC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CompetitorCustomer T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers start at 1 and both bounds are inclusive. For page 3 at 10 rows per
            // page, startIndex is 21 and endIndex is 30.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetListByCompetitorPage(string strWhere, string orderby, int startIndex, int endIndex, string strCompetitorID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CC_Code asc");
            }
            strSql.Append(")AS Row, T.*  from TB_CompetitorCustomer T ");
            strSql.Append(" WHERE T.CC_Competitor=@CC_Competitor");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // The extra filter follows the competitor condition with AND, so it must be a bare
                // predicate without its own WHERE.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Competitor", SqlDbType.NVarChar,50)			};
            // A null id is sent as SQL NULL. Equality with NULL is never true, so the page then
            // comes back empty.
            parameters[0].Value = (object)strCompetitorID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        public bool DeleteByCompetitor(int Competitor) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CompetitorCustomer ");
            strSql.Append(" where CC_Competitor=@CC_Competitor");
            SqlParameter[] parameters = {
					new SqlParameter("@CC_Competitor", SqlDbType.Int,4)			};
            parameters[0].Value = Competitor;

            // False only means the competitor had no customer rows; it does not signal an error.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
