using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementReceiver, linking announcements to receivers. Filter and
    /// order strings are appended to the SQL unchanged.
    /// </summary>
    public class AnnouncementReceiver {
        public AnnouncementReceiver() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AR_Code", "TB_AnnouncementReceiver");
        }

        public bool Exists(int AR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementReceiver");
            strSql.Append(" where AR_Code=@AR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementReceiver model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementReceiver(");
            strSql.Append("AR_Announce,AR_Receiver)");
            strSql.Append(" values (");
            strSql.Append("@AR_Announce,@AR_Receiver)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AR_Announce", SqlDbType.Int,4),
					new SqlParameter("@AR_Receiver", SqlDbType.Int,4)};
            parameters[0].Value = model.AR_Announce;
            parameters[1].Value = model.AR_Receiver;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns false when no row has model.AR_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.AnnouncementReceiver model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementReceiver set ");
            strSql.Append("AR_Announce=@AR_Announce,");
            strSql.Append("AR_Receiver=@AR_Receiver");
            strSql.Append(" where AR_Code=@AR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AR_Announce", SqlDbType.Int,4),
					new SqlParameter("@AR_Receiver", SqlDbType.Int,4),
					new SqlParameter("@AR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AR_Announce;
            parameters[1].Value = model.AR_Receiver;
            parameters[2].Value = model.AR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementReceiver ");
            strSql.Append(" where AR_Code=@AR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list goes inside IN (...) verbatim, e.g. "12,15". It must not be empty.
        /// </summary>
        public bool DeleteList(string AR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementReceiver ");
            strSql.Append(" where AR_Code in (" + AR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementReceiver GetModel(int AR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AR_Code,AR_Announce,AR_Receiver from TB_AnnouncementReceiver ");
            strSql.Append(" where AR_Code=@AR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AR_Code;

            Ixtalix.Model.AnnouncementReceiver model = new Ixtalix.Model.AnnouncementReceiver();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when the code matches no row.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. DBNull ids print as "" and are skipped, keeping their
        /// defaults.
        /// </summary>
        public Ixtalix.Model.AnnouncementReceiver DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementReceiver model = new Ixtalix.Model.AnnouncementReceiver();
            if (row != null) {
                if (row["AR_Code"] != null && row["AR_Code"].ToString() != "") {
                    model.AR_Code = int.Parse(row["AR_Code"].ToString());
                }
                if (row["AR_Announce"] != null && row["AR_Announce"].ToString() != "") {
                    model.AR_Announce = int.Parse(row["AR_Announce"].ToString());
                }
                if (row["AR_Receiver"] != null && row["AR_Receiver"].ToString() != "") {
                    model.AR_Receiver = int.Parse(row["AR_Receiver"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AR_Code,AR_Announce,AR_Receiver ");
            strSql.Append(" FROM TB_AnnouncementReceiver ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less means no limit. filedOrder must be non-empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AR_Code,AR_Announce,AR_Receiver ");
            strSql.Append(" FROM TB_AnnouncementReceiver ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementReceiver ");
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
        /// Numbering starts at 1 and both bounds are included. A blank orderby sorts by AR_Code
        /// descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AnnouncementReceiver T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Removes all receivers of one announcement and returns false when it had none.
        /// </summary>
        public bool DeleteByAnnouncement(int nAnnounce) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementReceiver ");
            strSql.Append(" where AR_Announce=@AR_Announce");
            SqlParameter[] parameters = {
					new SqlParameter("@AR_Announce", SqlDbType.Int,4)			};
            parameters[0].Value = nAnnounce;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns one page of the announcement's receivers with person and department details.
        /// Unlike GetListByPage, a blank orderby sorts by AR_Code ascending. orderby is prefixed
        /// with "T.", so its first key must be a receiver column.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere, string orderby, int startIndex, int endIndex, string strAnnouncement) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AR_Code");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code, P.PS_Name, P.PS_Dept, D.DE_DeptName ");
            // The inner join drops receivers with no matching TB_Person row. The left join keeps
            // persons without a department, leaving DE_DeptName null.
            strSql.Append(" from TB_AnnouncementReceiver T inner join TB_Person P on T.AR_Receiver=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.AR_Announce=@AR_Announce");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is ANDed after the announcement filter inside the subquery, so it may
                // use the T, P and D aliases and narrows the rows before they are numbered.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@AR_Announce", SqlDbType.NVarChar,50)			};
            // A null id becomes DBNull and matches no rows, so the page comes back empty.
            parameters[0].Value = (object)strAnnouncement ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
