using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivityNotice rows keyed by AN_Code. Each call builds its own SQL text
    /// and runs it through DbHelperSQL.
    /// </summary>
    public class ActivityNotice {
        public ActivityNotice() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AN_Code", "TB_ActivityNotice");
        }

        public bool Exists(int AN_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivityNotice");
            strSql.Append(" where AN_Code=@AN_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AN_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivityNotice model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivityNotice(");
            strSql.Append("AN_Project,AN_NoticeWay,AN_NoticeDate,AN_NoticeSender,AN_Content)");
            strSql.Append(" values (");
            strSql.Append("@AN_Project,@AN_NoticeWay,@AN_NoticeDate,@AN_NoticeSender,@AN_Content)");
            // The trailing select returns the identity created by this insert. AN_Code is
            // generated by the database, so it is left out of the column list.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AN_Project", SqlDbType.Int,4),
					new SqlParameter("@AN_NoticeWay", SqlDbType.Int,4),
					new SqlParameter("@AN_NoticeDate", SqlDbType.DateTime),
					new SqlParameter("@AN_NoticeSender", SqlDbType.Int,4),
					new SqlParameter("@AN_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.AN_Project;
            parameters[1].Value = model.AN_NoticeWay;
            parameters[2].Value = model.AN_NoticeDate;
            parameters[3].Value = model.AN_NoticeSender;
            parameters[4].Value = model.AN_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0, so the caller gets 0 instead of an exception when no
            // identity comes back.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ActivityNotice model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivityNotice set ");
            strSql.Append("AN_Project=@AN_Project,");
            strSql.Append("AN_NoticeWay=@AN_NoticeWay,");
            strSql.Append("AN_NoticeDate=@AN_NoticeDate,");
            strSql.Append("AN_NoticeSender=@AN_NoticeSender,");
            strSql.Append("AN_Content=@AN_Content");
            strSql.Append(" where AN_Code=@AN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AN_Project", SqlDbType.Int,4),
					new SqlParameter("@AN_NoticeWay", SqlDbType.Int,4),
					new SqlParameter("@AN_NoticeDate", SqlDbType.DateTime),
					new SqlParameter("@AN_NoticeSender", SqlDbType.Int,4),
					new SqlParameter("@AN_Content", SqlDbType.NVarChar),
					new SqlParameter("@AN_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AN_Project;
            parameters[1].Value = model.AN_NoticeWay;
            parameters[2].Value = model.AN_NoticeDate;
            parameters[3].Value = model.AN_NoticeSender;
            parameters[4].Value = model.AN_Content;
            parameters[5].Value = model.AN_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row has this AN_Code. The update itself does not fail in that case.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AN_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityNotice ");
            strSql.Append(" where AN_Code=@AN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AN_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AN_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityNotice ");
            // AN_Codelist is placed verbatim between the parentheses. It must be a comma-separated
            // list of at least one integer, such as "3,7,12".
            strSql.Append(" where AN_Code in (" + AN_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ActivityNotice GetModel(int AN_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AN_Code,AN_Project,AN_NoticeWay,AN_NoticeDate,AN_NoticeSender,AN_Content from TB_ActivityNotice ");
            strSql.Append(" where AN_Code=@AN_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AN_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AN_Code;

            Ixtalix.Model.ActivityNotice model = new Ixtalix.Model.ActivityNotice();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, the result is null, not an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model with every property left at its default.
        /// </summary>
        public Ixtalix.Model.ActivityNotice DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivityNotice model = new Ixtalix.Model.ActivityNotice();
            if (row != null) {
                // A DBNull column converts to an empty string, so a null column leaves its
                // property at the default.
                if (row["AN_Code"] != null && row["AN_Code"].ToString() != "") {
                    model.AN_Code = int.Parse(row["AN_Code"].ToString());
                }
                if (row["AN_Project"] != null && row["AN_Project"].ToString() != "") {
                    model.AN_Project = int.Parse(row["AN_Project"].ToString());
                }
                if (row["AN_NoticeWay"] != null && row["AN_NoticeWay"].ToString() != "") {
                    model.AN_NoticeWay = int.Parse(row["AN_NoticeWay"].ToString());
                }
                if (row["AN_NoticeDate"] != null && row["AN_NoticeDate"].ToString() != "") {
                    // The date is parsed back from its current-culture text, so formatting and
                    // parsing both depend on the thread culture.
                    model.AN_NoticeDate = DateTime.Parse(row["AN_NoticeDate"].ToString());
                }
                if (row["AN_NoticeSender"] != null && row["AN_NoticeSender"].ToString() != "") {
                    model.AN_NoticeSender = int.Parse(row["AN_NoticeSender"].ToString());
                }
                // Content has no empty-string check, so a DBNull column becomes an empty string.
                if (row["AN_Content"] != null) {
                    model.AN_Content = row["AN_Content"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AN_Code,AN_Project,AN_NoticeWay,AN_NoticeDate,AN_NoticeSender,AN_Content ");
            strSql.Append(" FROM TB_ActivityNotice ");
            // strWhere is raw SQL placed after where. It must not be null because Trim is called
            // on it. A blank value means no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns every matching row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AN_Code,AN_Project,AN_NoticeWay,AN_NoticeDate,AN_NoticeSender,AN_Content ");
            strSql.Append(" FROM TB_ActivityNotice ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must name at least one sort column.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivityNotice ");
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
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix, so it must start with a TB_ActivityNotice column. A
            // blank value falls back to the highest AN_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AN_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivityNotice T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER counts from 1 and between is inclusive. For example, startIndex 11 and
            // endIndex 20 return the second page of ten rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
