using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ArticleInfo, keyed by AI_Code. AI_Maker holds a TB_Person code, as the
    /// join in GetListDetailByPage relies on.
    /// </summary>
    public class ArticleInfo {
        public ArticleInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AI_Code", "TB_ArticleInfo");
        }

        public bool Exists(int AI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ArticleInfo");
            strSql.Append(" where AI_Code=@AI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        public int Add(Ixtalix.Model.ArticleInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ArticleInfo(");
            strSql.Append("AI_Title,AI_Dir,AI_Sequence,AI_ClickNum,AI_Maker,AI_MakeDate,AI_Content)");
            strSql.Append(" values (");
            strSql.Append("@AI_Title,@AI_Dir,@AI_Sequence,@AI_ClickNum,@AI_Maker,@AI_MakeDate,@AI_Content)");
            // The insert and the identity lookup share one batch, so the new AI_Code is read back
            // by the same command. A missing result gives 0.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@AI_Dir", SqlDbType.Int,4),
					new SqlParameter("@AI_Sequence", SqlDbType.Int,4),
					new SqlParameter("@AI_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@AI_Maker", SqlDbType.Int,4),
					new SqlParameter("@AI_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@AI_Content", SqlDbType.NText)};
            parameters[0].Value = model.AI_Title;
            parameters[1].Value = model.AI_Dir;
            parameters[2].Value = model.AI_Sequence;
            parameters[3].Value = model.AI_ClickNum;
            parameters[4].Value = model.AI_Maker;
            parameters[5].Value = model.AI_MakeDate;
            parameters[6].Value = model.AI_Content;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ArticleInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ArticleInfo set ");
            strSql.Append("AI_Title=@AI_Title,");
            strSql.Append("AI_Dir=@AI_Dir,");
            strSql.Append("AI_Sequence=@AI_Sequence,");
            strSql.Append("AI_ClickNum=@AI_ClickNum,");
            strSql.Append("AI_Maker=@AI_Maker,");
            strSql.Append("AI_MakeDate=@AI_MakeDate,");
            strSql.Append("AI_Content=@AI_Content");
            strSql.Append(" where AI_Code=@AI_Code");
            // Update rewrites every column, including AI_ClickNum and AI_MakeDate, so the model
            // must be fully loaded before changing it. AI_Code is index 7 and only drives the
            // where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@AI_Dir", SqlDbType.Int,4),
					new SqlParameter("@AI_Sequence", SqlDbType.Int,4),
					new SqlParameter("@AI_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@AI_Maker", SqlDbType.Int,4),
					new SqlParameter("@AI_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@AI_Content", SqlDbType.NText),
					new SqlParameter("@AI_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AI_Title;
            parameters[1].Value = model.AI_Dir;
            parameters[2].Value = model.AI_Sequence;
            parameters[3].Value = model.AI_ClickNum;
            parameters[4].Value = model.AI_Maker;
            parameters[5].Value = model.AI_MakeDate;
            parameters[6].Value = model.AI_Content;
            parameters[7].Value = model.AI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False when no row has this AI_Code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool Delete(int AI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleInfo ");
            strSql.Append(" where AI_Code=@AI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool DeleteList(string AI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ArticleInfo ");
            // AI_Codelist is inserted as given into IN (...) and must be comma-separated integers.
            // An empty list produces "in ()", which SQL Server rejects.
            strSql.Append(" where AI_Code in (" + AI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ArticleInfo GetModel(int AI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AI_Code,AI_Title,AI_Dir,AI_Sequence,AI_ClickNum,AI_Maker,AI_MakeDate,AI_Content from TB_ArticleInfo ");
            strSql.Append(" where AI_Code=@AI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AI_Code;

            Ixtalix.Model.ArticleInfo model = new Ixtalix.Model.ArticleInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL numeric or date column leaves the model's default, because DBNull.ToString() is
        /// empty. NULL title or content becomes "". AI_MakeDate goes through ToString and Parse in
        /// the current culture, and the default format drops fractions of a second.
        /// </summary>
        public Ixtalix.Model.ArticleInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.ArticleInfo model = new Ixtalix.Model.ArticleInfo();
            if (row != null) {
                if (row["AI_Code"] != null && row["AI_Code"].ToString() != "") {
                    model.AI_Code = int.Parse(row["AI_Code"].ToString());
                }
                if (row["AI_Title"] != null) {
                    model.AI_Title = row["AI_Title"].ToString();
                }
                if (row["AI_Dir"] != null && row["AI_Dir"].ToString() != "") {
                    model.AI_Dir = int.Parse(row["AI_Dir"].ToString());
                }
                if (row["AI_Sequence"] != null && row["AI_Sequence"].ToString() != "") {
                    model.AI_Sequence = int.Parse(row["AI_Sequence"].ToString());
                }
                if (row["AI_ClickNum"] != null && row["AI_ClickNum"].ToString() != "") {
                    model.AI_ClickNum = int.Parse(row["AI_ClickNum"].ToString());
                }
                if (row["AI_Maker"] != null && row["AI_Maker"].ToString() != "") {
                    model.AI_Maker = int.Parse(row["AI_Maker"].ToString());
                }
                if (row["AI_MakeDate"] != null && row["AI_MakeDate"].ToString() != "") {
                    model.AI_MakeDate = DateTime.Parse(row["AI_MakeDate"].ToString());
                }
                if (row["AI_Content"] != null) {
                    model.AI_Content = row["AI_Content"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AI_Code,AI_Title,AI_Dir,AI_Sequence,AI_ClickNum,AI_Maker,AI_MakeDate,AI_Content ");
            strSql.Append(" FROM TB_ArticleInfo ");
            // strWhere is SQL text after "where". Blank returns all rows, and null throws on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns every row. filedOrder is always appended, so it must
            // name at least one column.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AI_Code,AI_Title,AI_Dir,AI_Sequence,AI_ClickNum,AI_Maker,AI_MakeDate,AI_Content ");
            strSql.Append(" FROM TB_ArticleInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ArticleInfo ");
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
            // The "T." prefix applies only to the first ordering term. A blank orderby sorts by
            // AI_Code descending.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ArticleInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row is 1-based and the range is inclusive, e.g. startIndex 11 and endIndex 20 give
            // the second page of ten.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AI_Code desc");
            }
            // The join sits inside derived table T, so strWhere and orderby may use AI_MakerPsn as
            // well as the article columns. The left join keeps articles whose AI_Maker matches no
            // person, with AI_MakerPsn NULL.
            strSql.Append(")AS Row, T.*  from (select A.AI_Code,A.AI_Title,A.AI_Dir,A.AI_Sequence,A.AI_ClickNum,A.AI_Maker,A.AI_MakeDate,A.AI_Content,P.PS_Name AS AI_MakerPsn ");
            strSql.Append(" from TB_ArticleInfo A left join TB_Person P on A.AI_Maker=P.PS_Code) T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
