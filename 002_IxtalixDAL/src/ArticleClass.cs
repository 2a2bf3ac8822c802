using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ArticleClass, keyed by AC_Code. Every statement goes through DbHelperSQL.
    /// </summary>
    public class ArticleClass {
        public ArticleClass() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AC_Code", "TB_ArticleClass");
        }

        public bool Exists(int AC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ArticleClass");
            strSql.Append(" where AC_Code=@AC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.ArticleClass model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ArticleClass(");
            strSql.Append("AC_Name,AC_Parent,AC_Sequence,AC_Type)");
            strSql.Append(" values (");
            strSql.Append("@AC_Name,@AC_Parent,@AC_Sequence,@AC_Type)");
            // The insert and the identity lookup run as one batch, so the new AC_Code comes back
            // from the same command. Add returns 0 when the batch yields no value.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AC_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@AC_Parent", SqlDbType.Int,4),
					new SqlParameter("@AC_Sequence", SqlDbType.Int,4),
					new SqlParameter("@AC_Type", SqlDbType.Int,4)};
            parameters[0].Value = model.AC_Name;
            parameters[1].Value = model.AC_Parent;
            parameters[2].Value = model.AC_Sequence;
            parameters[3].Value = model.AC_Type;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ArticleClass model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ArticleClass set ");
            strSql.Append("AC_Name=@AC_Name,");
            strSql.Append("AC_Parent=@AC_Parent,");
            strSql.Append("AC_Sequence=@AC_Sequence,");
            strSql.Append("AC_Type=@AC_Type");
            strSql.Append(" where AC_Code=@AC_Code");
            // The array order must match the index assignments below. AC_Code comes last because
            // it only feeds the where clause, while every other column is overwritten.
            SqlParameter[] parameters = {
					new SqlParameter("@AC_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@AC_Parent", SqlDbType.Int,4),
					new SqlParameter("@AC_Sequence", SqlDbType.Int,4),
					new SqlParameter("@AC_Type", SqlDbType.Int,4),
					new SqlParameter("@AC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AC_Name;
            parameters[1].Value = model.AC_Parent;
            parameters[2].Value = model.AC_Sequence;
            parameters[3].Value = model.AC_Type;
            parameters[4].Value = model.AC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // An AC_Code that matches no row gives false, not an exception.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool Delete(int AC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleClass ");
            strSql.Append(" where AC_Code=@AC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool DeleteList(string AC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleClass ");
            // AC_Codelist goes into IN (...) exactly as given, so it must be comma-separated
            // integers such as "3,7,12". An empty string yields "in ()", which SQL Server rejects.
            strSql.Append(" where AC_Code in (" + AC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ArticleClass GetModel(int AC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AC_Code,AC_Name,AC_Parent,AC_Sequence,AC_Type from TB_ArticleClass ");
            strSql.Append(" where AC_Code=@AC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AC_Code;

            Ixtalix.Model.ArticleClass model = new Ixtalix.Model.ArticleClass();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull.ToString() is empty, so a NULL numeric column keeps the model's default, while a
        /// NULL AC_Name becomes "" rather than null. A column missing from the row throws.
        /// </summary>
        public Ixtalix.Model.ArticleClass DataRowToModel(DataRow row) {
            Ixtalix.Model.ArticleClass model = new Ixtalix.Model.ArticleClass();
            if (row != null) {
                if (row["AC_Code"] != null && row["AC_Code"].ToString() != "") {
                    model.AC_Code = int.Parse(row["AC_Code"].ToString());
                }
                if (row["AC_Name"] != null) {
                    model.AC_Name = row["AC_Name"].ToString();
                }
                if (row["AC_Parent"] != null && row["AC_Parent"].ToString() != "") {
                    model.AC_Parent = int.Parse(row["AC_Parent"].ToString());
                }
                if (row["AC_Sequence"] != null && row["AC_Sequence"].ToString() != "") {
                    model.AC_Sequence = int.Parse(row["AC_Sequence"].ToString());
                }
                if (row["AC_Type"] != null && row["AC_Type"].ToString() != "") {
                    model.AC_Type = int.Parse(row["AC_Type"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AC_Code,AC_Name,AC_Parent,AC_Sequence,AC_Type ");
            strSql.Append(" FROM TB_ArticleClass ");
            // strWhere is raw SQL placed after "where". Blank or whitespace returns every row, and
            // null throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less means no row limit. filedOrder is appended in every case, so
            // an empty value leaves a bare "order by" and the query fails.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AC_Code,AC_Name,AC_Parent,AC_Sequence,AC_Type ");
            strSql.Append(" FROM TB_ArticleClass ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ArticleClass ");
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
            // Only the first ordering term gets the "T." prefix, e.g. "AC_Sequence asc" becomes
            // "order by T.AC_Sequence asc". A blank orderby falls back to the highest AC_Code
            // first, and null throws on Trim.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ArticleClass T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER starts at 1 and between is inclusive, so page 3 of size 10 is startIndex
            // 21, endIndex 30. Each row also carries the extra Row column.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

    }
}
