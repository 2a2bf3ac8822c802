using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AnnouncementSigDept. Each row pairs an ASD_Announce value with an
    /// ASD_SignDept value under the key ASD_Code, and all SQL runs through DbHelperSQL.
    /// </summary>
    public class AnnouncementSigDept {
        public AnnouncementSigDept() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("ASD_Code", "TB_AnnouncementSigDept");
        }

        public bool Exists(int ASD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AnnouncementSigDept");
            strSql.Append(" where ASD_Code=@ASD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@ASD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ASD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.AnnouncementSigDept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AnnouncementSigDept(");
            strSql.Append("ASD_Announce,ASD_SignDept)");
            strSql.Append(" values (");
            strSql.Append("@ASD_Announce,@ASD_SignDept)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ASD_Announce", SqlDbType.Int,4),
					new SqlParameter("@ASD_SignDept", SqlDbType.Int,4)};
            parameters[0].Value = model.ASD_Announce;
            parameters[1].Value = model.ASD_SignDept;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Matches by model.ASD_Code only. Returns false when that key has no row.
        /// </summary>
        public bool Update(Ixtalix.Model.AnnouncementSigDept model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AnnouncementSigDept set ");
            strSql.Append("ASD_Announce=@ASD_Announce,");
            strSql.Append("ASD_SignDept=@ASD_SignDept");
            strSql.Append(" where ASD_Code=@ASD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ASD_Announce", SqlDbType.Int,4),
					new SqlParameter("@ASD_SignDept", SqlDbType.Int,4),
					new SqlParameter("@ASD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.ASD_Announce;
            parameters[1].Value = model.ASD_SignDept;
            parameters[2].Value = model.ASD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int ASD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSigDept ");
            strSql.Append(" where ASD_Code=@ASD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ASD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ASD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// ASD_Codelist must be integers separated by commas, e.g. "2,5,8", because it is inserted
        /// into IN (...) unchanged. An empty string gives "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string ASD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AnnouncementSigDept ");
            strSql.Append(" where ASD_Code in (" + ASD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AnnouncementSigDept GetModel(int ASD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ASD_Code,ASD_Announce,ASD_SignDept from TB_AnnouncementSigDept ");
            strSql.Append(" where ASD_Code=@ASD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@ASD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = ASD_Code;

            Ixtalix.Model.AnnouncementSigDept model = new Ixtalix.Model.AnnouncementSigDept();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // An unknown key yields null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. DBNull columns read as "" and leave their field at its
        /// default. A missing column name makes the indexer throw.
        /// </summary>
        public Ixtalix.Model.AnnouncementSigDept DataRowToModel(DataRow row) {
            Ixtalix.Model.AnnouncementSigDept model = new Ixtalix.Model.AnnouncementSigDept();
            if (row != null) {
                if (row["ASD_Code"] != null && row["ASD_Code"].ToString() != "") {
                    model.ASD_Code = int.Parse(row["ASD_Code"].ToString());
                }
                if (row["ASD_Announce"] != null && row["ASD_Announce"].ToString() != "") {
                    model.ASD_Announce = int.Parse(row["ASD_Announce"].ToString());
                }
                if (row["ASD_SignDept"] != null && row["ASD_SignDept"].ToString() != "") {
                    model.ASD_SignDept = int.Parse(row["ASD_SignDept"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ASD_Code,ASD_Announce,ASD_SignDept ");
            strSql.Append(" FROM TB_AnnouncementSigDept ");
            // strWhere must omit the "where" keyword. Blank text returns all rows; null throws on
            // Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Zero or negative Top adds no limit. Top = 3 gives "select  top 3  ASD_Code,...".
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ASD_Code,ASD_Announce,ASD_SignDept ");
            strSql.Append(" FROM TB_AnnouncementSigDept ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder always follows "order by", so it has to be a non-empty column list.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AnnouncementSigDept ");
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
        /// startIndex and endIndex bound the 1-based row numbers inclusively. The first page of 15
        /// is 1 to 15. Rows also include the Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the leading sort term is qualified with "T.". "ASD_SignDept desc" becomes
                // "order by T.ASD_SignDept desc". An empty orderby sorts by ASD_Code descending,
                // and a null one throws.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.ASD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AnnouncementSigDept T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
