using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MeetingDecide rows keyed by MD_Code. The class holds no state; each
    /// method builds one statement and runs it through DbHelperSQL.
    /// </summary>
    public class MeetingDecide {
        public MeetingDecide() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MD_Code", "TB_MeetingDecide");
        }

        public bool Exists(int MD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MeetingDecide");
            strSql.Append(" where MD_Code=@MD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Reports only whether the batch returned a value. The new MD_Code selected after the
        /// insert is not passed back, so a caller that needs it has to look it up again.
        /// </summary>
        public bool Add(Ixtalix.Model.MeetingDecide model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MeetingDecide(");
            strSql.Append("MD_Meeting,MD_Decide)");
            strSql.Append(" values (");
            strSql.Append("@MD_Meeting,@MD_Decide)");
            // This runs in the same batch as the insert, so @@IDENTITY reads this session's last
            // identity. A trigger on the table that inserts elsewhere would change that value.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MD_Meeting", SqlDbType.Int,4),
					new SqlParameter("@MD_Decide", SqlDbType.NVarChar)};
            parameters[0].Value = model.MD_Meeting;
            parameters[1].Value = model.MD_Decide;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Returns false when no row has model.MD_Code. Both data columns are overwritten, so the
        /// model must carry every current value.
        /// </summary>
        public bool Update(Ixtalix.Model.MeetingDecide model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MeetingDecide set ");
            strSql.Append("MD_Meeting=@MD_Meeting,");
            strSql.Append("MD_Decide=@MD_Decide");
            strSql.Append(" where MD_Code=@MD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MD_Meeting", SqlDbType.Int,4),
					new SqlParameter("@MD_Decide", SqlDbType.NVarChar),
					new SqlParameter("@MD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MD_Meeting;
            parameters[1].Value = model.MD_Decide;
            parameters[2].Value = model.MD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingDecide ");
            strSql.Append(" where MD_Code=@MD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list goes into IN (...) as SQL text. It must be comma-separated integers such as
        /// "3,7,12"; an empty string leaves "in ()" and the statement fails.
        /// </summary>
        public bool DeleteList(string MD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingDecide ");
            strSql.Append(" where MD_Code in (" + MD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MeetingDecide GetModel(int MD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MD_Code,MD_Meeting,MD_Decide from TB_MeetingDecide ");
            strSql.Append(" where MD_Code=@MD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MD_Code;

            Ixtalix.Model.MeetingDecide model = new Ixtalix.Model.MeetingDecide();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When nothing matches, the result is null, not an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a default model. Database NULLs arrive as DBNull, which is never null
        /// but prints as "", so the empty-string test is what skips them.
        /// </summary>
        public Ixtalix.Model.MeetingDecide DataRowToModel(DataRow row) {
            Ixtalix.Model.MeetingDecide model = new Ixtalix.Model.MeetingDecide();
            if (row != null) {
                if (row["MD_Code"] != null && row["MD_Code"].ToString() != "") {
                    model.MD_Code = int.Parse(row["MD_Code"].ToString());
                }
                if (row["MD_Meeting"] != null && row["MD_Meeting"].ToString() != "") {
                    model.MD_Meeting = int.Parse(row["MD_Meeting"].ToString());
                }
                // Here DBNull is not filtered out, so a NULL MD_Decide becomes "" and not null.
                if (row["MD_Decide"] != null) {
                    model.MD_Decide = row["MD_Decide"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" as is and must be a complete predicate. Blank text
        /// returns every row; null throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MD_Code,MD_Meeting,MD_Decide ");
            strSql.Append(" FROM TB_MeetingDecide ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less drops TOP and returns all matching rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MD_Code,MD_Meeting,MD_Decide ");
            strSql.Append(" FROM TB_MeetingDecide ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // This clause is always written, so filedOrder must name at least one column.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MeetingDecide ");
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
        /// Row numbers start at 1 and BETWEEN is inclusive. For example, startIndex 11 and endIndex
        /// 20 return rows 11 to 20, which is ten rows. Each row carries every table column plus
        /// Row.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // "T." is put before orderby, so it must begin with a column name: "MD_Meeting asc"
            // becomes "T.MD_Meeting asc". A null orderby throws on Trim.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // A blank orderby sorts by highest MD_Code first.
                strSql.Append("order by T.MD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MeetingDecide T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

    }
}
