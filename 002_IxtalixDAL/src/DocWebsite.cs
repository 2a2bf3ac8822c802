using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DocWebsite, keyed by DW_Code. Each method sends one batch through
    /// DbHelperSQL, with no transaction across calls.
    /// </summary>
    public class DocWebsite {
        public DocWebsite() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DW_Code", "TB_DocWebsite");
        }

        public bool Exists(int DW_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DocWebsite");
            strSql.Append(" where DW_Code=@DW_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DW_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DW_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// DW_Code is generated by the table and returned by the appended select. 0 is returned
        /// when the batch yields null.
        /// </summary>
        public int Add(Ixtalix.Model.DocWebsite model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DocWebsite(");
            strSql.Append("DW_Site,DW_Name,DW_Tag,DW_Parent,DW_IsShare,DW_ShareRange,DW_Creator,DW_CreateDate,DW_RecommandLevel,DW_PromotWord,DW_Memo)");
            strSql.Append(" values (");
            strSql.Append("@DW_Site,@DW_Name,@DW_Tag,@DW_Parent,@DW_IsShare,@DW_ShareRange,@DW_Creator,@DW_CreateDate,@DW_RecommandLevel,@DW_PromotWord,@DW_Memo)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DW_Site", SqlDbType.NVarChar),
					new SqlParameter("@DW_Name", SqlDbType.NVarChar),
					new SqlParameter("@DW_Tag", SqlDbType.NVarChar),
					new SqlParameter("@DW_Parent", SqlDbType.Int,4),
					new SqlParameter("@DW_IsShare", SqlDbType.Int,4),
					new SqlParameter("@DW_ShareRange", SqlDbType.Int,4),
					new SqlParameter("@DW_Creator", SqlDbType.Int,4),
					new SqlParameter("@DW_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@DW_RecommandLevel", SqlDbType.Int,4),
					new SqlParameter("@DW_PromotWord", SqlDbType.NVarChar),
					new SqlParameter("@DW_Memo", SqlDbType.NVarChar)};
            // Null strings are sent as DBNull so the column stores NULL. Value-type fields are
            // always sent as they stand.
            parameters[0].Value = (object)model.DW_Site ?? DBNull.Value;
            parameters[1].Value = (object)model.DW_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.DW_Tag ?? DBNull.Value;
            parameters[3].Value = model.DW_Parent;
            parameters[4].Value = model.DW_IsShare;
            parameters[5].Value = model.DW_ShareRange;
            parameters[6].Value = model.DW_Creator;
            parameters[7].Value = model.DW_CreateDate;
            parameters[8].Value = model.DW_RecommandLevel;
            parameters[9].Value = (object)model.DW_PromotWord ?? DBNull.Value;
            parameters[10].Value = (object)model.DW_Memo ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All eleven columns are overwritten, including DW_Creator and DW_CreateDate, so the model
        /// must carry the stored values of any field that should stay unchanged. Returns false when
        /// no row has model.DW_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.DocWebsite model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DocWebsite set ");
            strSql.Append("DW_Site=@DW_Site,");
            strSql.Append("DW_Name=@DW_Name,");
            strSql.Append("DW_Tag=@DW_Tag,");
            strSql.Append("DW_Parent=@DW_Parent,");
            strSql.Append("DW_IsShare=@DW_IsShare,");
            strSql.Append("DW_ShareRange=@DW_ShareRange,");
            strSql.Append("DW_Creator=@DW_Creator,");
            strSql.Append("DW_CreateDate=@DW_CreateDate,");
            strSql.Append("DW_RecommandLevel=@DW_RecommandLevel,");
            strSql.Append("DW_PromotWord=@DW_PromotWord,");
            strSql.Append("DW_Memo=@DW_Memo");
            strSql.Append(" where DW_Code=@DW_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DW_Site", SqlDbType.NVarChar),
					new SqlParameter("@DW_Name", SqlDbType.NVarChar),
					new SqlParameter("@DW_Tag", SqlDbType.NVarChar),
					new SqlParameter("@DW_Parent", SqlDbType.Int,4),
					new SqlParameter("@DW_IsShare", SqlDbType.Int,4),
					new SqlParameter("@DW_ShareRange", SqlDbType.Int,4),
					new SqlParameter("@DW_Creator", SqlDbType.Int,4),
					new SqlParameter("@DW_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@DW_RecommandLevel", SqlDbType.Int,4),
					new SqlParameter("@DW_PromotWord", SqlDbType.NVarChar),
					new SqlParameter("@DW_Memo", SqlDbType.NVarChar),
					new SqlParameter("@DW_Code", SqlDbType.Int,4)};
            parameters[0].Value = (object)model.DW_Site ?? DBNull.Value;
            parameters[1].Value = (object)model.DW_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.DW_Tag ?? DBNull.Value;
            parameters[3].Value = model.DW_Parent;
            parameters[4].Value = model.DW_IsShare;
            parameters[5].Value = model.DW_ShareRange;
            parameters[6].Value = model.DW_Creator;
            parameters[7].Value = model.DW_CreateDate;
            parameters[8].Value = model.DW_RecommandLevel;
            parameters[9].Value = (object)model.DW_PromotWord ?? DBNull.Value;
            parameters[10].Value = (object)model.DW_Memo ?? DBNull.Value;
            parameters[11].Value = model.DW_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// True only when a row with this code was deleted.
        /// </summary>
        public bool Delete(int DW_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocWebsite ");
            strSql.Append(" where DW_Code=@DW_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DW_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DW_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// DW_Codelist is inserted into "in (...)" as SQL text. It must be a non-empty
        /// comma-separated list such as "10,11", because "in ()" is rejected.
        /// </summary>
        public bool DeleteList(string DW_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DocWebsite ");
            strSql.Append(" where DW_Code in (" + DW_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code matches no row.
        /// </summary>
        public Ixtalix.Model.DocWebsite GetModel(int DW_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DW_Code,DW_Site,DW_Name,DW_Tag,DW_Parent,DW_IsShare,DW_ShareRange,DW_Creator,DW_CreateDate,DW_RecommandLevel,DW_PromotWord,DW_Memo from TB_DocWebsite ");
            strSql.Append(" where DW_Code=@DW_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DW_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DW_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL in a numeric or date column is skipped and keeps the model's initial value. A
        /// column missing from row throws.
        /// </summary>
        public Ixtalix.Model.DocWebsite DataRowToModel(DataRow row) {
            Ixtalix.Model.DocWebsite model = new Ixtalix.Model.DocWebsite();
            if (row != null) {
                if (row["DW_Code"] != null && row["DW_Code"].ToString() != "") {
                    model.DW_Code = int.Parse(row["DW_Code"].ToString());
                }
                // DBNull.ToString() is an empty string, so a string stored as NULL by Add reads
                // back as "" rather than null.
                if (row["DW_Site"] != null) {
                    model.DW_Site = row["DW_Site"].ToString();
                }
                if (row["DW_Name"] != null) {
                    model.DW_Name = row["DW_Name"].ToString();
                }
                if (row["DW_Tag"] != null) {
                    model.DW_Tag = row["DW_Tag"].ToString();
                }
                if (row["DW_Parent"] != null && row["DW_Parent"].ToString() != "") {
                    model.DW_Parent = int.Parse(row["DW_Parent"].ToString());
                }
                if (row["DW_IsShare"] != null && row["DW_IsShare"].ToString() != "") {
                    model.DW_IsShare = int.Parse(row["DW_IsShare"].ToString());
                }
                if (row["DW_ShareRange"] != null && row["DW_ShareRange"].ToString() != "") {
                    model.DW_ShareRange = int.Parse(row["DW_ShareRange"].ToString());
                }
                if (row["DW_Creator"] != null && row["DW_Creator"].ToString() != "") {
                    model.DW_Creator = int.Parse(row["DW_Creator"].ToString());
                }
                // The date is read back by parsing its text form under the current culture.
                if (row["DW_CreateDate"] != null && row["DW_CreateDate"].ToString() != "") {
                    model.DW_CreateDate = DateTime.Parse(row["DW_CreateDate"].ToString());
                }
                if (row["DW_RecommandLevel"] != null && row["DW_RecommandLevel"].ToString() != "") {
                    model.DW_RecommandLevel = int.Parse(row["DW_RecommandLevel"].ToString());
                }
                if (row["DW_PromotWord"] != null) {
                    model.DW_PromotWord = row["DW_PromotWord"].ToString();
                }
                if (row["DW_Memo"] != null) {
                    model.DW_Memo = row["DW_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is a condition without "where". Blank returns every row, and null throws on
        /// Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DW_Code,DW_Site,DW_Name,DW_Tag,DW_Parent,DW_IsShare,DW_ShareRange,DW_Creator,DW_CreateDate,DW_RecommandLevel,DW_PromotWord,DW_Memo ");
            strSql.Append(" FROM TB_DocWebsite ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of zero or less omits TOP. "order by" is always added, so filedOrder must name a
        /// column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DW_Code,DW_Site,DW_Name,DW_Tag,DW_Parent,DW_IsShare,DW_ShareRange,DW_Creator,DW_CreateDate,DW_RecommandLevel,DW_PromotWord,DW_Memo ");
            strSql.Append(" FROM TB_DocWebsite ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DocWebsite ");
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
        /// Rows are numbered from 1 and between is inclusive, so with pages of 20 the second page
        /// is rows 21 to 40. orderby is prefixed with "T.". Blank sorts by DW_Code descending, and
        /// null throws.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DW_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DocWebsite T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Like GetListDetailByPage's sibling paging method, but it returns only sites created by
        /// strUserID or shared with DW_IsShare=1. It also adds the folder name and display labels.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // Because of the "T." prefix, orderby can sort only by TB_DocWebsite columns, not by
            // DF_Name or the computed labels.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DW_Code desc");
            }
            strSql.Append(")AS Row, T.*, F.DF_Name, ");
            // IsShare gets one label when DW_IsShare is 1 and the other for any other value.
            // RecommandLevel is labelled only for levels 1 to 3 and is empty for any other level.
            strSql.Append("(case when T.DW_IsShare=1 then '是' else '否' end) AS IsShare, ");
            strSql.Append("(case T.DW_RecommandLevel when 1 then '一般' when 2 then '推荐' when 3 then '强烈推荐' else '' end) AS RecommandLevel ");
            // The left join keeps websites whose DW_Parent matches no folder, and DF_Name is null
            // for them.
            strSql.Append(" from TB_DocWebsite T left join TB_DocFolder F on F.DF_Code=T.DW_Parent ");
            strSql.Append(" WHERE (T.DW_Creator=@DW_Creator or T.DW_IsShare=1)");
            // strWhere is joined with AND because the visibility filter is always present. It
            // therefore narrows the visible rows and cannot widen them.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers are assigned after the filter, so the page range counts only visible
            // rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@DW_Creator", SqlDbType.NVarChar)			};
            // A null strUserID is sent as DBNull, so the creator test is never true and only
            // shared rows are returned.
            parameters[0].Value = (object)strUserID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
