using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocPrivilPersonExclude. Each row ties a DPPE_Doc to a DPPE_Person and is
    /// keyed by DPPE_Code. Each method runs one batch via DbHelperSQL with no transaction linking
    /// calls.
    /// </summary>
    public class DocPrivilPersonExclude {
        public DocPrivilPersonExclude() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DPPE_Code", "TB_DocPrivilPersonExclude");
        }

        public bool Exists(int DPPE_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocPrivilPersonExclude");
            strSql.Append(" where DPPE_Code=@DPPE_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DPPE_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPPE_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// DPPE_Code is generated by the table and returned by the appended select. A null result
        /// from the batch becomes 0.
        /// </summary>
        public int Add(Ixtalix.Model.DocPrivilPersonExclude model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocPrivilPersonExclude(");
            strSql.Append("DPPE_Doc,DPPE_Person)");
            strSql.Append(" values (");
            strSql.Append("@DPPE_Doc,@DPPE_Person)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DPPE_Doc", SqlDbType.Int,4),
					new SqlParameter("@DPPE_Person", SqlDbType.Int,4)};
            parameters[0].Value = model.DPPE_Doc;
            parameters[1].Value = model.DPPE_Person;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Updates the row whose code is model.DPPE_Code. False when no such row exists.
        /// </summary>
        public bool Update(Ixtalix.Model.DocPrivilPersonExclude model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocPrivilPersonExclude set ");
            strSql.Append("DPPE_Doc=@DPPE_Doc,");
            strSql.Append("DPPE_Person=@DPPE_Person");
            strSql.Append(" where DPPE_Code=@DPPE_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPPE_Doc", SqlDbType.Int,4),
					new SqlParameter("@DPPE_Person", SqlDbType.Int,4),
					new SqlParameter("@DPPE_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DPPE_Doc;
            parameters[1].Value = model.DPPE_Person;
            parameters[2].Value = model.DPPE_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// True only if a row with this code was present and removed.
        /// </summary>
        public bool Delete(int DPPE_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocPrivilPersonExclude ");
            strSql.Append(" where DPPE_Code=@DPPE_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPPE_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPPE_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// DPPE_Codelist becomes the SQL text inside "in (...)". It must be a non-empty list of
        /// codes separated by commas, for example "2,5,8", because an empty one produces "in ()",
        /// which fails.
        /// </summary>
        public bool DeleteList(string DPPE_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocPrivilPersonExclude ");
            strSql.Append(" where DPPE_Code in (" + DPPE_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null, not a default model, when the code is not found.
        /// </summary>
        public Ixtalix.Model.DocPrivilPersonExclude GetModel(int DPPE_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DPPE_Code,DPPE_Doc,DPPE_Person from TB_DocPrivilPersonExclude ");
            strSql.Append(" where DPPE_Code=@DPPE_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DPPE_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DPPE_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull converts to an empty string and is skipped, leaving that property at the model's
        /// initial value. Reading a column that row does not have throws.
        /// </summary>
        public Ixtalix.Model.DocPrivilPersonExclude DataRowToModel(DataRow row) {
            Ixtalix.Model.DocPrivilPersonExclude model = new Ixtalix.Model.DocPrivilPersonExclude();
            if (row != null) {
                if (row["DPPE_Code"] != null && row["DPPE_Code"].ToString() != "") {
                    model.DPPE_Code = int.Parse(row["DPPE_Code"].ToString());
                }
                if (row["DPPE_Doc"] != null && row["DPPE_Doc"].ToString() != "") {
                    model.DPPE_Doc = int.Parse(row["DPPE_Doc"].ToString());
                }
                if (row["DPPE_Person"] != null && row["DPPE_Person"].ToString() != "") {
                    model.DPPE_Person = int.Parse(row["DPPE_Person"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must be a bare condition without "where". Whitespace or empty means all rows,
        /// and null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DPPE_Code,DPPE_Doc,DPPE_Person ");
            strSql.Append(" FROM TB_DocPrivilPersonExclude ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of zero or less drops TOP entirely. filedOrder is always written after "order by",
        /// so it needs at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DPPE_Code,DPPE_Doc,DPPE_Person ");
            strSql.Append(" FROM TB_DocPrivilPersonExclude ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocPrivilPersonExclude ");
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
        /// Numbering starts at 1 and between is inclusive, so rows 1 to 15 form the first page of
        /// 15. orderby receives a "T." prefix. Blank sorts by DPPE_Code descending, and null
        /// throws. Each result row has an added Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DPPE_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocPrivilPersonExclude T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
