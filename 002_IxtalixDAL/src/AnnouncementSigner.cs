using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementSigner, which links an announcement (AS_Announce) to a signer
    /// (AS_Signer). AS_Code is the identity key.
    /// </summary>
    public class AnnouncementSigner {
        public AnnouncementSigner() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AS_Code", "TB_AnnouncementSigner");
        }

        public bool Exists(int AS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementSigner");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementSigner model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementSigner(");
            strSql.Append("AS_Announce,AS_Signer)");
            strSql.Append(" values (");
            strSql.Append("@AS_Announce,@AS_Signer)");
            // The trailing select returns the identity value created by this insert as the single
            // scalar read below.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Announce", SqlDbType.Int,4),
					new SqlParameter("@AS_Signer", SqlDbType.Int,4)};
            parameters[0].Value = model.AS_Announce;
            parameters[1].Value = model.AS_Signer;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0. Convert.ToInt32 handles the decimal that @@IDENTITY yields,
            // where a direct (int) cast would throw.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.AnnouncementSigner model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementSigner set ");
            strSql.Append("AS_Announce=@AS_Announce,");
            strSql.Append("AS_Signer=@AS_Signer");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Announce", SqlDbType.Int,4),
					new SqlParameter("@AS_Signer", SqlDbType.Int,4),
					new SqlParameter("@AS_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AS_Announce;
            parameters[1].Value = model.AS_Signer;
            parameters[2].Value = model.AS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when a row with the given AS_Code was changed. A missing key gives false.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSigner ");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AS_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSigner ");
            // The list is inserted into IN (...) as written, e.g. "4,8". An empty string produces
            // "in ()" and the statement fails.
            strSql.Append(" where AS_Code in (" + AS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementSigner GetModel(int AS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AS_Code,AS_Announce,AS_Signer from TB_AnnouncementSigner ");
            strSql.Append(" where AS_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            Ixtalix.Model.AnnouncementSigner model = new Ixtalix.Model.AnnouncementSigner();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row yields null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// SQL NULLs arrive as DBNull with ToString() == "", so the empty-string checks skip them
        /// and leave the model's defaults. Every column read here must exist in the row.
        /// </summary>
        public Ixtalix.Model.AnnouncementSigner DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementSigner model = new Ixtalix.Model.AnnouncementSigner();
            if (row != null) {
                if (row["AS_Code"] != null && row["AS_Code"].ToString() != "") {
                    model.AS_Code = int.Parse(row["AS_Code"].ToString());
                }
                if (row["AS_Announce"] != null && row["AS_Announce"].ToString() != "") {
                    model.AS_Announce = int.Parse(row["AS_Announce"].ToString());
                }
                if (row["AS_Signer"] != null && row["AS_Signer"].ToString() != "") {
                    model.AS_Signer = int.Parse(row["AS_Signer"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AS_Code,AS_Announce,AS_Signer ");
            strSql.Append(" FROM TB_AnnouncementSigner ");
            // strWhere must be non-null. Use "" for no filter, and pass the condition without
            // WHERE.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns all rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AS_Code,AS_Announce,AS_Signer ");
            strSql.Append(" FROM TB_AnnouncementSigner ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder must name a column. An empty value leaves "order by" with nothing after
            // it.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementSigner ");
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
        /// Rows are numbered from 1 and both bounds are inclusive. For example, 1 and 10 give the
        /// first ten rows.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AS_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AnnouncementSigner T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Pages the signers of one announcement together with their person and department columns.
        /// The inner join drops signers with no matching TB_Person row. The left join keeps people
        /// whose PS_Dept has no TB_Dept row, with DE_DeptName null.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strAnnouncement) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order here is ascending by AS_Code, unlike GetListByPage, which
                // defaults to descending.
                strSql.Append("order by T.AS_Code");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_Name, P.PS_Dept, D.DE_DeptName ");
            strSql.Append(" from TB_AnnouncementSigner T inner join TB_Person P on T.AS_Signer=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.AS_Announce=@AS_Announce");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is joined with AND after the announcement filter, so pass a bare
                // condition. Qualify columns with T, P or D where names could clash.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Announce", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strAnnouncement ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        public bool DeleteByAnnouncement(int nAnnounce) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSigner ");
            strSql.Append(" where AS_Announce=@AS_Announce");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Announce", SqlDbType.Int,4)			};
            parameters[0].Value = nAnnounce;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when the announcement had at least one signer row. False when it had none, not
            // only on failure.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
