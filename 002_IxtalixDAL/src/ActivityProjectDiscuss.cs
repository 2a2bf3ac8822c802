using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivityProjectDiscuss entries keyed by APD_Code. TB_ActivityProjectDoc
    /// uses the same APD_ prefix, so only the table name tells the two apart.
    /// </summary>
    public class ActivityProjectDiscuss {
        public ActivityProjectDiscuss() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("APD_Code", "TB_ActivityProjectDiscuss");
        }

        public bool Exists(int APD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivityProjectDiscuss");
            strSql.Append(" where APD_Code=@APD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@APD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = APD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivityProjectDiscuss model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivityProjectDiscuss(");
            strSql.Append("APD_Project,APD_Maker,APD_MakeDate,APD_Content)");
            strSql.Append(" values (");
            strSql.Append("@APD_Project,@APD_Maker,@APD_MakeDate,@APD_Content)");
            // The trailing select returns the identity created by this insert, which becomes the
            // new APD_Code.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@APD_Project", SqlDbType.Int,4),
					new SqlParameter("@APD_Maker", SqlDbType.Int,4),
					new SqlParameter("@APD_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@APD_Content", SqlDbType.NVarChar)};
            parameters[0].Value = model.APD_Project;
            parameters[1].Value = model.APD_Maker;
            parameters[2].Value = model.APD_MakeDate;
            parameters[3].Value = model.APD_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0 instead of an exception.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ActivityProjectDiscuss model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivityProjectDiscuss set ");
            strSql.Append("APD_Project=@APD_Project,");
            strSql.Append("APD_Maker=@APD_Maker,");
            strSql.Append("APD_MakeDate=@APD_MakeDate,");
            strSql.Append("APD_Content=@APD_Content");
            strSql.Append(" where APD_Code=@APD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APD_Project", SqlDbType.Int,4),
					new SqlParameter("@APD_Maker", SqlDbType.Int,4),
					new SqlParameter("@APD_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@APD_Content", SqlDbType.NVarChar),
					new SqlParameter("@APD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.APD_Project;
            parameters[1].Value = model.APD_Maker;
            parameters[2].Value = model.APD_MakeDate;
            parameters[3].Value = model.APD_Content;
            parameters[4].Value = model.APD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row has this APD_Code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int APD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityProjectDiscuss ");
            strSql.Append(" where APD_Code=@APD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = APD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string APD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityProjectDiscuss ");
            // APD_Codelist is placed verbatim inside in (...). It must hold at least one
            // comma-separated integer, such as "2,5".
            strSql.Append(" where APD_Code in (" + APD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ActivityProjectDiscuss GetModel(int APD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 APD_Code,APD_Project,APD_Maker,APD_MakeDate,APD_Content from TB_ActivityProjectDiscuss ");
            strSql.Append(" where APD_Code=@APD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@APD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = APD_Code;

            Ixtalix.Model.ActivityProjectDiscuss model = new Ixtalix.Model.ActivityProjectDiscuss();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, the result is null, not an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.ActivityProjectDiscuss DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivityProjectDiscuss model = new Ixtalix.Model.ActivityProjectDiscuss();
            if (row != null) {
                // A DBNull column converts to an empty string and leaves its property at the
                // default.
                if (row["APD_Code"] != null && row["APD_Code"].ToString() != "") {
                    model.APD_Code = int.Parse(row["APD_Code"].ToString());
                }
                if (row["APD_Project"] != null && row["APD_Project"].ToString() != "") {
                    model.APD_Project = int.Parse(row["APD_Project"].ToString());
                }
                if (row["APD_Maker"] != null && row["APD_Maker"].ToString() != "") {
                    model.APD_Maker = int.Parse(row["APD_Maker"].ToString());
                }
                if (row["APD_MakeDate"] != null && row["APD_MakeDate"].ToString() != "") {
                    // The date is parsed back from its current-culture text, so formatting and
                    // parsing both use the thread culture.
                    model.APD_MakeDate = DateTime.Parse(row["APD_MakeDate"].ToString());
                }
                // Content has no empty-string check, so DBNull becomes an empty string.
                if (row["APD_Content"] != null) {
                    model.APD_Content = row["APD_Content"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select APD_Code,APD_Project,APD_Maker,APD_MakeDate,APD_Content ");
            strSql.Append(" FROM TB_ActivityProjectDiscuss ");
            // strWhere is raw SQL placed after where. It must not be null, and a blank value means
            // no filter.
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
            strSql.Append(" APD_Code,APD_Project,APD_Maker,APD_MakeDate,APD_Content ");
            strSql.Append(" FROM TB_ActivityProjectDiscuss ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must name a sort column.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivityProjectDiscuss ");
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
            // orderby gets a "T." prefix and must start with a TB_ActivityProjectDiscuss column. A
            // blank value falls back to the highest APD_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.APD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivityProjectDiscuss T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The bounds are inclusive and 1-based. For example, 21 and 30 return the third page
            // of ten rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
