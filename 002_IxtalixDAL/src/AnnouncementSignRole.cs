using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementSignRole, keyed by the identity column ASR_Code. Each method
    /// builds its SQL text and runs it through DbHelperSQL.
    /// </summary>
    public class AnnouncementSignRole {
        public AnnouncementSignRole() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ASR_Code", "TB_AnnouncementSignRole");
        }

        public bool Exists(int ASR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementSignRole");
            strSql.Append(" where ASR_Code=@ASR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ASR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ASR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementSignRole model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementSignRole(");
            strSql.Append("ASR_Announce,ASR_SignRole)");
            strSql.Append(" values (");
            strSql.Append("@ASR_Announce,@ASR_SignRole)");
            // The second statement of the batch returns the identity value created by this insert
            // as a single scalar, and that value becomes the method's result.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ASR_Announce", SqlDbType.Int,4),
					new SqlParameter("@ASR_SignRole", SqlDbType.Int,4)};
            parameters[0].Value = model.ASR_Announce;
            parameters[1].Value = model.ASR_SignRole;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0, so 0 means no key came back. Convert.ToInt32 is used
            // because @@IDENTITY arrives as a decimal, which a direct (int) cast of the boxed
            // value would reject.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.AnnouncementSignRole model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementSignRole set ");
            strSql.Append("ASR_Announce=@ASR_Announce,");
            strSql.Append("ASR_SignRole=@ASR_SignRole");
            strSql.Append(" where ASR_Code=@ASR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ASR_Announce", SqlDbType.Int,4),
					new SqlParameter("@ASR_SignRole", SqlDbType.Int,4),
					new SqlParameter("@ASR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.ASR_Announce;
            parameters[1].Value = model.ASR_SignRole;
            parameters[2].Value = model.ASR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row carried the given ASR_Code. False also covers a key that
            // does not exist, not only a failed write.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ASR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSignRole ");
            strSql.Append(" where ASR_Code=@ASR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ASR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ASR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string ASR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSignRole ");
            // The list goes inside IN (...) exactly as given, e.g. "3,7,9". An empty string
            // produces "in ()", which SQL Server rejects.
            strSql.Append(" where ASR_Code in (" + ASR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementSignRole GetModel(int ASR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ASR_Code,ASR_Announce,ASR_SignRole from TB_AnnouncementSignRole ");
            strSql.Append(" where ASR_Code=@ASR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ASR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ASR_Code;

            Ixtalix.Model.AnnouncementSignRole model = new Ixtalix.Model.AnnouncementSignRole();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row yields null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A SQL NULL comes back as DBNull, whose ToString() is "", so the empty-string test is
        /// what skips NULLs and leaves the model's default. A null row returns a model with every
        /// field at its default. The row must contain all three columns or the indexer throws.
        /// </summary>
        public Ixtalix.Model.AnnouncementSignRole DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementSignRole model = new Ixtalix.Model.AnnouncementSignRole();
            if (row != null) {
                if (row["ASR_Code"] != null && row["ASR_Code"].ToString() != "") {
                    model.ASR_Code = int.Parse(row["ASR_Code"].ToString());
                }
                if (row["ASR_Announce"] != null && row["ASR_Announce"].ToString() != "") {
                    model.ASR_Announce = int.Parse(row["ASR_Announce"].ToString());
                }
                if (row["ASR_SignRole"] != null && row["ASR_SignRole"].ToString() != "") {
                    model.ASR_SignRole = int.Parse(row["ASR_SignRole"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ASR_Code,ASR_Announce,ASR_SignRole ");
            strSql.Append(" FROM TB_AnnouncementSignRole ");
            // strWhere must not be null, because Trim() on null throws. Pass "" for no filter, and
            // write the condition without the WHERE keyword.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns every row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ASR_Code,ASR_Announce,ASR_SignRole ");
            strSql.Append(" FROM TB_AnnouncementSignRole ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required. An empty value leaves a bare "order by", and the query
            // fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementSignRole ");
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
        /// ROW_NUMBER counts from 1 and BETWEEN includes both ends. So startIndex 11 and endIndex
        /// 20 return rows 11 to 20, the second page of 10.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column named in orderby gets the T alias. Without an order, rows
                // are numbered by newest key first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ASR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AnnouncementSignRole T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
