using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainNoticePerson, pairing a train (TN_Train) with a notice sender. It
    /// uses the same TN_ column names as TB_TrainNotice but is a separate table. TN_Code is its
    /// key.
    /// </summary>
    public class TrainNoticePerson {
        public TrainNoticePerson() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TN_Code", "TB_TrainNoticePerson");
        }

        public bool Exists(int TN_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainNoticePerson");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TN_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainNoticePerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainNoticePerson(");
            strSql.Append("TN_Train,TN_NoticeSender)");
            strSql.Append(" values (");
            strSql.Append("@TN_Train,@TN_NoticeSender)");
            // This is the same batch as the insert, so @@IDENTITY is the new TN_Code. It is a
            // decimal, hence Convert.ToInt32. Add returns 0 if nothing is returned.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Train", SqlDbType.Int,4),
					new SqlParameter("@TN_NoticeSender", SqlDbType.Int,4)};
            parameters[0].Value = model.TN_Train;
            parameters[1].Value = model.TN_NoticeSender;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.TrainNoticePerson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainNoticePerson set ");
            strSql.Append("TN_Train=@TN_Train,");
            strSql.Append("TN_NoticeSender=@TN_NoticeSender");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Train", SqlDbType.Int,4),
					new SqlParameter("@TN_NoticeSender", SqlDbType.Int,4),
					new SqlParameter("@TN_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TN_Train;
            parameters[1].Value = model.TN_NoticeSender;
            parameters[2].Value = model.TN_Code;

            // Returns true only when TN_Code matched. Both TN_Train and TN_NoticeSender are
            // overwritten.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TN_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainNoticePerson ");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TN_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TN_Codelist goes inside IN ( ) unchanged, as comma-separated codes like "1,2". It must
        /// not be empty.
        /// </summary>
        public bool DeleteList(string TN_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainNoticePerson ");
            strSql.Append(" where TN_Code in (" + TN_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainNoticePerson GetModel(int TN_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TN_Code,TN_Train,TN_NoticeSender from TB_TrainNoticePerson ");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TN_Code;

            Ixtalix.Model.TrainNoticePerson model = new Ixtalix.Model.TrainNoticePerson();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row has this code.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.TrainNoticePerson DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainNoticePerson model = new Ixtalix.Model.TrainNoticePerson();
            if (row != null) {
                // DBNull prints as "", so NULL columns keep the model's defaults instead of
                // reaching int.Parse.
                if (row["TN_Code"] != null && row["TN_Code"].ToString() != "") {
                    model.TN_Code = int.Parse(row["TN_Code"].ToString());
                }
                if (row["TN_Train"] != null && row["TN_Train"].ToString() != "") {
                    model.TN_Train = int.Parse(row["TN_Train"].ToString());
                }
                if (row["TN_NoticeSender"] != null && row["TN_NoticeSender"].ToString() != "") {
                    model.TN_NoticeSender = int.Parse(row["TN_NoticeSender"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TN_Code,TN_Train,TN_NoticeSender ");
            strSql.Append(" FROM TB_TrainNoticePerson ");
            // strWhere must not be null; "" returns every row.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns all rows. filedOrder is required, since "order by" is
            // always appended.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TN_Code,TN_Train,TN_NoticeSender ");
            strSql.Append(" FROM TB_TrainNoticePerson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainNoticePerson ");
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
        /// Row numbers start at 1 and bounds are inclusive: startIndex 1, endIndex 10 is the first
        /// ten rows. The extra Row column is returned too.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T." and must name one column, e.g. "TN_Train". An empty
            // value sorts by highest TN_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TN_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainNoticePerson T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
