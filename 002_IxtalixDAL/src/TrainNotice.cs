using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainNotice, where each notice refers to a lesson (TN_Lesson). TN_Code is
    /// the key. Add leaves it to the database and reads it back.
    /// </summary>
    public class TrainNotice {
        public TrainNotice() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TN_Code", "TB_TrainNotice");
        }

        public bool Exists(int TN_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainNotice");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TN_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainNotice model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainNotice(");
            strSql.Append("TN_Lesson,TN_NoticeWay,TN_NoticeDate,TN_NoticeSender,TN_Content,TN_Title)");
            strSql.Append(" values (");
            strSql.Append("@TN_Lesson,@TN_NoticeWay,@TN_NoticeDate,@TN_NoticeSender,@TN_Content,@TN_Title)");
            // This is the same batch as the insert, so @@IDENTITY is this row's key. The result is
            // a decimal, hence Convert.ToInt32. Add returns 0 when nothing comes back.
            strSql.Append(";select @@IDENTITY");
            // SqlDbType.DateTime holds only years 1753 to 9999, so an unset DateTime (year 1) is
            // rejected. TN_Content has no size given, so its size follows the value.
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TN_NoticeWay", SqlDbType.Int,4),
					new SqlParameter("@TN_NoticeDate", SqlDbType.DateTime),
					new SqlParameter("@TN_NoticeSender", SqlDbType.Int,4),
					new SqlParameter("@TN_Content", SqlDbType.NVarChar),
					new SqlParameter("@TN_Title", SqlDbType.NVarChar,100)};
            parameters[0].Value = model.TN_Lesson;
            parameters[1].Value = model.TN_NoticeWay;
            parameters[2].Value = model.TN_NoticeDate;
            parameters[3].Value = model.TN_NoticeSender;
            parameters[4].Value = model.TN_Content;
            parameters[5].Value = model.TN_Title;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.TrainNotice model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainNotice set ");
            strSql.Append("TN_Lesson=@TN_Lesson,");
            strSql.Append("TN_NoticeWay=@TN_NoticeWay,");
            strSql.Append("TN_NoticeDate=@TN_NoticeDate,");
            strSql.Append("TN_NoticeSender=@TN_NoticeSender,");
            strSql.Append("TN_Content=@TN_Content,");
            strSql.Append("TN_Title=@TN_Title");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Lesson", SqlDbType.Int,4),
					new SqlParameter("@TN_NoticeWay", SqlDbType.Int,4),
					new SqlParameter("@TN_NoticeDate", SqlDbType.DateTime),
					new SqlParameter("@TN_NoticeSender", SqlDbType.Int,4),
					new SqlParameter("@TN_Content", SqlDbType.NVarChar),
					new SqlParameter("@TN_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@TN_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TN_Lesson;
            parameters[1].Value = model.TN_NoticeWay;
            parameters[2].Value = model.TN_NoticeDate;
            parameters[3].Value = model.TN_NoticeSender;
            parameters[4].Value = model.TN_Content;
            parameters[5].Value = model.TN_Title;
            parameters[6].Value = model.TN_Code;

            // Returns true only when TN_Code matched a row. All six columns are overwritten,
            // including TN_NoticeDate.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TN_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainNotice ");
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
        /// TN_Codelist is placed inside IN ( ) as is, e.g. "4,12". It must not be empty.
        /// </summary>
        public bool DeleteList(string TN_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainNotice ");
            strSql.Append(" where TN_Code in (" + TN_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainNotice GetModel(int TN_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TN_Code,TN_Lesson,TN_NoticeWay,TN_NoticeDate,TN_NoticeSender,TN_Content,TN_Title from TB_TrainNotice ");
            strSql.Append(" where TN_Code=@TN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TN_Code;

            Ixtalix.Model.TrainNotice model = new Ixtalix.Model.TrainNotice();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row has this code.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.TrainNotice DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainNotice model = new Ixtalix.Model.TrainNotice();
            if (row != null) {
                // DBNull prints as "", so NULL numeric and date columns leave the model's
                // defaults.
                if (row["TN_Code"] != null && row["TN_Code"].ToString() != "") {
                    model.TN_Code = int.Parse(row["TN_Code"].ToString());
                }
                if (row["TN_Lesson"] != null && row["TN_Lesson"].ToString() != "") {
                    model.TN_Lesson = int.Parse(row["TN_Lesson"].ToString());
                }
                if (row["TN_NoticeWay"] != null && row["TN_NoticeWay"].ToString() != "") {
                    model.TN_NoticeWay = int.Parse(row["TN_NoticeWay"].ToString());
                }
                if (row["TN_NoticeDate"] != null && row["TN_NoticeDate"].ToString() != "") {
                    // The date passes through text in the current culture. The default format has
                    // no fractional seconds, so milliseconds are lost.
                    model.TN_NoticeDate = DateTime.Parse(row["TN_NoticeDate"].ToString());
                }
                if (row["TN_NoticeSender"] != null && row["TN_NoticeSender"].ToString() != "") {
                    model.TN_NoticeSender = int.Parse(row["TN_NoticeSender"].ToString());
                }
                // The indexer returns DBNull rather than null, so NULL text becomes "".
                if (row["TN_Content"] != null) {
                    model.TN_Content = row["TN_Content"].ToString();
                }
                if (row["TN_Title"] != null) {
                    model.TN_Title = row["TN_Title"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TN_Code,TN_Lesson,TN_NoticeWay,TN_NoticeDate,TN_NoticeSender,TN_Content,TN_Title ");
            strSql.Append(" FROM TB_TrainNotice ");
            // strWhere must not be null; pass "" for all rows.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less means no limit. filedOrder must not be empty, because "order by"
            // is always added.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TN_Code,TN_Lesson,TN_NoticeWay,TN_NoticeDate,TN_NoticeSender,TN_Content,TN_Title ");
            strSql.Append(" FROM TB_TrainNotice ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainNotice ");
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
        /// Row numbers start at 1 and both bounds are inclusive: startIndex 11, endIndex 20 is the
        /// second page of 10.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix, so it names one column, e.g. "TN_NoticeDate desc". An
            // empty value sorts by highest TN_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TN_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainNotice T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
