using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementRecvDept. Each row pairs an ARD_Announce value with an
    /// ARD_RecvDept value under the key ARD_Code, and all SQL runs through DbHelperSQL.
    /// </summary>
    public class AnnouncementRecvDept {
        public AnnouncementRecvDept() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ARD_Code", "TB_AnnouncementRecvDept");
        }

        public bool Exists(int ARD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementRecvDept");
            strSql.Append(" where ARD_Code=@ARD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ARD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ARD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementRecvDept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementRecvDept(");
            strSql.Append("ARD_Announce,ARD_RecvDept)");
            strSql.Append(" values (");
            strSql.Append("@ARD_Announce,@ARD_RecvDept)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ARD_Announce", SqlDbType.Int,4),
					new SqlParameter("@ARD_RecvDept", SqlDbType.Int,4)};
            parameters[0].Value = model.ARD_Announce;
            parameters[1].Value = model.ARD_RecvDept;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns true only when a row with model.ARD_Code exists. An unmatched key changes
        /// nothing and returns false. Parameters bind by name, so their array order need not follow
        /// the SQL text.
        /// </summary>
        public bool Update(Ixtalix.Model.AnnouncementRecvDept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementRecvDept set ");
            strSql.Append("ARD_Announce=@ARD_Announce,");
            strSql.Append("ARD_RecvDept=@ARD_RecvDept");
            strSql.Append(" where ARD_Code=@ARD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ARD_Announce", SqlDbType.Int,4),
					new SqlParameter("@ARD_RecvDept", SqlDbType.Int,4),
					new SqlParameter("@ARD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.ARD_Announce;
            parameters[1].Value = model.ARD_RecvDept;
            parameters[2].Value = model.ARD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ARD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementRecvDept ");
            strSql.Append(" where ARD_Code=@ARD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ARD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ARD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// ARD_Codelist goes verbatim inside IN (...), so it must be comma-separated integers such
        /// as "3,7,12". An empty string gives "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string ARD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementRecvDept ");
            strSql.Append(" where ARD_Code in (" + ARD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementRecvDept GetModel(int ARD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ARD_Code,ARD_Announce,ARD_RecvDept from TB_AnnouncementRecvDept ");
            strSql.Append(" where ARD_Code=@ARD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ARD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ARD_Code;

            Ixtalix.Model.AnnouncementRecvDept model = new Ixtalix.Model.AnnouncementRecvDept();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row returns null, not an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row yields a model with every field at its default. Database NULLs arrive as
        /// DBNull, whose ToString() is "", so those fields also stay unset. Each named column must
        /// exist in the row's table, or the indexer throws.
        /// </summary>
        public Ixtalix.Model.AnnouncementRecvDept DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementRecvDept model = new Ixtalix.Model.AnnouncementRecvDept();
            if (row != null) {
                if (row["ARD_Code"] != null && row["ARD_Code"].ToString() != "") {
                    model.ARD_Code = int.Parse(row["ARD_Code"].ToString());
                }
                if (row["ARD_Announce"] != null && row["ARD_Announce"].ToString() != "") {
                    model.ARD_Announce = int.Parse(row["ARD_Announce"].ToString());
                }
                if (row["ARD_RecvDept"] != null && row["ARD_RecvDept"].ToString() != "") {
                    model.ARD_RecvDept = int.Parse(row["ARD_RecvDept"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ARD_Code,ARD_Announce,ARD_RecvDept ");
            strSql.Append(" FROM TB_AnnouncementRecvDept ");
            // strWhere is a bare condition without the "where" keyword. Empty or whitespace
            // returns every row; null throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less means no row limit. Top = 10 gives "select  top 10
            // ARD_Code,...".
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ARD_Code,ARD_Announce,ARD_RecvDept ");
            strSql.Append(" FROM TB_AnnouncementRecvDept ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // "order by" is always appended, so filedOrder must name at least one column.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementRecvDept ");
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
        /// startIndex and endIndex are inclusive 1-based row numbers. Page 3 at 10 rows per page is
        /// 21 to 30. Each result row also carries the extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first term gets the "T." prefix, so "ARD_Announce desc" becomes "order
                // by T.ARD_Announce desc". An empty orderby sorts by ARD_Code descending, and a
                // null one throws.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ARD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AnnouncementRecvDept T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
