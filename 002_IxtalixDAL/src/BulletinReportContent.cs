using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportContent. The key column BRC_Code is supplied by the caller
    /// on insert, not generated by this class.
    /// </summary>
    public class BulletinReportContent {
        public BulletinReportContent() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRC_Code", "TB_BulletinReportContent");
        }

        public bool Exists(int BRC_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportContent");
            strSql.Append(" where BRC_Code=@BRC_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRC_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// BRC_Code is written as given, so the caller must choose a code that is not already in
        /// use. Returns true only when a row was inserted.
        /// </summary>
        public bool Add(Ixtalix.Model.BulletinReportContent model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportContent(");
            strSql.Append("BRC_Code,BRC_Content)");
            strSql.Append(" values (");
            strSql.Append("@BRC_Code,@BRC_Content)");
            SqlParameter[] parameters = {
					new SqlParameter("@BRC_Code", SqlDbType.Int,4),
					new SqlParameter("@BRC_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.BRC_Code;
            parameters[1].Value = model.BRC_Content;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Only BRC_Content is changed. Returns false when no row has the given BRC_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportContent model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportContent set ");
            strSql.Append("BRC_Content=@BRC_Content");
            strSql.Append(" where BRC_Code=@BRC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRC_Content", SqlDbType.NVarChar),
					new SqlParameter("@BRC_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRC_Content;
            parameters[1].Value = model.BRC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BRC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportContent ");
            strSql.Append(" where BRC_Code=@BRC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRC_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is pasted verbatim into "in (...)" as comma-separated codes, for example
        /// "3,7,12". An empty list gives "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string BRC_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportContent ");
            strSql.Append(" where BRC_Code in (" + BRC_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches, not an empty model.
        /// </summary>
        public Ixtalix.Model.BulletinReportContent GetModel(int BRC_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRC_Code,BRC_Content from TB_BulletinReportContent ");
            strSql.Append(" where BRC_Code=@BRC_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRC_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRC_Code;

            Ixtalix.Model.BulletinReportContent model = new Ixtalix.Model.BulletinReportContent();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with default values. A DBNull BRC_Code prints as "", so it is
        /// skipped and stays 0. A DBNull BRC_Content becomes "" rather than null.
        /// </summary>
        public Ixtalix.Model.BulletinReportContent DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportContent model = new Ixtalix.Model.BulletinReportContent();
            if (row != null) {
                if (row["BRC_Code"] != null && row["BRC_Code"].ToString() != "") {
                    model.BRC_Code = int.Parse(row["BRC_Code"].ToString());
                }
                if (row["BRC_Content"] != null) {
                    model.BRC_Content = row["BRC_Content"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is inserted as raw SQL text after "where". It must not be null, because Trim()
        /// would throw; blank means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRC_Code,BRC_Content ");
            strSql.Append(" FROM TB_BulletinReportContent ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 means no row limit. filedOrder is required: an empty value leaves a bare
        /// "order by", which fails.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRC_Code,BRC_Content ");
            strSql.Append(" FROM TB_BulletinReportContent ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportContent ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar is reported as 0.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// The filter sits inside the subquery, so rows are numbered after filtering. ROW_NUMBER
        /// starts at 1 and both bounds are inclusive: startIndex 11 and endIndex 20 return the 11th
        /// through 20th rows.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby is prefixed with "T.", so it must start with a column of the table, for
                // example "BRC_Code asc".
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRC_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportContent T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
