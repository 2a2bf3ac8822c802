using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementRecvRole. Each row pairs an ARR_Announce value with an
    /// ARR_RecvRole value under the key ARR_Code, and all SQL runs through DbHelperSQL.
    /// </summary>
    public class AnnouncementRecvRole {
        public AnnouncementRecvRole() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ARR_Code", "TB_AnnouncementRecvRole");
        }

        public bool Exists(int ARR_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementRecvRole");
            strSql.Append(" where ARR_Code=@ARR_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ARR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ARR_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementRecvRole model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementRecvRole(");
            strSql.Append("ARR_Announce,ARR_RecvRole)");
            strSql.Append(" values (");
            strSql.Append("@ARR_Announce,@ARR_RecvRole)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ARR_Announce", SqlDbType.Int,4),
					new SqlParameter("@ARR_RecvRole", SqlDbType.Int,4)};
            parameters[0].Value = model.ARR_Announce;
            parameters[1].Value = model.ARR_RecvRole;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Only the row whose ARR_Code equals model.ARR_Code is touched. False means no such row,
        /// not a failed write.
        /// </summary>
        public bool Update(Ixtalix.Model.AnnouncementRecvRole model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementRecvRole set ");
            strSql.Append("ARR_Announce=@ARR_Announce,");
            strSql.Append("ARR_RecvRole=@ARR_RecvRole");
            strSql.Append(" where ARR_Code=@ARR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ARR_Announce", SqlDbType.Int,4),
					new SqlParameter("@ARR_RecvRole", SqlDbType.Int,4),
					new SqlParameter("@ARR_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.ARR_Announce;
            parameters[1].Value = model.ARR_RecvRole;
            parameters[2].Value = model.ARR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ARR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementRecvRole ");
            strSql.Append(" where ARR_Code=@ARR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ARR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ARR_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// ARR_Codelist is spliced into IN (...) as text and must be comma-separated integers, e.g.
        /// "4,9". An empty string gives "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string ARR_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementRecvRole ");
            strSql.Append(" where ARR_Code in (" + ARR_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementRecvRole GetModel(int ARR_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ARR_Code,ARR_Announce,ARR_RecvRole from TB_AnnouncementRecvRole ");
            strSql.Append(" where ARR_Code=@ARR_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ARR_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ARR_Code;

            Ixtalix.Model.AnnouncementRecvRole model = new Ixtalix.Model.AnnouncementRecvRole();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when the key is not found.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row returns a default model. A column holding DBNull turns into "" via
        /// ToString(), so that field keeps its default. Each column name must be present in the
        /// row's table, or the indexer throws.
        /// </summary>
        public Ixtalix.Model.AnnouncementRecvRole DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementRecvRole model = new Ixtalix.Model.AnnouncementRecvRole();
            if (row != null) {
                if (row["ARR_Code"] != null && row["ARR_Code"].ToString() != "") {
                    model.ARR_Code = int.Parse(row["ARR_Code"].ToString());
                }
                if (row["ARR_Announce"] != null && row["ARR_Announce"].ToString() != "") {
                    model.ARR_Announce = int.Parse(row["ARR_Announce"].ToString());
                }
                if (row["ARR_RecvRole"] != null && row["ARR_RecvRole"].ToString() != "") {
                    model.ARR_RecvRole = int.Parse(row["ARR_RecvRole"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ARR_Code,ARR_Announce,ARR_RecvRole ");
            strSql.Append(" FROM TB_AnnouncementRecvRole ");
            // strWhere is the condition text only, without "where". Blank means no filter; null
            // throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top must be positive to add a limit. Top = 5 yields "select  top 5  ARR_Code,...".
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ARR_Code,ARR_Announce,ARR_RecvRole ");
            strSql.Append(" FROM TB_AnnouncementRecvRole ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always used after "order by" and cannot be empty.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementRecvRole ");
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
        /// Rows startIndex through endIndex inclusive are returned, counted from 1. The second page
        /// of 20 is 21 to 40. The Row numbering column is included in the output.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // "T." is prefixed only to the first sort term: "ARR_RecvRole, ARR_Code" sorts by
                // T.ARR_RecvRole, then ARR_Code. An empty orderby sorts by ARR_Code descending,
                // and a null one throws.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ARR_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AnnouncementRecvRole T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
