using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_MeetingPerson rows keyed by MP_Code. Besides single-row operations, it
    /// can clear or list all rows for one MP_Meeting.
    /// </summary>
    public class MeetingPerson {
        public MeetingPerson() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("MP_Code", "TB_MeetingPerson");
        }

        public bool Exists(int MP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_MeetingPerson");
            strSql.Append(" where MP_Code=@MP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@MP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.MeetingPerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_MeetingPerson(");
            strSql.Append("MP_Meeting,MP_Person,MP_IsAttend)");
            strSql.Append(" values (");
            strSql.Append("@MP_Meeting,@MP_Person,@MP_IsAttend)");
            // This runs in the same batch as the insert, so the identity read belongs to this
            // session.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@MP_Meeting", SqlDbType.Int,4),
					new SqlParameter("@MP_Person", SqlDbType.Int,4),
					new SqlParameter("@MP_IsAttend", SqlDbType.Int,4)};
            parameters[0].Value = model.MP_Meeting;
            parameters[1].Value = model.MP_Person;
            parameters[2].Value = model.MP_IsAttend;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Returns false when no row has model.MP_Code. All three data columns are overwritten from
        /// the model.
        /// </summary>
        public bool Update(Ixtalix.Model.MeetingPerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_MeetingPerson set ");
            strSql.Append("MP_Meeting=@MP_Meeting,");
            strSql.Append("MP_Person=@MP_Person,");
            strSql.Append("MP_IsAttend=@MP_IsAttend");
            strSql.Append(" where MP_Code=@MP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MP_Meeting", SqlDbType.Int,4),
					new SqlParameter("@MP_Person", SqlDbType.Int,4),
					new SqlParameter("@MP_IsAttend", SqlDbType.Int,4),
					new SqlParameter("@MP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.MP_Meeting;
            parameters[1].Value = model.MP_Person;
            parameters[2].Value = model.MP_IsAttend;
            parameters[3].Value = model.MP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int MP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingPerson ");
            strSql.Append(" where MP_Code=@MP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The text is placed inside IN (...), so it must be comma-separated integers such as
        /// "4,9". An empty list breaks the statement.
        /// </summary>
        public bool DeleteList(string MP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingPerson ");
            strSql.Append(" where MP_Code in (" + MP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.MeetingPerson GetModel(int MP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 MP_Code,MP_Meeting,MP_Person,MP_IsAttend from TB_MeetingPerson ");
            strSql.Append(" where MP_Code=@MP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@MP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = MP_Code;

            Ixtalix.Model.MeetingPerson model = new Ixtalix.Model.MeetingPerson();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull prints as "", so the empty-string checks leave NULL columns at the model's
        /// defaults. Any other non-integer text makes int.Parse throw FormatException.
        /// </summary>
        public Ixtalix.Model.MeetingPerson DataRowToModel(DataRow row) {
            Ixtalix.Model.MeetingPerson model = new Ixtalix.Model.MeetingPerson();
            if (row != null) {
                if (row["MP_Code"] != null && row["MP_Code"].ToString() != "") {
                    model.MP_Code = int.Parse(row["MP_Code"].ToString());
                }
                if (row["MP_Meeting"] != null && row["MP_Meeting"].ToString() != "") {
                    model.MP_Meeting = int.Parse(row["MP_Meeting"].ToString());
                }
                if (row["MP_Person"] != null && row["MP_Person"].ToString() != "") {
                    model.MP_Person = int.Parse(row["MP_Person"].ToString());
                }
                if (row["MP_IsAttend"] != null && row["MP_IsAttend"].ToString() != "") {
                    model.MP_IsAttend = int.Parse(row["MP_IsAttend"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must be a full predicate and is appended after "where" as is. Blank returns
        /// every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MP_Code,MP_Meeting,MP_Person,MP_IsAttend ");
            strSql.Append(" FROM TB_MeetingPerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less omits TOP. filedOrder must not be empty, because "order by" is
            // always written.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" MP_Code,MP_Meeting,MP_Person,MP_IsAttend ");
            strSql.Append(" FROM TB_MeetingPerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A blank strWhere counts the whole table; a null one throws on Trim.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_MeetingPerson ");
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
        /// The window is 1-based and inclusive. For example, startIndex 1 and endIndex 10 give the
        /// first ten rows under the chosen order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // A blank orderby sorts by highest MP_Code first.
                strSql.Append("order by T.MP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_MeetingPerson T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Removes every row for the meeting in one statement. It returns false when the meeting
        /// had no rows, which is not treated as a failure.
        /// </summary>
        public bool DeleteMeetingPerson(int MP_Meeting) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_MeetingPerson ");
            strSql.Append(" where MP_Meeting=@MP_Meeting");
            SqlParameter[] parameters = {
					new SqlParameter("@MP_Meeting", SqlDbType.Int,4)			};
            parameters[0].Value = MP_Meeting;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The left join keeps rows whose MP_Person has no TB_Person match, and their PS_Name is
        /// then DBNull. The columns are all of TB_MeetingPerson plus PS_Name.
        /// </summary>
        public DataSet GetPersonListByMeet(int MP_Meeting) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.*,P.PS_Name FROM TB_MeetingPerson T left join TB_Person P on P.PS_Code=T.MP_Person ");
            strSql.Append(" where T.MP_Meeting=@MP_Meeting");
            SqlParameter[] parameters = {
					new SqlParameter("@MP_Meeting", SqlDbType.Int,4)			};
            parameters[0].Value = MP_Meeting;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

    }
}
