using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementSignRec. The table's columns are named ASR_*, but queries
    /// alias them to AS_* and parameters use the AS_ prefix, matching the model's property names.
    /// </summary>
    public class AnnouncementSign {
        public AnnouncementSign() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ASR_Code", "TB_AnnouncementSignRec");
        }

        public bool Exists(int AS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementSignRec");
            // The parameter @AS_Code is compared with the column ASR_Code.
            strSql.Append(" where ASR_Code=@AS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementSign model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementSignRec(");
            strSql.Append("ASR_Announce,ASR_User,ASR_SignDate)");
            strSql.Append(" values (");
            strSql.Append("@AS_Announce,@AS_User,@AS_SignDate)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Announce", SqlDbType.Int,4),
					new SqlParameter("@AS_User", SqlDbType.Int,4),
					new SqlParameter("@AS_SignDate", SqlDbType.DateTime)};
            parameters[0].Value = model.AS_Announce;
            parameters[1].Value = model.AS_User;
            parameters[2].Value = model.AS_SignDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// A positive AS_Code matches that single row. Otherwise the match is on the ASR_Announce
        /// and ASR_User pair, and every row with that pair is updated.
        /// </summary>
        public bool Update(Ixtalix.Model.AnnouncementSign model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementSignRec set ");
            strSql.Append("ASR_Announce=@AS_Announce,");
            strSql.Append("ASR_User=@AS_User,");
            strSql.Append("ASR_SignDate=@AS_SignDate");
            if (model.AS_Code > 0) {
                strSql.Append(" where ASR_Code=@AS_Code");
            } else {
                strSql.Append(" where ASR_Announce=@AS_Announce and ASR_User=@AS_User");
            }
            // @AS_Code is always sent, even when the where clause does not use it.
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Announce", SqlDbType.Int,4),
					new SqlParameter("@AS_User", SqlDbType.Int,4),
					new SqlParameter("@AS_SignDate", SqlDbType.DateTime),
					new SqlParameter("@AS_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AS_Announce;
            parameters[1].Value = model.AS_User;
            parameters[2].Value = model.AS_SignDate;
            parameters[3].Value = model.AS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // With no key and no matching pair, the record is inserted instead, so a keyless
            // Update acts as insert-or-update. A positive AS_Code that matches nothing is not
            // inserted and returns false.
            if (rows == 0 && model.AS_Code <= 0 && Add(model) > 0) {
                rows = 1;
            }
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSignRec ");
            strSql.Append(" where ASR_Code=@AS_Code");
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
            strSql.Append("delete from TB_AnnouncementSignRec ");
            strSql.Append(" where ASR_Code in (" + AS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementSign GetModel(int AS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ASR_Code as AS_Code,ASR_Announce as AS_Announce,ASR_User as AS_User,ASR_SignDate as AS_SignDate from TB_AnnouncementSignRec ");
            strSql.Append(" where ASR_Code=@AS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AS_Code;

            Ixtalix.Model.AnnouncementSign model = new Ixtalix.Model.AnnouncementSign();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // A missing key returns null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Reads the AS_ aliases, so it accepts only rows from this class's queries, not raw
        /// TB_AnnouncementSignRec rows. A null row or DBNull columns leave fields at their
        /// defaults.
        /// </summary>
        public Ixtalix.Model.AnnouncementSign DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementSign model = new Ixtalix.Model.AnnouncementSign();
            if (row != null) {
                if (row["AS_Code"] != null && row["AS_Code"].ToString() != "") {
                    model.AS_Code = int.Parse(row["AS_Code"].ToString());
                }
                if (row["AS_Announce"] != null && row["AS_Announce"].ToString() != "") {
                    model.AS_Announce = int.Parse(row["AS_Announce"].ToString());
                }
                if (row["AS_User"] != null && row["AS_User"].ToString() != "") {
                    model.AS_User = int.Parse(row["AS_User"].ToString());
                }
                if (row["AS_SignDate"] != null && row["AS_SignDate"].ToString() != "") {
                    // The date round-trips through its string form, so ToString and Parse rely on
                    // the same current culture, and sub-second precision is dropped.
                    model.AS_SignDate = DateTime.Parse(row["AS_SignDate"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ASR_Code as AS_Code,ASR_Announce as AS_Announce,ASR_User as AS_User,ASR_SignDate as AS_SignDate ");
            strSql.Append(" FROM TB_AnnouncementSignRec ");
            // The filter applies before the aliases exist, so strWhere must use ASR_ column names
            // such as "ASR_User=12". Blank text means no filter; null throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top = 10 gives "select  top 10  ASR_Code as AS_Code,..."; 0 or less means no limit.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ASR_Code as AS_Code,ASR_Announce as AS_Announce,ASR_User as AS_User,ASR_SignDate as AS_SignDate ");
            strSql.Append(" FROM TB_AnnouncementSignRec ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always used and must be non-empty. ORDER BY may use either the AS_
            // aliases or the ASR_ names.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementSignRec ");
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
        /// startIndex and endIndex are inclusive 1-based row numbers; page 2 at 10 per page is 11
        /// to 20. strWhere is applied inside the subquery, so it must use ASR_ names.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // "T." is prefixed to the first sort term, so it must be an ASR_ column, e.g.
                // "ASR_SignDate desc". An empty orderby sorts by ASR_Code descending.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ASR_Code desc");
            }
            strSql.Append(")AS Row, T.ASR_Code as AS_Code,T.ASR_Announce as AS_Announce,T.ASR_User as AS_User,T.ASR_SignDate as AS_SignDate  from TB_AnnouncementSignRec T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
